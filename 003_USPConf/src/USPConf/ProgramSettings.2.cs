using System.Collections.Generic;
using System.Drawing;

namespace USPConf
{
	/// <summary>
	/// Program-wide settings that are read and written through properties.
	/// </summary>
	public interface IProgramSettings
	{
		ConfigType ConfigType { get; set; }

		bool AllTkamAddresses { get; set; }

		string Language { get; set; }

		string SkinName { get; set; }

		Size MainFormSize { get; set; }

		/// <summary>
		/// Server list; callers replace the whole list through the setter.
		/// </summary>
		List<Server> Servers { get; set; }

		// Path
		string pathPassword { get; set; }
		string pathProfile { get; set; }
		string pathLog { get; set; }
	}

	/// <summary>
	/// None is the default value, so an unset configuration type reads as None.
	/// </summary>
	public enum ConfigType
	{
		None,
		Programmator,
		OnlineServerAir,
		OnlineServer,
		OfflineServer
	}
}
