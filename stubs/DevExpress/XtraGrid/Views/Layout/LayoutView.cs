// Stands in for the DevExpress WinForms suite: the layout view namespace (XtraGrid.Views.Layout), imported by the program but not used.
namespace DevExpress.XtraGrid.Views.Layout
{
    internal static class LayoutViewNamespace
    {
    }
}
