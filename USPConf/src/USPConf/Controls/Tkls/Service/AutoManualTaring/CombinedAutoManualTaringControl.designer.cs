namespace USPConf.Controls.Tkls.Service.AutoManualTaring {
  internal partial class CombinedAutoManualTaringControl {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CombinedAutoManualTaringControl));
      this.layoutControl = new NoCustomizationLayoutControl();
      this.button_AddDevice = new DevExpress.XtraEditors.SimpleButton();
      this.button_ShowGraphs = new DevExpress.XtraEditors.SimpleButton();
      this.button_ClearTable = new DevExpress.XtraEditors.SimpleButton();
      this.button_AddRow = new DevExpress.XtraEditors.SimpleButton();
      this.button_RemoveRow = new DevExpress.XtraEditors.SimpleButton();
      this.menuButton_Actions = new DevExpress.XtraEditors.DropDownButton();
      this.popupMenu_Actions = new DevExpress.XtraBars.PopupMenu(this.components);
      this.barButtonItem_LoadFromDevice = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItem_SaveToDevice = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItem_LoadFromFile = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItem_SaveToFile = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItem_GenerateIndividualTables = new DevExpress.XtraBars.BarButtonItem();
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.xtraTabControl_IndividualTaringTables = new CustomXtraTabControl();
      this.gridControl_TaringTable = new TaringGridControl();
      this.gridView_TaringTable = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn_Number = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn_Volume = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemSpinEdit_Volume = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
      this.gridColumn_AddDevice = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemSpinEdit_AdcFreq = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
      this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
      this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
      this.layoutControlItem_IndividualTaringTables = new DevExpress.XtraLayout.LayoutControlItem();
      this.tableGroup = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem_AddRow = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem_ShowGraphs = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem_UnderButtons = new DevExpress.XtraLayout.EmptySpaceItem();
      this.layoutControlItem_RemoveRow = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem_ClearTable = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem_TaringTable = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem_AddDevice = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem_Actions = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem_UnderButtons2 = new DevExpress.XtraLayout.EmptySpaceItem();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
      this.layoutControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu_Actions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_IndividualTaringTables)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl_TaringTable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView_TaringTable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_Volume)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_AdcFreq)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_IndividualTaringTables)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tableGroup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_AddRow)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ShowGraphs)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem_UnderButtons)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_RemoveRow)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ClearTable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_TaringTable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_AddDevice)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Actions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem_UnderButtons2)).BeginInit();
      this.SuspendLayout();
      // 
      // layoutControl
      // 
      this.layoutControl.Controls.Add(this.button_AddDevice);
      this.layoutControl.Controls.Add(this.button_ShowGraphs);
      this.layoutControl.Controls.Add(this.button_ClearTable);
      this.layoutControl.Controls.Add(this.button_AddRow);
      this.layoutControl.Controls.Add(this.button_RemoveRow);
      this.layoutControl.Controls.Add(this.menuButton_Actions);
      this.layoutControl.Controls.Add(this.xtraTabControl_IndividualTaringTables);
      this.layoutControl.Controls.Add(this.gridControl_TaringTable);
      resources.ApplyResources(this.layoutControl, "layoutControl");
      this.layoutControl.Name = "layoutControl";
      this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(765, 261, 650, 400);
      this.layoutControl.Root = this.rootGroup;
      // 
      // button_AddDevice
      // 
      this.button_AddDevice.AutoWidthInLayoutControl = true;
      resources.ApplyResources(this.button_AddDevice, "button_AddDevice");
      this.button_AddDevice.Name = "button_AddDevice";
      this.button_AddDevice.StyleController = this.layoutControl;
      this.button_AddDevice.Click += new System.EventHandler(this.AddDeviceButtonClickHandler);
      // 
      // button_ShowGraphs
      // 
      this.button_ShowGraphs.AutoWidthInLayoutControl = true;
      this.button_ShowGraphs.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageTaringChart;
      resources.ApplyResources(this.button_ShowGraphs, "button_ShowGraphs");
      this.button_ShowGraphs.Name = "button_ShowGraphs";
      this.button_ShowGraphs.StyleController = this.layoutControl;
      this.button_ShowGraphs.Click += new System.EventHandler(this.ShowGraphsButtonClickHandler);
      // 
      // button_ClearTable
      // 
      this.button_ClearTable.AutoWidthInLayoutControl = true;
      this.button_ClearTable.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageTaringClear;
      resources.ApplyResources(this.button_ClearTable, "button_ClearTable");
      this.button_ClearTable.Name = "button_ClearTable";
      this.button_ClearTable.StyleController = this.layoutControl;
      this.button_ClearTable.Click += new System.EventHandler(this.ClearTableButtonClickHandler);
      // 
      // button_AddRow
      // 
      this.button_AddRow.AutoWidthInLayoutControl = true;
      this.button_AddRow.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageTaringAddrow;
      resources.ApplyResources(this.button_AddRow, "button_AddRow");
      this.button_AddRow.Name = "button_AddRow";
      this.button_AddRow.StyleController = this.layoutControl;
      this.button_AddRow.Click += new System.EventHandler(this.AddRowButtonClickHandler);
      // 
      // button_RemoveRow
      // 
      this.button_RemoveRow.AutoWidthInLayoutControl = true;
      this.button_RemoveRow.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageTaringDelrow;
      resources.ApplyResources(this.button_RemoveRow, "button_RemoveRow");
      this.button_RemoveRow.Name = "button_RemoveRow";
      this.button_RemoveRow.StyleController = this.layoutControl;
      this.button_RemoveRow.Click += new System.EventHandler(this.RemoveRowButtonClickHandler);
      // 
      // menuButton_Actions
      // 
      this.menuButton_Actions.AutoWidthInLayoutControl = true;
      this.menuButton_Actions.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
      this.menuButton_Actions.DropDownControl = this.popupMenu_Actions;
      resources.ApplyResources(this.menuButton_Actions, "menuButton_Actions");
      this.menuButton_Actions.Name = "menuButton_Actions";
      this.menuButton_Actions.StyleController = this.layoutControl;
      // 
      // popupMenu_Actions
      // 
      this.popupMenu_Actions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_LoadFromDevice),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_SaveToDevice),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_LoadFromFile, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_SaveToFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_GenerateIndividualTables, true)});
      this.popupMenu_Actions.Manager = this.barManager;
      this.popupMenu_Actions.Name = "popupMenu_Actions";
      // 
      // barButtonItem_LoadFromDevice
      // 
      resources.ApplyResources(this.barButtonItem_LoadFromDevice, "barButtonItem_LoadFromDevice");
      this.barButtonItem_LoadFromDevice.Id = 0;
      this.barButtonItem_LoadFromDevice.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageSensorRead;
      this.barButtonItem_LoadFromDevice.Name = "barButtonItem_LoadFromDevice";
      this.barButtonItem_LoadFromDevice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_LoadFromStepperClick);
      // 
      // barButtonItem_SaveToDevice
      // 
      resources.ApplyResources(this.barButtonItem_SaveToDevice, "barButtonItem_SaveToDevice");
      this.barButtonItem_SaveToDevice.Id = 1;
      this.barButtonItem_SaveToDevice.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageSensorWrite;
      this.barButtonItem_SaveToDevice.Name = "barButtonItem_SaveToDevice";
      this.barButtonItem_SaveToDevice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_SaveToStepperClick);
      // 
      // barButtonItem_LoadFromFile
      // 
      resources.ApplyResources(this.barButtonItem_LoadFromFile, "barButtonItem_LoadFromFile");
      this.barButtonItem_LoadFromFile.Id = 2;
      this.barButtonItem_LoadFromFile.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageFileLoad;
      this.barButtonItem_LoadFromFile.Name = "barButtonItem_LoadFromFile";
      this.barButtonItem_LoadFromFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_LoadFromFileClick);
      // 
      // barButtonItem_SaveToFile
      // 
      resources.ApplyResources(this.barButtonItem_SaveToFile, "barButtonItem_SaveToFile");
      this.barButtonItem_SaveToFile.Id = 3;
      this.barButtonItem_SaveToFile.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageFileSave;
      this.barButtonItem_SaveToFile.Name = "barButtonItem_SaveToFile";
      this.barButtonItem_SaveToFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_SaveToFileClick);
      // 
      // barButtonItem_GenerateIndividualTables
      // 
      resources.ApplyResources(this.barButtonItem_GenerateIndividualTables, "barButtonItem_GenerateIndividualTables");
      this.barButtonItem_GenerateIndividualTables.Id = 4;
      this.barButtonItem_GenerateIndividualTables.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageTaringTables;
      this.barButtonItem_GenerateIndividualTables.Name = "barButtonItem_GenerateIndividualTables";
      this.barButtonItem_GenerateIndividualTables.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_GenerateIndividualTables_ItemClick);
      // 
      // barManager
      // 
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem_LoadFromDevice,
            this.barButtonItem_SaveToDevice,
            this.barButtonItem_LoadFromFile,
            this.barButtonItem_SaveToFile,
            this.barButtonItem_GenerateIndividualTables});
      this.barManager.MaxItemId = 5;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
      this.barDockControlTop.Manager = this.barManager;
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
      this.barDockControlBottom.Manager = this.barManager;
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
      this.barDockControlLeft.Manager = this.barManager;
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
      this.barDockControlRight.Manager = this.barManager;
      // 
      // xtraTabControl_IndividualTaringTables
      // 
      resources.ApplyResources(this.xtraTabControl_IndividualTaringTables, "xtraTabControl_IndividualTaringTables");
      this.xtraTabControl_IndividualTaringTables.Name = "xtraTabControl_IndividualTaringTables";
      // 
      // gridControl_TaringTable
      // 
      this.gridControl_TaringTable.EmbeddedNavigator.Appearance.Options.UseTextOptions = true;
      this.gridControl_TaringTable.EmbeddedNavigator.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      resources.ApplyResources(this.gridControl_TaringTable, "gridControl_TaringTable");
      this.gridControl_TaringTable.MainView = this.gridView_TaringTable;
      this.gridControl_TaringTable.Name = "gridControl_TaringTable";
      this.gridControl_TaringTable.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit_Volume,
            this.repositoryItemSpinEdit_AdcFreq});
      this.gridControl_TaringTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_TaringTable});
      // 
      // gridView_TaringTable
      // 
      this.gridView_TaringTable.Appearance.HeaderPanel.FontSizeDelta = ((int)(resources.GetObject("gridView_TaringTable.Appearance.HeaderPanel.FontSizeDelta")));
      this.gridView_TaringTable.Appearance.HeaderPanel.Options.UseFont = true;
      this.gridView_TaringTable.Appearance.HeaderPanel.Options.UseTextOptions = true;
      this.gridView_TaringTable.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.gridView_TaringTable.Appearance.Row.FontSizeDelta = ((int)(resources.GetObject("gridView_TaringTable.Appearance.Row.FontSizeDelta")));
      this.gridView_TaringTable.Appearance.Row.Options.UseFont = true;
      this.gridView_TaringTable.Appearance.Row.Options.UseTextOptions = true;
      this.gridView_TaringTable.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.gridView_TaringTable.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_Number,
            this.gridColumn_Volume,
            this.gridColumn_AddDevice});
      this.gridView_TaringTable.GridControl = this.gridControl_TaringTable;
      this.gridView_TaringTable.Name = "gridView_TaringTable";
      this.gridView_TaringTable.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
      this.gridView_TaringTable.OptionsClipboard.PasteMode = DevExpress.Export.PasteMode.Append;
      this.gridView_TaringTable.OptionsCustomization.AllowColumnMoving = false;
      this.gridView_TaringTable.OptionsCustomization.AllowFilter = false;
      this.gridView_TaringTable.OptionsCustomization.AllowGroup = false;
      this.gridView_TaringTable.OptionsCustomization.AllowMergedGrouping = DevExpress.Utils.DefaultBoolean.False;
      this.gridView_TaringTable.OptionsCustomization.AllowQuickHideColumns = false;
      this.gridView_TaringTable.OptionsCustomization.AllowSort = false;
      this.gridView_TaringTable.OptionsFilter.AllowFilterEditor = false;
      this.gridView_TaringTable.OptionsFind.AllowFindPanel = false;
      this.gridView_TaringTable.OptionsMenu.EnableColumnMenu = false;
      this.gridView_TaringTable.OptionsMenu.EnableFooterMenu = false;
      this.gridView_TaringTable.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridView_TaringTable.OptionsMenu.ShowAutoFilterRowItem = false;
      this.gridView_TaringTable.OptionsSelection.MultiSelect = true;
      this.gridView_TaringTable.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
      this.gridView_TaringTable.OptionsView.ShowDetailButtons = false;
      this.gridView_TaringTable.OptionsView.ShowGroupPanel = false;
      this.gridView_TaringTable.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.GridViewTaringTable_CustomDrawRowIndicator);
      this.gridView_TaringTable.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.EvenCellCustomDrawEventHandler);
      this.gridView_TaringTable.ShownEditor += new System.EventHandler(this.GridViewTaringTable_ShownEditor);
      this.gridView_TaringTable.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.UnboundColumnDataEventHandler);
      this.gridView_TaringTable.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GridViewTaringTable_CustomColumnDisplayText);
      this.gridView_TaringTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridViewTaringTable_KeyDown);
      this.gridView_TaringTable.Click += new System.EventHandler(this.GridViewTaringTable_Click);
      // 
      // gridColumn_Number
      // 
      this.gridColumn_Number.AppearanceCell.Options.UseTextOptions = true;
      this.gridColumn_Number.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      resources.ApplyResources(this.gridColumn_Number, "gridColumn_Number");
      this.gridColumn_Number.MaxWidth = 50;
      this.gridColumn_Number.MinWidth = 30;
      this.gridColumn_Number.Name = "gridColumn_Number";
      this.gridColumn_Number.OptionsColumn.AllowEdit = false;
      // 
      // gridColumn_Volume
      // 
      this.gridColumn_Volume.AppearanceHeader.Options.UseTextOptions = true;
      this.gridColumn_Volume.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      resources.ApplyResources(this.gridColumn_Volume, "gridColumn_Volume");
      this.gridColumn_Volume.ColumnEdit = this.repositoryItemSpinEdit_Volume;
      this.gridColumn_Volume.FieldName = "Volume";
      this.gridColumn_Volume.MaxWidth = 130;
      this.gridColumn_Volume.MinWidth = 50;
      this.gridColumn_Volume.Name = "gridColumn_Volume";
      this.gridColumn_Volume.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      // 
      // repositoryItemSpinEdit_Volume
      // 
      this.repositoryItemSpinEdit_Volume.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      resources.ApplyResources(this.repositoryItemSpinEdit_Volume, "repositoryItemSpinEdit_Volume");
      this.repositoryItemSpinEdit_Volume.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit_Volume.Buttons"))))});
      this.repositoryItemSpinEdit_Volume.Mask.EditMask = resources.GetString("repositoryItemSpinEdit_Volume.Mask.EditMask");
      this.repositoryItemSpinEdit_Volume.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemSpinEdit_Volume.Mask.UseMaskAsDisplayFormat")));
      this.repositoryItemSpinEdit_Volume.MaxValue = new decimal(new int[] {
            99999,
            0,
            0,
            0});
      this.repositoryItemSpinEdit_Volume.Name = "repositoryItemSpinEdit_Volume";
      this.repositoryItemSpinEdit_Volume.EditValueChanged += new System.EventHandler(this.RepositoryItemSpinEdit_EditValueChanged);
      // 
      // gridColumn_AddDevice
      // 
      this.gridColumn_AddDevice.ImageOptions.Alignment = ((System.Drawing.StringAlignment)(resources.GetObject("gridColumn_AddDevice.ImageOptions.Alignment")));
      this.gridColumn_AddDevice.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("gridColumn_AddDevice.ImageOptions.SvgImage")));
      this.gridColumn_AddDevice.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
      this.gridColumn_AddDevice.Name = "gridColumn_AddDevice";
      this.gridColumn_AddDevice.OptionsColumn.AllowEdit = false;
      this.gridColumn_AddDevice.OptionsColumn.AllowFocus = false;
      this.gridColumn_AddDevice.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.gridColumn_AddDevice.OptionsColumn.FixedWidth = true;
      this.gridColumn_AddDevice.OptionsColumn.ReadOnly = true;
      this.gridColumn_AddDevice.OptionsColumn.ShowCaption = false;
      this.gridColumn_AddDevice.OptionsFilter.AllowAutoFilter = false;
      this.gridColumn_AddDevice.OptionsFilter.AllowFilter = false;
      resources.ApplyResources(this.gridColumn_AddDevice, "gridColumn_AddDevice");
      // 
      // repositoryItemSpinEdit_AdcFreq
      // 
      this.repositoryItemSpinEdit_AdcFreq.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      resources.ApplyResources(this.repositoryItemSpinEdit_AdcFreq, "repositoryItemSpinEdit_AdcFreq");
      this.repositoryItemSpinEdit_AdcFreq.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit_AdcFreq.Buttons"))))});
      this.repositoryItemSpinEdit_AdcFreq.IsFloatValue = false;
      this.repositoryItemSpinEdit_AdcFreq.Mask.EditMask = resources.GetString("repositoryItemSpinEdit_AdcFreq.Mask.EditMask");
      this.repositoryItemSpinEdit_AdcFreq.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemSpinEdit_AdcFreq.Mask.UseMaskAsDisplayFormat")));
      this.repositoryItemSpinEdit_AdcFreq.MaxValue = new decimal(new int[] {
            1999999999,
            0,
            0,
            0});
      this.repositoryItemSpinEdit_AdcFreq.Name = "repositoryItemSpinEdit_AdcFreq";
      this.repositoryItemSpinEdit_AdcFreq.EditValueChanged += new System.EventHandler(this.RepositoryItemSpinEdit_EditValueChanged);
      // 
      // rootGroup
      // 
      this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.rootGroup.GroupBordersVisible = false;
      this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.splitterItem,
            this.layoutControlItem_IndividualTaringTables,
            this.tableGroup});
      this.rootGroup.Name = "Root";
      this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.rootGroup.Size = new System.Drawing.Size(718, 553);
      this.rootGroup.TextVisible = false;
      // 
      // splitterItem
      // 
      this.splitterItem.AllowHotTrack = true;
      this.splitterItem.Location = new System.Drawing.Point(0, 298);
      this.splitterItem.Name = "splitterItem";
      this.splitterItem.Size = new System.Drawing.Size(718, 12);
      this.splitterItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // layoutControlItem_IndividualTaringTables
      // 
      this.layoutControlItem_IndividualTaringTables.Control = this.xtraTabControl_IndividualTaringTables;
      this.layoutControlItem_IndividualTaringTables.Location = new System.Drawing.Point(0, 310);
      this.layoutControlItem_IndividualTaringTables.Name = "layoutControlItem_IndividualTaringTables";
      this.layoutControlItem_IndividualTaringTables.Size = new System.Drawing.Size(718, 243);
      this.layoutControlItem_IndividualTaringTables.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem_IndividualTaringTables.TextVisible = false;
      this.layoutControlItem_IndividualTaringTables.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      // 
      // tableGroup
      // 
      this.tableGroup.GroupBordersVisible = false;
      this.tableGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_AddRow,
            this.layoutControlItem_ShowGraphs,
            this.emptySpaceItem_UnderButtons,
            this.layoutControlItem_RemoveRow,
            this.layoutControlItem_ClearTable,
            this.layoutControlItem_TaringTable,
            this.layoutControlItem_AddDevice,
            this.layoutControlItem_Actions,
            this.emptySpaceItem_UnderButtons2});
      this.tableGroup.Location = new System.Drawing.Point(0, 0);
      this.tableGroup.Name = "layoutControlGroup_TaringTable";
      this.tableGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.tableGroup.Size = new System.Drawing.Size(718, 298);
      this.tableGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.tableGroup.TextVisible = false;
      // 
      // layoutControlItem_AddRow
      // 
      this.layoutControlItem_AddRow.Control = this.button_AddRow;
      this.layoutControlItem_AddRow.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem_AddRow.Name = "layoutControlItem_AddRow";
      this.layoutControlItem_AddRow.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 2);
      this.layoutControlItem_AddRow.Size = new System.Drawing.Size(42, 38);
      this.layoutControlItem_AddRow.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem_AddRow.TextVisible = false;
      // 
      // layoutControlItem_ShowGraphs
      // 
      this.layoutControlItem_ShowGraphs.Control = this.button_ShowGraphs;
      this.layoutControlItem_ShowGraphs.Location = new System.Drawing.Point(0, 118);
      this.layoutControlItem_ShowGraphs.Name = "layoutControlItem_ShowGraphs";
      this.layoutControlItem_ShowGraphs.Size = new System.Drawing.Size(42, 40);
      this.layoutControlItem_ShowGraphs.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem_ShowGraphs.TextVisible = false;
      // 
      // emptySpaceItem_UnderButtons
      // 
      this.emptySpaceItem_UnderButtons.AllowHotTrack = false;
      this.emptySpaceItem_UnderButtons.Location = new System.Drawing.Point(0, 158);
      this.emptySpaceItem_UnderButtons.MinSize = new System.Drawing.Size(1, 1);
      this.emptySpaceItem_UnderButtons.Name = "emptySpaceItem_UnderButtons";
      this.emptySpaceItem_UnderButtons.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.emptySpaceItem_UnderButtons.Size = new System.Drawing.Size(42, 116);
      this.emptySpaceItem_UnderButtons.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.emptySpaceItem_UnderButtons.TextSize = new System.Drawing.Size(0, 0);
      // 
      // layoutControlItem_RemoveRow
      // 
      this.layoutControlItem_RemoveRow.Control = this.button_RemoveRow;
      this.layoutControlItem_RemoveRow.Location = new System.Drawing.Point(0, 38);
      this.layoutControlItem_RemoveRow.Name = "layoutControlItem_RemoveRow";
      this.layoutControlItem_RemoveRow.Size = new System.Drawing.Size(42, 40);
      this.layoutControlItem_RemoveRow.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem_RemoveRow.TextVisible = false;
      // 
      // layoutControlItem_ClearTable
      // 
      this.layoutControlItem_ClearTable.Control = this.button_ClearTable;
      this.layoutControlItem_ClearTable.Location = new System.Drawing.Point(0, 78);
      this.layoutControlItem_ClearTable.Name = "layoutControlItem_ClearTable";
      this.layoutControlItem_ClearTable.Size = new System.Drawing.Size(42, 40);
      this.layoutControlItem_ClearTable.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem_ClearTable.TextVisible = false;
      // 
      // layoutControlItem_TaringTable
      // 
      this.layoutControlItem_TaringTable.Control = this.gridControl_TaringTable;
      this.layoutControlItem_TaringTable.Location = new System.Drawing.Point(42, 0);
      this.layoutControlItem_TaringTable.Name = "layoutControlItem_TaringTable";
      this.layoutControlItem_TaringTable.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 2, 0, 6);
      this.layoutControlItem_TaringTable.Size = new System.Drawing.Size(676, 274);
      this.layoutControlItem_TaringTable.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem_TaringTable.TextVisible = false;
      // 
      // layoutControlItem_AddDevice
      // 
      this.layoutControlItem_AddDevice.Control = this.button_AddDevice;
      this.layoutControlItem_AddDevice.Location = new System.Drawing.Point(411, 274);
      this.layoutControlItem_AddDevice.Name = "layoutControlItem_AddDevice";
      this.layoutControlItem_AddDevice.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 2, 2, 0);
      this.layoutControlItem_AddDevice.Size = new System.Drawing.Size(137, 24);
      this.layoutControlItem_AddDevice.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem_AddDevice.TextVisible = false;
      // 
      // layoutControlItem_Actions
      // 
      this.layoutControlItem_Actions.Control = this.menuButton_Actions;
      resources.ApplyResources(this.layoutControlItem_Actions, "layoutControlItem_Actions");
      this.layoutControlItem_Actions.Location = new System.Drawing.Point(548, 274);
      this.layoutControlItem_Actions.Name = "layoutControlItem_Actions";
      this.layoutControlItem_Actions.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 2, 2, 0);
      this.layoutControlItem_Actions.Size = new System.Drawing.Size(170, 24);
      this.layoutControlItem_Actions.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem_Actions.TextVisible = false;
      // 
      // emptySpaceItem_UnderButtons2
      // 
      this.emptySpaceItem_UnderButtons2.AllowHotTrack = false;
      this.emptySpaceItem_UnderButtons2.Location = new System.Drawing.Point(0, 274);
      this.emptySpaceItem_UnderButtons2.MinSize = new System.Drawing.Size(1, 1);
      this.emptySpaceItem_UnderButtons2.Name = "emptySpaceItem_UnderButtons2";
      this.emptySpaceItem_UnderButtons2.Size = new System.Drawing.Size(411, 24);
      this.emptySpaceItem_UnderButtons2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.emptySpaceItem_UnderButtons2.TextSize = new System.Drawing.Size(0, 0);
      // 
      // CombinedAutoManualTaringControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.layoutControl);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "CombinedAutoManualTaringControl";
      resources.ApplyResources(this, "$this");
      this.Load += new System.EventHandler(this.CombinedAutoManualTaringControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
      this.layoutControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu_Actions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_IndividualTaringTables)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl_TaringTable)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView_TaringTable)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_Volume)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_AdcFreq)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_IndividualTaringTables)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tableGroup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_AddRow)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ShowGraphs)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem_UnderButtons)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_RemoveRow)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ClearTable)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_TaringTable)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_AddDevice)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Actions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem_UnderButtons2)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    protected NoCustomizationLayoutControl layoutControl;
    protected DevExpress.XtraLayout.LayoutControlGroup rootGroup;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn_Number;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn_Volume;
    private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit_Volume;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_TaringTable;
    private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit_AdcFreq;
    private DevExpress.XtraLayout.SplitterItem splitterItem;
    private CustomXtraTabControl xtraTabControl_IndividualTaringTables;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_IndividualTaringTables;
    private DevExpress.XtraEditors.DropDownButton menuButton_Actions;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Actions;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn_AddDevice;
    private DevExpress.XtraBars.PopupMenu popupMenu_Actions;
    private DevExpress.XtraBars.BarButtonItem barButtonItem_LoadFromDevice;
    private DevExpress.XtraBars.BarButtonItem barButtonItem_SaveToDevice;
    private DevExpress.XtraBars.BarButtonItem barButtonItem_SaveToFile;
    private DevExpress.XtraBars.BarButtonItem barButtonItem_LoadFromFile;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraEditors.SimpleButton button_ClearTable;
    private DevExpress.XtraEditors.SimpleButton button_AddRow;
    private DevExpress.XtraEditors.SimpleButton button_RemoveRow;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_AddRow;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_ShowGraphs;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem_UnderButtons;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_RemoveRow;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_ClearTable;
    private TaringGridControl gridControl_TaringTable;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView_TaringTable;
    private DevExpress.XtraEditors.SimpleButton button_AddDevice;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_AddDevice;
    private DevExpress.XtraEditors.SimpleButton button_ShowGraphs;
    protected DevExpress.XtraLayout.LayoutControlGroup tableGroup;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem_UnderButtons2;
    private DevExpress.XtraBars.BarButtonItem barButtonItem_GenerateIndividualTables;
  }
}
