/*
 * Builds the taring screen's editors, grid, buttons and action menu, and wires their events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using USPConf.Properties;

namespace USPConf.Controls.Tkls.Service
{
	internal partial class AutotaringControl : ControlBase, IParentDependentVisibilityControl
	{
		/// <summary>
		/// The BeginInit and EndInit calls bracket the setup so the layout is computed once, at the
		/// end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutotaringControl));
			this.layoutControl = new NoCustomizationLayoutControl();
			this.parameterEditor = new DevExpress.XtraEditors.LookUpEdit();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.topDock = new DevExpress.XtraBars.BarDockControl();
			this.bottomDock = new DevExpress.XtraBars.BarDockControl();
			this.leftDock = new DevExpress.XtraBars.BarDockControl();
			this.rightDock = new DevExpress.XtraBars.BarDockControl();
			this.clearMenuItem = new DevExpress.XtraBars.BarButtonItem();
			this.exportMenuItem = new DevExpress.XtraBars.BarButtonItem();
			this.refreshMenuItem = new DevExpress.XtraBars.BarButtonItem();
			this.optionsButton = new DevExpress.XtraEditors.DropDownButton();
			this.optionsMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.stabilizationLabel = new DevExpress.XtraEditors.LabelControl();
			this.deviationLabel = new DevExpress.XtraEditors.LabelControl();
			this.impulsesLabel = new DevExpress.XtraEditors.LabelControl();
			this.tankVolumeLabel = new DevExpress.XtraEditors.LabelControl();
			this.dataGrid = new DevExpress.XtraGrid.GridControl();
			this.dataGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.indexColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.valueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.maxCountEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.adcItem = new DevExpress.XtraGrid.Columns.GridColumn();
			this.maxValueEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.frequencyItem = new DevExpress.XtraGrid.Columns.GridColumn();
			this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
			this.addButton = new DevExpress.XtraEditors.SimpleButton();
			this.startButton = new DevExpress.XtraEditors.SimpleButton();
			this.stabilizationTimeEditor = new BoundedSpinEdit();
			this.deviationEditor = new BoundedSpinEdit();
			this.impulsesPerLiterEditor = new BoundedSpinEdit();
			this.totalVolumeEditor = new BoundedSpinEdit();
			this.tankVolumeEditor = new BoundedSpinEdit();
			this.pointsCountEditor = new BoundedSpinEdit();
			this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.settingsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.measurementsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.startButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.lowerItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.impulsesItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.deviationItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.pointsItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.volumeItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.parameterItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.parametersGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.tableItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.optionsItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.summaryGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.statusGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.gridItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.stabilizationItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.resultItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.calibrationGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.impulsesLabelItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.volumeLabelItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.deviationLabelItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.stabilizationLabelItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterEditor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionsMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maxCountEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maxValueEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stabilizationTimeEditor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deviationEditor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.impulsesPerLiterEditor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.totalVolumeEditor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tankVolumeEditor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pointsCountEditor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.settingsGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.measurementsGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startButtonItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lowerItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.impulsesItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deviationItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pointsItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.volumeItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionsItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.summaryGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stabilizationItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calibrationGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.impulsesLabelItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.volumeLabelItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deviationLabelItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stabilizationLabelItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl
			// 
			this.layoutControl.Controls.Add(this.parameterEditor);
			this.layoutControl.Controls.Add(this.optionsButton);
			this.layoutControl.Controls.Add(this.stabilizationLabel);
			this.layoutControl.Controls.Add(this.deviationLabel);
			this.layoutControl.Controls.Add(this.impulsesLabel);
			this.layoutControl.Controls.Add(this.tankVolumeLabel);
			this.layoutControl.Controls.Add(this.dataGrid);
			this.layoutControl.Controls.Add(this.refreshButton);
			this.layoutControl.Controls.Add(this.addButton);
			this.layoutControl.Controls.Add(this.startButton);
			this.layoutControl.Controls.Add(this.stabilizationTimeEditor);
			this.layoutControl.Controls.Add(this.deviationEditor);
			this.layoutControl.Controls.Add(this.impulsesPerLiterEditor);
			this.layoutControl.Controls.Add(this.totalVolumeEditor);
			this.layoutControl.Controls.Add(this.tankVolumeEditor);
			this.layoutControl.Controls.Add(this.pointsCountEditor);
			resources.ApplyResources(this.layoutControl, "layoutControl");
			this.layoutControl.MultilineWidth = 130;
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(821, 302, 650, 400);
			this.layoutControl.Root = this.rootGroup;
			// 
			// parameterEditor
			// 
			resources.ApplyResources(this.parameterEditor, "lookUpEdit_Parameter");
			this.parameterEditor.MenuManager = this.barManager;
			this.parameterEditor.Name = "lookUpEdit_Parameter";
			this.parameterEditor.Properties.Appearance.Options.UseTextOptions = true;
			this.parameterEditor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.parameterEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_Parameter.Properties.Buttons"))))});
			this.parameterEditor.StyleController = this.layoutControl;
			// 
			// barManager
			// 
			this.barManager.DockControls.Add(this.topDock);
			this.barManager.DockControls.Add(this.bottomDock);
			this.barManager.DockControls.Add(this.leftDock);
			this.barManager.DockControls.Add(this.rightDock);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.clearMenuItem,
            this.exportMenuItem,
            this.refreshMenuItem});
			this.barManager.MaxItemId = 3;
			// 
			// topDock
			// 
			this.topDock.CausesValidation = false;
			resources.ApplyResources(this.topDock, "barDockControlTop");
			this.topDock.Manager = this.barManager;
			// 
			// bottomDock
			// 
			this.bottomDock.CausesValidation = false;
			resources.ApplyResources(this.bottomDock, "barDockControlBottom");
			this.bottomDock.Manager = this.barManager;
			// 
			// leftDock
			// 
			this.leftDock.CausesValidation = false;
			resources.ApplyResources(this.leftDock, "barDockControlLeft");
			this.leftDock.Manager = this.barManager;
			// 
			// rightDock
			// 
			this.rightDock.CausesValidation = false;
			resources.ApplyResources(this.rightDock, "barDockControlRight");
			this.rightDock.Manager = this.barManager;
			// 
			// clearMenuItem
			// 
			resources.ApplyResources(this.clearMenuItem, "barButtonItem_ApplyTaringTable");
			this.clearMenuItem.Id = 0;
			this.clearMenuItem.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageSensorWrite;
			this.clearMenuItem.Name = "barButtonItem_ApplyTaringTable";
			this.clearMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnApply_Click);
			// 
			// exportMenuItem
			// 
			resources.ApplyResources(this.exportMenuItem, "barButtonItem_MoveToTaring");
			this.exportMenuItem.Id = 1;
			this.exportMenuItem.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageToTaring;
			this.exportMenuItem.Name = "barButtonItem_MoveToTaring";
			this.exportMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnApplyClick);
			// 
			// refreshMenuItem
			// 
			resources.ApplyResources(this.refreshMenuItem, "barButtonItem_SaveToFile");
			this.refreshMenuItem.Id = 2;
			this.refreshMenuItem.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageFileSave;
			this.refreshMenuItem.Name = "barButtonItem_SaveToFile";
			this.refreshMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveTableClick);
			// 
			// optionsButton
			// 
			this.optionsButton.AutoWidthInLayoutControl = true;
			this.optionsButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
			this.optionsButton.DropDownControl = this.optionsMenu;
			resources.ApplyResources(this.optionsButton, "dropDownButton_Actions");
			this.optionsButton.Name = "dropDownButton_Actions";
			this.optionsButton.StyleController = this.layoutControl;
			// 
			// optionsMenu
			// 
			this.optionsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.clearMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshMenuItem, true)});
			this.optionsMenu.Manager = this.barManager;
			this.optionsMenu.Name = "popupMenu_Actions";
			// 
			// stabilizationLabel
			// 
			resources.ApplyResources(this.stabilizationLabel, "labelControl_Level");
			this.stabilizationLabel.Name = "labelControl_Level";
			this.stabilizationLabel.StyleController = this.layoutControl;
			// 
			// deviationLabel
			// 
			this.deviationLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.deviationLabel.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.deviationLabel.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImagePowerOff;
			resources.ApplyResources(this.deviationLabel, "labelControl_PumpState");
			this.deviationLabel.Name = "labelControl_PumpState";
			this.deviationLabel.StyleController = this.layoutControl;
			// 
			// impulsesLabel
			// 
			resources.ApplyResources(this.impulsesLabel, "labelControl_PumpPerfomance");
			this.impulsesLabel.Name = "labelControl_PumpPerfomance";
			this.impulsesLabel.StyleController = this.layoutControl;
			// 
			// tankVolumeLabel
			// 
			resources.ApplyResources(this.tankVolumeLabel, "labelControl_FilledLiters");
			this.tankVolumeLabel.Name = "labelControl_FilledLiters";
			this.tankVolumeLabel.StyleController = this.layoutControl;
			// 
			// dataGrid
			// 
			this.dataGrid.MainView = this.dataGridView;
			this.dataGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.maxValueEditor,
            this.maxCountEditor});
			resources.ApplyResources(this.dataGrid, "gridControl_TaringTable");
			this.dataGrid.Name = "gridControl_TaringTable";
			this.dataGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dataGridView});
			// 
			// dataGridView
			// 
			this.dataGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.indexColumn,
            this.valueColumn,
            this.adcItem,
            this.frequencyItem});
			this.dataGridView.GridControl = this.dataGrid;
			this.dataGridView.Name = "gridView_TaringTable";
			this.dataGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.dataGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.dataGridView.OptionsBehavior.Editable = false;
			this.dataGridView.OptionsMenu.EnableColumnMenu = false;
			this.dataGridView.OptionsMenu.EnableFooterMenu = false;
			this.dataGridView.OptionsView.ShowGroupPanel = false;
			this.dataGridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.OnRowIndicatorCustomDraw);
			this.dataGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnCustomColumnDisplayText);
			// 
			// indexColumn
			// 
			this.indexColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.indexColumn.AppearanceHeader.TextOptions.HAlignment = ((DevExpress.Utils.HorzAlignment)((DevExpress.Utils.HorzAlignment.Default | DevExpress.Utils.HorzAlignment.Center)));
			resources.ApplyResources(this.indexColumn, "gridColumn_Number");
			this.indexColumn.MaxWidth = 50;
			this.indexColumn.MinWidth = 30;
			this.indexColumn.Name = "gridColumn_Number";
			this.indexColumn.OptionsColumn.AllowEdit = false;
			// 
			// valueColumn
			// 
			this.valueColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.valueColumn.AppearanceHeader.TextOptions.HAlignment = ((DevExpress.Utils.HorzAlignment)((DevExpress.Utils.HorzAlignment.Default | DevExpress.Utils.HorzAlignment.Center)));
			resources.ApplyResources(this.valueColumn, "gridColumn_Volume");
			this.valueColumn.ColumnEdit = this.maxCountEditor;
			this.valueColumn.FieldName = "Volume";
			this.valueColumn.Name = "gridColumn_Volume";
			this.valueColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.valueColumn.OptionsFilter.AllowAutoFilter = false;
			this.valueColumn.OptionsFilter.AllowFilter = false;
			// 
			// maxCountEditor
			// 
			resources.ApplyResources(this.maxCountEditor, "repositoryItemSpinEdit_Volume");
			this.maxCountEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit_Volume.Buttons"))))});
			this.maxCountEditor.Mask.EditMask = resources.GetString("repositoryItemSpinEdit_Volume.Mask.EditMask");
			this.maxCountEditor.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemSpinEdit_Volume.Mask.UseMaskAsDisplayFormat")));
			this.maxCountEditor.Name = "repositoryItemSpinEdit_Volume";
			// 
			// adcItem
			// 
			this.adcItem.AppearanceHeader.Options.UseTextOptions = true;
			this.adcItem.AppearanceHeader.TextOptions.HAlignment = ((DevExpress.Utils.HorzAlignment)((DevExpress.Utils.HorzAlignment.Default | DevExpress.Utils.HorzAlignment.Center)));
			resources.ApplyResources(this.adcItem, "gridColumn_Adc");
			this.adcItem.ColumnEdit = this.maxValueEditor;
			this.adcItem.FieldName = "Adc";
			this.adcItem.Name = "gridColumn_Adc";
			this.adcItem.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.adcItem.OptionsFilter.AllowAutoFilter = false;
			this.adcItem.OptionsFilter.AllowFilter = false;
			// 
			// maxValueEditor
			// 
			resources.ApplyResources(this.maxValueEditor, "repositoryItemSpinEdit_Adc");
			this.maxValueEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit_Adc.Buttons"))))});
			this.maxValueEditor.IsFloatValue = false;
			this.maxValueEditor.Mask.EditMask = resources.GetString("repositoryItemSpinEdit_Adc.Mask.EditMask");
			this.maxValueEditor.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemSpinEdit_Adc.Mask.UseMaskAsDisplayFormat")));
			this.maxValueEditor.Name = "repositoryItemSpinEdit_Adc";
			// 
			// frequencyItem
			// 
			this.frequencyItem.AppearanceHeader.Options.UseTextOptions = true;
			this.frequencyItem.AppearanceHeader.TextOptions.HAlignment = ((DevExpress.Utils.HorzAlignment)((DevExpress.Utils.HorzAlignment.Default | DevExpress.Utils.HorzAlignment.Center)));
			resources.ApplyResources(this.frequencyItem, "gridColumn_Frequency");
			this.frequencyItem.ColumnEdit = this.maxValueEditor;
			this.frequencyItem.FieldName = "Frequency";
			this.frequencyItem.Name = "gridColumn_Frequency";
			this.frequencyItem.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.frequencyItem.OptionsFilter.AllowAutoFilter = false;
			this.frequencyItem.OptionsFilter.AllowFilter = false;
			// 
			// refreshButton
			// 
			this.refreshButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.refreshButton.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageTaringStop;
			this.refreshButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			resources.ApplyResources(this.refreshButton, "button_Stop");
			this.refreshButton.Name = "button_Stop";
			this.refreshButton.StyleController = this.layoutControl;
			this.refreshButton.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// addButton
			// 
			this.addButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.addButton.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageTaringPause;
			this.addButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			resources.ApplyResources(this.addButton, "button_Pause");
			this.addButton.Name = "button_Pause";
			this.addButton.StyleController = this.layoutControl;
			this.addButton.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// startButton
			// 
			this.startButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.startButton.ImageOptions.SvgImage = global::USPConf.Properties.Resources.ImageTaringStart;
			this.startButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			resources.ApplyResources(this.startButton, "button_Start");
			this.startButton.Name = "button_Start";
			this.startButton.StyleController = this.layoutControl;
			this.startButton.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// stabilizationTimeEditor
			// 
			resources.ApplyResources(this.stabilizationTimeEditor, "spinEdit_StabilizationTime");
			this.stabilizationTimeEditor.Name = "spinEdit_StabilizationTime";
			this.stabilizationTimeEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_StabilizationTime.Properties.Buttons"))))});
			this.stabilizationTimeEditor.Properties.IsFloatValue = false;
			this.stabilizationTimeEditor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_StabilizationTime.Properties.Mask.UseMaskAsDisplayFormat")));
			this.stabilizationTimeEditor.Properties.MaskSettings.Set("mask", "##0");
			this.stabilizationTimeEditor.Properties.MaxValue = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.stabilizationTimeEditor.StyleController = this.layoutControl;
			// 
			// deviationEditor
			// 
			resources.ApplyResources(this.deviationEditor, "spinEdit_Deviation");
			this.deviationEditor.Name = "spinEdit_Deviation";
			this.deviationEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_Deviation.Properties.Buttons"))))});
			this.deviationEditor.Properties.IsFloatValue = false;
			this.deviationEditor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_Deviation.Properties.Mask.UseMaskAsDisplayFormat")));
			this.deviationEditor.Properties.MaskSettings.Set("mask", "##0");
			this.deviationEditor.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.deviationEditor.StyleController = this.layoutControl;
			// 
			// impulsesPerLiterEditor
			// 
			resources.ApplyResources(this.impulsesPerLiterEditor, "spinEdit_ImpulsesPerLiter");
			this.impulsesPerLiterEditor.Name = "spinEdit_ImpulsesPerLiter";
			this.impulsesPerLiterEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_ImpulsesPerLiter.Properties.Buttons"))))});
			this.impulsesPerLiterEditor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_ImpulsesPerLiter.Properties.Mask.UseMaskAsDisplayFormat")));
			this.impulsesPerLiterEditor.Properties.MaskSettings.Set("mask", "##,##0.0#");
			this.impulsesPerLiterEditor.Properties.MaxValue = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.impulsesPerLiterEditor.StyleController = this.layoutControl;
			// 
			// totalVolumeEditor
			// 
			resources.ApplyResources(this.totalVolumeEditor, "spinEdit_TotalVolume");
			this.totalVolumeEditor.Name = "spinEdit_TotalVolume";
			this.totalVolumeEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_TotalVolume.Properties.Buttons"))))});
			this.totalVolumeEditor.Properties.IsFloatValue = false;
			this.totalVolumeEditor.Properties.Mask.EditMask = resources.GetString("spinEdit_TotalVolume.Properties.Mask.EditMask");
			this.totalVolumeEditor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_TotalVolume.Properties.Mask.UseMaskAsDisplayFormat")));
			this.totalVolumeEditor.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.totalVolumeEditor.StyleController = this.layoutControl;
			// 
			// tankVolumeEditor
			// 
			resources.ApplyResources(this.tankVolumeEditor, "spinEdit_TankVolume");
			this.tankVolumeEditor.Name = "spinEdit_TankVolume";
			this.tankVolumeEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_TankVolume.Properties.Buttons"))))});
			this.tankVolumeEditor.Properties.IsFloatValue = false;
			this.tankVolumeEditor.Properties.Mask.EditMask = resources.GetString("spinEdit_TankVolume.Properties.Mask.EditMask");
			this.tankVolumeEditor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_TankVolume.Properties.Mask.UseMaskAsDisplayFormat")));
			this.tankVolumeEditor.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.tankVolumeEditor.StyleController = this.layoutControl;
			// 
			// pointsCountEditor
			// 
			resources.ApplyResources(this.pointsCountEditor, "spinEdit_TaringPoints");
			this.pointsCountEditor.Name = "spinEdit_TaringPoints";
			this.pointsCountEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_TaringPoints.Properties.Buttons"))))});
			this.pointsCountEditor.Properties.IsFloatValue = false;
			this.pointsCountEditor.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_TaringPoints.Properties.Mask.UseMaskAsDisplayFormat")));
			this.pointsCountEditor.Properties.MaskSettings.Set("mask", "##0");
			this.pointsCountEditor.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.pointsCountEditor.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.pointsCountEditor.StyleController = this.layoutControl;
			// 
			// rootGroup
			// 
			this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.rootGroup.GroupBordersVisible = false;
			this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.settingsGroup,
            this.parametersGroup,
            this.optionsItem,
            this.summaryGroup,
            this.spacerItem});
			this.rootGroup.Location = new System.Drawing.Point(0, 0);
			this.rootGroup.Name = "Root";
			this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.rootGroup.Size = new System.Drawing.Size(774, 594);
			resources.ApplyResources(this.rootGroup, "layoutControlGroup_Root");
			this.rootGroup.TextVisible = false;
			// 
			// settingsGroup
			// 
			this.settingsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.measurementsGroup});
			this.settingsGroup.Location = new System.Drawing.Point(0, 315);
			this.settingsGroup.Name = "layoutControlGroup_TaringParameters";
			this.settingsGroup.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
			this.settingsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
			this.settingsGroup.Size = new System.Drawing.Size(308, 243);
			resources.ApplyResources(this.settingsGroup, "layoutControlGroup_TaringParameters");
			// 
			// measurementsGroup
			// 
			this.measurementsGroup.GroupBordersVisible = false;
			this.measurementsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lowerItem,
            this.startButtonItem,
            this.deviationItem,
            this.pointsItem,
            this.impulsesItem,
            this.parameterItem,
            this.volumeItem});
			this.measurementsGroup.Location = new System.Drawing.Point(0, 0);
			this.measurementsGroup.Name = "layoutControlGroup_InternalTaringParameters";
			this.measurementsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.measurementsGroup.Size = new System.Drawing.Size(288, 196);
			this.measurementsGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			resources.ApplyResources(this.measurementsGroup, "layoutControlGroup_InternalTaringParameters");
			this.measurementsGroup.TextVisible = false;
			// 
			// startButtonItem
			// 
			this.startButtonItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.startButtonItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.startButtonItem.Control = this.tankVolumeEditor;
			this.startButtonItem.FillControlToClientArea = false;
			this.startButtonItem.Location = new System.Drawing.Point(0, 0);
			this.startButtonItem.Name = "layoutControlItem_Volume";
			this.startButtonItem.Size = new System.Drawing.Size(288, 28);
			resources.ApplyResources(this.startButtonItem, "layoutControlItem_Volume");
			this.startButtonItem.TextSize = new System.Drawing.Size(144, 13);
			// 
			// lowerItem
			// 
			this.lowerItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.lowerItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.lowerItem.Control = this.pointsCountEditor;
			this.lowerItem.FillControlToClientArea = false;
			this.lowerItem.Location = new System.Drawing.Point(0, 28);
			this.lowerItem.Name = "layoutControlItem_Points";
			this.lowerItem.Size = new System.Drawing.Size(288, 28);
			resources.ApplyResources(this.lowerItem, "layoutControlItem_Points");
			this.lowerItem.TextSize = new System.Drawing.Size(144, 13);
			// 
			// impulsesItem
			// 
			this.impulsesItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.impulsesItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.impulsesItem.Control = this.totalVolumeEditor;
			this.impulsesItem.FillControlToClientArea = false;
			this.impulsesItem.Location = new System.Drawing.Point(0, 56);
			this.impulsesItem.Name = "layoutControlItem_SourceVolume";
			this.impulsesItem.Size = new System.Drawing.Size(288, 28);
			resources.ApplyResources(this.impulsesItem, "layoutControlItem_SourceVolume");
			this.impulsesItem.TextSize = new System.Drawing.Size(144, 13);
			// 
			// deviationItem
			// 
			this.deviationItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.deviationItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.deviationItem.Control = this.deviationEditor;
			this.deviationItem.FillControlToClientArea = false;
			this.deviationItem.Location = new System.Drawing.Point(0, 140);
			this.deviationItem.Name = "layoutControlItem_Deviation";
			this.deviationItem.Size = new System.Drawing.Size(288, 28);
			resources.ApplyResources(this.deviationItem, "layoutControlItem_Deviation");
			this.deviationItem.TextSize = new System.Drawing.Size(144, 13);
			// 
			// pointsItem
			// 
			this.pointsItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.pointsItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.pointsItem.Control = this.impulsesPerLiterEditor;
			this.pointsItem.FillControlToClientArea = false;
			this.pointsItem.Location = new System.Drawing.Point(0, 84);
			this.pointsItem.Name = "layoutControlItem_ImpulsesPerLiter";
			this.pointsItem.Size = new System.Drawing.Size(288, 28);
			resources.ApplyResources(this.pointsItem, "layoutControlItem_ImpulsesPerLiter");
			this.pointsItem.TextSize = new System.Drawing.Size(144, 13);
			// 
			// volumeItem
			// 
			this.volumeItem.AppearanceItemCaption.Options.UseTextOptions = true;
			this.volumeItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.volumeItem.Control = this.stabilizationTimeEditor;
			this.volumeItem.FillControlToClientArea = false;
			this.volumeItem.Location = new System.Drawing.Point(0, 112);
			this.volumeItem.Name = "layoutControlItem_StabilizationTime";
			this.volumeItem.Size = new System.Drawing.Size(288, 28);
			resources.ApplyResources(this.volumeItem, "layoutControlItem_StabilizationTime");
			this.volumeItem.TextSize = new System.Drawing.Size(144, 13);
			// 
			// parameterItem
			// 
			this.parameterItem.Control = this.parameterEditor;
			this.parameterItem.FillControlToClientArea = false;
			this.parameterItem.Location = new System.Drawing.Point(0, 168);
			this.parameterItem.Name = "layoutControlItem_Parameter";
			this.parameterItem.Size = new System.Drawing.Size(288, 28);
			resources.ApplyResources(this.parameterItem, "layoutControlItem_Parameter");
			this.parameterItem.TextSize = new System.Drawing.Size(144, 13);
			// 
			// parametersGroup
			// 
			this.parametersGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tableItem});
			this.parametersGroup.Location = new System.Drawing.Point(308, 0);
			this.parametersGroup.Name = "layoutControlGroup_TaringTable";
			this.parametersGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
			this.parametersGroup.Size = new System.Drawing.Size(466, 558);
			this.parametersGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(6, 2, 2, 2);
			resources.ApplyResources(this.parametersGroup, "layoutControlGroup_TaringTable");
			// 
			// tableItem
			// 
			this.tableItem.Control = this.dataGrid;
			this.tableItem.Location = new System.Drawing.Point(0, 0);
			this.tableItem.Name = "layoutControlItem_TaringTable";
			this.tableItem.Size = new System.Drawing.Size(444, 513);
			this.tableItem.TextSize = new System.Drawing.Size(0, 0);
			this.tableItem.TextVisible = false;
			// 
			// optionsItem
			// 
			this.optionsItem.Control = this.optionsButton;
			this.optionsItem.Location = new System.Drawing.Point(0, 558);
			this.optionsItem.Name = "layoutControlItem_Actions";
			this.optionsItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 2);
			this.optionsItem.Size = new System.Drawing.Size(774, 36);
			resources.ApplyResources(this.optionsItem, "layoutControlItem_Actions");
			this.optionsItem.TextSize = new System.Drawing.Size(0, 0);
			this.optionsItem.TextVisible = false;
			// 
			// summaryGroup
			// 
			this.summaryGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.statusGroup,
            this.calibrationGroup,
            this.stabilizationLabelItem});
			this.summaryGroup.Location = new System.Drawing.Point(0, 0);
			this.summaryGroup.Name = "layoutControlGroup_Manage";
			this.summaryGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
			this.summaryGroup.Size = new System.Drawing.Size(308, 255);
			resources.ApplyResources(this.summaryGroup, "layoutControlGroup_Manage");
			// 
			// statusGroup
			// 
			this.statusGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.statusGroup.GroupBordersVisible = false;
			this.statusGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridItem,
            this.stabilizationItem,
            this.resultItem});
			this.statusGroup.Location = new System.Drawing.Point(0, 125);
			this.statusGroup.Name = "layoutControlGroup_ManageButtons";
			this.statusGroup.Size = new System.Drawing.Size(288, 83);
			this.statusGroup.TextVisible = false;
			// 
			// gridItem
			// 
			this.gridItem.Control = this.startButton;
			this.gridItem.Location = new System.Drawing.Point(0, 0);
			this.gridItem.MaxSize = new System.Drawing.Size(0, 45);
			this.gridItem.MinSize = new System.Drawing.Size(136, 45);
			this.gridItem.Name = "layoutControlItem_Start";
			this.gridItem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 2, 2);
			this.gridItem.Size = new System.Drawing.Size(288, 45);
			this.gridItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			resources.ApplyResources(this.gridItem, "layoutControlItem_Start");
			this.gridItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.gridItem.TextSize = new System.Drawing.Size(0, 0);
			this.gridItem.TextToControlDistance = 0;
			this.gridItem.TextVisible = false;
			// 
			// stabilizationItem
			// 
			this.stabilizationItem.Control = this.addButton;
			this.stabilizationItem.Location = new System.Drawing.Point(0, 45);
			this.stabilizationItem.Name = "layoutControlItem_Pause";
			this.stabilizationItem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 2, 2);
			this.stabilizationItem.Size = new System.Drawing.Size(154, 38);
			resources.ApplyResources(this.stabilizationItem, "layoutControlItem_Pause");
			this.stabilizationItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.stabilizationItem.TextSize = new System.Drawing.Size(0, 0);
			this.stabilizationItem.TextToControlDistance = 0;
			this.stabilizationItem.TextVisible = false;
			// 
			// resultItem
			// 
			this.resultItem.Control = this.refreshButton;
			this.resultItem.Location = new System.Drawing.Point(154, 45);
			this.resultItem.Name = "layoutControlItem_Stop";
			this.resultItem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 2, 2);
			this.resultItem.Size = new System.Drawing.Size(134, 38);
			resources.ApplyResources(this.resultItem, "layoutControlItem_Stop");
			this.resultItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			this.resultItem.TextSize = new System.Drawing.Size(0, 0);
			this.resultItem.TextToControlDistance = 0;
			this.resultItem.TextVisible = false;
			// 
			// calibrationGroup
			// 
			this.calibrationGroup.GroupBordersVisible = false;
			this.calibrationGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.impulsesLabelItem,
            this.volumeLabelItem,
            this.deviationLabelItem});
			this.calibrationGroup.Location = new System.Drawing.Point(0, 0);
			this.calibrationGroup.Name = "layoutControlGroup_ManageValues";
			this.calibrationGroup.Size = new System.Drawing.Size(288, 57);
			// 
			// impulsesLabelItem
			// 
			this.impulsesLabelItem.Control = this.impulsesLabel;
			this.impulsesLabelItem.Location = new System.Drawing.Point(0, 0);
			this.impulsesLabelItem.Name = "layoutControlItem_PumpPerfomance";
			this.impulsesLabelItem.Size = new System.Drawing.Size(288, 19);
			resources.ApplyResources(this.impulsesLabelItem, "layoutControlItem_PumpPerfomance");
			this.impulsesLabelItem.TextSize = new System.Drawing.Size(112, 13);
			// 
			// volumeLabelItem
			// 
			this.volumeLabelItem.Control = this.tankVolumeLabel;
			this.volumeLabelItem.Location = new System.Drawing.Point(0, 19);
			this.volumeLabelItem.Name = "layoutControlItem_FiiledLiters";
			this.volumeLabelItem.Size = new System.Drawing.Size(288, 19);
			resources.ApplyResources(this.volumeLabelItem, "layoutControlItem_FiiledLiters");
			this.volumeLabelItem.TextSize = new System.Drawing.Size(112, 13);
			// 
			// deviationLabelItem
			// 
			this.deviationLabelItem.Control = this.stabilizationLabel;
			this.deviationLabelItem.Location = new System.Drawing.Point(0, 38);
			this.deviationLabelItem.Name = "layoutControlItem_Level";
			this.deviationLabelItem.Size = new System.Drawing.Size(288, 19);
			resources.ApplyResources(this.deviationLabelItem, "layoutControlItem_Level");
			this.deviationLabelItem.TextSize = new System.Drawing.Size(112, 13);
			// 
			// stabilizationLabelItem
			// 
			this.stabilizationLabelItem.Control = this.deviationLabel;
			resources.ApplyResources(this.stabilizationLabelItem, "layoutControlItem_PumpState");
			this.stabilizationLabelItem.Location = new System.Drawing.Point(0, 57);
			this.stabilizationLabelItem.Name = "layoutControlItem_PumpState";
			this.stabilizationLabelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 20, 20);
			this.stabilizationLabelItem.Size = new System.Drawing.Size(288, 68);
			this.stabilizationLabelItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
			this.stabilizationLabelItem.TextSize = new System.Drawing.Size(0, 0);
			this.stabilizationLabelItem.TextVisible = false;
			this.stabilizationLabelItem.TrimClientAreaToControl = false;
			// 
			// spacerItem
			// 
			this.spacerItem.AllowHotTrack = false;
			this.spacerItem.Location = new System.Drawing.Point(0, 255);
			this.spacerItem.MinSize = new System.Drawing.Size(1, 1);
			this.spacerItem.Name = "emptySpaceItem_TaringParameters";
			this.spacerItem.Size = new System.Drawing.Size(308, 60);
			this.spacerItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			resources.ApplyResources(this.spacerItem, "emptySpaceItem_TaringParameters");
			this.spacerItem.TextSize = new System.Drawing.Size(0, 0);
			// 
			// AutotaringControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.layoutControl);
			this.Controls.Add(this.leftDock);
			this.Controls.Add(this.rightDock);
			this.Controls.Add(this.bottomDock);
			this.Controls.Add(this.topDock);
			resources.ApplyResources(this, "$this");
			this.Name = "AutotaringControl";
			this.Load += new System.EventHandler(this.OnFormShown);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.parameterEditor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionsMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maxCountEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maxValueEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stabilizationTimeEditor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deviationEditor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.impulsesPerLiterEditor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.totalVolumeEditor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tankVolumeEditor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pointsCountEditor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.settingsGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.measurementsGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startButtonItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lowerItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.impulsesItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deviationItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pointsItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.volumeItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionsItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.summaryGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stabilizationItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calibrationGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.impulsesLabelItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.volumeLabelItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deviationLabelItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stabilizationLabelItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
