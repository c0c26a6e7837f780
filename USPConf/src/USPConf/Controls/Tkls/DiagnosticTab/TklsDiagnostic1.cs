/*
 * Shows diagnostics for a device holder through one TklsMultiSensor shared by the info control,
 * the liquid panel and the tilt panel. The Device setter reads the device's CAN and Acceleration
 * peripheral flags. CAN turns on LLS value reading and panel highlighting, and Acceleration shows
 * the tilt item, which starts hidden. The sensor's Enabled flag follows the parent's last reported
 * visibility, and the control disposes both the sensor it replaces and, on disposal, its current
 * one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Devices.Tkls;

namespace USPConf.Controls.Tkls.DiagnosticTab
{
	/// <summary>
	/// Diagnostics tab for a fuel-level sensor: the info panel on top, the level, frequency, voltage,
	/// raw data and stability below it, and roll and pitch beside them when the sensor has an
	/// accelerometer. Sensor polling runs only while the tab is visible.
	/// </summary>
	internal class TklsDiagnostic1 : ControlBase
	{
		private DeviceHolder<ITklsDevice> deviceHolder;
		private TklsMultiSensor sensor;
		/// <summary>
		/// False until OnParentVisibleChanged first runs, so a sensor created before that starts
		/// disabled.
		/// </summary>
		private bool isParentVisible;

		private IContainer components = null;
		private NoCustomizationLayoutControl layoutControl;
		private LayoutControlGroup Root;
		private TklsInfoControl infoControl;
		private StableVerticalLiquidSensorPanelFactory liquidSensorPanel;
		private VerticalTiltSensorPanel tiltSensorPanel;
		private LayoutControlItem layoutControlItem_Info;
		private LayoutControlItem layoutControlItem_Liquid;
		private LayoutControlItem layoutControlItem_Tilt;

		public TklsDiagnostic1()
		{
			InitializeComponent();
			// Runs after InitializeComponent, because the panel is created there.
			liquidSensorPanel.ActivateDiagnosticDesign();
		}

		/// <summary>
		/// A new holder gets its own sensor; the previous one is handed over first and then
		/// disposed, so it stops polling and no panel listens to it any more.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DeviceHolder<ITklsDevice> Device
		{
			get => deviceHolder;
			set
			{
				deviceHolder = value;
				// Null when the holder is null; every flag read through it below then counts as
				// false.
				ITklsDevice device = deviceHolder?.Device;
				TklsMultiSensor oldSensor = sensor;

				// A fresh sensor is made even when the same holder is assigned again; a null
				// holder gives no sensor, and all three views are given null.
				sensor = deviceHolder == null ? null : new TklsMultiSensor(AppServices.CreateLogger(ResourceKeys.TklsDiagnosticKey), deviceHolder);
				if (sensor != null)
				{
					// Объём в литрах датчик передаёт только по CAN.
					sensor.ReadLlsValues = device?.PeripheralsInfo.CAN ?? false;
					sensor.Enabled = isParentVisible;
				}

				infoControl.SensorInfo = sensor;
				liquidSensorPanel.Sensor = sensor;
				// Uses the same CAN flag as ReadLlsValues.
				liquidSensorPanel.EnableHighlight = device?.PeripheralsInfo.CAN ?? false;
				tiltSensorPanel.instance = sensor;
				// With no device or no Acceleration flag, the tilt item stays hidden, as
				// InitializeComponent left it.
				layoutControlItem_Tilt.Visibility = LayoutVisibilityConvertor.FromBoolean(device?.PeripheralsInfo.Acceleration ?? false);

				oldSensor?.Dispose();
			}
		}

		public override Size MinSize => layoutControl.Root.MinSize;

		public override void OnParentVisibleChanged(bool visible)
		{
			base.OnParentVisibleChanged(visible);

			// Remembered for a sensor created later by the Device setter.
			isParentVisible = visible;
			if (sensor != null)
				sensor.Enabled = visible;
		}

		private void TklsDiagnostic1_Load(object sender, EventArgs e)
		{
			// Runs once loaded, after InitializeComponent has built the layout whose root gives
			// MinSize.
			OnXtraSizeChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
				sensor?.Dispose();
				// Clearing the field means a later Device assignment finds no old sensor and does
				// not dispose this one again.
				sensor = null;
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			layoutControl = new NoCustomizationLayoutControl();
			infoControl = new TklsInfoControl();
			liquidSensorPanel = new StableVerticalLiquidSensorPanelFactory();
			tiltSensorPanel = new VerticalTiltSensorPanel();
			Root = new LayoutControlGroup();
			layoutControlItem_Info = new LayoutControlItem();
			layoutControlItem_Liquid = new LayoutControlItem();
			layoutControlItem_Tilt = new LayoutControlItem();
			((ISupportInitialize)layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			((ISupportInitialize)Root).BeginInit();
			((ISupportInitialize)layoutControlItem_Info).BeginInit();
			((ISupportInitialize)layoutControlItem_Liquid).BeginInit();
			((ISupportInitialize)layoutControlItem_Tilt).BeginInit();
			SuspendLayout();
			// 
			// layoutControl
			// 
			layoutControl.Controls.Add(infoControl);
			layoutControl.Controls.Add(liquidSensorPanel);
			layoutControl.Controls.Add(tiltSensorPanel);
			layoutControl.Dock = DockStyle.Fill;
			layoutControl.Location = new Point(0, 0);
			layoutControl.Name = "layoutControl";
			layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
			layoutControl.Root = Root;
			layoutControl.Size = new Size(800, 600);
			layoutControl.TabIndex = 0;
			// 
			// infoControl
			// 
			infoControl.Name = "infoControl";
			infoControl.ValuesFontDelta = 2;
			// 
			// liquidSensorPanel
			// 
			liquidSensorPanel.Name = "liquidSensorPanel";
			liquidSensorPanel.RootBordersVisible = false;
			liquidSensorPanel.ValuesFontOffset = 2;
			// 
			// tiltSensorPanel
			// 
			tiltSensorPanel.Name = "tiltSensorPanel";
			tiltSensorPanel.ValuesFontDelta = 2;
			// 
			// Root
			// 
			Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
			Root.GroupBordersVisible = false;
			Root.Items.AddRange(new BaseLayoutItem[]
			{
				layoutControlItem_Info,
				layoutControlItem_Liquid,
				layoutControlItem_Tilt
			});
			Root.Name = "Root";
			Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			Root.Size = new Size(800, 600);
			Root.TextVisible = false;
			// 
			// layoutControlItem_Info
			// 
			layoutControlItem_Info.Control = infoControl;
			layoutControlItem_Info.Location = new Point(0, 0);
			layoutControlItem_Info.Name = "layoutControlItem_Info";
			layoutControlItem_Info.Size = new Size(800, 56);
			layoutControlItem_Info.TextSize = new Size(0, 0);
			layoutControlItem_Info.TextVisible = false;
			// 
			// layoutControlItem_Liquid
			// 
			layoutControlItem_Liquid.Control = liquidSensorPanel;
			layoutControlItem_Liquid.Location = new Point(0, 56);
			layoutControlItem_Liquid.Name = "layoutControlItem_Liquid";
			layoutControlItem_Liquid.Size = new Size(400, 544);
			layoutControlItem_Liquid.TextSize = new Size(0, 0);
			layoutControlItem_Liquid.TextVisible = false;
			// 
			// layoutControlItem_Tilt
			// 
			layoutControlItem_Tilt.Control = tiltSensorPanel;
			layoutControlItem_Tilt.Location = new Point(400, 56);
			layoutControlItem_Tilt.Name = "layoutControlItem_Tilt";
			layoutControlItem_Tilt.Size = new Size(400, 544);
			layoutControlItem_Tilt.TextSize = new Size(0, 0);
			layoutControlItem_Tilt.TextVisible = false;
			layoutControlItem_Tilt.Visibility = LayoutVisibility.Never;
			// 
			// TklsDiagnostic1
			// 
			AutoScaleMode = AutoScaleMode.Inherit;
			Controls.Add(layoutControl);
			Name = "TklsDiagnostic1";
			Size = new Size(800, 600);
			Load += TklsDiagnostic1_Load;
			((ISupportInitialize)layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			((ISupportInitialize)Root).EndInit();
			((ISupportInitialize)layoutControlItem_Info).EndInit();
			((ISupportInitialize)layoutControlItem_Liquid).EndInit();
			((ISupportInitialize)layoutControlItem_Tilt).EndInit();
			ResumeLayout(false);
		}
	}
}
