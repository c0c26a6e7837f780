/*
 * Builds a closed GraphicsPath for a rectangle in which each selected corner is a quarter-circle
 * arc and every other corner is square. The outline runs clockwise from the top-left. The edges
 * between corners always run between the inset points, so arcs and square corners join the same
 * straight segments.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace USPConf
{
    public static class RoundedRectangle
    {
        public static GraphicsPath Create(int x, int y, int width, int height, int radius, RectangleCorners corners)
        {
            // Example: x=0, y=0, width=100, height=50, radius=10 gives rightInner=90,
            // bottomInner=40, leftInner=10, topInner=10, diameter=20, arcLeft=80 and arcTop=30.
            // The top-right arc therefore fills the box (80,0,20,20), from 270° to 360°.
            int right = x + width;
            int bottom = y + height;
            int rightInner = right - radius;
            int bottomInner = bottom - radius;
            int leftInner = x + radius;
            int topInner = y + radius;
            int diameter = radius * 2;
            int arcLeft = right - diameter;
            int arcTop = bottom - diameter;

            var path = new GraphicsPath();
            path.StartFigure();

            if ((RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft)
            {
                path.AddArc(x, y, diameter, diameter, 180f, 90f);
            }
            else
            {
                // A square corner is drawn as two lines through the corner point, starting and
                // ending where the arc would, so the path stays continuous.
                path.AddLine(x, topInner, x, y);
                path.AddLine(x, y, leftInner, y);
            }

            path.AddLine(leftInner, y, rightInner, y);

            if ((RectangleCorners.TopRight & corners) == RectangleCorners.TopRight)
            {
                path.AddArc(arcLeft, y, diameter, diameter, 270f, 90f);
            }
            else
            {
                path.AddLine(rightInner, y, right, y);
                path.AddLine(right, y, right, topInner);
            }

            path.AddLine(right, topInner, right, bottomInner);

            if ((RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight)
            {
                path.AddArc(arcLeft, arcTop, diameter, diameter, 0f, 90f);
            }
            else
            {
                path.AddLine(right, bottomInner, right, bottom);
                path.AddLine(right, bottom, rightInner, bottom);
            }

            path.AddLine(rightInner, bottom, leftInner, bottom);

            if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft)
            {
                path.AddArc(x, arcTop, diameter, diameter, 90f, 90f);
            }
            else
            {
                path.AddLine(leftInner, bottom, x, bottom);
                path.AddLine(x, bottom, x, bottomInner);
            }

            path.AddLine(x, bottomInner, x, topInner);
            path.CloseFigure();
            return path;
        }

        public static GraphicsPath Create(Rectangle rect, int radius, RectangleCorners c = RectangleCorners.All)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius, c);
        }

        [Flags]
        public enum RectangleCorners
        {
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8,
            /// <summary>
            /// Equal to TopLeft | TopRight | BottomLeft | BottomRight; each corner is tested with
            /// (flag &amp; corners) == flag.
            /// </summary>
            All = 15,
        }
    }
}
