// Stands in for the DevExpress WinForms suite: the docking namespace (XtraBars.Docking), imported by the program but not used.
namespace DevExpress.XtraBars.Docking
{
    internal static class DockingNamespace
    {
    }
}
