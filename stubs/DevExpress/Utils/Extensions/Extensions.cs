// Stands in for the DevExpress WinForms suite: extension methods for geometry and sequences.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Extensions
{
    public static class GeometryExtensions
    {
        /// <summary>The rectangle shrunk by the padding on each side.</summary>
        public static Rectangle ApplyPadding(this Rectangle rectangle, Padding padding)
        {
            return new Rectangle(rectangle.X + padding.Left, rectangle.Y + padding.Top, Math.Max(0, rectangle.Width - padding.Horizontal), Math.Max(0, rectangle.Height - padding.Vertical));
        }

        /// <summary>A rectangle of the given size centred in this one.</summary>
        public static Rectangle GetCenterRect(this Rectangle rectangle, Size size)
        {
            return new Rectangle(rectangle.X + (rectangle.Width - size.Width) / 2, rectangle.Y + (rectangle.Height - size.Height) / 2, size.Width, size.Height);
        }

        public static Point WithOffset(this Point point, int dx, int dy)
        {
            return new Point(point.X + dx, point.Y + dy);
        }

        public static Size Scale(this Size size, float factor)
        {
            return new Size((int)Math.Round(size.Width * factor), (int)Math.Round(size.Height * factor));
        }
    }

    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }

        /// <summary>The index of the first item that matches, or -1.</summary>
        public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            int index = 0;
            foreach (T item in source)
            {
                if (predicate(item))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }
    }
}
