/*
 * Holds the per-sensor autotaring values Volume and PointsCount, stored in a file named after the
 * sensor; with no defaults, missing keys read as 0.
 */
using System;
using USPConf.Controls.Tkls.Service.AutoManualTaring;

namespace USPConf.Serialization
{
	[Serializable]
	internal class IndividualAutotaringSettings
	{
		public int Volume { get; set; }

		public int PointsCount { get; set; }

		/// <summary>
		/// ctor
		/// </summary>
		public IndividualAutotaringSettings() { }

		/// <summary>
		/// ctor
		/// </summary>
		public IndividualAutotaringSettings(AutotaringSettings settings)
		{
			Volume = settings.Volume;
			PointsCount = settings.PointsCount;
		}
	}
}
