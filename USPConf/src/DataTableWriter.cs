using System.Data;
using System.IO;

/// <summary>
/// Writes a DataTable to a stream in one file format (CSV/TSV, XLSX).
/// </summary>
internal interface DataTableWriter
{
    void WriteTable(Stream stream, DataTable dataTable);
}
