/*
 * Writes a DataTable into a new single-sheet Excel workbook and saves it to the given stream.
 * Column captions go to the first sheet row and each data row goes to a row beneath it, then
 * borders, a bold header and fitted column widths are applied. If the table has no columns or no
 * rows, the method returns before SaveAs, so nothing is written to the stream.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using ClosedXML.Excel;

internal class ExcelExporter: DataTableWriter
{
	private const int _columnIndexStart = 1;

	private const int _rowIndexStart = 1;

	#region DataTableWriter

	/// <summary>
	/// Export DataTable to stream
	/// </summary>
	public void WriteTable(Stream stream, DataTable dataTable)
	{
		if (stream is null) throw new ArgumentNullException(nameof(stream));
		if (dataTable is null) throw new ArgumentNullException(nameof(dataTable));

		var workbook = new XLWorkbook();

		var worksheet = workbook.Worksheets.Add(1);

		if (dataTable.Columns.Count <= 0) return;

		if (dataTable.Rows.Count <= 0) return;

		WriteHeader(worksheet, dataTable);

		for (var rowIndex = 0; rowIndex < dataTable.Rows.Count; ++rowIndex)
		{
			// Sheet rows and columns are 1-based and row 1 holds the header, so table row 0 lands
			// on sheet row 2.
			WriteDataRow(worksheet, dataTable.Rows[rowIndex], _rowIndexStart + 1 + rowIndex);
		}

		AdjustWorksheetColumns(worksheet, dataTable);

		workbook.SaveAs(stream);
	}

	#endregion DataTableWriter

	#region private methods

	private void AdjustWorksheetColumns(IXLWorksheet worksheet, DataTable dataTable)
	{
		var dataRowsCount = dataTable.Rows.Count;
		var dataColumnsCount = dataTable.Columns.Count;

		// Covers header plus data: for 3 rows and 4 columns this is rows 1 to 4 and columns 1 to
		// 4, while the header range below is row 1 of the same columns.
		var dataRange = worksheet.Range(
			_rowIndexStart,
			_columnIndexStart,
			_rowIndexStart + dataRowsCount,
			_columnIndexStart + dataColumnsCount - 1);

		var headerRange = worksheet.Range(
			_rowIndexStart,
			_columnIndexStart,
			_rowIndexStart,
			_columnIndexStart + dataColumnsCount - 1);

		dataRange.Style.Border.OutsideBorder = XLBorderStyleValues.Medium;
		dataRange.Style.Border.InsideBorder = XLBorderStyleValues.Thin;

		headerRange.Style.Font.Bold = true;
		headerRange.Style.Border.OutsideBorder = XLBorderStyleValues.Medium;
		headerRange.Style.Border.InsideBorder = XLBorderStyleValues.Medium;

		foreach (var column in dataRange.Columns())
		{
			column.WorksheetColumn().AdjustToContents();
		}
	}

	private void WriteDataRow(IXLWorksheet worksheet, DataRow row, int rowIndex)
	{
		var columnIndex = _columnIndexStart;
		for (var i = 0; i < row.Table.Columns.Count; ++i)
		{
			worksheet.Cell(rowIndex, columnIndex++).Value = row[i];
		}
	}

	private void WriteHeader(IXLWorksheet worksheet, DataTable dataTable)
	{
		var columnIndex = _columnIndexStart;
		foreach (var column in dataTable.Columns.OfType<DataColumn>())
		{
			worksheet.Cell(_rowIndexStart, columnIndex++).Value = column.Caption;
		}
	}

	#endregion private methods
}
