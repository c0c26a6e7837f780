/*
 * Holds the autotaring values shared by all sensors, as stored in the common JSON file.
 */
using System;
using USPConf.Controls.Tkls.Service.AutoManualTaring;

namespace USPConf.Serialization
{
	[Serializable]
	internal class CommonAutotaringSettings
	{
		public int TotalVolume { get; set; }

		public decimal ImpulsesPerLiter { get; set; }

		public int Deviation { get; set; }

		public int StabilizationTime { get; set; }

		public AutoManualTaringParameter TaringParameter { get; set; }


		/// <summary>
		/// ctor
		/// </summary>
		public CommonAutotaringSettings() { }

		/// <summary>
		/// ctor
		/// </summary>
		public CommonAutotaringSettings(AutotaringSettings settings)
		{
			// The parameterless constructor sets no defaults, so keys missing from the file
			// deserialize as 0; a null settings argument throws NullReferenceException here.
			TotalVolume = settings.TotalVolume;
			Deviation = settings.Deviation;
			StabilizationTime = settings.StabilizationTime;
			ImpulsesPerLiter = settings.ImpulsesPerLiter;
			TaringParameter = settings.TaringParameter;
		}
	}
}
