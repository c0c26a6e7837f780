/*
 * Reads a TKLS device's event log into a grid, clears that log on the device and exports the rows
 * shown to a text or Excel file. A read click captures the current device in a LogReadContext,
 * which fetches the device records and expands them through GenerateRecords into rows. Those rows
 * are stored in _logRecords and bound to the grid. Saving exports whatever list _logRecords holds,
 * so it has nothing to write until a read has succeeded. Clearing runs through ClearLogContext,
 * which finds a password, retries on a wrong one and stores it once the device accepts it. Both
 * contexts stop after their await if the control is being disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using Devices.Tkls;
using Devices.Tkls.Internal;
using NLog;
using USPConf.Properties;

namespace USPConf.Controls.Tkls.Service
{
    /// <summary>
    /// Implements ITklsDeviceHolder so the hosting screen can assign the device through the Device
    /// property.
    /// </summary>
    internal class ReadLogControl : ControlBase, ITklsDeviceHolder
    {
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeviceHolder<ITklsDevice> Device
        {
            get => _device;
            // Each assignment, null included, is also passed to BindingHelper together with this
            // control's logger.
            set
            {
                _device = value;
                BindingHelper.SetDeviceWrapper(_logger, _device);
            }
        }

        /// <summary>
        /// The minimum size follows the layout root, so it grows with the grid and button row it
        /// contains.
        /// </summary>
        public override Size MinSize => Root.MinSize;

        public override Size MaxSize => Size.Empty;


        /// <summary>
        /// Null until the first successful read, then replaced with a new list on each read. The
        /// same list instance is the grid's data source, so a save exports exactly the rows on
        /// screen. Clearing the device log does not reset it.
        /// </summary>
        private List<LogRecord> _logRecords;
        private DeviceHolder<ITklsDevice> _device;

        private IContainer components;
        private NoCustomizationLayoutControl LayoutControl;
        private LayoutControlGroup Root;
        private SimpleButton Button_ReadLog;
        private LayoutControlItem LayoutControlItem_ReadLog;
        private GridControl GridControl_Log;
        private GridView GridView_Log;
        private LayoutControlItem LayoutControlItem_Log;
        private GridColumn GridColumn_Date;
        private GridColumn GridColumn_Action;
        private GridColumn GridColumn_Description;
        private DropDownButton DropDownButton_Actions;
        private PopupMenu PopupMenu_Actions;
        private LayoutControlItem LayoutControlItem_Actions;
        private EmptySpaceItem EmptySpaceItem;
        private BarManager BarManager;
        private BarDockControl BarDockControlTop;
        private BarDockControl BarDockControlBottom;
        private BarDockControl BarDockControlLeft;
        private BarDockControl BarDockControlRight;
        private BarButtonItem BarButtonItem_ClearLog;
        private BarButtonItem BarButtonItem_SaveToFile;

        /// <summary>
        /// One logger shared by the device binding, both context classes and the save handler.
        /// </summary>
        private readonly ILogger _logger = AppServices.CreateLogger(ResourceKeys.TklsLogKey);


        public ReadLogControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the Date column as the current culture's short date followed by its long time. The
        /// cast assumes every non-null value in that column is a DateTime. Null values keep the
        /// grid's default text.
        /// </summary>
        private void GridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == GridColumn_Date && e.Value != null)
            {
                var value = (DateTime) e.Value;
                e.DisplayText = $"{value:d} {value:T}";
            }
        }

        /// <summary>
        /// The device is read once here, at click time, and kept in the context for the whole
        /// operation. With no device, only an error status is shown. Read failures are caught and
        /// reported inside ReadLogAsync.
        /// </summary>
        private async void Button_ReadLog_Click(object sender, EventArgs e)
        {
            var context = new LogReadContext();
            context.owner = this;
            context.device = Device?.Device;
            if (context.device == null)
            {
                PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
                return;
            }
            await ControlDialogs.RunWithWaitCursorAsync(this, context.ReadLogAsync);
        }

        private async void BarButtonItem_ClearLog_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ClearLogAsync();
        }

        /// <summary>
        /// Kept apart from the menu handler so the clear operation is an awaitable Task. Like
        /// reading, it reports a missing device as an error status and does nothing else.
        /// </summary>
        private async Task ClearLogAsync()
        {
            var context = new ClearLogContext();
            context.owner = this;
            context.device = Device?.Device;
            if (context.device == null)
            {
                PublishInfo(ControlMode.Error, Resources.StatusMessageSensorUnavailable, null);
                return;
            }
            await ControlDialogs.RunWithWaitCursorAsync(this, context.RunClearLog);
        }

        /// <summary>
        /// A null or empty record list shows a message box and opens no dialog.
        /// </summary>
        private void BarButtonItem_SaveToFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            var logRecords = _logRecords;
            if (logRecords == null || !_logRecords.Any())
            {
                MessageDialog.Show(this, Resources.TklsLogNoRecordsMessage, Resources.TklsTaringCantSaveCaption,
                    MessageBoxIcon.Exclamation);
                return;
            }

            var dialog = new SaveFileDialog();
            dialog.CheckPathExists = true;
            // The order of these filter entries fixes the FilterIndex values handled in the switch
            // below.
            dialog.Filter = string.Join("|",
                new[]
                {
                    $"{Resources.TklsTaringFileFormatText} (*.tsv, *.txt)|*.tsv;*.txt",
                    $"{Resources.TklsTaringFileFormatText} (*.csv, *.txt)|*.csv;*.txt",
                    $"{Resources.TklsTaringFileFormatExcel} (*.xlsx)|*.xlsx;"
                });
            // The suggested name has no extension, and AddExtension is off, so the file name is
            // used exactly as it comes back from the dialog. With no device or name the middle
            // part is empty, giving "Log__" followed by the timestamp.
            dialog.AddExtension = false;
            dialog.FileName = $"Log_{Device?.Device?.Name}_{DateTime.Now:yyyyMMdd_HHmmss}";
            var result = dialog.ShowDialog(this);
            // Any result other than Cancel goes on to export.
            if (result != DialogResult.Cancel)
            {
                RecordWriterBase exporter;
                // FilterIndex counts from 1. 1 writes tab-separated text, 2 uses CsvTableWriter's
                // default separator and 3 writes Excel. Any other index writes nothing and shows
                // no message.
                switch (dialog.FilterIndex)
                {
                    case 1:
                        exporter = new DataTableLogWriter(new CsvTableWriter("\t"));
                        break;
                    case 2:
                        exporter = new DataTableLogWriter(new CsvTableWriter());
                        break;
                    case 3:
                        exporter = new DataTableLogWriter(new ExcelExporter());
                        break;
                    default:
                        exporter = null;
                        break;
                }
                if (exporter != null)
                {
                    // A failed write is logged and shown as an error status. It is not rethrown,
                    // so the control stays usable.
                    try
                    {
                        exporter.WriteRecordsToFile(dialog.FileName, _logRecords);
                        PublishText(Resources.TklsLogLogSavedSuccessfully);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, $"Log-file saving failed: ({ex.GetType().Name}) {ex.Message}");
                        PublishError(ControlMode.Error, Resources.TklsLogLogSaveError, ex);
                    }
                }
            }
        }

        /// <summary>
        /// The capacity is only a starting hint. One device record can yield zero, one or several
        /// rows, so the final count can differ from logs.Count.
        /// </summary>
        private List<LogRecord> GenerateRecords(IList<DeviceLogRecord> logs)
        {
            var list = new List<LogRecord>(logs.Count);
            list.AddRange(logs.SelectMany(GenerateRecords));
            return list;
        }

        /// <summary>
        /// Lazy iterator that picks the row shape from the record's runtime type. Every row it
        /// yields carries the source record's timestamp, so rows from one record share the same
        /// date. Unrecognised types become a single row naming the raw Command, with an empty
        /// description.
        /// </summary>
        private IEnumerable<LogRecord> GenerateRecords(DeviceLogRecord deviceLog)
        {
            var dateTime = deviceLog.DateTime;
            if (deviceLog is ParamsChangedDeviceLogRecord paramsChangedDeviceLog)
            {
                // One row per changed code, so a change record with three codes shows as three
                // rows. Every description reads from the same ChangedParams snapshot. A record
                // with no codes yields no rows.
                foreach (var paramCode in paramsChangedDeviceLog.ChangedParams.TklsParamCodes)
                {
                    yield return new LogRecord(dateTime, 
                        Resources.TklsLogChangedSettings,
                        ConvertTklsParamCodeToString(paramCode, paramsChangedDeviceLog.ChangedParams));
                }
            }
            else if (deviceLog is FirmwareDeviceLogRecord firmwareLog)
            {
                yield return new LogRecord(dateTime,
                    Resources.TklsLogUpdatedFirmware,
                    string.Format(Resources.TklsLogUpdatedFirmwareVersion,
                        firmwareLog.FirmwareVersion));
            }
            else if (deviceLog is ClearLogDeviceLogRecord)
            {
                yield return new LogRecord(dateTime, 
                    Resources.TklsLogLogCleared,
                    string.Empty);
            }
            else
            {
                yield return new LogRecord(dateTime, 
                    string.Format(Resources.TklsLogUnknownCommand, deviceLog.Command),
                    string.Empty);
            }
        }

        /// <summary>
        /// Formats a resource template with the value for the given code, taken from the params
        /// snapshot. Password produces fixed text and no value. Power picks the on or off text from
        /// BluetoothPower. Codes not listed here produce an empty description. SensorRs485Speed and
        /// ControllerRs485Speed both read Rs485Speed, each with its own template.
        /// </summary>
        private string ConvertTklsParamCodeToString(TklsParamCode paramCode, TklsParams @params)
        {
            switch (paramCode)
            {
                case TklsParamCode.SensorAddress:
                    return string.Format(Resources.TklsLogDescriptionAddress, @params.Address);

                case TklsParamCode.SensorRs485Speed:
                    return string.Format(Resources.TklsLogDescriptionModbusFormat, @params.Rs485Speed);

                case TklsParamCode.ControllerRs485Speed:
                    return string.Format(Resources.TklsLogDescriptionConnectionSpeed, @params.Rs485Speed);

                case TklsParamCode.FullTank:
                    return string.Format(Resources.TklsLogDescriptionFullTank, @params.FullTank);

                case TklsParamCode.EmptyTank:
                    return string.Format(Resources.TklsLogDescriptionEmptyTank, @params.EmptyTank);

                case TklsParamCode.AverageInterval:
                    return string.Format(Resources.TklsLogDescriptionAverageInterval, @params.AverageInterval);

                case TklsParamCode.AverageType:
                    return string.Format(Resources.TklsLogDescriptionAverageType, @params.AverageType);

                case TklsParamCode.FullTankFrequency:
                    return string.Format(Resources.TklsLogDescriptionFullTankFrequency, @params.FullTankFrequency);

                case TklsParamCode.EmptyTankFrequency:
                    return string.Format(Resources.TklsLogDescriptionEmptyTankFrequency, @params.EmptyTankFrequency);

                case TklsParamCode.Password:
                    return Resources.TklsLogDescriptionPassword;

                case TklsParamCode.Power:
                    if (!@params.BluetoothPower)
                        return Resources.TklsLogDescriptionBluetoothOff;
                    else
                        return Resources.TklsLogDescriptionBluetoothOn;

                case TklsParamCode.OutputValueFormat:
                    return string.Format(Resources.TklsLogDescriptionOutputFormat, @params.OutputFormat);

                case TklsParamCode.FrequencyOutputMode:
                    return string.Format(Resources.TklsLogDescriptionFrequencyOutputMode, @params.FrequencyOutputMode);

                case TklsParamCode.FullTankAnalog:
                    return string.Format(Resources.TklsLogDescriptionFullTankAnalog, @params.FullTankAnalog);

                case TklsParamCode.EmptyTankAnalog:
                    return string.Format(Resources.TklsLogDescriptionEmptyTankAnalog, @params.EmptyTankAnalog);

                case TklsParamCode.AutoDataOutput:
                    // When AutoOutput is null, the format argument is null and the period becomes
                    // -1.
                    return string.Format(Resources.TklsLogDescriptionAutoOutput,
                        @params.AutoOutput?.AUTOVALUEFORMAT,
                        @params.AutoOutput?.DATAOUTPUTPERIOD ?? -1);

                case TklsParamCode.BluetoothId:
                    return string.Format(Resources.TklsLogDescriptionBluetoothId, @params.BluetoothId);

                case TklsParamCode.CurrentOutputMode:
                    // When OutputRangeInfo is null, both levels become -1.
                    return string.Format(Resources.TklsLogDescriptionOutputRange,
                        @params.OutputRangeInfo?.MINLEVEL ?? -1,
                        @params.OutputRangeInfo?.MAXLEVEL ?? -1);
            }
            return string.Empty;
        }

        /// <summary>
        /// The clear-log flow treats a null result as the user cancelling.
        /// </summary>
        private string RequestPassword()
        {
            return ControlDialogs.ShowPasswordDialog(this, Resources.TklsRequestPasswordCaptionClearLog);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup. The grid takes the top 336 pixels, with an empty space, the read
        /// button and the actions drop-down along the bottom row. The column FieldNames must match
        /// LogRecord property names, or the columns stay empty. Rows are fixed to newest first by a
        /// descending sort on Date, and sorting is turned off on every column so the user cannot
        /// change it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ReadLogControl));
            LayoutControl = new NoCustomizationLayoutControl();
            DropDownButton_Actions = new DropDownButton();
            PopupMenu_Actions = new PopupMenu(components);
            BarButtonItem_ClearLog = new BarButtonItem();
            BarButtonItem_SaveToFile = new BarButtonItem();
            BarManager = new BarManager(components);
            BarDockControlTop = new BarDockControl();
            BarDockControlBottom = new BarDockControl();
            BarDockControlLeft = new BarDockControl();
            BarDockControlRight = new BarDockControl();
            GridControl_Log = new GridControl();
            GridView_Log = new GridView();
            GridColumn_Date = new GridColumn();
            GridColumn_Action = new GridColumn();
            GridColumn_Description = new GridColumn();
            Button_ReadLog = new SimpleButton();
            Root = new LayoutControlGroup();
            LayoutControlItem_Log = new LayoutControlItem();
            LayoutControlItem_Actions = new LayoutControlItem();
            LayoutControlItem_ReadLog = new LayoutControlItem();
            EmptySpaceItem = new EmptySpaceItem();
            ((ISupportInitialize) LayoutControl).BeginInit();
            LayoutControl.SuspendLayout();
            ((ISupportInitialize) PopupMenu_Actions).BeginInit();
            ((ISupportInitialize) BarManager).BeginInit();
            ((ISupportInitialize) GridControl_Log).BeginInit();
            ((ISupportInitialize) GridView_Log).BeginInit();
            ((ISupportInitialize) Root).BeginInit();
            ((ISupportInitialize) LayoutControlItem_Log).BeginInit();
            ((ISupportInitialize) LayoutControlItem_Actions).BeginInit();
            ((ISupportInitialize) LayoutControlItem_ReadLog).BeginInit();
            ((ISupportInitialize) EmptySpaceItem).BeginInit();
            SuspendLayout();

            LayoutControl.Controls.Add(DropDownButton_Actions);
            LayoutControl.Controls.Add(GridControl_Log);
            LayoutControl.Controls.Add(Button_ReadLog);
            resources.ApplyResources(LayoutControl, "layoutControl");
            LayoutControl.Name = "layoutControl";
            LayoutControl.Root = Root;

            DropDownButton_Actions.AutoWidthInLayoutControl = true;
            DropDownButton_Actions.DropDownArrowStyle = DropDownArrowStyle.Hide;
            DropDownButton_Actions.DropDownControl = PopupMenu_Actions;
            resources.ApplyResources(DropDownButton_Actions, "dropDownButton_Actions");
            DropDownButton_Actions.Name = "dropDownButton_Actions";
            DropDownButton_Actions.StyleController = LayoutControl;

            PopupMenu_Actions.LinksPersistInfo.AddRange(new[]
            {
                new LinkPersistInfo(BarButtonItem_ClearLog),
                new LinkPersistInfo(BarButtonItem_SaveToFile, true)
            });
            PopupMenu_Actions.Manager = BarManager;
            PopupMenu_Actions.Name = "popupMenu_Actions";

            resources.ApplyResources(BarButtonItem_ClearLog, "barButtonItem_ClearLog");
            BarButtonItem_ClearLog.Id = 0;
            BarButtonItem_ClearLog.ImageOptions.SvgImage = Resources.ImageLogClear;
            BarButtonItem_ClearLog.Name = "barButtonItem_ClearLog";
            BarButtonItem_ClearLog.ItemClick += BarButtonItem_ClearLog_ItemClick;

            resources.ApplyResources(BarButtonItem_SaveToFile, "barButtonItem_SaveToFile");
            BarButtonItem_SaveToFile.Id = 1;
            BarButtonItem_SaveToFile.ImageOptions.SvgImage = Resources.ImageFileSave;
            BarButtonItem_SaveToFile.Name = "barButtonItem_SaveToFile";
            BarButtonItem_SaveToFile.ItemClick += BarButtonItem_SaveToFile_ItemClick;

            BarManager.DockControls.Add(BarDockControlTop);
            BarManager.DockControls.Add(BarDockControlBottom);
            BarManager.DockControls.Add(BarDockControlLeft);
            BarManager.DockControls.Add(BarDockControlRight);
            BarManager.Form = this;
            BarManager.Items.AddRange(new BarItem[] { BarButtonItem_ClearLog, BarButtonItem_SaveToFile });
            BarManager.MaxItemId = 2;

            BarDockControlTop.CausesValidation = false;
            resources.ApplyResources(BarDockControlTop, "barDockControlTop");
            BarDockControlTop.Manager = BarManager;
            BarDockControlBottom.CausesValidation = false;
            resources.ApplyResources(BarDockControlBottom, "barDockControlBottom");
            BarDockControlBottom.Manager = BarManager;
            BarDockControlLeft.CausesValidation = false;
            resources.ApplyResources(BarDockControlLeft, "barDockControlLeft");
            BarDockControlLeft.Manager = BarManager;
            BarDockControlRight.CausesValidation = false;
            resources.ApplyResources(BarDockControlRight, "barDockControlRight");
            BarDockControlRight.Manager = BarManager;

            resources.ApplyResources(GridControl_Log, "gridControl_Log");
            GridControl_Log.MainView = GridView_Log;
            GridControl_Log.Name = "gridControl_Log";
            GridControl_Log.ViewCollection.AddRange(new BaseView[] { GridView_Log });

            GridView_Log.Columns.AddRange(new[] { GridColumn_Date, GridColumn_Action, GridColumn_Description });
            GridView_Log.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            GridView_Log.GridControl = GridControl_Log;
            GridView_Log.Name = "gridView_Log";
            GridView_Log.OptionsMenu.EnableColumnMenu = false;
            GridView_Log.OptionsMenu.EnableFooterMenu = false;
            GridView_Log.OptionsSelection.EnableAppearanceFocusedCell = false;
            GridView_Log.OptionsSelection.MultiSelect = true;
            GridView_Log.OptionsView.ShowGroupPanel = false;
            GridView_Log.OptionsView.ShowIndicator = false;
            GridView_Log.SortInfo.AddRange(new[]
            {
                new GridColumnSortInfo(GridColumn_Date, ColumnSortOrder.Descending)
            });
            GridView_Log.CustomColumnDisplayText += GridView_CustomColumnDisplayText;

            resources.ApplyResources(GridColumn_Date, "gridColumn_Date");
            GridColumn_Date.FieldName = "DateTime";
            GridColumn_Date.Name = "gridColumn_Date";
            GridColumn_Date.OptionsColumn.AllowEdit = false;
            GridColumn_Date.OptionsColumn.AllowSort = DefaultBoolean.False;

            resources.ApplyResources(GridColumn_Action, "gridColumn_Action");
            GridColumn_Action.FieldName = "Action";
            GridColumn_Action.Name = "gridColumn_Action";
            GridColumn_Action.OptionsColumn.AllowEdit = false;
            GridColumn_Action.OptionsColumn.AllowSort = DefaultBoolean.False;

            resources.ApplyResources(GridColumn_Description, "gridColumn_Description");
            GridColumn_Description.FieldName = "Description";
            GridColumn_Description.Name = "gridColumn_Description";
            GridColumn_Description.OptionsColumn.AllowEdit = false;
            GridColumn_Description.OptionsColumn.AllowSort = DefaultBoolean.False;

            Button_ReadLog.AutoWidthInLayoutControl = true;
            resources.ApplyResources(Button_ReadLog, "button_ReadLog");
            Button_ReadLog.Name = "button_ReadLog";
            Button_ReadLog.StyleController = LayoutControl;
            Button_ReadLog.Click += Button_ReadLog_Click;

            Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[]
            {
                LayoutControlItem_Log, LayoutControlItem_Actions, LayoutControlItem_ReadLog, EmptySpaceItem
            });
            Root.Name = "Root";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            Root.Size = new Size(437, 366);
            Root.TextVisible = false;

            LayoutControlItem_Log.Control = GridControl_Log;
            LayoutControlItem_Log.Location = new Point(0, 0);
            LayoutControlItem_Log.Name = "layoutControlItem1";
            LayoutControlItem_Log.Size = new Size(437, 336);
            LayoutControlItem_Log.TextSize = new Size(0, 0);
            LayoutControlItem_Log.TextVisible = false;

            LayoutControlItem_Actions.Control = DropDownButton_Actions;
            resources.ApplyResources(LayoutControlItem_Actions, "layoutControlItem_Actions");
            LayoutControlItem_Actions.Location = new Point(336, 336);
            LayoutControlItem_Actions.Name = "layoutControlItem_Actions";
            LayoutControlItem_Actions.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 2, 6, 2);
            LayoutControlItem_Actions.Size = new Size(101, 30);
            LayoutControlItem_Actions.TextSize = new Size(0, 0);
            LayoutControlItem_Actions.TextVisible = false;

            LayoutControlItem_ReadLog.Control = Button_ReadLog;
            resources.ApplyResources(LayoutControlItem_ReadLog, "layoutControlItem_ReadLog");
            LayoutControlItem_ReadLog.Location = new Point(148, 336);
            LayoutControlItem_ReadLog.Name = "layoutControlItem_ReadLog";
            LayoutControlItem_ReadLog.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 2);
            LayoutControlItem_ReadLog.Size = new Size(188, 30);
            LayoutControlItem_ReadLog.TextSize = new Size(0, 0);
            LayoutControlItem_ReadLog.TextVisible = false;

            EmptySpaceItem.AllowHotTrack = false;
            EmptySpaceItem.Location = new Point(0, 336);
            EmptySpaceItem.MinSize = new Size(1, 1);
            EmptySpaceItem.Name = "emptySpaceItem";
            EmptySpaceItem.Size = new Size(148, 30);
            EmptySpaceItem.SizeConstraintsType = SizeConstraintsType.Custom;
            EmptySpaceItem.TextSize = new Size(0, 0);

            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(LayoutControl);
            Controls.Add(BarDockControlLeft);
            Controls.Add(BarDockControlRight);
            Controls.Add(BarDockControlBottom);
            Controls.Add(BarDockControlTop);
            Name = "ReadLogControl";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize) LayoutControl).EndInit();
            LayoutControl.ResumeLayout(false);
            ((ISupportInitialize) PopupMenu_Actions).EndInit();
            ((ISupportInitialize) BarManager).EndInit();
            ((ISupportInitialize) GridControl_Log).EndInit();
            ((ISupportInitialize) GridView_Log).EndInit();
            ((ISupportInitialize) Root).EndInit();
            ((ISupportInitialize) LayoutControlItem_Log).EndInit();
            ((ISupportInitialize) LayoutControlItem_Actions).EndInit();
            ((ISupportInitialize) LayoutControlItem_ReadLog).EndInit();
            ((ISupportInitialize) EmptySpaceItem).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Holds the owner and the device captured at click time for one read.
        /// </summary>
        private sealed class LogReadContext
        {
            public ReadLogControl owner;
            public ITklsDevice device;

            internal async Task ReadLogAsync()
            {
                owner.PublishText(Resources.StatusMessageLogReading);
                IList<DeviceLogRecord> logs;

                try
                {
                    owner._logger.Info("Log reading started");

                    // The overlay is disposed when the using block exits, on success or on
                    // exception.
                    using (ControlDialogs.ShowOverlay(owner))
                    {
                        logs = await device.GetLogRecordsAsync();
                        owner._logger.Info("Log reading completed");
                    }
                }
                catch (Exception ex)
                {
                    owner._logger.Error(ex, "Log reading failed");
                    owner.PublishError(ControlMode.Error, Resources.StatusMessageLogReadingError, ex);
                    return;
                }

                // The await can finish after the control has started disposing, and the grid must
                // not be touched then.
                if (owner.IsDisposing())
                    return;

                // Replaces the stored list and rebinds the grid, so a later save sees these rows.
                owner._logRecords = owner.GenerateRecords(logs);
                owner.GridControl_Log.DataSource = owner._logRecords;
                // Widens the Date and Action columns to fit their content plus 10 pixels.
                // Description keeps its width.
                owner.GridColumn_Date.Width = owner.GridColumn_Date.GetBestWidth() + 10;
                owner.GridColumn_Action.Width = owner.GridColumn_Action.GetBestWidth() + 10;
                owner.PublishText(Resources.StatusMessageLogReadSuccessfully);
            }
        }

        /// <summary>
        /// Holds the owner and the device captured at click time for one clear attempt.
        /// </summary>
        private sealed class ClearLogContext
        {
            public ITklsDevice device;
            public ReadLogControl owner;

            internal async Task RunClearLog()
            {
                // A stored password is tried first, and the user is asked only if none is stored.
                // A null from both means cancel.
                string password = AppServices.PasswordStore.GetPassword(device);
                if (password == null)
                    password = owner.RequestPassword();
                if (password == null)
                {
                    owner.PublishText(Resources.StatusMessageOperationCancelled);
                    return;
                }

                // The loop repeats only after IncorrectPassword with a newly entered password.
                // Success, any other result or an exception ends it.
                while (true)
                {
                    owner.PublishText(Resources.StatusMessageLogClearing);

                    InternalResult result;
                    try
                    {
                        owner._logger.Info("Log clearing started");

                        using (ControlDialogs.ShowOverlay(owner))
                        {
                            result = await device.ClearLogAsync(password);
                        }
                    }
                    catch (Exception ex)
                    {
                        owner._logger.Error(ex, "Log clearing failed");
                        owner.PublishError(ControlMode.Error, Resources.StatusMessageLogClearingError, ex);
                        return;
                    }

                    if (owner.IsDisposing())
                        return;

                    if (result == InternalResult.Successfully)
                    {
                        owner._logger.Info("Log clearing completed");
                        // The password is stored only after the device accepts it, so a rejected
                        // entry never replaces the stored one.
                        AppServices.PasswordStore.SavePassword(device, password);
                        owner.PublishText(Resources.StatusMessageLogClearedSuccessfully);
                        return;
                    }

                    if (result == InternalResult.IncorrectPassword)
                    {
                        owner._logger.Warn("Log clearing failed (incorrect password)");
                        owner.PublishInfo(ControlMode.Error, Resources.StatusMessageIncorrectPasswordError, null);
                        password = owner.RequestPassword();
                        if (password == null)
                        {
                            owner.PublishText(Resources.StatusMessageOperationCancelled);
                            return;
                        }
                        continue;
                    }

                    // Other results are logged by name and shown as a generic clearing error.
                    owner._logger.Warn("Log clearing failed: " + result);
                    owner.PublishInfo(ControlMode.Error, Resources.StatusMessageLogClearingError, null);
                    return;
                }
            }
        }
    }
}
