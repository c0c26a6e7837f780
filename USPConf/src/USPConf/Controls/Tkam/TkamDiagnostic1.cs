/*
 * Builds a diagnostics view where a layout control holds an info control above a tilt panel, and
 * feeds both from one TkamSensor made for the assigned device holder. The sensor's Enabled flag
 * follows the visibility the parent last reported. The control owns its current sensor and
 * disposes it when a new one replaces it and when the control is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using Devices.Tkam;
using USPConf.Sensors;

namespace USPConf.Controls.Tkam
{
    /// <summary>
    /// Diagnostics tab for a tilt sensor: the info panel on top, the angle, roll and pitch below it.
    /// Sensor polling runs only while the tab is visible.
    /// </summary>
    internal class TkamDiagnostic1 : ControlBase
    {
        private DeviceHolder<ITkamDevice> deviceHolder;
        private TkamSensor sensor;
        /// <summary>
        /// False until OnParentVisibleChanged first runs, so a sensor created before that starts
        /// disabled.
        /// </summary>
        private bool isParentVisible;

        private IContainer components = null;
        private NoCustomizationLayoutControl layoutControl;
        private LayoutControlGroup Root;
        private TkamInfoControl infoControl;
        private VerticalAngleTiltSensorPanel tiltSensorPanel;
        private LayoutControlItem layoutControlItem_Info;
        private LayoutControlItem layoutControlItem_Tilt;

        public TkamDiagnostic1()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because the panel is created there.
            tiltSensorPanel.ActivateDiagnosticDesign();
        }

        /// <summary>
        /// A new holder gets its own sensor; the previous one is handed over first and then
        /// disposed, so it stops polling and no panel listens to it any more.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeviceHolder<ITkamDevice> Device
        {
            get => deviceHolder;
            set
            {
                deviceHolder = value;
                TkamSensor oldSensor = sensor;

                // A fresh sensor is made even when the same holder is assigned again; a null
                // holder gives no sensor, and both views are then given null.
                sensor = deviceHolder == null ? null : new TkamSensor(AppServices.CreateLogger(ResourceKeys.TkamDiagnosticKey), deviceHolder);
                if (sensor != null)
                    sensor.Enabled = isParentVisible;

                infoControl.SensorInfo = sensor;
                tiltSensorPanel.AngleSensor = sensor;

                oldSensor?.Dispose();
            }
        }

        /// <summary>
        /// Taken from the layout root, so it follows the minimum sizes of the layout items.
        /// </summary>
        public override Size MinSize => layoutControl.Root.MinSize;

        public override void OnParentVisibleChanged(bool visible)
        {
            base.OnParentVisibleChanged(visible);

            // Remembered for a sensor created later by the Device setter.
            isParentVisible = visible;
            if (sensor != null)
                sensor.Enabled = visible;
        }

        private void TkamDiagnostic1_Load(object sender, EventArgs e)
        {
            // Runs once the control is loaded, after InitializeComponent has filled the layout
            // whose root gives MinSize.
            OnXtraSizeChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                sensor?.Dispose();
                // Clearing the field means a later Device assignment finds no old sensor and does
                // not dispose this one a second time.
                sensor = null;
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            layoutControl = new NoCustomizationLayoutControl();
            infoControl = new TkamInfoControl();
            tiltSensorPanel = new VerticalAngleTiltSensorPanel();
            Root = new LayoutControlGroup();
            layoutControlItem_Info = new LayoutControlItem();
            layoutControlItem_Tilt = new LayoutControlItem();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)Root).BeginInit();
            ((ISupportInitialize)layoutControlItem_Info).BeginInit();
            ((ISupportInitialize)layoutControlItem_Tilt).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(infoControl);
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
            // tiltSensorPanel
            // 
            tiltSensorPanel.Name = "tiltSensorPanel";
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[]
            {
                layoutControlItem_Info,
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
            // layoutControlItem_Tilt
            // 
            layoutControlItem_Tilt.Control = tiltSensorPanel;
            layoutControlItem_Tilt.Location = new Point(0, 56);
            layoutControlItem_Tilt.Name = "layoutControlItem_Tilt";
            layoutControlItem_Tilt.Size = new Size(800, 544);
            layoutControlItem_Tilt.TextSize = new Size(0, 0);
            layoutControlItem_Tilt.TextVisible = false;
            // 
            // TkamDiagnostic1
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(layoutControl);
            Name = "TkamDiagnostic1";
            Size = new Size(800, 600);
            Load += TkamDiagnostic1_Load;
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)Root).EndInit();
            ((ISupportInitialize)layoutControlItem_Info).EndInit();
            ((ISupportInitialize)layoutControlItem_Tilt).EndInit();
            ResumeLayout(false);
        }
    }
}
