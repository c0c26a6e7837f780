// Stands in for the DevExpress WinForms suite: the painter of tab headers.
namespace DevExpress.XtraTab.Drawing
{
    public class BaseTabPainter
    {
        public BaseTabPainter(IXtraTab tabControl)
        {
            TabControl = tabControl;
        }

        public IXtraTab TabControl { get; }
    }

    public class SkinTabPainter : BaseTabPainter
    {
        public SkinTabPainter(IXtraTab tabControl)
            : base(tabControl)
        {
        }
    }
}
