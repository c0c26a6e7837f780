/*
 * Writes a DataTable as delimited UTF-8 text. The first line holds the column captions, and each
 * following line holds one row's values in column order. Every value, including the last one in a
 * line, is followed by the splitter.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

class CsvTableWriter : DataTableWriter
{
    public const string Tab = "\t";
    public const string Semicolon = ";";
    public const string Space = " ";

    /// <summary>
    /// The splitter is appended after every field, so each line ends with it. For example, captions
    /// A and B with a semicolon give "A;B;".
    /// </summary>
    private readonly string _splitter;

    public CsvTableWriter() : this(Semicolon) { }

    public CsvTableWriter(string splitter)
    {
        if (splitter == null)
            throw new ArgumentNullException(nameof(splitter));
        _splitter = splitter;
    }

    public void WriteTable(Stream stream, DataTable dataTable)
    {
        if (stream == null)
            throw new ArgumentNullException(nameof(stream));

        if (dataTable == null)
            throw new ArgumentNullException(nameof(dataTable));

        // A table with no columns or no rows produces no output at all, not even the header line.
        if (dataTable.Columns.Count <= 0 || dataTable.Rows.Count <= 0)
            return;

        // Disposing this writer also closes the caller's stream, because the leaveOpen overload is
        // not used.
        using (StreamWriter writer = new StreamWriter(stream, Encoding.UTF8))
        {
            WriteHeader(writer, dataTable);
            for (int r = 0; r < dataTable.Rows.Count; r++)
                WriteRow(writer, dataTable.Rows[r]);
        }
    }

    private void WriteHeader(StreamWriter writer, DataTable dataTable)
    {
        foreach (DataColumn column in dataTable.Columns)
        {
            writer.Write(column.Caption);
            writer.Write(_splitter);
        }
        writer.WriteLine();
    }

    private void WriteRow(StreamWriter writer, DataRow row)
    {
        for (int c = 0; c < row.Table.Columns.Count; c++)
        {
            object value = row[c];
            // Each value is written as its text form, as is, with no quoting. A DBNull cell
            // becomes an empty field.
            writer.Write(value);
            writer.Write(_splitter);
        }
        writer.WriteLine();
    }
}
