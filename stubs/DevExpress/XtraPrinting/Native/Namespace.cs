// Stands in for the DevExpress WinForms suite: namespace imported by the program without using a type of it.
namespace DevExpress.XtraPrinting.Native
{
    internal static class NamespaceMarker
    {
    }
}
