// Stands in for the DevExpress WinForms suite: clipboard paste modes.
namespace DevExpress.Export
{
    public enum PasteMode
    {
        Default,
        None,
        Append,
        Update
    }
}
