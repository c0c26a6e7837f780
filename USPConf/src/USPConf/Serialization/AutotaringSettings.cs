using System;
using USPConf.Controls.Tkls.Service.AutoManualTaring;

namespace USPConf.Serialization
{
	/// <summary>
	/// The in-memory form that merges both files; the initializers are the defaults for whichever
	/// part has no file.
	/// </summary>
	[Serializable]
	internal class AutotaringSettings
	{
		#region новые параметры, индивидуальные для каждого датчика, в отдельном файле sensorName.json

		/// <summary>
		/// Количество литров, которые проходят через датчик за одну калибровочную операцию
		/// </summary>
		public int Volume { get; set; } = 100;

		/// <summary>
		/// Количество получаемых от датчика значений плотности
		/// </summary>
		public int PointsCount { get; set; } = 10;

		#endregion


		#region новые параметры, общие для всех датчиков, в файле _common.json

		/// <summary>
		/// Общее количество литров, которое проходит через калибровочную трубу
		/// </summary>
		public int TotalVolume { get; set; } = 10000;

		/// <summary>
		/// Количество импульсов в одном литре жидкости в параметрах калибровочной трубы
		/// </summary>
		public decimal ImpulsesPerLiter { get; set; } = 200;

		/// <summary>
		/// Допустимое отклонение показания плотности от ее среднего арифметического
		/// </summary>
		public int Deviation { get; set; } = 2;

		/// <summary>
		/// Время, которое считывается и записывается для расчета данных, начиная со второй плотности 
		/// </summary>
		public int StabilizationTime { get; set; } = 30;

		/// <summary>
		/// Параметр, по которому проходит автотарировка - ADC или Frequency и соответсвующие им значения plDefaultAdcValue / plDefaultFreqValue в параметрах прибора 
		/// </summary>
		public AutoManualTaringParameter TaringParameter { get; set; } = AutoManualTaringParameter.Adc;

		#endregion


		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		public AutotaringSettings() { }

		/// <summary>
		/// ctor
		/// </summary>
		public AutotaringSettings(IndividualAutotaringSettings settings, CommonAutotaringSettings commonSettings)
			: this()
		{
			// Null means that file was missing or unreadable, and the defaults stay in place.
			if (settings != null)
			{
				Volume = settings.Volume;
				PointsCount = settings.PointsCount;
			}

			if (commonSettings != null)
			{
				TotalVolume = commonSettings.TotalVolume;
				ImpulsesPerLiter = commonSettings.ImpulsesPerLiter;
				Deviation = commonSettings.Deviation;
				StabilizationTime = commonSettings.StabilizationTime;
				TaringParameter = commonSettings.TaringParameter;
			}
		}

		#endregion ctor
	}
}
