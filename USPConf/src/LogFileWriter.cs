/*
 * Base for log exporters: subclasses supply WriteRecords for a stream, and WriteRecordsToFile
 * creates the file and passes its stream to that method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using USPConf.Controls.Tkls.Service;

internal abstract class LogFileWriter : RecordWriterBase
{
	protected readonly string DateTimeHeader = "Дата/время";
	protected readonly string ActionHeader = "Действие";
	protected readonly string DescriptionHeader = "Описание";

	public abstract void WriteRecords(Stream stream, IList<LogRecord> records);

	public void WriteRecordsToFile(string fileName, IList<LogRecord> records)
	{
		if (fileName == null) {
			throw new ArgumentNullException("fileName");
		}

		if (records == null) {
			throw new ArgumentNullException("records");
		}

		// File.Create overwrites an existing file, and the using block closes it even when
		// WriteRecords throws.
		using (FileStream stream = File.Create(fileName)) {
			this.WriteRecords(stream, records);
		}
	}
}
