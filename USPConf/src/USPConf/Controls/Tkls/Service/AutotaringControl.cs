/*
 * Hosts the automatic taring page for a Tkls device, with bounded spin editors for volume, points
 * count, total volume, impulses per liter, deviation and stabilization time, a parameter selector,
 * and a grid bound to a list of taring values. Setting Device replaces the tracker that reports
 * device changes to the page, and the new tracker's Enabled flag is copied from the auto-mode
 * field. When the form is shown, the settings saved under the device name are loaded into the
 * editors and the parameter options are bound. CaptureSettings reads the editors back into a
 * settings object. The chosen parameter decides which of two grid columns is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Devices.Tkls;
using Devices.Tkls.Internal;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using NLog;
using USPConf.Controls.Tkls.Service.AutoManualTaring;
using USPConf.Helpers;
using USPConf.Properties;
using USPConf.Serialization;
using Binding = System.Windows.Forms.Binding;

namespace USPConf.Controls.Tkls.Service
{
    internal partial class AutotaringControl : ControlBase, IParentDependentVisibilityControl
    {
        /// <summary>
        /// This logger goes to the device wrapper; each tracker gets its own logger created under
        /// the same key.
        /// </summary>
        private readonly ILogger logger = AppServices.CreateLogger(ResourceKeys.TklsAutotaringKey);
        /// <summary>
        /// Its initial count is 1, so only one caller can hold it at a time.
        /// </summary>
        private readonly SemaphoreSlim taringLock = new SemaphoreSlim(1);

        /// <summary>
        /// A BindingList raises list-change notifications, so once it becomes the grid's data
        /// source, adding or removing entries updates the grid.
        /// </summary>
        private readonly BindingList<AutoTaringValue> taringValues = new BindingList<AutoTaringValue>();

        private DeviceContext device;
        /// <summary>
        /// Tracker for the current device; null whenever no device is set. The control owns it and
        /// disposes it when it is replaced.
        /// </summary>
        private AutotaringTracker session;
        /// <summary>
        /// Read only when a tracker is created, where it becomes the tracker's Enabled value.
        /// </summary>
        private bool isAutoMode;
        private AutoManualTaringParameter selectedParameter;
        /// <summary>
        /// Backing delegate for the TaringChanged event accessors.
        /// </summary>
        private EventHandler parametersChanged;

        private IContainer components;
        private NoCustomizationLayoutControl layoutControl;
        private LayoutControlGroup rootGroup;
        private SimpleButton startButton;
        private LayoutControlGroup settingsGroup;
        private LayoutControlItem startButtonItem;
        private LayoutControlItem lowerItem;
        private LayoutControlItem gridItem;
        private GridControl dataGrid;
        private GridView dataGridView;
        private GridColumn indexColumn;
        private GridColumn valueColumn;
        private RepositoryItemSpinEdit maxCountEditor;
        private GridColumn adcItem;
        private RepositoryItemSpinEdit maxValueEditor;
        private GridColumn frequencyItem;
        private LayoutControlItem tableItem;
        private LayoutControlGroup parametersGroup;
        private SimpleButton addButton;
        private LayoutControlItem stabilizationItem;
        private EmptySpaceItem spacerItem;
        private SimpleButton refreshButton;
        private LayoutControlGroup measurementsGroup;
        private LayoutControlItem resultItem;
        private LabelControl tankVolumeLabel;
        private LayoutControlItem volumeLabelItem;
        private LabelControl impulsesLabel;
        private LayoutControlItem impulsesLabelItem;
        private LayoutControlGroup summaryGroup;
        private LabelControl stabilizationLabel;
        private LabelControl deviationLabel;
        private LayoutControlItem stabilizationLabelItem;
        private LayoutControlItem deviationLabelItem;
        private DropDownButton optionsButton;
        private LayoutControlItem optionsItem;
        private PopupMenu optionsMenu;
        private BarButtonItem clearMenuItem;
        private BarButtonItem exportMenuItem;
        private BarManager barManager;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarButtonItem refreshMenuItem;
        private LayoutControlItem volumeItem;
        private LayoutControlItem deviationItem;
        private LayoutControlItem pointsItem;
        private LayoutControlItem impulsesItem;
        private LookUpEdit parameterEditor;
        private LayoutControlItem parameterItem;
        private LayoutControlGroup statusGroup;
        private LayoutControlGroup calibrationGroup;
        private BoundedSpinEdit totalVolumeEditor;
        private BoundedSpinEdit tankVolumeEditor;
        private BoundedSpinEdit pointsCountEditor;
        private BoundedSpinEdit stabilizationTimeEditor;
        private BoundedSpinEdit deviationEditor;
        private BoundedSpinEdit impulsesPerLiterEditor;

        public AutotaringControl()
        {
            InitializeComponent();

            // Only the impulses-per-liter editor gets these extra spin-edit hooks.
            SettingsFormHelper.HookSpinEditEvents(impulsesPerLiterEditor);
            // The unit resource for each editor is applied as its display mask.
            SettingsFormHelper.ApplyMaskFormat(tankVolumeEditor, Resources.ValueUnitsLiters);
            SettingsFormHelper.ApplyMaskFormat(totalVolumeEditor, Resources.ValueUnitsLiters);
            SettingsFormHelper.ApplyMaskFormat(impulsesPerLiterEditor, Resources.ValueUnitsImpulsesPerLiter);
            SettingsFormHelper.ApplyMaskFormat(stabilizationTimeEditor, Resources.ValueUnitsSeconds);

            // Spin buttons are hidden on every editor, so values are typed in.
            SettingsFormHelper.HideSpinButton(tankVolumeEditor);
            SettingsFormHelper.HideSpinButton(pointsCountEditor);
            SettingsFormHelper.HideSpinButton(totalVolumeEditor);
            SettingsFormHelper.HideSpinButton(impulsesPerLiterEditor);
            SettingsFormHelper.HideSpinButton(deviationEditor);
            SettingsFormHelper.HideSpinButton(stabilizationTimeEditor);

            SettingsFormHelper.SetSpinToMaxValue(tankVolumeEditor);
            SettingsFormHelper.SetSpinToMaxValue(pointsCountEditor);
            SettingsFormHelper.SetSpinToMaxValue(totalVolumeEditor);
            // Unlike the other editors, this one gets an explicit value rather than its maximum.
            SettingsFormHelper.SetSpinValue(impulsesPerLiterEditor, 99998.99m);
            SettingsFormHelper.SetSpinToMaxValue(deviationEditor);
            SettingsFormHelper.SetSpinToMaxValue(stabilizationTimeEditor);

            // The grid's minimum width is the sum of the two minimum widths (for example 150 + 200
            // = 350) with a height of 1. A maximum width of 0 leaves the width free, and the
            // height is capped at the current height.
            Size size = stabilizationItem.MinSize;
            int minWidth = size.Width + resultItem.MinSize.Width;
            gridItem.SizeConstraintsType = SizeConstraintsType.Custom;
            gridItem.MinSize = new Size(minWidth, 1);
            size = gridItem.Size;
            gridItem.MaxSize = new Size(0, size.Height);

            dataGrid.DataSource = taringValues;
            maxCountEditor.MaxValue = 21474836.46m;
            maxValueEditor.MaxValue = int.MaxValue;
            // Applies the Off state at construction, so the controls start as they would with
            // taring off.
            new StateUpdateClosure { Owner = this, State = AutotaringState.Off }.ApplyState();

            // This is a two-way binding that updates on every property change, so picking an
            // option in the editor calls the TaringParameter setter right away and the column
            // visibility follows.
            parameterEditor.DataBindings.Add(new Binding("EditValue", this, nameof(TaringParameter), false, DataSourceUpdateMode.OnPropertyChanged));
        }

        public event EventHandler TaringChanged
        {
            add => parametersChanged += value;
            remove => parametersChanged -= value;
        }

        public override Size MinSize => layoutControl.Root.MinSize;
        public override Size MaxSize => Size.Empty;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeviceContext Device
        {
            get => device;
            set
            {
                device = value;
                BindingHelper.SetDeviceWrapper<ITklsDevice>(logger, device);

                // The handler is detached before disposal, so the old tracker can no longer call
                // into this page after it is replaced.
                if (session != null)
                {
                    session.Changed -= OnDeviceChangedAsync;
                    session.Dispose();
                    session = null;
                }

                if (device != null)
                {
                    session = new AutotaringTracker(AppServices.CreateLogger(ResourceKeys.TklsAutotaringKey), device);
                    session.Changed += OnDeviceChangedAsync;
                    // Only the value isAutoMode holds at this moment is used; the field is read
                    // nowhere else in this file.
                    session.Enabled = isAutoMode;
                }
            }
        }

        public AutoManualTaringParameter TaringParameter
        {
            get => selectedParameter;
            set
            {
                selectedParameter = value;
                // At most one of the two columns is visible. A value other than Adc or
                // FrequencyVoltage hides both.
                adcItem.Visible = selectedParameter == AutoManualTaringParameter.Adc;
                frequencyItem.Visible = selectedParameter == AutoManualTaringParameter.FrequencyVoltage;
                UpdateLabels();
            }
        }

        private void OnFormShown(object sender, EventArgs e)
        {
            // If there is no device or it has no name, nothing is loaded and the editors keep the
            // values set in the constructor.
            string deviceName = Device?.Device?.Name;

            if (deviceName != null)
            {
                AutotaringSettings parameters = AppServices.AutotaringSettings.Load(deviceName);
                ApplySettings(parameters);
            }

            // The options are bound whether or not settings were loaded.
            SettingsFormHelper.BindLookUpData(parameterEditor, CreateParameterOptions().ToList<object>());
        }

        /// <summary>
        /// Each option pairs an enum value with its display text for the look-up editor.
        /// </summary>
        private static List<object> CreateParameterOptions()
        {
            return new List<object>(2)
            {
                new ValueDisplayPair<AutoManualTaringParameter, string>(AutoManualTaringParameter.Adc, Resources.TklsTaringTaringParameterAdc),
                new ValueDisplayPair<AutoManualTaringParameter, string>(AutoManualTaringParameter.FrequencyVoltage, Resources.TklsTaringTaringParameterFrequency)
            };
        }

        private void ApplySettings(AutotaringSettings settings)
        {
            tankVolumeEditor.Value = settings.Volume;
            pointsCountEditor.Value = settings.PointsCount;
            totalVolumeEditor.Value = settings.TotalVolume;
            impulsesPerLiterEditor.Value = settings.ImpulsesPerLiter;
            deviationEditor.Value = settings.Deviation;
            stabilizationTimeEditor.Value = settings.StabilizationTime;
            // Assigned through the property rather than the field, so the column visibility and
            // labels update too.
            TaringParameter = settings.TaringParameter;
        }

        private AutotaringSettings CaptureSettings()
        {
            AutotaringSettings settings = new AutotaringSettings();
            // The decimal-to-int casts drop the fractional part (12.7 becomes 12). Impulses per
            // liter is the only value that keeps its decimals.
            settings.Volume = (int)tankVolumeEditor.Value;
            settings.PointsCount = (int)pointsCountEditor.Value;
            settings.TotalVolume = (int)totalVolumeEditor.Value;
            settings.ImpulsesPerLiter = impulsesPerLiterEditor.Value;
            settings.Deviation = (int)deviationEditor.Value;
            settings.StabilizationTime = (int)stabilizationTimeEditor.Value;
            settings.TaringParameter = TaringParameter;
            return settings;
        }

        private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == indexColumn)
            {
                // Shows a 1-based row number: list row 0 displays "1". A negative source index,
                // which means the row is not backed by a list item, gets blank text.
                e.DisplayText = e.ListSourceRowIndex < 0 ? string.Empty : (e.ListSourceRowIndex + 1).ToString();
            }
        }

        private void OnRowIndicatorCustomDraw(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Drawing of the row indicator is passed to the shared helper.
            SettingsFormHelper.DrawRowIndicator(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Releases the designer-created components before the tracker is torn down.
                components.Dispose();
            }
            // As in the Device setter, null tears the tracker down, so a page removed while shown
            // stops polling its sensor.
            if (disposing)
            {
                Device = null;
            }
            base.Dispose(disposing);
        }
    }
}
