using System.ComponentModel;

namespace USPConf.Controls.Sensors
{
	/// <summary>
	/// Базовый класс элемента отображения наклона: хранит углы по двум осям.
	/// </summary>
	[ToolboxItem(false)]
	internal class TiltSensorControl3 : SensorControlBase
	{
		private float angleX;
		private float angleY;

		/// <summary>
		/// Угол по оси X (крен), в градусах.
		/// </summary>
		[DefaultValue(0f)]
		public float AngleX
		{
			get => angleX;
			set
			{
				angleX = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Угол по оси Y (тангаж), в градусах.
		/// </summary>
		[DefaultValue(0f)]
		public float AngleY
		{
			get => angleY;
			set
			{
				angleY = value;
				Invalidate();
			}
		}
	}
}
