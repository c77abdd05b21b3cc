using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.eldenix.www.tools
{
    /// <summary>
    /// 绘制皮肤图片
    /// </summary>
    class DrawHelper
    {
        /// <summary>
        /// 把图片画满 rect；image 为 null 时不画。
        /// nineSlice 为 true 时按九宫格绘制：四角原样，四边和中间拉伸，边框不变形；为 false 时整张拉伸。
        /// </summary>
        public static void RendererBackground(Graphics g, Rectangle rect, Image image, bool nineSlice)
        {
            if (image == null)
            {
                return;
            }
            if (!nineSlice)
            {
                g.DrawImage(image, rect);
                return;
            }
            // The corners are a third of the smaller of image and rect, so they never overlap.
            int x = Math.Min(image.Width, rect.Width) / 3;
            int y = Math.Min(image.Height, rect.Height) / 3;
            int[] sx = { 0, x, image.Width - x, image.Width };
            int[] sy = { 0, y, image.Height - y, image.Height };
            int[] dx = { rect.Left, rect.Left + x, rect.Right - x, rect.Right };
            int[] dy = { rect.Top, rect.Top + y, rect.Bottom - y, rect.Bottom };
            // Without these, the stretched pieces fade at their edges and show seams between them.
            GraphicsState state = g.Save();
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Each piece is copied out first: Mono stretches a source rectangle of an image wrongly.
                    using (Bitmap piece = ((Bitmap)image).Clone(Rectangle.FromLTRB(sx[i], sy[j], sx[i + 1], sy[j + 1]), image.PixelFormat))
                    {
                        g.DrawImage(piece, Rectangle.FromLTRB(dx[i], dy[j], dx[i + 1], dy[j + 1]));
                    }
                }
            }
            g.Restore(state);
        }
    }
}
