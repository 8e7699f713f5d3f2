/*
 * Helpers on the partial Method class turn text and images into bitmaps or PNG files. SaveImage
 * writes any image to disk under a timestamped name. WordToImg first measures the wrapped text on
 * a throwaway 1×1 bitmap, then sizes a fixed-width canvas from that measurement and draws onto it.
 * SynthesisImgW stacks bitmaps top to bottom. The caller owns and disposes every Bitmap these
 * methods return.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace talmeTro.Affairs
{
    public partial class Method
    {
        /// <summary>
        /// 图片保存到程序目录的Temporary文件夹，返回路径；没有图片时返回空串
        /// </summary>
        public static string SaveImage(Image image)
        {
            if (image == null) return "";
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temporary");
            Directory.CreateDirectory(dir);
            // The name is precise to the millisecond, so two saves within the same millisecond get
            // the same path.
            string path = Path.Combine(dir, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".png");
            image.Save(path, ImageFormat.Png);
            return path;
        }

        /// <summary>
        /// 文字转图片（长微博）：按宽度自动换行；scale为字号倍数，lineSpace为行距倍数，padding为边距倍数
        /// </summary>
        public Bitmap WordToImg(string text, Color foreColor, Color backColor, FontStyle style, int scale, int lineSpace, int padding)
        {
            const int width = 440;
            // For example, padding 2 gives a 20-pixel margin on each side, which leaves 400 of the
            // 440 pixels for text.
            int margin = 10 * padding;
            using (Font font = new Font(FontFamily.GenericSansSerif, 12 * scale, style))
            {
                SizeF size;
                using (Bitmap probe = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(probe))
                {
                    size = g.MeasureString(text, font, width - 2 * margin);
                }
                // This estimates the number of wrapped lines. A measured height of 3.2 line
                // heights rounds up to 4.
                int lines = (int)Math.Ceiling(size.Height / font.GetHeight());
                // Each line adds 2×lineSpace pixels, plus a margin at the top and the bottom. For
                // example, height 60, 3 lines, lineSpace 2 and margin 10 give 60+12+20=92.
                Bitmap bm = new Bitmap(width, (int)size.Height + lines * 2 * lineSpace + 2 * margin);
                using (Graphics g = Graphics.FromImage(bm))
                using (Brush brush = new SolidBrush(foreColor))
                {
                    g.Clear(backColor);
                    // DrawString keeps its normal line spacing, so the extra lineSpace height ends
                    // up as blank space below the text.
                    g.DrawString(text, font, brush, new RectangleF(margin, margin, width - 2 * margin, bm.Height - 2 * margin));
                }
                return bm;
            }
        }

        /// <summary>
        /// 多张图片纵向拼接成一张，宽度取最宽的一张
        /// </summary>
        public Bitmap SynthesisImgW(List<Bitmap> imgs)
        {
            int width = 0, height = 0;
            foreach (Bitmap b in imgs)
            {
                width = Math.Max(width, b.Width);
                height += b.Height;
            }
            // An empty list leaves the width and height at 0, and the Bitmap constructor throws on
            // a zero size.
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(Color.White);
                int top = 0;
                foreach (Bitmap b in imgs)
                {
                    // Images are left-aligned, so narrower ones leave white space to their right
                    // from the Clear above.
                    g.DrawImage(b, 0, top, b.Width, b.Height);
                    top += b.Height;
                }
            }
            return result;
        }
    }
}
