/*
 * Turns a list of log records into a DataTable with date, action and description columns, then
 * hands it to the injected DataTableWriter, which writes it to the stream. Column captions come
 * from the localized headers in LogFileWriter, and the fixed column names are used to fill each
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using USPConf.Controls.Tkls.Service;

internal class DataTableLogWriter : LogFileWriter
{
	private const string strDateColumnName = "Date";
	private const string strActionColumnName = "Action";
	private const string strDescriptionColumnName = "Description";
	private readonly DataTableWriter dataTableWriter;

	public DataTableLogWriter(DataTableWriter dataTableWriter)
	{
		if (dataTableWriter == null) {
			throw new ArgumentNullException("dataTableWriter");
		}

		this.dataTableWriter = dataTableWriter;
	}

	public override void WriteRecords(Stream stream, IList<LogRecord> records)
	{
		if (stream == null) {
			throw new ArgumentNullException("stream");
		}

		if (records == null) {
			throw new ArgumentNullException("records");
		}

		// An empty list writes nothing, so the stream is left untouched instead of getting a
		// header-only table.
		if (records.Any() == false)
			return;

		DataTable table = new DataTable();
		table.Columns.Add(strDateColumnName, typeof(DateTime)).Caption = DateTimeHeader;
		table.Columns.Add(strActionColumnName).Caption = ActionHeader;
		table.Columns.Add(strDescriptionColumnName).Caption = DescriptionHeader;

		foreach (LogRecord record in records) {
			DataRow dataRow = table.NewRow();
			dataRow[strDateColumnName] = record.DateTime;
			dataRow[strActionColumnName] = record.Action;
			dataRow[strDescriptionColumnName] = record.Description;
			table.Rows.Add(dataRow);
		}

		dataTableWriter.WriteTable(stream, table);
	}
}
