namespace USPConf.Controls.Tkam.Configuration
{
	partial class TkamConfigControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TkamConfigControl));
			this.layoutControl = new USPConf.Controls.NoCustomizationLayoutControl();
			this.tkamDiagnosticConfigControl = new USPConf.Controls.Tkam.Configuration.TkamDiagnosticConfigControl();
			this.output2Config = new USPConf.Controls.Tkam.Configuration.OutputConfig.OutputConfig();
			this.output1Config = new USPConf.Controls.Tkam.Configuration.OutputConfig.OutputConfig();
			this.tkamConnectionSettings = new USPConf.Controls.Tkam.Configuration.TkamConnectionSettings();
			this.root = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlGroup_Output1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem_Output1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup_Output2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem_Output2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem_ConnectionSettings = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup_ConnectionSettings = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlGroup_Indications = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem_Error = new DevExpress.XtraLayout.LayoutControlItem();
			this.labelControl_Error = new TkarSensorLabel();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Output1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Output1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Output2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Output2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ConnectionSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_ConnectionSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Indications)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Error)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl
			// 
			this.layoutControl.Controls.Add(this.labelControl_Error);
			this.layoutControl.Controls.Add(this.tkamDiagnosticConfigControl);
			this.layoutControl.Controls.Add(this.output2Config);
			this.layoutControl.Controls.Add(this.output1Config);
			this.layoutControl.Controls.Add(this.tkamConnectionSettings);
			resources.ApplyResources(this.layoutControl, "layoutControl");
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.Root = this.root;
			// 
			// tkamDiagnosticConfigControl
			// 
			this.tkamDiagnosticConfigControl.Device = null;
			resources.ApplyResources(this.tkamDiagnosticConfigControl, "tkamDiagnosticConfigControl");
			this.tkamDiagnosticConfigControl.Name = "tkamDiagnosticConfigControl";
			// 
			// output2Config
			// 
			resources.ApplyResources(this.output2Config, "output2Config");
			this.output2Config.Name = "output2Config";
			this.output2Config.Direction = PumpState.On;
			this.output2Config.Context = null;
			this.output2Config.Changed += new System.EventHandler(this.XtraUserControl_SizeChanged);
			// 
			// output1Config
			// 
			resources.ApplyResources(this.output1Config, "output1Config");
			this.output1Config.Name = "output1Config";
			this.output1Config.Context = null;
			this.output1Config.Changed += new System.EventHandler(this.XtraUserControl_SizeChanged);
			// 
			// tkamConnectionSettings
			// 
			resources.ApplyResources(this.tkamConnectionSettings, "tkamConnectionSettings");
			this.tkamConnectionSettings.Name = "tkamConnectionSettings";
			// 
			// root
			// 
			this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.root.GroupBordersVisible = false;
			this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup_Output1,
            this.layoutControlGroup_Output2,
            this.layoutControlGroup_ConnectionSettings,
            this.layoutControlGroup_Indications,
            this.layoutControlItem_Error});
			this.root.Name = "Root";
			this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.root.Size = new System.Drawing.Size(708, 458);
			this.root.TextVisible = false;
			// 
			// layoutControlGroup_Output1
			// 
			this.layoutControlGroup_Output1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_Output1});
            resources.ApplyResources(this.layoutControlGroup_Output1, "layoutControlGroup_Output1");
			this.layoutControlGroup_Output1.Location = new System.Drawing.Point(0, 193);
			this.layoutControlGroup_Output1.Name = "layoutControlGroup_Output1";
			this.layoutControlGroup_Output1.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
			this.layoutControlGroup_Output1.Size = new System.Drawing.Size(251, 226);
			this.layoutControlGroup_Output1.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 4, 2, 2);
			// 
			// layoutControlItem_Output1
			// 
			this.layoutControlItem_Output1.Control = this.output1Config;
			this.layoutControlItem_Output1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem_Output1.Name = "layoutControlItem_Output1";
			this.layoutControlItem_Output1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItem_Output1.Size = new System.Drawing.Size(231, 189);
			this.layoutControlItem_Output1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem_Output1.TextVisible = false;
			// 
			// layoutControlGroup_Output2
			// 
			this.layoutControlGroup_Output2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_Output2});
			this.layoutControlGroup_Output2.Size = new System.Drawing.Size(251, 226);
            resources.ApplyResources(this.layoutControlGroup_Output2, "layoutControlGroup_Output2");
			this.layoutControlGroup_Output2.Location = new System.Drawing.Point(251, 193);
			this.layoutControlGroup_Output2.Name = "layoutControlGroup_Output2";
			this.layoutControlGroup_Output2.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
			this.layoutControlGroup_Output2.Spacing = new DevExpress.XtraLayout.Utils.Padding(4, 2, 2, 2);
			// 
			// layoutControlItem_Output2
			// 
			this.layoutControlItem_Output2.Control = this.output2Config;
			this.layoutControlItem_Output2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem_Output2.Name = "layoutControlItem_Output2";
			this.layoutControlItem_Output2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItem_Output2.Size = new System.Drawing.Size(231, 189);
			this.layoutControlItem_Output2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem_Output2.TextVisible = false;
			// 
			// layoutControlItem_ConnectionSettings
			// 
			this.layoutControlItem_ConnectionSettings.Control = this.tkamConnectionSettings;
			this.layoutControlItem_ConnectionSettings.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem_ConnectionSettings.Name = "layoutControlItem_ConnectionSettings";
			this.layoutControlItem_ConnectionSettings.Size = new System.Drawing.Size(484, 156);
			this.layoutControlItem_ConnectionSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItem_ConnectionSettings.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem_ConnectionSettings.TextVisible = false;
			// 
			// layoutControlGroup_ConnectionSettings
			// 
			this.layoutControlGroup_ConnectionSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_ConnectionSettings});
            resources.ApplyResources(this.layoutControlGroup_ConnectionSettings, "layoutControlGroup_ConnectionSettings");
			this.layoutControlGroup_ConnectionSettings.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup_ConnectionSettings.Name = "layoutControlGroup_ConnectionSettings";
			this.layoutControlGroup_ConnectionSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
			this.layoutControlGroup_ConnectionSettings.Size = new System.Drawing.Size(502, 193);
			// 
			// layoutControlGroup_Indications
			// 
			this.layoutControlGroup_Indications.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            resources.ApplyResources(this.layoutControlGroup_Indications, "layoutControlGroup_Indications");
			this.layoutControlGroup_Indications.Location = new System.Drawing.Point(502, 0);
			this.layoutControlGroup_Indications.Name = "layoutControlGroup_Indications";
			this.layoutControlGroup_Indications.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
			this.layoutControlGroup_Indications.Size = new System.Drawing.Size(206, 419);
			this.layoutControlGroup_Indications.Spacing = new DevExpress.XtraLayout.Utils.Padding(6, 2, 2, 2);
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.tkamDiagnosticConfigControl;
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItem2.Size = new System.Drawing.Size(184, 382);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem_Error
			// 
			this.layoutControlItem_Error.Control = this.labelControl_Error;
			this.layoutControlItem_Error.Location = new System.Drawing.Point(0, 419);
			this.layoutControlItem_Error.Name = "layoutControlItem_Error";
			this.layoutControlItem_Error.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 10, 10);
			this.layoutControlItem_Error.Size = new System.Drawing.Size(708, 39);
			this.layoutControlItem_Error.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem_Error.TextVisible = false;
			// 
			// labelControl_Error
			// 
			this.labelControl_Error.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl_Error.Appearance.FontSizeDelta")));
			this.labelControl_Error.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl_Error.Appearance.FontStyleDelta")));
			this.labelControl_Error.Appearance.Options.UseFont = true;
			this.labelControl_Error.HideText = true;
			resources.ApplyResources(this.labelControl_Error, "labelControl_Error");
			this.labelControl_Error.Name = "labelControl_Error";
			this.labelControl_Error.Sensor = null;
			this.labelControl_Error.StyleController = this.layoutControl;
			// 
			// TkamConfigControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.layoutControl);
			this.Name = "TkamConfigControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Output1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Output1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Output2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Output2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ConnectionSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_ConnectionSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Indications)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Error)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		public override System.Drawing.Size MinSize
		{
			get
			{
				return new System.Drawing.Size(layoutControl.Root.MinSize.Width, 0);
			}
		}

		public override System.Drawing.Size MaxSize
		{
			get
			{
				return new System.Drawing.Size(layoutControl.Root.MaxSize.Width, 0);
			}
		}

		private USPConf.Controls.NoCustomizationLayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup root;
		private TkamConnectionSettings tkamConnectionSettings;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_ConnectionSettings;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_ConnectionSettings;
		private OutputConfig.OutputConfig output1Config;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Output1;
		private OutputConfig.OutputConfig output2Config;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Output2;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_Output1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_Output2;
		private TkamDiagnosticConfigControl tkamDiagnosticConfigControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_Indications;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Error;
		private TkarSensorLabel labelControl_Error;
	}
}
