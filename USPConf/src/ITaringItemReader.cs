using System.Collections.Generic;
using USPConf.Controls.Tkls.Service.AutoManualTaring;

/// <summary>
/// Reads a taring table from a file.
/// </summary>
internal interface ITaringItemReader
{
    IList<TaringItem> ReadFromFile(string fileName);
}
