// Stands in for the DevExpress WinForms suite: namespace imported by the program without using a type of it.
namespace DevExpress.XtraEditors.Container
{
    internal static class NamespaceMarker
    {
    }
}
