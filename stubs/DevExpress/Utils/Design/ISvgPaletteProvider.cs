// Stands in for the DevExpress WinForms suite: the SVG palette interface.
using System.Drawing;

namespace DevExpress.Utils.Design
{
    public interface ISvgPaletteProvider
    {
        Color GetColor(Color source);
    }
}
