using System.Collections.Generic;

namespace USPConf
{
	/// <summary>
	/// Remembers directories and formats last used by file dialogs.
	/// </summary>
	public interface IFileDialogSettings
	{
		string TaringTableDirectory { get; set; }
		TaringTableFormat TaringTableFormat { get; set; }

		string FirmwareDirectory { get; set; }

		/// <summary>
		/// Firmware paths keyed by the type string passed to the get and set methods.
		/// </summary>
		Dictionary<string, string> FwPaths { get; set; }

		string GetFirmwarePath(string type);

		void SetFirmwarePath(string type, string path);
	}

	/// <summary>
	/// Excel is the default value, so an unset format reads as Excel.
	/// </summary>
	public enum TaringTableFormat
	{
		Excel,
		Tsv,
		Csv,
		Json
	}
}
