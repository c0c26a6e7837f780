namespace USPConf.Controls.Tkls.Configuration
{
	internal class CalibrationLiquidSensorPanel : VerticalLiquidSensorPanel
	{
		/// <summary>
		/// Аналоговый датчик: показывать напряжение на выходе (<see cref="USPConf.Controls.Sensors.LiquidSensorPanel.ShowAlternateLayout"/>).
		/// </summary>
		public bool gvx
		{
			get => ShowAlternateLayout;
			set => ShowAlternateLayout = value;
		}

		/// <summary>
		/// Прошивка LSWL: показывать дополнительные графы (<see cref="USPConf.Controls.Sensors.LiquidSensorPanel.ShowFrame"/>);
		/// ApplyMinimumHeight оставляет под них место.
		/// </summary>
		public bool gvy
		{
			set => ShowFrame = value;
		}
	}
}
