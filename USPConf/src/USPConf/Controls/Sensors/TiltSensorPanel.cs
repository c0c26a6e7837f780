using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using USPConf.Controls.Sensors.TiltSensorControl;
using USPConf.Sensors;

namespace USPConf.Controls.Sensors
{
	/// <summary>
	/// Hosts one tilt content panel filling the control; every display property forwards to that
	/// panel.
	/// </summary>
	internal class TiltSensorPanel : ResisableXtraUserControl, IDiagnosticPanel
	{
		protected TiltSensorPanelBase ContentPanel;

		public override Size MinSize => ContentPanel.MinSize;

		public override Size MaxSize => ContentPanel.MaxSize;

		/// <summary>
		/// Датчик, углы которого показывает панель.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ITiltSensor instance {
			get {
				return ContentPanel.Sensor;
			}
			set {
				ContentPanel.Sensor = value;
			}
		}

		/// <summary>
		/// Ось, отложенная по горизонтали шкалы.
		/// </summary>
		[DefaultValue(TiltSensorAxis.Roll)]
		public TiltSensorAxis Axis {
			get {
				return ContentPanel.PrimaryAxis;
			}
			set {
				ContentPanel.PrimaryAxis = value;
			}
		}

		/// <summary>
		/// Ось, отложенная по вертикали шкалы.
		/// </summary>
		[DefaultValue(TiltSensorAxis.Pitch)]
		public TiltSensorAxis Value {
			get {
				return ContentPanel.SecondaryAxis;
			}
			set {
				ContentPanel.SecondaryAxis = value;
			}
		}

		/// <summary>
		/// Увеличение малых наклонов на шкале.
		/// </summary>
		public float BarSegments {
			get {
				return ContentPanel.Tolerance;
			}
			set {
				ContentPanel.Tolerance = value;
			}
		}

		/// <summary>
		/// Количество окружностей шкалы.
		/// </summary>
		public int BarSegmentsMinValue {
			get {
				return ContentPanel.Spacing;
			}
			set {
				ContentPanel.Spacing = value;
			}
		}

		/// <summary>
		/// Угол поворота шкалы, в градусах.
		/// </summary>
		public double BarSegmentsRange {
			get {
				return ContentPanel.Offset;
			}
			set {
				ContentPanel.Offset = value;
			}
		}

		[DefaultValue(0)]
		public int ValuesFontDelta {
			get {
				return ContentPanel.ValuesFontDelta;
			}
			set {
				ContentPanel.ValuesFontDelta = value;
			}
		}

		public TiltSensorPanel()
		{
			ContentPanel = CreatePanelBase();
			ContentPanel.Dock = DockStyle.Fill;
			ContentPanel.Name = "tiltSensorPanelBase";
			ContentPanel.Changed += ContentPanel_Changed;
			Controls.Add(ContentPanel);
			Name = "TiltSensorPanel";
		}

		/// <summary>
		/// Runs from the constructor, so an override executes before the derived constructor body
		/// and must not rely on that type's fields.
		/// </summary>
		protected virtual TiltSensorPanelBase CreatePanelBase()
		{
			return new TiltSensorPanelBase();
		}

		public void ActivateDiagnosticDesign()
		{
			ContentPanel.ActivateDiagnosticDesign();
		}

		/// <summary>
		/// The host layout follows the content panel's limits.
		/// </summary>
		private void ContentPanel_Changed(object sender, EventArgs e)
		{
			OnXtraSizeChanged();
		}
	}
}
