// Stands in for the DevExpress WinForms suite: drawing helpers over System.Drawing.Graphics.
using System;
using System.Drawing;
using DevExpress.Utils.Design;
using DevExpress.Utils.Svg;

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState
    {
        Normal = 0,
        Hot = 1,
        Pressed = 2,
        Disabled = 4,
        Selected = 8
    }

    /// <summary>Wraps a <see cref="Graphics"/> and draws text and images on it.</summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, bounds, format);
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF bounds, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, bounds, format);
        }

        public void DrawImageUnscaled(Image image, int x, int y)
        {
            Graphics.DrawImageUnscaled(image, x, y);
        }

        public void DrawImageUnscaled(Image image, Point point)
        {
            Graphics.DrawImageUnscaled(image, point);
        }

        public void DrawImage(Image image, Rectangle bounds)
        {
            Graphics.DrawImage(image, bounds);
        }

        public void DrawSvgImage(SvgImage image, Rectangle bounds, ISvgPaletteProvider palette)
        {
            if (image == null || bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            using (Image bitmap = image.Render(bounds.Size, palette))
            {
                Graphics.DrawImage(bitmap, bounds);
            }
        }

        public void FillRectangle(Brush brush, Rectangle bounds)
        {
            Graphics.FillRectangle(brush, bounds);
        }

        public void FillRectangle(Color color, Rectangle bounds)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                Graphics.FillRectangle(brush, bounds);
            }
        }

        /// <summary>
        /// Dispose does nothing in this stub, which caches no pens, brushes or fonts. DevExpress's
        /// GraphicsCache releases the drawing objects it has cached.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public static class RectHelper
    {
        public static PointF CenterOf(RectangleF rect)
        {
            return new PointF(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
        }

        public static RectangleF AlignRectangleF(RectangleF rect, RectangleF bounds, ContentAlignment alignment)
        {
            float x;
            float y;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    x = bounds.Left;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    x = bounds.Right - rect.Width;
                    break;
                default:
                    x = bounds.Left + (bounds.Width - rect.Width) / 2f;
                    break;
            }
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    y = bounds.Top;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    y = bounds.Bottom - rect.Height;
                    break;
                default:
                    y = bounds.Top + (bounds.Height - rect.Height) / 2f;
                    break;
            }
            return new RectangleF(x, y, rect.Width, rect.Height);
        }

        public static RectangleF AlignRectangleF(RectangleF rect, Rectangle bounds, ContentAlignment alignment)
        {
            return AlignRectangleF(rect, (RectangleF)bounds, alignment);
        }
    }
}
