namespace USPConf.Controls;

partial class DeviceListControl {
    private System.ComponentModel.IContainer? components;

    private DevExpress.Utils.SvgImageCollection imageCollection_Interface;
    private AutoscalableListBoxControl listBoxControl_Devices;
    private DevExpress.XtraEditors.SimpleButton button_Clear;

    private void InitializeComponent() {
        DevExpress.XtraEditors.TableLayout.ItemTemplateBase itemTemplateBase5 = new DevExpress.XtraEditors.TableLayout.ItemTemplateBase();
        DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition9 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
        DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition10 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement21 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement22 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement23 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement24 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement25 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement26 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement27 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement28 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition1 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
        DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition2 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
        DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition3 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
        DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition4 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
        DevExpress.XtraEditors.TableLayout.TableSpan tableSpan5 = new DevExpress.XtraEditors.TableLayout.TableSpan();
        DevExpress.XtraEditors.TableLayout.ItemTemplateBase itemTemplateBase6 = new DevExpress.XtraEditors.TableLayout.ItemTemplateBase();
        DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition11 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
        DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition12 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement30 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement31 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement32 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement33 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement34 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement35 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement36 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TemplatedItemElement templatedItemElement37 = new DevExpress.XtraEditors.TableLayout.TemplatedItemElement();
        DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition5 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
        DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition6 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
        DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition7 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
        DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition8 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
        DevExpress.XtraEditors.TableLayout.TableSpan tableSpan6 = new DevExpress.XtraEditors.TableLayout.TableSpan();
        this.components = new System.ComponentModel.Container();
        this.imageCollection_Interface = new DevExpress.Utils.SvgImageCollection(this.components);
        this.listBoxControl_Devices = new AutoscalableListBoxControl();
        this.button_Clear = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Interface)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_Devices)).BeginInit();
        this.SuspendLayout();
        // 
        // imageCollection_Interface
        // 
        this.imageCollection_Interface.ImageSize = new System.Drawing.Size(20, 20);
        // 
        // listBoxControl_Devices
        // 
        this.listBoxControl_Devices.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listBoxControl_Devices.ItemHeight = 80;
        this.listBoxControl_Devices.Location = new System.Drawing.Point(0, 0);
        this.listBoxControl_Devices.Name = "listBoxControl_Devices";
        this.listBoxControl_Devices.ShowFocusRect = false;
        this.listBoxControl_Devices.Size = new System.Drawing.Size(252, 459);
        this.listBoxControl_Devices.TabIndex = 1;
        tableColumnDefinition9.Length.Value = 368D;
        tableColumnDefinition10.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Auto;
        tableColumnDefinition10.Length.Value = 59D;
        tableColumnDefinition10.PaddingRight = 5;
        itemTemplateBase5.Columns.Add(tableColumnDefinition9);
        itemTemplateBase5.Columns.Add(tableColumnDefinition10);
        // 
        // templatedItemElement21
        // 
        templatedItemElement21.Appearance.Disabled.FontStyleDelta = System.Drawing.FontStyle.Bold;
        templatedItemElement21.Appearance.Disabled.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.DisabledText;
        templatedItemElement21.Appearance.Disabled.Options.UseFont = true;
        templatedItemElement21.Appearance.Disabled.Options.UseForeColor = true;
        templatedItemElement21.Appearance.Normal.FontStyleDelta = System.Drawing.FontStyle.Bold;
        templatedItemElement21.Appearance.Normal.Options.UseFont = true;
        templatedItemElement21.FieldName = null;
        templatedItemElement21.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement21.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement21.RowIndex = 1;
        templatedItemElement21.Text = "SN:";
        templatedItemElement21.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        templatedItemElement21.TextLocation = new System.Drawing.Point(10, 0);
        // 
        // templatedItemElement22
        // 
        templatedItemElement22.Appearance.Disabled.FontStyleDelta = System.Drawing.FontStyle.Bold;
        templatedItemElement22.Appearance.Disabled.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.DisabledText;
        templatedItemElement22.Appearance.Disabled.Options.UseFont = true;
        templatedItemElement22.Appearance.Disabled.Options.UseForeColor = true;
        templatedItemElement22.Appearance.Normal.FontStyleDelta = System.Drawing.FontStyle.Bold;
        templatedItemElement22.Appearance.Normal.Options.UseFont = true;
        templatedItemElement22.FieldName = null;
        templatedItemElement22.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement22.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement22.RowIndex = 2;
        templatedItemElement22.Text = "FW:";
        templatedItemElement22.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        templatedItemElement22.TextLocation = new System.Drawing.Point(10, 0);
        // 
        // templatedItemElement23
        // 
        templatedItemElement23.Appearance.Disabled.FontStyleDelta = System.Drawing.FontStyle.Bold;
        templatedItemElement23.Appearance.Disabled.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.DisabledText;
        templatedItemElement23.Appearance.Disabled.Options.UseFont = true;
        templatedItemElement23.Appearance.Disabled.Options.UseForeColor = true;
        templatedItemElement23.Appearance.Normal.FontStyleDelta = System.Drawing.FontStyle.Bold;
        templatedItemElement23.Appearance.Normal.Options.UseFont = true;
        templatedItemElement23.FieldName = null;
        templatedItemElement23.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement23.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement23.RowIndex = 3;
        templatedItemElement23.Text = "ID:";
        templatedItemElement23.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        templatedItemElement23.TextLocation = new System.Drawing.Point(10, 0);
        // 
        // templatedItemElement24
        // 
        templatedItemElement24.Appearance.Disabled.FontSizeDelta = 4;
        templatedItemElement24.Appearance.Disabled.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.DisabledText;
        templatedItemElement24.Appearance.Disabled.Options.UseFont = true;
        templatedItemElement24.Appearance.Disabled.Options.UseForeColor = true;
        templatedItemElement24.Appearance.Normal.FontSizeDelta = 4;
        templatedItemElement24.Appearance.Normal.Options.UseFont = true;
        templatedItemElement24.FieldName = "DeviceType";
        templatedItemElement24.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement24.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement24.Text = "DeviceType";
        templatedItemElement24.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        templatedItemElement24.TextLocation = new System.Drawing.Point(10, 0);
        // 
        // templatedItemElement25
        // 
        templatedItemElement25.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Top;
        templatedItemElement25.AnchorIndent = 0;
        templatedItemElement25.ColumnIndex = 1;
        templatedItemElement25.FieldName = "ConnectionType";
        templatedItemElement25.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleRight;
        templatedItemElement25.Text = "ConnectionType";
        templatedItemElement25.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleRight;
        templatedItemElement25.TextVisible = false;
        // 
        // templatedItemElement26
        // 
        templatedItemElement26.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Right;
        templatedItemElement26.AnchorElementIndex = 0;
        templatedItemElement26.Appearance.Disabled.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.DisabledText;
        templatedItemElement26.Appearance.Disabled.Options.UseForeColor = true;
        templatedItemElement26.FieldName = "SerialNumber";
        templatedItemElement26.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement26.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement26.Text = "SerialNumber";
        templatedItemElement26.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        // 
        // templatedItemElement27
        // 
        templatedItemElement27.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Right;
        templatedItemElement27.AnchorElementIndex = 1;
        templatedItemElement27.Appearance.Disabled.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.DisabledText;
        templatedItemElement27.Appearance.Disabled.Options.UseForeColor = true;
        templatedItemElement27.FieldName = "FirmwareVersion";
        templatedItemElement27.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement27.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement27.RowIndex = 2;
        templatedItemElement27.Text = "FirmwareVersion";
        templatedItemElement27.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        // 
        // templatedItemElement28
        // 
        templatedItemElement28.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Right;
        templatedItemElement28.AnchorElementIndex = 2;
        templatedItemElement28.Appearance.Disabled.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.DisabledText;
        templatedItemElement28.Appearance.Disabled.Options.UseForeColor = true;
        templatedItemElement28.FieldName = "Info";
        templatedItemElement28.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement28.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement28.Text = "Info";
        templatedItemElement28.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        itemTemplateBase5.Elements.Add(templatedItemElement21);
        itemTemplateBase5.Elements.Add(templatedItemElement22);
        itemTemplateBase5.Elements.Add(templatedItemElement23);
        itemTemplateBase5.Elements.Add(templatedItemElement24);
        itemTemplateBase5.Elements.Add(templatedItemElement25);
        itemTemplateBase5.Elements.Add(templatedItemElement26);
        itemTemplateBase5.Elements.Add(templatedItemElement27);
        itemTemplateBase5.Elements.Add(templatedItemElement28);
        itemTemplateBase5.Name = "TemplateBase";
        tableRowDefinition1.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Auto;
        tableRowDefinition1.Length.Value = 25D;
        tableRowDefinition2.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Auto;
        tableRowDefinition2.Length.Value = 17D;
        tableRowDefinition3.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Auto;
        tableRowDefinition3.Length.Value = 17D;
        tableRowDefinition4.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Auto;
        tableRowDefinition4.Length.Value = 17D;
        itemTemplateBase5.Rows.Add(tableRowDefinition1);
        itemTemplateBase5.Rows.Add(tableRowDefinition2);
        itemTemplateBase5.Rows.Add(tableRowDefinition3);
        itemTemplateBase5.Rows.Add(tableRowDefinition4);
        tableSpan5.ColumnIndex = 1;
        tableSpan5.RowSpan = 2;
        itemTemplateBase5.Spans.Add(tableSpan5);
        tableColumnDefinition11.Length.Value = 368D;
        tableColumnDefinition12.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Auto;
        tableColumnDefinition12.Length.Value = 59D;
        tableColumnDefinition12.PaddingRight = 5;
        itemTemplateBase6.Columns.Add(tableColumnDefinition11);
        itemTemplateBase6.Columns.Add(tableColumnDefinition12);
        // 
        // templatedItemElement30
        // 
        templatedItemElement30.Appearance.Normal.FontStyleDelta = System.Drawing.FontStyle.Bold;
        templatedItemElement30.Appearance.Normal.Options.UseFont = true;
        templatedItemElement30.FieldName = null;
        templatedItemElement30.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement30.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement30.RowIndex = 1;
        templatedItemElement30.Text = "SN:";
        templatedItemElement30.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        templatedItemElement30.TextLocation = new System.Drawing.Point(10, 0);
        // 
        // templatedItemElement31
        // 
        templatedItemElement31.Appearance.Normal.FontStyleDelta = System.Drawing.FontStyle.Bold;
        templatedItemElement31.Appearance.Normal.Options.UseFont = true;
        templatedItemElement31.FieldName = null;
        templatedItemElement31.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement31.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement31.RowIndex = 2;
        templatedItemElement31.Text = "FW:";
        templatedItemElement31.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        templatedItemElement31.TextLocation = new System.Drawing.Point(10, 0);
        // 
        // templatedItemElement32
        // 
        templatedItemElement32.Appearance.Normal.FontStyleDelta = System.Drawing.FontStyle.Bold;
        templatedItemElement32.Appearance.Normal.Options.UseFont = true;
        templatedItemElement32.FieldName = null;
        templatedItemElement32.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement32.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement32.RowIndex = 3;
        templatedItemElement32.Text = "ID:";
        templatedItemElement32.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        templatedItemElement32.TextLocation = new System.Drawing.Point(10, 0);
        // 
        // templatedItemElement33
        // 
        templatedItemElement33.Appearance.Normal.FontSizeDelta = 4;
        templatedItemElement33.Appearance.Normal.Options.UseFont = true;
        templatedItemElement33.FieldName = "DeviceType";
        templatedItemElement33.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement33.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement33.Text = "DeviceType";
        templatedItemElement33.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        templatedItemElement33.TextLocation = new System.Drawing.Point(10, 0);
        // 
        // templatedItemElement34
        // 
        templatedItemElement34.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Top;
        templatedItemElement34.AnchorIndent = 0;
        templatedItemElement34.ColumnIndex = 1;
        templatedItemElement34.FieldName = "ConnectionType";
        templatedItemElement34.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleRight;
        templatedItemElement34.Text = "ConnectionType";
        templatedItemElement34.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleRight;
        templatedItemElement34.TextVisible = false;
        // 
        // templatedItemElement35
        // 
        templatedItemElement35.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Right;
        templatedItemElement35.AnchorElementIndex = 0;
        templatedItemElement35.FieldName = "SerialNumber";
        templatedItemElement35.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement35.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement35.Text = "SerialNumber";
        templatedItemElement35.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        // 
        // templatedItemElement36
        // 
        templatedItemElement36.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Right;
        templatedItemElement36.AnchorElementIndex = 1;
        templatedItemElement36.FieldName = "FirmwareVersion";
        templatedItemElement36.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement36.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement36.RowIndex = 2;
        templatedItemElement36.Text = "FirmwareVersion";
        templatedItemElement36.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        // 
        // templatedItemElement37
        // 
        templatedItemElement37.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Right;
        templatedItemElement37.AnchorElementIndex = 2;
        templatedItemElement37.FieldName = "Info";
        templatedItemElement37.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
        templatedItemElement37.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
        templatedItemElement37.Text = "Info";
        templatedItemElement37.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
        itemTemplateBase6.Elements.Add(templatedItemElement30);
        itemTemplateBase6.Elements.Add(templatedItemElement31);
        itemTemplateBase6.Elements.Add(templatedItemElement32);
        itemTemplateBase6.Elements.Add(templatedItemElement33);
        itemTemplateBase6.Elements.Add(templatedItemElement34);
        itemTemplateBase6.Elements.Add(templatedItemElement35);
        itemTemplateBase6.Elements.Add(templatedItemElement36);
        itemTemplateBase6.Elements.Add(templatedItemElement37);
        itemTemplateBase6.Name = "DisabledTemplateBase";
        tableRowDefinition5.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Auto;
        tableRowDefinition5.Length.Value = 25D;
        tableRowDefinition6.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Auto;
        tableRowDefinition6.Length.Value = 17D;
        tableRowDefinition7.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Auto;
        tableRowDefinition7.Length.Value = 17D;
        tableRowDefinition8.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Auto;
        tableRowDefinition8.Length.Value = 17D;
        itemTemplateBase6.Rows.Add(tableRowDefinition5);
        itemTemplateBase6.Rows.Add(tableRowDefinition6);
        itemTemplateBase6.Rows.Add(tableRowDefinition7);
        itemTemplateBase6.Rows.Add(tableRowDefinition8);
        tableSpan6.ColumnIndex = 1;
        tableSpan6.RowSpan = 2;
        itemTemplateBase6.Spans.Add(tableSpan6);
        this.listBoxControl_Devices.Templates.Add(itemTemplateBase5);
        this.listBoxControl_Devices.Templates.Add(itemTemplateBase6);
        this.listBoxControl_Devices.SelectedIndexChanged += this.listBoxControl_Devices_SelectedIndexChanged;
        this.listBoxControl_Devices.CustomItemTemplate += this.CustomizeItem_CustomItemTemplate;
        this.listBoxControl_Devices.CustomizeItem += this.CustomTemplate_CustomizeItem;
        this.listBoxControl_Devices.DoubleClick += this.listBoxControl_Devices_DoubleClick;
        this.listBoxControl_Devices.KeyDown += this.listBoxControl_Devices_KeyDown;
        // 
        // button_Clear
        // 
        this.button_Clear.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.button_Clear.Location = new System.Drawing.Point(0, 436);
        this.button_Clear.Name = "chkClear";
        this.button_Clear.Size = new System.Drawing.Size(252, 23);
        this.button_Clear.TabIndex = 2;
        this.button_Clear.Text = USPConf.Properties.Resources.Clear;
        this.button_Clear.Click += this.OnClearClicked;
        // 
        // DeviceListControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.Controls.Add(this.button_Clear);
        this.Controls.Add(this.listBoxControl_Devices);
        this.Name = "DeviceListControl";
        this.Size = new System.Drawing.Size(252, 459);
        ((System.ComponentModel.ISupportInitialize)(this.imageCollection_Interface)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_Devices)).EndInit();
        this.ResumeLayout(false);
    }
}
