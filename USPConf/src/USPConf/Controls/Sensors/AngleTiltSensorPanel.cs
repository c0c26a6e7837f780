using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using USPConf.Sensors;

namespace USPConf.Controls.Sensors
{
	/// <summary>
	/// Hosts one angle tilt content panel filling the control; the sensor and the diagnostic
	/// design forward to that panel.
	/// </summary>
	internal class AngleTiltSensorPanel : ResisableXtraUserControl, IDiagnosticPanel
	{
		protected AngleTiltSensorPanelBase ContentPanel;

		public override Size MinSize => ContentPanel.MinSize;

		public override Size MaxSize => ContentPanel.MaxSize;

		/// <summary>
		/// Датчик угла, наклон и угол которого показывает панель.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IAngleTiltSensor AngleSensor {
			get {
				return ContentPanel.AngleSensor;
			}
			set {
				ContentPanel.AngleSensor = value;
			}
		}

		public AngleTiltSensorPanel()
		{
			ContentPanel = CreatePanelBase();
			ContentPanel.Dock = DockStyle.Fill;
			ContentPanel.Name = "angleTiltSensorPanelBase";
			ContentPanel.Changed += ContentPanel_Changed;
			Controls.Add(ContentPanel);
			Name = "AngleTiltSensorPanel";
		}

		/// <summary>
		/// Runs from the constructor, so an override executes before the derived constructor body
		/// and must not rely on that type's fields.
		/// </summary>
		protected virtual AngleTiltSensorPanelBase CreatePanelBase()
		{
			return new AngleTiltSensorPanelBase();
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
