/*
 * Turns device data into output. TklsParamsSerializer renders a parameter object as indented JSON
 * using settings supplied by the caller. AutoTaringWriter converts auto-taring values into a
 * three-column DataTable (volume, ADC, frequency) and hands it to a DataTableWriter such as
 * CsvTableWriter, which decides the byte format. WriteToFile on the base creates the file and then
 * delegates to the subclass's WriteTo.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Devices.Tkls;
using Devices.Tkls.Internal;
using Newtonsoft.Json;

class TklsParamsSerializer : IJsonSerializer
{
    private readonly TklsParams _deviceConfiguration;

    public TklsParamsSerializer(TklsParams deviceConfiguration)
    {
        _deviceConfiguration = deviceConfiguration;
    }

    public string Serialize(JsonSerializerSettings settings)
    {
        return JsonConvert.SerializeObject(_deviceConfiguration, Formatting.Indented, settings);
    }
}

internal abstract class AutoTaringWriterBase : TableWriterBase
{
    protected readonly string VolumeLabel = "Объем, л";
    protected readonly string AdcLabel = "АЦП";
    /// <summary>
    /// This caption joins two localized resource strings as "name, unit".
    /// </summary>
    protected readonly string FrequencyLabel = $"{USPConf.Properties.Resources.TklsTaringTaringParameterFrequency}, {USPConf.Properties.Resources.ValueUnitsHertz}";

    public abstract void WriteTo(Stream stream, IList<AutoTaringValue> taringTable);

    public void WriteToFile(string fileName, IList<AutoTaringValue> taringTable)
    {
        if (fileName == null)
            throw new System.ArgumentNullException(nameof(fileName));

        if (taringTable == null)
            throw new System.ArgumentNullException(nameof(taringTable));

        // File.Create overwrites any existing file. For an empty list the file is still created
        // but stays empty, because WriteTo returns before writing anything.
        using (FileStream stream = File.Create(fileName))
            WriteTo(stream, taringTable);
    }
}

class AutoTaringWriter : AutoTaringWriterBase
{
    private const string VolumeColumn = "Volume";
    private const string AdcColumn = "Adc";
    private const string FrequencyColumn = "Frequency";

    private readonly DataTableWriter dataTableWriter;

    public AutoTaringWriter(DataTableWriter dataTableWriter)
    {
        if (dataTableWriter == null)
            throw new System.ArgumentNullException(nameof(dataTableWriter));
        this.dataTableWriter = dataTableWriter;
    }


    public override void WriteTo(Stream stream, IList<AutoTaringValue> taringTable)
    {
        if (stream == null)
            throw new System.ArgumentNullException(nameof(stream));

        if (taringTable == null)
            throw new System.ArgumentNullException(nameof(taringTable));

        // An empty list leaves the stream untouched.
        if (!taringTable.Any())
            return;

        DataTable table = new DataTable();
        // The column names are internal keys used to fill the rows below. The header shows the
        // captions instead.
        table.Columns.Add(VolumeColumn, typeof(decimal)).Caption = VolumeLabel;
        table.Columns.Add(AdcColumn, typeof(int)).Caption = AdcLabel;
        table.Columns.Add(FrequencyColumn, typeof(int)).Caption = FrequencyLabel;

        foreach (AutoTaringValue value in taringTable)
        {
            DataRow row = table.NewRow();
            row[VolumeColumn] = value.Volume;
            row[AdcColumn] = value.Adc;
            row[FrequencyColumn] = value.Frequency;

            table.Rows.Add(row);
        }

        // The order in which the columns were added above is the order of the fields on every
        // output line.
        dataTableWriter.WriteTable(stream, table);
    }
}
