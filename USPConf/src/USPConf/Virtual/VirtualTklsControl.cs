/*
 * Shows one virtual TKLS column, with a name label above a vertical track bar whose position is
 * reported as the raw reading. The minimum size reported to the host comes from the layout group
 * Root. All child controls are built by InitializeComponent when the constructor runs.
 */
using System.ComponentModel;
using System.Windows.Forms;
using USPConf.Controls;
using DevExpress.XtraEditors;
using Devices.Tkls;

namespace USPConf.Virtual
{
    // DEBUG Для тарировки
    public class VirtualTklsControl : ResisableXtraUserControl
    {
        private readonly ITklsDevice _device;

        private IContainer components;
        private NoCustomizationLayoutControl layoutControl;
        /// <summary>
        /// Its MinSize is passed on as this control's MinSize, so the item sizes set below decide
        /// how small the host may make the control.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        /// <summary>
        /// Its Value is what RawData returns.
        /// </summary>
        private TrackBarControl trackBarControl_RawData;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_RawData;
        private LabelControl labelControl_Name;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Name;

        /// <summary>
        /// Значения для формы. Размер окна вычисляется из них.
        /// </summary>
        public override System.Drawing.Size MinSize => Root.MinSize;

        /// <summary>
        /// Значения для формы. Размер окна вычисляется из них.
        /// </summary>
        public override System.Drawing.Size MaxSize => System.Drawing.Size.Empty;

        /// <summary>
        /// Virtual device
        /// </summary>
        public ITklsDevice Device => _device;

        /// <summary>
        /// Raw value of mvin
        /// </summary>
        public int RawData => trackBarControl_RawData.Value;

        public VirtualTklsControl(int serialNumber)
        {
            // The track bar starts at 10000 within the range 10000 to 100000, so RawData reads
            // 10000 until the user drags it.
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is not assigned in InitializeComponent, so child controls are disposed
            // through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl = new NoCustomizationLayoutControl();
            this.trackBarControl_RawData = new TrackBarControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_RawData = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControl_Name = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlItem_Name = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_RawData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_RawData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_RawData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Name)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.labelControl_Name);
            this.layoutControl.Controls.Add(this.trackBarControl_RawData);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.Root;
            this.layoutControl.Size = new System.Drawing.Size(107, 426);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // trackBarControl_RawData
            // 
            this.trackBarControl_RawData.EditValue = 10000;
            this.trackBarControl_RawData.Location = new System.Drawing.Point(31, 24);
            this.trackBarControl_RawData.Name = "trackBarControl_RawData";
            this.trackBarControl_RawData.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControl_RawData.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarControl_RawData.Properties.Maximum = 100000;
            this.trackBarControl_RawData.Properties.Minimum = 10000;
            this.trackBarControl_RawData.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarControl_RawData.Size = new System.Drawing.Size(45, 395);
            this.trackBarControl_RawData.StyleController = this.layoutControl;
            this.trackBarControl_RawData.TabIndex = 4;
            this.trackBarControl_RawData.Value = 10000;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_RawData,
            this.layoutControlItem_Name});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.Root.Size = new System.Drawing.Size(107, 426);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem_RawData
            // 
            this.layoutControlItem_RawData.Control = this.trackBarControl_RawData;
            this.layoutControlItem_RawData.ControlAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.layoutControlItem_RawData.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem_RawData.Name = "layoutControlItem_RawData";
            this.layoutControlItem_RawData.Size = new System.Drawing.Size(97, 399);
            this.layoutControlItem_RawData.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_RawData.TextVisible = false;
            // 
            // labelControl_Name
            // 
            this.labelControl_Name.Location = new System.Drawing.Point(24, 7);
            this.labelControl_Name.Name = "labelControl_Name";
            this.labelControl_Name.Size = new System.Drawing.Size(59, 13);
            this.labelControl_Name.StyleController = this.layoutControl;
            this.labelControl_Name.TabIndex = 1;
            this.labelControl_Name.Text = "DeviceName";
            // 
            // layoutControlItem_Name
            // 
            this.layoutControlItem_Name.Control = this.labelControl_Name;
            this.layoutControlItem_Name.ControlAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.layoutControlItem_Name.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_Name.Name = "layoutControlItem_Name";
            this.layoutControlItem_Name.Size = new System.Drawing.Size(97, 17);
            this.layoutControlItem_Name.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Name.TextVisible = false;
            // 
            // VirtualTklsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.layoutControl);
            this.Name = "VirtualTklsControl";
            this.Size = new System.Drawing.Size(107, 426);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_RawData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl_RawData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_RawData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Name)).EndInit();
            this.ResumeLayout(false);
        }


        #endregion
    }
}
