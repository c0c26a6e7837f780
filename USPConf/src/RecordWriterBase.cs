using System.Collections.Generic;
using USPConf.Controls.Tkls.Service;

/// <summary>
/// Saves the device event log to a file.
/// </summary>
internal interface RecordWriterBase
{
    void WriteRecordsToFile(string fileName, IList<LogRecord> records);
}
