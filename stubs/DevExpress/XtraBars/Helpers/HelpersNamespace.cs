// Stands in for the DevExpress WinForms suite: the bar helpers namespace (XtraBars.Helpers), imported by the program but not used.
namespace DevExpress.XtraBars.Helpers
{
    internal static class HelpersNamespace
    {
    }
}
