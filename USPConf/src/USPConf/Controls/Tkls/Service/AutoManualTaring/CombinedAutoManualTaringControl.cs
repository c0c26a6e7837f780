/*
 * Shows a taring table, where each row holds a volume and one integer reading per registered
 * device, and keeps the grid, the per-device columns and the optional per-device tab pages in
 * step. Devices are registered through RegisterDevice, which adds a TaringEntry to EntriesByName,
 * a column to the grid and a zero cell to every row, and RemoveDevice undoes all of that. Changes
 * to the settings object either cancel themselves or clear the table, and they update the
 * stability filters and the rule that flags values out of order. Rows come from or go to the
 * control's own Device, JSON or table files, or the user's edits. ComputeTaringValuesByDevice
 * turns the shared table into one volume list per device, which BuildIndividualTables shows as
 * tabs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devices.Tkls;
using Devices.Tkls.Internal;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using NLog;
using USPConf.Helpers;
using USPConf.Properties;

using Path = System.IO.Path;
namespace USPConf.Controls.Tkls.Service.AutoManualTaring {
  internal partial class CombinedAutoManualTaringControl : AutoManualTaringBase, ITaringValueConsumer, IDeviceEventSource<ITklsDevice> {
    /// <summary>
    /// The main device of this control. GetTaringValues, SetTaringValues and device reads and
    /// writes use only its column, and RemoveDevice refuses to remove it.
    /// </summary>
    protected readonly ITklsDevice Device;

    /// <summary>
    /// Set by UpdateValueComparer from the taring direction and called by GetErrorInfo with the
    /// current row's value and the previous row's value.
    /// </summary>
    private Func<decimal, decimal, bool> isIncorrectValue;
    /// <summary>
    /// Warning text shown with a flagged cell, chosen together with isIncorrectValue.
    /// </summary>
    private string incorrectValueMessage;

    private readonly ILogger logger = AppServices.CreateLogger(ResourceKeys.TklsTaringKey);

    /// <summary>
    /// Raised by ReloadDevicesAsync so a subscriber can fill PendingDevices with the devices to
    /// add.
    /// </summary>
    public event Func<object, DeviceListEventArgs<ITklsDevice>, Task> DevicesChanged;

    [Obsolete("Для дизайнера форм. Не использовать.")]
    protected CombinedAutoManualTaringControl() {
      InitializeComponent();
    }

    protected CombinedAutoManualTaringControl(IAutoManualTaringEvents parameters) : base(parameters) {
      InitializeComponent();

      SettingsFormHelper.HideRepositorySpinButton(repositoryItemSpinEdit_Volume);
      SettingsFormHelper.HideRepositorySpinButton(repositoryItemSpinEdit_AdcFreq);
      // The grid binds straight to TaringItems, so any change to that list shows in the grid at
      // once.
      gridControl_TaringTable.DataSource = TaringItems;
      TaringItems.ListChanged += TaringTableBindingSourceListChangedEventHandler;
    }

    /// <summary>
    /// The layout root's minimum size, which also counts the individual tables item once
    /// BuildIndividualTables sets its custom minimum.
    /// </summary>
    public override Size MinSize => layoutControl.Root.MinSize;

    /// <summary>
    /// Turns on individual tables and turns off direct device load and save in
    /// UpdateTaringTableView.
    /// </summary>
    protected bool HasMultipleDevices => Devices.Count > 1;

    protected override IAutoManualTaringEvents Settings {
      get { return base.Settings; }
      set {
        // Handlers are taken off the old settings first, so that its later Changing or Changed
        // events can no longer cancel a change or clear this table.
        IAutoManualTaringEvents previous_settings = base.Settings;
        previous_settings.TaringDirectionChanging -= Settings_TaringDirectionChanging;
        previous_settings.TaringDirectionChanged -= Settings_TaringDirectionChanged;
        previous_settings.TaringParameterChanging -= Settings_TaringParameterChanging;
        previous_settings.TaringParameterChanged -= Settings_TaringParameterChanged;

        base.Settings = value;

        value.TaringDirectionChanging += Settings_TaringDirectionChanging;
        value.TaringDirectionChanged += Settings_TaringDirectionChanged;
        value.TaringParameterChanging += Settings_TaringParameterChanging;
        value.TaringParameterChanged += Settings_TaringParameterChanged;
        value.ThresholdChanged += Settings_StabilityChanged;
        value.StabilityPeriodChanged += Settings_StabilityChanged;

        // Filters and the value comparer are brought in line right away, so a new settings object
        // takes effect before any of its events fire.
        UpdateStabilityFilters();
        UpdateValueComparer();

        // UpdateTaringTableView reads and sets layout sizes, so it is skipped until the control
        // has a window handle.
        if (IsHandleCreated)
          UpdateTaringTableView();
      }
    }

    public CombinedAutoManualTaringControl(IAutoManualTaringEvents parameters, ITklsDevice device)
      : this(parameters) {
      // Only this constructor checks for null; the sensor constructor stores whatever device it is
      // given.
      if (device == null) throw new ArgumentNullException(nameof(device));

      this.Device = device;
      AddDevice(device);
    }

    public CombinedAutoManualTaringControl(IAutoManualTaringEvents parameters, ITklsDevice device, ITklsTaringSensor levelParameters,
      TklsShortLevelInfoControl device_info = null)
      : this(parameters) {
      // The control is limited to its single device here, so Add Device and individual table
      // generation are hidden.
      layoutControlItem_AddDevice.Visibility = LayoutVisibility.Never;
      barButtonItem_GenerateIndividualTables.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      this.Device = device;

      // A prepared level info control is passed on only when one was supplied.
      var dev = device_info == null ? new TaringEntry(device, levelParameters) : new TaringEntry(device, levelParameters, device_info);
      RegisterDevice(device, dev);
    }

    private void UpdateStabilityFilters() {
      IAutoManualTaringEvents settings = Settings;
      foreach (TaringEntry entry in EntriesByName.Values) {
        StabilityFilter filter = entry.TaringInfo.Filter;
        // StabilityPeriod is in seconds; for example 2.5 becomes a hold time of 2.5 seconds.
        filter.HoldTime = TimeSpan.FromSeconds((double)settings.StabilityPeriod);
        filter.Tolerance = settings.Threshold;
      }
    }

    protected async Task ReloadDevicesAsync() {
      // Subscribers get a copy of the current device list, so changing it does not change Devices.
      var event_args = new DeviceListEventArgs<ITklsDevice>(Devices.ToList());
      await __n1ffad09302ebe76872c58430(event_args);

      // A null PendingDevices means nothing was chosen; OnDevicesLoaded is then not called.
      if (event_args.PendingDevices == null)
        return;

      // IsNewDevice filters by name, so a device whose name is already registered is skipped
      // rather than sent to RegisterDevice.
      foreach (ITklsDevice device in event_args.PendingDevices.Where(IsNewDevice))
        AddDevice(device);

      OnDevicesLoaded();
    }

    protected virtual void OnDevicesLoaded() {
    }

    protected void AddDevice(ITklsDevice device) {
      TaringEntry dev = CreateEntry(device);
      RegisterDevice(device, dev);
    }

    protected void RegisterDevice(ITklsDevice device, TaringEntry dev) {
      // All steps run under one layout suspension, so the grid and layout are redrawn once at the
      // end.
      RunWithLayoutSuspended(() => {
        string name = device.Name;

        Devices.Add(device);
        // Entries are keyed by device name, and the same name is used as the key of each row's
        // AdcFreq and to find the device's tab page.
        EntriesByName.Add(name, dev);

        // List change events are switched off while every row gets a zero cell for the new device,
        // and one ResetBindings then refreshes the grid once.
        TaringItems.RaiseListChangedEvents = false;

        foreach (TaringItem taring_item in TaringItems) {
          taring_item.AdcFreq.Add(name, 0);
        }

        TaringItems.RaiseListChangedEvents = true;
        TaringItems.ResetBindings();

        // A new entry takes the current taring parameter; later changes are applied in
        // Settings_TaringParameterChanged.
        dev.TaringInfo.TaringParameter = Settings.TaringParameter;
        dev.Column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
        dev.Column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
        dev.Column.ColumnEdit = repositoryItemSpinEdit_AdcFreq;
        gridView_TaringTable.Columns.Add(dev.Column);
        gridColumn_AddDevice.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
        // The main device's level info item is hidden, so its LevelChanged cannot ask to remove
        // it.
        dev.LevelInfoControl.ItemVisible = device != this.Device;
        dev.LevelInfoControl.LevelChanged += LevelOutputHandler;
        UpdateTaringTableView();
      });
    }

    /// <summary>
    /// LevelChanged from a device's level info control removes that device by the name the control
    /// reports.
    /// </summary>
    private void LevelOutputHandler(object sender, EventArgs e) {
      var level_info_control = (TklsShortLevelInfoControl)sender;
      RemoveDeviceByName(level_info_control.DeviceName);
    }

    protected void RemoveDevice(ITklsDevice device) {
      // The main device is kept for the control's whole life.
      if (device == this.Device)
        return;

      RunWithLayoutSuspended(() => {
        string device_name = device.Name;
        // Tab pages are titled with the device name in CreateTaringTableGraphPage, which lets this
        // lookup find the right page.
        XtraTabPage tab_page = xtraTabControl_IndividualTaringTables.TabPages.FirstOrDefault(page => page.Text == device_name);

        if (tab_page != null) {
          tab_page.Dispose();
          xtraTabControl_IndividualTaringTables.TabPages.Remove(tab_page);

          // Once a single tab is left, it is removed as well, because individual tables are shown
          // only for more than one device.
          if (xtraTabControl_IndividualTaringTables.TabPages.Count == 1)
            xtraTabControl_IndividualTaringTables.TabPages.RemoveAt(0);
        }

        TaringEntry dev = EntriesByName[device_name];

        gridView_TaringTable.Columns.Remove(dev.Column);

        // Each row drops its cell for the device, so the rows keep the same key set as the grid's
        // device columns.
        foreach (TaringItem taring_item in TaringItems) {
          taring_item.AdcFreq.Remove(device_name);
        }

        dev.Dispose();
        EntriesByName.Remove(device_name);
        Devices.Remove(device);
        UpdateTaringTableView();
      });
    }

    protected void RemoveDeviceByName(string device_name) {
      // Devices are matched by name; an unknown name does nothing.
      ITklsDevice device = Devices.FirstOrDefault(item => item.Name == device_name);
      if (device != null)
        RemoveDevice(device);
    }

    private void UpdateTaringTableView() {
      // Visibility is read before it is changed, so the code below can tell whether the individual
      // tables are just being shown.
      bool individual_tables_visible = LayoutVisibilityConvertor.ToBoolean(layoutControlItem_IndividualTaringTables.Visibility);
      // Direct device load and save need exactly one device and the Adc taring parameter.
      bool can_use_device = !HasMultipleDevices && Settings.TaringParameter == AutoManualTaringParameter.Adc;

      barButtonItem_LoadFromDevice.Enabled = can_use_device;
      barButtonItem_SaveToDevice.Enabled = can_use_device;
      barButtonItem_GenerateIndividualTables.Enabled = HasMultipleDevices;

      bool show_individual_tables = HasMultipleDevices && xtraTabControl_IndividualTaringTables.TabPages.Count > 0;
      LayoutVisibility visibility = LayoutVisibilityConvertor.FromBoolean(show_individual_tables);
      splitterItem.Visibility = visibility;
      layoutControlItem_IndividualTaringTables.Visibility = visibility;

      // The half-and-half split is applied only when the tables go from hidden to shown, so a size
      // the user set with the splitter is kept.
      if (individual_tables_visible || !show_individual_tables)
        return;

      // For a layout height of 553 and a splitter height of 12, each half gets 553 / 2 − 12 / 2 =
      // 276 − 6 = 270.
      int table_group_height = layoutControl.Size.Height / 2 - splitterItem.Size.Height / 2;
      Size size = new Size(tableGroup.Size.Width, table_group_height);
      tableGroup.Size = size;
      layoutControlItem_IndividualTaringTables.Size = size;
    }

    /// <summary>
    /// Returns one value per row, each row's volume paired with the main device's reading; other
    /// devices' columns are left out.
    /// </summary>
    public IList<TaringValue> GetTaringValues() {
      var values = new List<TaringValue>(TaringItems.Count);
      string device_name = Device.Name;

      foreach (TaringItem taring_item in TaringItems) {
        values.Add(new TaringValue(taring_item.Volume, taring_item.AdcFreq[device_name]));
      }

      return values;
    }

    public void SetTaringValues(IList<TaringValue> data) {
      // If the table has rows and the user does not answer Yes, nothing changes; otherwise a null
      // list just empties the table.
      if (!TaringTableExitingFromApplicationQuestion())
        return;

      TaringItems.Clear();

      if (data == null)
        return;

      string device_name = Device.Name;

      foreach (TaringValue value in data) {
        TaringItem taring_item = new TaringItem();

        // Each new row first gets a zero cell for every registered device, so the per-device
        // columns have a value to show.
        foreach (TaringEntry entry in EntriesByName.Values)
          taring_item.AdcFreq.Add(entry.DeviceName, 0);

        taring_item.Volume = value.Volume;
        taring_item.AdcFreq[device_name] = value.Adc;
        TaringItems.Add(taring_item);
      }
    }

    /// <summary>
    /// Rows are copied, not added by reference, and only keys that match a registered device are
    /// taken; other keys in the source are dropped.
    /// </summary>
    protected void LoadTaringItems(IList<TaringItem> list) {
      if (!TaringTableExitingFromApplicationQuestion())
        return;

      TaringItems.Clear();

      if (list == null)
        return;

      foreach (var item in list) {
        TaringItem taring_item = new TaringItem();

        foreach (TaringEntry entry in EntriesByName.Values)
          taring_item.AdcFreq.Add(entry.DeviceName, 0);

        taring_item.Volume = item.Volume;

        foreach (ITklsDevice device in Devices) {
          string device_name = device.Name;

          if (!item.AdcFreq.TryGetValue(device_name, out int adc_frequency))
            continue;

          // Readings are clamped to the AdcFreq editor's range; a MaxValue of 0 skips the upper
          // clamp. With the maximum set in the designer, a reading of 2000000000 becomes
          // 1999999999.
          if (adc_frequency < repositoryItemSpinEdit_AdcFreq.MinValue) {
            adc_frequency = (int)repositoryItemSpinEdit_AdcFreq.MinValue;
          }

          if ((repositoryItemSpinEdit_AdcFreq.MaxValue != 0) && (adc_frequency > repositoryItemSpinEdit_AdcFreq.MaxValue)) {
            adc_frequency = (int)repositoryItemSpinEdit_AdcFreq.MaxValue;
          }

          taring_item.AdcFreq[device_name] = adc_frequency;
        }

        TaringItems.Add(taring_item);
      }
    }

    /// <summary>
    /// Returns true when the table is empty or the user answers Yes to replacing it, false when the
    /// user declines.
    /// </summary>
    private bool TaringTableExitingFromApplicationQuestion() {
      if (TaringItems.Any()) {
        DialogResult result = DevExpress.XtraBars.FlyoutMessageBox.Show(this, Resources.TklsTaringReplaceTableQuestion, Resources.TklsTaringReplaceTableCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        if (result != DialogResult.Yes) {
          return false;
        }
      }

      return true;
    }

    protected virtual async Task LoadTaringTableAsync() {
      await ControlDialogs.RunWithWaitCursorAsync(this, ReadTaringTableAsync);
    }

    /// <summary>
    /// The table is cleared before the read, so a failed read leaves it empty. The result is
    /// applied only if IsDisposing() returns false after the await.
    /// </summary>
    private async Task ReadTaringTableAsync() {
      PublishText(Resources.StatusMessageTaringTableGetting);
      TaringItems.Clear();
      ILogger device_logger = BindingHelper.WithDevice(logger, Device);
      IList<TaringValue> data;

      try {
        device_logger.Info("Taring table loading started");

        using (ControlDialogs.ShowOverlay(this)) {
          data = await Device.GetTaringTable();
          device_logger.Info("Taring table loading completed");
        }
      }
      catch (Exception ex) {
        device_logger.Error(ex, "Taring table loading failed");
        PublishError(ControlMode.Error, Resources.StatusMessageTaringTableGettingError, ex);
        return;
      }

      if (IsDisposing())
        return;

      // The table was cleared before the read, so the replace question in SetTaringValues appears
      // only if rows were added during the wait.
      SetTaringValues(data);
      PublishText(Resources.StatusMessageTaringTableGotSuccessfully);
    }

    private async Task UploadTaringTableAsync(IList<TaringValue> taringTable) {
      if (taringTable == null) throw new ArgumentNullException(nameof(taringTable));

      await ControlDialogs.RunWithWaitCursorAsync(this, async () => {
        // The stored password for the device is passed on together with the caption for a password
        // prompt.
        string password = AppServices.PasswordStore.GetPassword(Device);
        await DeviceWriteExtensions.WriteTaringTableAsync(this, BindingHelper.WithDevice(logger, Device), Device, taringTable, password, Resources.TklsRequestPasswordCaptionWriteTaringTable);
      });
    }

    private XtraTabPage CreateTaringTableGraphPage(ITklsDevice dev, ResisableXtraUserControl uc) {
      if (dev == null)
        throw new ArgumentNullException("device");

      var tab_page = new XtraTabPage();

      // The page title is the device name, which RemoveDevice and BuildIndividualTables rely on.
      tab_page.Text = dev.Name;
      tab_page.Padding = OnlineModeControl.tabPadding;
      tab_page.Controls.Add(uc);
      uc.Dock = DockStyle.Fill;
      // BuildIndividualTables reads this minimum from the first page to size the tables item.
      tab_page.MinimumSize = uc.MinSize;

      return tab_page;
    }

    private ResisableXtraUserControl CreateIndividualTaringTable(ITklsDevice dev, IList<TaringValue> data) {
      TaringEntry lifetime_device = EntriesByName[dev.Name];

      // The per-device table gets its own settings object made from the current settings, and a
      // wrapper around the device entry's TaringInfo.
      var uc = new PagedCombinedAutoManualTaringControl(new AutoManualTaringSettings2(Settings), dev, new TaringInfoWrapper(lifetime_device.TaringInfo), null);
      uc.SetTaringValues(data);

      return uc;
    }

    /// <summary>
    /// Builds a volume list for each device key of the first row. Walking the rows top to bottom
    /// for Fill, or bottom to top for Drain, it keeps the first row and then a row only when that
    /// device's reading differs from the last kept one. The added volume is the last kept volume
    /// plus the volume change from the previous row divided by how many devices changed between
    /// those two rows. For example, with rows (0, A=100, B=200) and (10, A=150, B=230), both
    /// devices changed, so A gets (0,100), (5,150). Rows missing a key throw.
    /// </summary>
    public IReadOnlyDictionary<string, List<TaringValue>> ComputeTaringValuesByDevice(AutoManualTaringDirection direction) {
      var dictionary = new Dictionary<string, List<TaringValue>>();
      // An empty table gives an empty dictionary, which also keeps TaringItems[0] from being read.
      if (!TaringItems.Any())
        return dictionary;

      var taping_keys = TaringItems[0].AdcFreq.Keys;

      int start_cell;
      int absolute_step;

      foreach (var dev in taping_keys) {
        List<TaringValue> values;
        values = new List<TaringValue>(TaringItems.Count);
        start_cell = 0;
        absolute_step = 1;

        if (direction == AutoManualTaringDirection.Drain) {
          start_cell = TaringItems.Count - 1;
          absolute_step = -absolute_step;
        }
        values.Add(new TaringValue(TaringItems[start_cell].Volume, TaringItems[start_cell].AdcFreq[dev]));
        start_cell = start_cell + absolute_step;
        while ((0 <= start_cell) && (start_cell < TaringItems.Count)) {
          if (TaringItems[start_cell].AdcFreq[dev] != values.Last().Adc) {
            // start_cell − absolute_step is the row visited just before, in either direction.
            var count_iterations_between = GetTheNumberOfIterationsBetween(TaringItems[start_cell].AdcFreq, TaringItems[start_cell - absolute_step].AdcFreq);

            // A count of zero means the two rows have equal readings, so no value is added and a
            // division by zero cannot happen.
            if (count_iterations_between >= 1) {
              var delta_volume = (TaringItems[start_cell].Volume - TaringItems[start_cell - absolute_step].Volume) / count_iterations_between;

              values.Add(new TaringValue(values.Last().Volume + delta_volume, TaringItems[start_cell].AdcFreq[dev]));
            }
          }

          start_cell = start_cell + absolute_step;
        }

        dictionary.Add(dev, values);
      }

      return dictionary;
    }

    /// <summary>
    /// Counts the device keys whose reading differs between two rows; end must hold every key of
    /// start.
    /// </summary>
    private int GetTheNumberOfIterationsBetween(IDictionary<string, int> start, IDictionary<string, int> end) => start.Count(item => item.Value != end[item.Key]);

    private void CombinedAutoManualTaringControl_Load(object sender, EventArgs e) {
      // The second empty space is limited to the width of the first one and to a height of 0.
      emptySpaceItem_UnderButtons2.MaxSize = new Size(emptySpaceItem_UnderButtons.Size.Width, 0);
    }

    private void TaringTableBindingSourceListChangedEventHandler(object sender, ListChangedEventArgs e) {
      // Save to file is on only while the table has rows.
      barButtonItem_SaveToFile.Enabled = TaringItems.Any();

      // While a cell is being edited, focus stays where it is; otherwise the last row is selected
      // and focused, for example after a row is added or a table is loaded.
      if (gridView_TaringTable.IsEditorFocused)
        return;

      int row_handle = gridView_TaringTable.GetRowHandle(TaringItems.Count - 1);

      gridView_TaringTable.ClearSelection();
      gridView_TaringTable.SelectRow(row_handle);
      gridView_TaringTable.FocusedRowHandle = row_handle;
    }

    private void Settings_TaringDirectionChanging(object sender, CancelEventArgs e) {
      if (!TaringItems.Any())
        return;

      // Direction changes are refused while the table has rows, because the rows were entered for
      // the current direction.
      e.Cancel = true;
      MessageDialog.Show(this, Resources.TklsTaringClearingTableRequiredTextSetting, Resources.TklsTaringClearingTableRequiredCaption, MessageBoxIcon.None);
    }

    private void Settings_TaringParameterChanging(object sender, CancelEventArgs e) {
      if (!TaringItems.Any())
        return;

      // Parameter changes are refused while the table has rows, just like direction changes.
      e.Cancel = true;
      MessageDialog.Show(this, Resources.TklsTaringClearingTableRequiredTextSetting, Resources.TklsTaringClearingTableRequiredCaption, MessageBoxIcon.None);
    }

    /// <summary>
    /// Runs after the direction has changed: the table is cleared without asking and the value
    /// check follows the new direction.
    /// </summary>
    private void Settings_TaringDirectionChanged(object sender, EventArgs e) {
      if (TaringItems.Any())
        TaringItems.Clear();

      UpdateValueComparer();
    }

    private void UpdateValueComparer() {
      // For Fill, a value lower than the row above is flagged: IsLess(8, 10) is true, so a volume
      // of 8 under 10 gets a warning. Any other direction flags a value higher than the row above.
      if (Settings.TaringDirection == AutoManualTaringDirection.Fill) {
        isIncorrectValue = IsLess;
        incorrectValueMessage = Resources.TklsTaringIncorrectValueLess;
        return;
      }

      isIncorrectValue = IsGreater;
      incorrectValueMessage = Resources.TklsTaringIncorrectValueGreater;
    }

    private static bool IsLess(decimal value, decimal previous_value) {
      return value < previous_value;
    }

    private static bool IsGreater(decimal value, decimal previous_value) {
      return value > previous_value;
    }

    /// <summary>
    /// The new parameter is copied to every device entry, and the view is updated because device
    /// load and save depend on the Adc parameter.
    /// </summary>
    private void Settings_TaringParameterChanged(object sender, EventArgs e) {
      if (TaringItems.Any())
        TaringItems.Clear();

      foreach (TaringEntry dev in EntriesByName.Values) {
        dev.TaringInfo.TaringParameter = Settings.TaringParameter;
      }

      UpdateTaringTableView();
    }

    private void Settings_StabilityChanged(object sender, EventArgs e) {
      UpdateStabilityFilters();
    }

    /// <summary>
    /// Columns whose Tag is a string are device columns; the Tag is used as the AdcFreq key. A
    /// missing key shows as an empty cell, and an edit adds the key when it is missing.
    /// </summary>
    private void UnboundColumnDataEventHandler(object sender, CustomColumnDataEventArgs e) {
      string name = e.Column.Tag as string;

      if (name == null)
        return;

      TaringItem item = (TaringItem)e.Row;
      int value;

      if (e.IsGetData) {
        if (item.AdcFreq.TryGetValue(name, out value))
          e.Value = value;
        else
          e.Value = null;
      }
      else if (e.IsSetData) {
        // Convert.ToInt32 gives 0 for a null value.
        int new_value = Convert.ToInt32(e.Value);

        if (item.AdcFreq.ContainsKey(name))
          item.AdcFreq[name] = new_value;
        else
          item.AdcFreq.Add(name, new_value);
      }
    }

    private void GridViewTaringTable_KeyDown(object sender, KeyEventArgs e) {
      GridView view;

      view = sender as GridView;

      if (view == null)
        return;

      SettingsFormHelper.HandleGridDeleteKey(view, e);
      SettingsFormHelper.HandleGridUpDownKeys(view, e);
      // Arrow navigation may call SwapRows to move a row's contents up or down.
      SettingsFormHelper.HandleGridArrowNavigation(view, e, SwapRows);
    }

    /// <summary>
    /// Swaps the contents of two rows rather than the row objects: the volume and every device
    /// reading. Returns false when either handle has no TaringItem.
    /// </summary>
    private bool SwapRows(int first_row_handle, int second_row_handle) {
      TaringItem first_item = gridView_TaringTable.GetRow(first_row_handle) as TaringItem;
      TaringItem second_item = gridView_TaringTable.GetRow(second_row_handle) as TaringItem;

      if (first_item == null || second_item == null)
        return false;

      decimal first_volume = first_item.Volume;
      first_item.Volume = second_item.Volume;
      second_item.Volume = first_volume;

      // A copy of the first row's readings is kept before they are overwritten; the second row
      // must have every key of the first.
      var first_adc_freq = new Dictionary<string, int>(first_item.AdcFreq);
      // The loops enumerate a copy of the keys, not the dictionary they write to.
      string[] device_names = first_item.AdcFreq.Keys.ToArray();

      foreach (string device_name in device_names)
        first_item.AdcFreq[device_name] = second_item.AdcFreq[device_name];

      foreach (string device_name in device_names)
        second_item.AdcFreq[device_name] = first_adc_freq[device_name];

      return true;
    }

    private void GridViewTaringTable_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
      if (e.Column == gridColumn_Number) {
        // Negative list indexes, as on the new item row, show no number; other rows show their
        // 1-based position.
        if (e.ListSourceRowIndex < 0)
          e.DisplayText = string.Empty;
        else
          e.DisplayText = (e.ListSourceRowIndex + 1).ToString();
      }
    }

    private void GridViewTaringTable_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e) {
      SettingsFormHelper.DrawRowIndicator(sender, e);
    }

    private void EvenCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e) {
      string column_name = e.Column.FieldName;

      // Cells are skipped only when they are not in the Volume column and have no field name,
      // because GetErrorInfo throws on a null name.
      if (e.Column != gridColumn_Volume && column_name == null)
        return;

      GridCellInfo gridCell = e.Cell as GridCellInfo;

      if (gridCell == null)
        return;

      int handle = e.RowHandle;
      ErrorInfo info = GetErrorInfo(handle, column_name);

      // A flagged cell gets the error icon for the warning type, the message as its tooltip text
      // and a filled background.
      if (info != null) {
        gridCell.ViewInfo.ShowErrorIcon = true;
        gridCell.ViewInfo.ErrorIcon = DXErrorProvider.GetErrorIconInternal(info.ErrorType);
        gridCell.ViewInfo.ErrorIconText = info.ErrorText;
        gridCell.ViewInfo.FillBackground = true;
      }
    }

    private void GridViewTaringTable_ShownEditor(object sender, EventArgs e) {
      DevExpress.XtraGrid.Columns.GridColumn column;
      ErrorInfo info;

      column = gridView_TaringTable.FocusedColumn;
      // When an editor opens on a flagged cell, the warning is attached to the column as well, so
      // it shows during editing.
      info = GetErrorInfo(gridView_TaringTable.FocusedRowHandle, column.FieldName);

      if (info != null) {
        gridView_TaringTable.SetColumnError(column, info.ErrorText, info.ErrorType);
      }
    }

    /// <summary>
    /// Compares a data row with the row above it using isIncorrectValue. The Volume column compares
    /// volumes, and a field name found among the row's AdcFreq keys compares that device's
    /// readings. Non-data rows and handle 0 are never flagged.
    /// </summary>
    private ErrorInfo GetErrorInfo(int row_handle, string propertyName) {
      if (propertyName == null)
        throw new ArgumentNullException(nameof(propertyName));

      if (!gridView_TaringTable.IsDataRow(row_handle))
        return null;

      if (row_handle <= 0)
        return null;

      // Row handles are used directly as indexes into TaringItems.
      TaringItem first_item = TaringItems[row_handle];
      TaringItem second_item = TaringItems[row_handle - 1];

      if (propertyName == "Volume" && isIncorrectValue(first_item.Volume, second_item.Volume))
        return new ErrorInfo(incorrectValueMessage, ErrorType.Warning);

      if (first_item.AdcFreq.Keys.Contains(propertyName) && isIncorrectValue(first_item.AdcFreq[propertyName], second_item.AdcFreq[propertyName]))
        return new ErrorInfo(incorrectValueMessage, ErrorType.Warning);

      return null;
    }

    private async void GridViewTaringTable_Click(object sender, EventArgs e) {
      DXMouseEventArgs mouse_args = e as DXMouseEventArgs;

      if (mouse_args == null)
        return;

      GridHitInfo hit_info = gridView_TaringTable.CalcHitInfo(mouse_args.Location);
      // Only a left click in the column header panel on the Add Device column starts a device
      // reload.
      bool left_button = (mouse_args.Button & MouseButtons.Left) != 0;

      if (!(hit_info.InColumnPanel && left_button))
        return;

      if (hit_info.Column != gridColumn_AddDevice)
        return;

      await ReloadDevicesAsync();
    }

    private void RepositoryItemSpinEdit_EditValueChanged(object sender, EventArgs e) {
      SettingsFormHelper.HandleTextEditSelection(sender);

      // Runs on every change in the Volume or AdcFreq editor: the warning is set again, or cleared
      // when the new value is in order.
      DevExpress.XtraGrid.Columns.GridColumn column = gridView_TaringTable.FocusedColumn;
      ErrorInfo info = GetErrorInfo(gridView_TaringTable.FocusedRowHandle, column.FieldName);

      if (info != null) {
        gridView_TaringTable.SetColumnError(column, info.ErrorText, info.ErrorType);
      }
      else {
        gridView_TaringTable.SetColumnError(column, null);
      }
    }

    private void AddRowButtonClickHandler(object sender, EventArgs e) {
      TryAddItem(false);
    }

    private void RemoveRowButtonClickHandler(object sender, EventArgs e) {
      // The grid allows multiple selection, so this can delete several rows at once.
      gridView_TaringTable.DeleteSelectedRows();
    }

    private void ClearTableButtonClickHandler(object sender, EventArgs e) {
      if (!TaringItems.Any())
        return;

      // The table is cleared only when the user answers Yes.
      DialogResult result = DevExpress.XtraBars.FlyoutMessageBox.Show(this, Resources.TklsTaringClearTableQuestion, Resources.TklsTaringClearTableCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

      if (result == DialogResult.Yes)
        TaringItems.Clear();
    }

    private void ShowGraphsButtonClickHandler(object sender, EventArgs e) {
      // The graphs control is given the live TaringItems list, not a copy.
      TaringTableGraphsControl control = new TaringTableGraphsControl(TaringItems);
      OnPageChanged(new NavigatorEventArgs(control));
    }

    private async void barButtonItem_LoadFromStepperClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      // Reading from the device is refused while the table has rows, and the refusal is logged.
      if (TaringItems.Any()) {
        BindingHelper.WithDevice(logger, Device).Info("Taring table loading: Taring table is not empty");
        MessageDialog.Show(this, Resources.TklsTaringClearingTableRequiredTextBeforeRead, Resources.TklsTaringClearingTableRequiredCaption, MessageBoxIcon.None);
        return;
      }

      await LoadTaringTableAsync();
    }

    private async void barButtonItem_SaveToStepperClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      // Only the main device's column is uploaded, as GetTaringValues builds it.
      IList<TaringValue> data = GetTaringValues();

      await UploadTaringTableAsync(data);
    }

    private void barButtonItem_LoadFromFileClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      DialogResult dialog_result;
      OpenFileDialog file_dialog = new OpenFileDialog {
        AddExtension = false,
        CheckPathExists = true,
        CheckFileExists = true,
        Filter = Resources.TklsTaringFileFormatJson + " (*.json)|*.json",
        InitialDirectory = AppServices.FileDialogSettings.TaringTableDirectory
      };

      dialog_result = file_dialog.ShowDialog(this);
      if (dialog_result == DialogResult.Cancel)
        return;

      var index = file_dialog.FilterIndex;
      // The dialog has one filter, JSON, so index 1 is the only index that gets a reader.
      ITaringItemReader converters = index == 1 ? new JsonTaringSerializer() : null;

      if (converters == null)
        return;

      if (!TaringTableExitingFromApplicationQuestion())
        return;

      // The table is emptied after the user agrees, so the same question in LoadTaringItems finds
      // no rows and does not ask again. If the read fails, the table stays empty.
      TaringItems.Clear();

      try {
        IList<TaringItem> values;
        values = converters.ReadFromFile(file_dialog.FileName);

        LoadTaringItems(values);
        PublishText(Resources.StatusMessageTaringTableLoadedFromFileSuccessfully);
      }
      catch (Exception ex) {
        logger.Error(ex, "Can't open taring table from file \"" + file_dialog.FileName + "\"");
        PublishInfo(ControlMode.Error, Resources.StatusMessageTaringTableLoadFromFileError, null);
      }
    }

    private void barButtonItem_SaveToFileClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      SaveFileDialog file_dialog;
      DialogResult dialog_result;

      if (!TaringItems.Any()) {
        MessageDialog.Show(this, Resources.TklsTaringTaringTableIsEmptyMessage, Resources.TklsTaringCantSaveCaption, MessageBoxIcon.Exclamation);
        return;
      }

      // The suggested name is made from the main device name and the local time; the chosen folder
      // and format are stored for the next dialog.
      file_dialog = new SaveFileDialog {
        FileName = string.Format("TaringTable_{0}_{1:yyyyMMdd_HHmmss}", Device.Name, DateTime.Now),
        AddExtension = false,
        CheckPathExists = true,
        Filter = string.Join("|",
          Resources.TklsTaringFileFormatExcel + " (*.xlsx)|*.xlsx;",
          Resources.TklsTaringFileFormatText + " (*.tsv, *.txt)|*.tsv;*.txt",
          Resources.TklsTaringFileFormatText + " (*.csv, *.txt)|*.csv;*.txt",
          Resources.TklsTaringFileFormatJsonWithRestoring + " (*.json)|*.json"
        ),
        InitialDirectory = AppServices.FileDialogSettings.TaringTableDirectory,
        FilterIndex = (int)AppServices.FileDialogSettings.TaringTableFormat + 1
      };

      dialog_result = file_dialog.ShowDialog(this);
      if (dialog_result == DialogResult.Cancel)
        return;

      AppServices.FileDialogSettings.TaringTableDirectory = Path.GetDirectoryName(file_dialog.FileName);
      // FilterIndex is 1-based and the stored format is 0-based, hence the −1 here and the +1 when
      // the dialog opens.
      AppServices.FileDialogSettings.TaringTableFormat = (TaringTableFormat)(file_dialog.FilterIndex - 1);

      ItemWriterBase converters;

      // Indexes 1 to 4 follow the order of the filters above: Excel, tab-separated,
      // comma-separated, JSON.
      switch (file_dialog.FilterIndex) {
        case 1:
          converters = new TaringItemTableWriter(new ExcelExporter());
          break;
        case 2:
          converters = new TaringItemTableWriter(new CsvTableWriter("\t"));
          break;
        case 3:
          converters = new TaringItemTableWriter(new CsvTableWriter());
          break;
        case 4:
          converters = new JsonTaringSerializer();
          break;
        default:
          converters = null;
          break;
      }

      if (converters == null)
        return;

      try {
        converters.WriteToFile(file_dialog.FileName, TaringItems);

        PublishText(Resources.StatusMessageTaringTableSavedToFileSuccessfully);
      }
      catch (Exception ex) {
        logger.Error(ex, "Can't save taring table to file \"" + file_dialog.FileName + "\"");
        PublishInfo(ControlMode.Error, Resources.StatusMessageTaringTableSaveToFileError, null);
      }
    }

    private void barButtonItem_GenerateIndividualTables_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      GenerateIndividualTables();
    }

    private async void AddDeviceButtonClickHandler(object sender, EventArgs e) {
      await ReloadDevicesAsync();
    }

    private void GenerateIndividualTables() {
      // Building all the tabs runs under one layout suspension.
      RunWithLayoutSuspended(BuildIndividualTables);
    }

    /// <summary>
    /// The finally block turns off the wait cursor and resumes layout even if the action throws.
    /// </summary>
    private void RunWithLayoutSuspended(Action action) {
      try {
        layoutControl.SuspendLayout();
        layoutControl.UseWaitCursor = true;
        action();
      }
      finally {
        layoutControl.UseWaitCursor = false;
        layoutControl.ResumeLayout();
      }
    }

    public override void OnParentVisibleChanged(bool parentVisible) {
      base.OnParentVisibleChanged(parentVisible);
      // The tab control gets the ParentVisible property, read after the base call.
      xtraTabControl_IndividualTaringTables.OnParentVisibleChanged(ParentVisible);
    }

    /// <summary>
    /// Raises DevicesChanged and awaits the task it returns; with no subscriber nothing is awaited,
    /// and with several subscribers only the last one's task is returned.
    /// </summary>
    protected virtual async Task __n1ffad09302ebe76872c58430(DeviceListEventArgs<ITklsDevice> args) {
      Task task = DevicesChanged?.Invoke(this, args);
      if (task != null)
        await task;
    }

    /// <summary>
    /// A device is new when no registered device has the same name.
    /// </summary>
    private bool IsNewDevice(ITklsDevice device) => Devices.All(item => item.Name != device.Name);

    private void BuildIndividualTables() {
      // Existing pages are removed before rebuilding; the true argument asks for them to be
      // disposed.
      xtraTabControl_IndividualTaringTables.TabPages.Clear(true);

      // Individual tables are always computed in the Fill direction, whatever the taring direction
      // is.
      IReadOnlyDictionary<string, List<TaringValue>> tables = ComputeTaringValuesByDevice(AutoManualTaringDirection.Fill);

      foreach (KeyValuePair<string, List<TaringValue>> table in tables) {
        ITklsDevice device = Devices.FirstOrDefault(item => item.Name == table.Key);

        // A key with no registered device of that name gets no tab.
        if (device == null)
          continue;

        ResisableXtraUserControl uc = CreateIndividualTaringTable(device, table.Value);
        XtraTabPage tab_page = CreateTaringTableGraphPage(device, uc);
        xtraTabControl_IndividualTaringTables.TabPages.Add(tab_page);
      }

      XtraTabPage first_page = xtraTabControl_IndividualTaringTables.TabPages.FirstOrDefault();

      // With no pages the tables item goes back to default size limits; otherwise its minimum is
      // the first page's minimum turned into a tab control size, plus the tab padding.
      if (first_page == null) {
        layoutControlItem_IndividualTaringTables.SizeConstraintsType = SizeConstraintsType.Default;
      }
      else {
        Size min_size = xtraTabControl_IndividualTaringTables.CalcSizeByPageClient(first_page.MinimumSize);
        min_size = min_size + OnlineModeControl.tabPadding.Size;
        layoutControlItem_IndividualTaringTables.SizeConstraintsType = SizeConstraintsType.Custom;
        layoutControlItem_IndividualTaringTables.ControlMinSize = min_size;
      }

      UpdateTaringTableView();
    }
  }
}
