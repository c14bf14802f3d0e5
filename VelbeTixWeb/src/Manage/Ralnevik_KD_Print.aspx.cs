/*
 * Fills a printable receipt for one check-in record and spells its room price as an uppercase
 * Chinese money amount. On first load req reads the ID request value, loads the record through the
 * shared DALRalnevik_RoomIn field and copies its fields into Label1 to Label10. The spelled amount
 * comes from the string overload of CmycurD, which parses the text and forwards it to the decimal
 * overload. When no record matches, the labels keep whatever their markup holds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelbeTix.Utils;
using VelbeTix.Model;
using VelbeTix.DAL;

namespace VelbeTix.Web.Manage
{
    public partial class Ralnevik_KD_Print : System.Web.UI.Page
    {
        private DALRalnevik_RoomIn obj = new DALRalnevik_RoomIn();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                req();
            }
        }
        private void req()
        {
            string ID = Utils.Utils.Request("ID");
            // The ID text goes through Convert.ToInt32, so an ID value that is not numeric throws
            // here before any lookup.
            Model.Ralnevik_RoomInInfo info= obj.GetOfObject(Convert.ToInt32(ID));

            if (info!=null)
	        {
                
                Label1.Text = info.RoomCode;
                
                // Label2 and Label4 both show RoomPrice to one decimal place, and Label3 shows the
                // deposit in the same format.
                Label2.Text = info.RoomPrice.ToString("0.0");
                Label3.Text =info.Deposit.ToString("0.0") ;
                Label4.Text = info.RoomPrice.ToString("0.0");

                // The price is formatted to one decimal before spelling, so the fen digit is
                // always zero and the text ends with the whole-amount marker; 150.5 becomes str4
                // "15050".
                Label5.Text = CmycurD(info.RoomPrice.ToString("0.0"));
                Label6.Text = info.InTime.ToString("yyyy-MM-dd HH:mm:ss");
                Label7.Text = info.LeaveTime.ToString("yyyy-MM-dd HH:mm:ss");
                Label8.Text = info.UserName ;
                Label9.Text = info.AccountNumber ;

                // The issue date uses Chinese year, month and day markers instead of the dash
                // format used for the stay times.
                Label10.Text = info.AddDate.ToString("yyyy年MM月dd日");


	        }

        }

        #region 数字转大写金额
        /// <summary>
        /// Walks the amount's digits in fen from the highest place, pairing each digit character
        /// from str1 with its place character from str2. nzero counts the zeros skipped, so a run
        /// of zeros is written once, as a zero character in front of the next nonzero digit.
        /// </summary>
        public static string CmycurD(decimal num)
        {
            string str1 = "零壹贰叁肆伍陆柒捌玖";            //0-9所对应的汉字 
            string str2 = "万仟佰拾亿仟佰拾万仟佰拾元角分"; //数字位所对应的汉字 
            string str3 = "";    //从原num值中取出的值 
            string str4 = "";    //数字的字符串形式 
            string str5 = "";  //人民币大写金额形式 
            int i;    //循环变量 
            int j;    //num的值乘以100的字符串长度 
            string ch1 = "";    //数字的汉语读法 
            string ch2 = "";    //数字位的汉字读法 
            int nzero = 0;  //用来计算连续的零值是几个 

            // Math.Round on a decimal sends a midpoint to the even neighbour, so 0.125 becomes
            // 0.12 and 0.135 becomes 0.14; the sign is dropped, so negative amounts are spelled as
            // positive.
            num = Math.Round(Math.Abs(num), 2);   //将num取绝对值并四舍五入取2位小数 
            str4 = ((long)(num * 100)).ToString();   //将num乘100并转换成字符串形式 
            j = str4.Length;      //找出最高位 
            // Fifteen fen digits is as many as str2 has place characters for, so amounts of 10^13
            // yuan or more return the overflow text.
            if (j > 15)
            {
                return "溢出";
            }
            str2 = str2.Substring(15 - j);   //取出对应位数的str2的值。如：200.55,j为5所以str2=佰拾元角分 

            //循环取出每一位需要转换的值 
            for (i = 0; i < j; i++)
            {
                str3 = str4.Substring(i, 1);   //取出需转换的某一位的值 
                int int_str3 = Convert.ToInt32(str3);

                // Positions j-3, j-7, j-11 and j-15 count back from the fen digit. Tracing 200.55
                // gives str4 "20055": the two zeros after the 2 raise nzero to 2, and the yuan
                // place still writes its unit. The 5 in the jiao place then gets a leading zero
                // character, and the final 5 is written with the fen unit.
                if (i != (j - 3) && i != (j - 7) && i != (j - 11) && i != (j - 15))
                {
                    //当所取位数不为元、万、亿、万亿上的数字时 
                    if (str3 == "0")
                    {
                        ch1 = "";
                        ch2 = "";
                        nzero = nzero + 1;
                    }
                    else
                    {
                        if (str3 != "0" && nzero != 0)
                        {
                            ch1 = "零" + str1.Substring(int_str3, 1);
                            ch2 = str2.Substring(i, 1);
                            nzero = 0;


                        }
                        else
                        {
                            ch1 = str1.Substring(int_str3, 1);
                            ch2 = str2.Substring(i, 1);
                            nzero = 0;


                        }
                    }

                }
                else
                {  //该位是万亿，亿，万，元位等关键位 
                    if (str3 != "0" && nzero != 0)
                    {
                        ch1 = "零" + str1.Substring(int_str3, 1);

                        ch2 = str2.Substring(i, 1);
                        nzero = 0;
                    }
                    else
                    {
                        if (str3 != "0" && nzero == 0)
                        {
                            ch1 = str1.Substring(int_str3, 1);
                            ch2 = str2.Substring(i, 1);
                            nzero = 0;
                        }
                        else
                        {
                            // With three or more zeros pending at a wan or yi place, the unit is
                            // dropped as well, so an empty four-digit group leaves no trace. For
                            // example, 100000000 becomes one, yi, yuan, whole, with no wan.
                            if (str3 == "0" && nzero >= 3)
                            {
                                ch1 = "";
                                ch2 = "";
                                nzero = nzero + 1;
                            }
                            else
                            {
                                if (j >= 11)
                                {
                                    ch1 = "";
                                    nzero = nzero + 1;
                                }
                                else
                                {
                                    ch1 = "";
                                    ch2 = str2.Substring(i, 1);
                                    nzero = nzero + 1;
                                }
                            }
                        }
                    }
                }
                if (i == (j - 11) || i == (j - 3))
                {  //如果该位是亿位或元位，则必须写上 
                    ch2 = str2.Substring(i, 1);

                }
                str5 = str5 + ch1 + ch2;

                if (i == j - 1 && str3 == "0")
                {   //最后一位（分）为0时，加上“整” 
                    str5 = str5 + '整';
                }
            }
            // Zero walks a single fen digit and would leave only the whole marker, so the result
            // is replaced with the zero-yuan-whole text.
            if (num == 0)
            {
                str5 = "零元整";
            }
            return str5;
        }

        #region 重构

        /// <summary>
        ///大写金额 
        /// </summary>
        /// <param name="numstr">要转换的数字如22.35</param>
        /// <returns>返回人民币大写金额形式:如果成功返回"贰拾贰元叁角伍分",否则提示"非数字形式！"</returns>
        public static string CmycurD(string numstr)
        {


            // Any exception raised while converting or spelling returns the non-numeric message,
            // including a malformed string, an out-of-range value, or an overflow inside the
            // decimal overload.
            try
            {
                return CmycurD(Convert.ToDecimal(numstr));//返回大写

            }
            catch
            {
                return "非数字形式！";
            }
        }

        #endregion
        #endregion
    }
}
