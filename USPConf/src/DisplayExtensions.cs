/*
 * Display helpers: Scale multiplies a Size by separate width and height factors, truncating toward
 * zero, and IsLowResolution checks the tallest screen.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

internal static class DisplayExtensions
{
    public static Size Scale(this Size subject, SizeF factor)
    {
        return new Size((int)(subject.Width * factor.Width), (int)(subject.Height * factor.Height));
    }

    public static bool IsLowResolution()
    {
        var maxY = Screen.AllScreens.Max(screen => screen.Bounds.Height);

        return maxY < 768;
    }
}
