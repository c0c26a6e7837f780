/*
 * A Windows Forms user control that places one liquid sensor content panel in a DevExpress layout
 * control and exposes that panel's settings as its own properties. The panel comes from an
 * overridable factory called during construction. The property accessors read and write the panel
 * directly, so it must exist before any of them runs.
 */
using USPConf.Sensors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout;

namespace USPConf.Controls.Sensors
{
	/// <summary>
	/// Hosts one content panel centered in a single layout item, kept at its own size rather than
	/// stretched. Every display property forwards to that panel.
	/// </summary>
	internal class LiquidSensorPanel : ResisableXtraUserControl, IDiagnosticPanel
	{
		private IContainer components;

		/// <summary>
		/// Assigned once in InitializeComponent from CreatePanelBase; if an override returns null,
		/// construction fails as soon as the panel's properties are set.
		/// </summary>
		protected LiquidSensorPanelBase ContentPanel;
		private NoCustomizationLayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup rootGroup;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem;

		/// <summary>
		/// Taken from the layout root, so it follows the minimum the content panel imposes.
		/// </summary>
		public override Size MinSize => layoutControl.Root.MinSize;

		/// <summary>
		/// Hidden, so designer-generated code never stores it; set it at run time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int VerticalSpacing {
			get {
				return ContentPanel.ContentHeight;
			}
			set {
				ContentPanel.ContentHeight = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int HorizontalSpacing {
			get {
				return ContentPanel.LiquidCenterY;
			}
			set {
				ContentPanel.LiquidCenterY = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ITklsSensor Sensor {
			get {
				return ContentPanel.Sensor;
			}
			set {
				ContentPanel.Sensor = value;
			}
		}

		/// <summary>
		/// Has no DefaultValue attribute, so the designer writes it out on every use; a new
		/// instance starts at Ap, which InitializeComponent sets.
		/// </summary>
		public MeasurementUnits ContentMode {
			get {
				return ContentPanel.ControlMode;
			}
			set {
				ContentPanel.ControlMode = value;
			}
		}

		[DefaultValue(TextLocation.Default)]
		public TextLocation LabelLocation {
			get {
				return ContentPanel.LabelTextLocation;
			}
			set {
				ContentPanel.LabelTextLocation = value;
			}
		}

		[DefaultValue(0)]
		public int ValuesFontOffset {
			get {
				return ContentPanel.ValuesFontDelta;
			}
			set {
				ContentPanel.ValuesFontDelta = value;
			}
		}

		[DefaultValue(0)]
		public int ValueOffset {
			get {
				return ContentPanel.ValueFontSizeDelta;
			}
			set {
				ContentPanel.ValueFontSizeDelta = value;
			}
		}

		/// <summary>
		/// The one setter here that writes the layout root group rather than the content panel.
		/// </summary>
		[DefaultValue(true)]
		public bool RootBordersVisible {
			get {
				return rootGroup.GroupBordersVisible;
			}
			set {
				rootGroup.GroupBordersVisible = value;
			}
		}

		[DefaultValue(false)]
		public bool ShowAlternateLayout {
			get {
				return ContentPanel.VoltageVisible;
			}
			set {
				ContentPanel.VoltageVisible = value;
			}
		}

		/// <summary>
		/// Write-only; the value is kept only by the content panel.
		/// </summary>
		public bool ShowFrame {
			set {
				ContentPanel.OptionalItemsVisible = value;
			}
		}

		[DefaultValue(false)]
		public bool EnableHighlight {
			get {
				return ContentPanel.ShowLiters;
			}
			set {
				ContentPanel.ShowLiters = value;
			}
		}

		public LiquidSensorPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs from the constructor via InitializeComponent, so an override executes before the
		/// derived constructor body and must not rely on that type's fields.
		/// </summary>
		protected virtual LiquidSensorPanelBase CreatePanelBase()
		{
			return new LiquidSensorPanelBase();
		}

		public void ActivateDiagnosticDesign()
		{
			ContentPanel.ActivateDiagnosticDesign();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the content panel through the virtual factory before the layout objects, then
		/// wraps every setting in BeginInit/SuspendLayout and EndInit/ResumeLayout so the changes
		/// don't each trigger a relayout. The 338x230 item is 20 pixels smaller than the 358x250
		/// root in each dimension. Centering the 222x197 panel in it with a 10-pixel offset gives
		/// (10 + (338 - 222) / 2, 10 + (230 - 197) / 2) = (68, 26.5), which is stored as (68, 26).
		/// </summary>
		private void InitializeComponent()
		{
			layoutControl = new NoCustomizationLayoutControl();
			ContentPanel = CreatePanelBase();
			rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			((ISupportInitialize)layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			((ISupportInitialize)rootGroup).BeginInit();
			((ISupportInitialize)layoutControlItem).BeginInit();
			SuspendLayout();
			layoutControl.Controls.Add(ContentPanel);
			layoutControl.Dock = DockStyle.Fill;
			layoutControl.Location = new Point(0, 0);
			layoutControl.Name = "layoutControl";
			layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
			layoutControl.Root = rootGroup;
			layoutControl.Size = new Size(358, 250);
			layoutControl.TabIndex = 1;
			layoutControl.Text = "layoutControl1";
			ContentPanel.Location = new Point(68, 26);
			ContentPanel.Margin = new Padding(3, 4, 3, 4);
			ContentPanel.Name = "liquidSensorPanelBase";
			ContentPanel.ControlMode = MeasurementUnits.Ap;
			ContentPanel.Size = new Size(222, 197);
			ContentPanel.TabIndex = 0;
			rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			rootGroup.Items.AddRange(new BaseLayoutItem[]
			{
				layoutControlItem
			});
			rootGroup.Name = "Root";
			rootGroup.Size = new Size(358, 250);
			rootGroup.TextVisible = false;
			layoutControlItem.Control = ContentPanel;
			layoutControlItem.ControlAlignment = ContentAlignment.MiddleCenter;
			layoutControlItem.FillControlToClientArea = false;
			layoutControlItem.Location = new Point(0, 0);
			layoutControlItem.Name = "layoutControlItem";
			layoutControlItem.Size = new Size(338, 230);
			layoutControlItem.TextSize = new Size(0, 0);
			layoutControlItem.TextVisible = false;
			layoutControlItem.TrimClientAreaToControl = false;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Controls.Add(layoutControl);
			base.Name = "LiquidSensorPanel";
			base.Size = new Size(358, 250);
			((ISupportInitialize)layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			((ISupportInitialize)rootGroup).EndInit();
			((ISupportInitialize)layoutControlItem).EndInit();
			ResumeLayout(false);
		}
	}
}
