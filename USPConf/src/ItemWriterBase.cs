using System.Collections.Generic;
using USPConf.Controls.Tkls.Service.AutoManualTaring;

/// <summary>
/// Saves a taring table to a file.
/// </summary>
internal interface ItemWriterBase
{
    void WriteToFile(string fileName, IList<TaringItem> taringTable);
}
