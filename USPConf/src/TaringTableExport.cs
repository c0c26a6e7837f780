/*
 * Exports taring items as a table. The table has a volume column plus one integer column per key
 * in the items' AdcFreq maps. TaringItemWriterBase provides WriteToFile, which creates the file
 * and delegates to WriteTo. TaringItemTableWriter builds the DataTable and hands it to a
 * DataTableWriter, which produces the bytes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using USPConf.Controls.Tkls.Service.AutoManualTaring;

#region Базовый класс для выгружаемых таблиц

abstract class TaringItemWriterBase : ItemWriterBase
{
    protected readonly string VolumeColumnLabel = "Объем, л";

    public abstract void WriteTo(Stream stream, IList<TaringItem> taringTable);

    public void WriteToFile(string fileName, IList<TaringItem> taringTable)
    {
        if (fileName == null)
            throw new ArgumentNullException(nameof(fileName));

        if (taringTable == null)
            throw new ArgumentNullException(nameof(taringTable));

        using (FileStream stream = File.Create(fileName))
            WriteTo(stream, taringTable);
    }
}

#endregion

#region Выгрузка таблиц в CSV

class TaringItemTableWriter : TaringItemWriterBase
{
    private const string VolumeColumn = "Volume";

    private readonly DataTableWriter dataTableWriter;

    public TaringItemTableWriter(DataTableWriter dataTableWriter)
    {
        if (dataTableWriter == null)
            throw new ArgumentNullException(nameof(dataTableWriter));
        this.dataTableWriter = dataTableWriter;
    }

    public override void WriteTo(Stream stream, IList<TaringItem> taringTable)
    {
        if (stream == null)
            throw new ArgumentNullException(nameof(stream));

        if (taringTable == null)
            throw new ArgumentNullException(nameof(taringTable));

        // An empty list writes nothing, which also avoids calling First() on no items.
        if (!taringTable.Any())
            return;

        DataTable table = new DataTable();
        table.Columns.Add(VolumeColumn, typeof(decimal)).Caption = VolumeColumnLabel;

        //Вычислить ширину таблицы, по первой строке
        TaringItem first = taringTable.First();
        // The first item alone fixes the columns, in its AdcFreq enumeration order. For example,
        // keys "A" and "B" give the columns Volume, A, B. A later item with a key the first lacks
        // makes the row indexer throw ArgumentException. A key missing from a later item leaves
        // its cell as DBNull.
        foreach (KeyValuePair<string, int> pair in first.AdcFreq)
            table.Columns.Add(pair.Key, typeof(int)).Caption = pair.Key;

        foreach (TaringItem value in taringTable)
        {
            DataRow row = table.NewRow();
            row[VolumeColumn] = value.Volume;
            foreach (KeyValuePair<string, int> pair in value.AdcFreq)
                row[pair.Key] = pair.Value;

            table.Rows.Add(row);
        }

        dataTableWriter.WriteTable(stream, table);
    }
}

#endregion
