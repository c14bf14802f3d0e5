/*
 * Draws one image onto a bitmap, in place, at one of four corners.
 */
using System.Drawing;

namespace VelbeTix.Utils.ImageProcess
{
    /// <summary>
    /// 图片水印
    /// </summary>
    public class ImageWatermark
    {
        public enum WatemarkPos
        {
            LeftTop,
            RightTop,
            LeftBottom,
            RightBootom
        }

        /// <summary>
        /// 在图片的 pos 位置画上水印图
        /// </summary>
        public static void Draw(Bitmap image, Image watermark, WatemarkPos pos)
        {
            // Right-hand positions align the watermark's right edge with the image's right edge.
            // For example, an 800x600 image and a 100x50 mark at RightBootom give x=700 and y=550.
            int x = pos == WatemarkPos.RightTop || pos == WatemarkPos.RightBootom ? image.Width - watermark.Width : 0;
            int y = pos == WatemarkPos.LeftBottom || pos == WatemarkPos.RightBootom ? image.Height - watermark.Height : 0;
            using (Graphics g = Graphics.FromImage(image)) g.DrawImage(watermark, x, y, watermark.Width, watermark.Height);
        }
    }
}
