// Stands in for the DevExpress WinForms suite: a drop-down a button can show.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>A popup (a menu) shown by a drop-down button at a screen point.</summary>
    public interface IDXDropDownControl
    {
        void Show(Control owner, Point location);
    }
}
