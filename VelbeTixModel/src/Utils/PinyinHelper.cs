/*
 * Maps each character to an uppercase initial letter found from its two-byte GB2312 code, and
 * passes ASCII characters through in uppercase.
 */
using System.Text;

namespace VelbeTix.Utils
{
    /// <summary>
    /// 拼音简码: 一级汉字在 GB2312 中按拼音排序, 由区位码范围得出首字母
    /// </summary>
    public class PinyinHelper
    {
        private static readonly int[] Starts = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 取得拼音首字母, 其他字符原样(字母大写)
        /// </summary>
        public static string GetShortPinyin(string s)
        {
            Encoding gb = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            foreach (char c in s ?? "")
            {
                byte[] b = gb.GetBytes(c.ToString());
                int code = b.Length == 2 ? b[0] * 256 + b[1] : 0;
                // Codes below the first start, or at or above the last one, give no letter; this
                // includes single-byte and unencodable characters. Of these, ASCII characters are
                // kept and all others are dropped.
                if (code < Starts[0] || code >= Starts[Starts.Length - 1])
                {
                    if (c < 128) sb.Append(char.ToUpper(c));
                    continue;
                }
                // Starts has one more entry than Letters, and the last entry serves only as the
                // upper bound. The highest start not above the code picks the letter at the same
                // index.
                for (int i = Letters.Length - 1; i >= 0; i--)
                {
                    if (code >= Starts[i]) { sb.Append(Letters[i]); break; }
                }
            }
            return sb.ToString();
        }
    }
}
