/*
 * Shows the sensors that can be reached over the active connection session or over USB, and builds
 * device-specific tab pages for the one selected in the list. A settings change or the update
 * button rebuilds a combined device manager from the active session in ReleaseDeviceManagerAsync.
 * UpdateDevicesListAsync then runs the search on a worker task and feeds the found devices, in
 * batches on the UI context, into a DeviceRegistry bound to the list. The USB list is refreshed
 * separately by a debounced timer through its own manager. Every entry point first tries a
 * zero-timeout read lock on one shared AsyncReaderWriterLock, which is also handed to the list and
 * to the firmware update controls. Search failures go through HandleErrorAsync, which may inspect
 * a programmer's firmware version before showing an error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using Devices;
using Devices.Exceptions;
using Devices.Tkam;
using Devices.Tkar;
using Devices.Tkls;
using USBDevices;
using USPConf.CombinedDevices;
using USPConf.Controls.Tkam;
using USPConf.Controls.Tkam.Configuration;
using USPConf.Controls.Tkar;
using USPConf.Controls.Tkls.ConfigurationTab;
using USPConf.Controls.Tkls.DiagnosticTab;
using USPConf.Controls.Tkls.Service;
using USPConf.Controls.Tkls.Service.AutoManualTaring;

namespace USPConf.Controls;

/// <summary>
/// Holds one active session, which is either the serial port panel or the server connection panel,
/// and one combined manager that every search goes through.
/// </summary>
internal class OnlineModeControl : ControlBase
{
    /// <summary>
    /// Base inner padding of every device tab page; CreateXtraTabCore adds any per-page extra
    /// padding on top of it.
    /// </summary>
    public static readonly Padding tabPadding = new Padding(6);

    /// <summary>
    /// This constant is the HRESULT compared against an IOException inside HandleErrorAsync to
    /// decide whether the programmer's firmware version should be checked.
    /// </summary>
    private const int DeviceNotFunctioningHResult = -2147024865;

    /// <summary>
    /// One-shot 300 ms timer whose Elapsed handler runs CheckScanState. None of these timers sets
    /// SynchronizingObject, so their Elapsed handlers run on thread-pool threads, not on the UI
    /// thread.
    /// </summary>
    private readonly System.Timers.Timer _startTimer;
    /// <summary>
    /// One-shot 500 ms debounce for plug and unplug notices; OnSearchCOMDevicesTask restarts it,
    /// and when it elapses RefreshDeviceSearch runs.
    /// </summary>
    private readonly System.Timers.Timer _searchDevicesTimer;
    /// <summary>
    /// One-shot 300 ms debounce for the USB list. Each RefreshDeviceSearch call restarts it, so a
    /// burst of calls leads to a single refresh 300 ms after the last one.
    /// </summary>
    private readonly System.Timers.Timer _updateAvailableDevicesTimer;
    /// <summary>
    /// AutoReset is true, so once started this timer fires every 500 ms until it is stopped.
    /// </summary>
    private readonly System.Timers.Timer _refreshTimer;
    private bool _autoDetect;
    /// <summary>
    /// Chooses which settings panel is the active session; UpdateConnectionMode applies it.
    /// </summary>
    private bool _serverConnectionMode;
    /// <summary>
    /// Always one of the two settings panels. It is set in the constructor and in
    /// UpdateConnectionMode.
    /// </summary>
    private IDeviceSession _deviceSession;
    /// <summary>
    /// Manager last taken from the session. It is disposed and replaced in
    /// ReleaseDeviceManagerAsync and ReleaseDevices, and is null when the session gave none.
    /// </summary>
    private IDeviceManager _deviceManager;
    /// <summary>
    /// Manager that StartDeviceSearch actually queries; its FindingDevicesProgressMax sets the
    /// progress range of each search.
    /// </summary>
    private CommonDeviceManager _commonDeviceManager;
    /// <summary>
    /// Stores found devices per connection type; its SynchronizedCombinedDevices list is the data
    /// source bound to deviceList.
    /// </summary>
    protected DeviceRegistry deviceConnector;
    private int _deviceSearchMax;
    private int _deviceSearchValue;

    protected readonly NLog.ILogger logger = AppServices.CreateLogger("Common");
    /// <summary>
    /// One lock shared by this control's handlers, deviceList and the firmware update controls of
    /// each device tab. StateChanged on it enables or disables the layout.
    /// </summary>
    private readonly AsyncReaderWriterLock _updateLock = new AsyncReaderWriterLock();
    /// <summary>
    /// Used only by the USB refresh in UpdateAvailableDevicesTimerElapsed. It is never part of
    /// _commonDeviceManager, so searches through the combined manager do not include it.
    /// </summary>
    private readonly IDeviceManager _usbDeviceManager = new WireTkarDeviceManager(AppServices.CreateLogger(ResourceKeys.DeviceManagerRcwlKey));

    public bool SerialPortEnabled
    {
        // Reads and writes straight through to the serial panel; no state is kept here.
        get => serialPortSettingsControl.EnableDiagnostics;
        set => serialPortSettingsControl.EnableDiagnostics = value;
    }

    public int DeviceSearchMax
    {
        get => _deviceSearchMax;
        set
        {
            // Each assignment raises ConfigurationChanged, even when the value is unchanged.
            _deviceSearchMax = value;
            RaiseConfigurationChanged();
        }
    }

    /// <summary>
    /// Процент готовности поиска устройств
    /// </summary>
    public int DeviceSearchValue
    {
        get => _deviceSearchValue;
        set
        {
            // Like DeviceSearchMax, every assignment raises ConfigurationChanged.
            // UpdateDevicesListAsync resets it to 0, and after that the progress callback only
            // ever raises it.
            _deviceSearchValue = value;
            RaiseConfigurationChanged();
        }
    }

    /// <summary>
    /// Raised synchronously by RaiseConfigurationChanged on whatever thread set the progress
    /// properties; during a search that is the thread the Progress callback runs on.
    /// </summary>
    public event EventHandler ConfigurationChanged;

    public bool ServerConnectionMode
    {
        get => _serverConnectionMode;
        set
        {
            // UpdateConnectionMode runs on every assignment, even with the same value, so setting
            // the property always clears the device list.
            _serverConnectionMode = value;
            UpdateConnectionMode();
        }
    }

    public bool AutoDetect
    {
        get => _autoDetect;
        set
        {
            _autoDetect = value;
            // The flag is forwarded to the current session at once. Switching sessions later
            // reapplies it in ReleaseDeviceManagerAsync and in the update button handler.
            _deviceSession.IsBusy = value;
        }
    }

    public OnlineModeControl()
    {
        // Must run first, because the panels, deviceList and layout items it creates are used in
        // the lines that follow.
        InitializeComponent();

        _deviceSession = serialPortSettingsControl;
        // The registry keeps the context that is current at construction, so the control is
        // expected to be built on the UI thread.
        deviceConnector = new DeviceRegistry(SynchronizationContext.Current);
        deviceList.BoundDataSource = deviceConnector.SynchronizedCombinedDevices;
        // The manager starts with no sources until the first settings change or update builds a
        // real one.
        _commonDeviceManager = new CommonDeviceManager(AppServices.CreateLogger(ResourceKeys.DeviceManagerCommonKey), Array.Empty<IDeviceManager>());

        _startTimer = new System.Timers.Timer(300);
        _startTimer.AutoReset = false;
        _startTimer.Elapsed += StartTimer_Elapsed;

        _searchDevicesTimer = new System.Timers.Timer(500);
        _searchDevicesTimer.AutoReset = false;
        _searchDevicesTimer.Elapsed += SearchDevicesTimerElapsed;

        _refreshTimer = new System.Timers.Timer(500);
        _refreshTimer.AutoReset = true;
        _refreshTimer.Elapsed += RefreshTimerElapsed;

        _updateAvailableDevicesTimer = new System.Timers.Timer(300);
        _updateAvailableDevicesTimer.AutoReset = false;
        _updateAvailableDevicesTimer.Elapsed += UpdateAvailableDevicesTimerElapsed;

        // The list gets the same lock before this control subscribes to its StateChanged, so both
        // observe one lock instance.
        deviceList.SetDataService(_updateLock);
        _updateLock.StateChanged += UpdateLock_StateChanged;
    }

    private void UpdateLock_StateChanged(object sender, EventArgs e)
    {
        // While a write lock is held, both settings panels and the device group are disabled. The
        // tab area stays enabled, so the control holding the lock remains usable.
        var isLocked = _updateLock.IsUpdateLocked;

        layoutControlItem_SerialPort.Enabled = !isLocked;
        layoutControlItem_ServerConnection.Enabled = !isLocked;
        layoutControlGroup_Devices.Enabled = !isLocked;
    }

    private void RefreshTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
    }

    /// <summary>
    /// Order on first show: the tab control learns it is visible, the label and tabs are set from
    /// the current page count (none yet, so the select-device label shows), and a USB refresh is
    /// then scheduled.
    /// </summary>
    private void OnlineModeControl_Load(object sender, EventArgs e)
    {
        OnParentVisibleChanged(true);
        CheckTabPages();
        CheckScanState();
        RefreshDeviceSearch();
    }

    public override void OnParentVisibleChanged(bool value)
    {
        // The base handling runs first, and the state is then passed on to the nested tab control.
        base.OnParentVisibleChanged(value);

        xtraTabControl.OnParentVisibleChanged(value);
    }

    private void OnlineModeControl_Resize(object sender, EventArgs e)
    {
        AdjustColimsSizeControl();
    }

    /// <summary>
    /// Both settings panels are pinned to the wider of their two minimum widths, so the column
    /// width does not jump when the connection mode switches.
    /// </summary>
    private void AdjustColimsSizeControl()
    {
        // Example: serial minimum width 220 and server minimum width 260 give 260 as both the
        // minimum and the maximum width of each panel, while their heights are kept as they were.
        var serialPreferableClientSize = serialPortSettingsControl.MinSize;
        var socketPreferableClientSize = serverConnectionSettingsControl.MinSize;
        var preferableClientWidth = Math.Max(serialPreferableClientSize.Width, socketPreferableClientSize.Width);

        serialPortSettingsControl.MinimumSize = new Size(preferableClientWidth, serialPortSettingsControl.MinimumSize.Height);
        serverConnectionSettingsControl.MinimumSize = new Size(preferableClientWidth, serverConnectionSettingsControl.MinimumSize.Height);
        serialPortSettingsControl.MaximumSize = new Size(preferableClientWidth, serialPortSettingsControl.MaximumSize.Height);
        serverConnectionSettingsControl.MaximumSize = new Size(preferableClientWidth, serverConnectionSettingsControl.MaximumSize.Height);
    }

    public void RefreshDeviceSearch()
    {
        // COM ports are re-read at once, and the USB list follows through the debounce timer.
        serialPortSettingsControl.RefreshPorts();
        // Stop followed by Start restarts the full 300 ms countdown instead of letting an earlier
        // one finish.
        _updateAvailableDevicesTimer.Stop();
        _updateAvailableDevicesTimer.Start();
    }

    #region Сессия поиска устройств

    /// <summary>
    /// Runs on a thread-pool thread, because the timer has no SynchronizingObject. In server mode
    /// the lock is still taken and released, but the USB list is left as it is.
    /// </summary>
    private async void UpdateAvailableDevicesTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        // A zero timeout means the call returns at once if a write lock (for example during a
        // firmware update) is held, so this refresh is skipped instead of queued. The read lock is
        // released at the end of the method. The catch below covers errors from the USB
        // enumeration, so that exit is reached on every path.
        if (!await _updateLock.TryEnterReadLockAsync(0))
        {
            return;
        }

        if (!ServerConnectionMode)
        {
            logger.Info("Updating USB devices list...");

            try
            {
                PublishText(USPConf.Properties.Resources.StatusMessageUsbSensorsListUpdating);
                // ToList forces the whole enumeration inside the try, so an error raised during
                // enumeration is caught here rather than later in the registry.
                var list = _usbDeviceManager.GetDevices((IProgress<int>)null).ToList();
                // The batch is handed to the registry tagged as USB entries.
                deviceConnector.UpdateDevices(list, DeviceConnectionType.Usb);
                PublishText(USPConf.Properties.Resources.StatusMessageUsbSensorsListUpdatedSuccessfully);
            }
            catch (Exception exception)
            {
                logger.Error(exception, "Device list updating error");
                PublishText(USPConf.Properties.Resources.StatusMessageSensorsListUpdateError);
            }
        }

        await _updateLock.ExitReadLockAsync();
    }

    private void StartTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        CheckScanState();
    }

    private void CheckScanState()
    {
    }

    /// <summary>
    /// This adds up to about 800 ms from the last plug notice to a USB refresh: 500 ms of quiet
    /// here, then the 300 ms USB debounce started by RefreshDeviceSearch.
    /// </summary>
    private void SearchDevicesTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        RefreshDeviceSearch();
    }

    /// <summary>
    /// A device was plugged in or removed: the ports and the USB list are searched again once the
    /// burst of such notices has settled.
    /// </summary>
    public void OnSearchCOMDevicesTask()
    {
        // Stop then Start restarts the countdown, so only the last notice in a burst leads to a
        // search.
        _searchDevicesTimer.Stop();
        _searchDevicesTimer.Start();
    }

    #endregion

    /// <summary>
    /// The visible settings panel and the active session are switched together, and every listed
    /// device is cleared. Devices found over one transport are not kept after switching to the
    /// other.
    /// </summary>
    private void UpdateConnectionMode()
    {
        // BeginUpdate and EndUpdate batch the two visibility changes into one relayout; the
        // finally block makes sure EndUpdate runs even if clearing the devices throws.
        layoutControl.BeginUpdate();
        try
        {
            if (_serverConnectionMode)
            {
                _deviceSession = serverConnectionSettingsControl;
            }
            else
            {
                _deviceSession = serialPortSettingsControl;
            }

            // The two panels always have opposite visibility, so exactly one settings panel is
            // shown.
            layoutControlItem_ServerConnection.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(_serverConnectionMode);
            layoutControlItem_SerialPort.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(!_serverConnectionMode);
            deviceConnector.ClearDevices(Array.Empty<DeviceConnectionType>());
        }
        finally
        {
            layoutControl.EndUpdate();
        }
    }

    /// <summary>
    /// Raised by the serial panel. The manager is rebuilt first so that the following search
    /// already runs against the new settings; both steps run under the same read lock.
    /// </summary>
    private async void serialPortSettingsControl_SettingsChanged(object sender, EventArgs e)
    {
        // If the lock is busy, the settings change is dropped and the device list is not rebuilt
        // for the new settings.
        if (!await _updateLock.TryEnterReadLockAsync(0))
        {
            return;
        }

        await ReleaseDeviceManagerAsync();
        await UpdateDevicesListAsync();
        await _updateLock.ExitReadLockAsync();
    }

    /// <summary>
    /// Serial and BLE entries are cleared before the old manager is disposed, so the list never
    /// shows devices from a manager that is gone. A new CommonDeviceManager is always built, with
    /// FallbackDeviceManager last. When the session has no manager, only the fallback is used and
    /// an error about the connection settings is shown.
    /// </summary>
    private Task ReleaseDeviceManagerAsync()
    {
        deviceConnector.ClearDevices(new[] { DeviceConnectionType.Serial, DeviceConnectionType.BluetoothBle });
        (_deviceManager as IDisposable)?.Dispose();
        _deviceManager = null;

        // IsBusy is set from AutoDetect before DeviceManager is read. The session may choose which
        // manager to return based on that flag.
        _deviceSession.IsBusy = AutoDetect;
        _deviceManager = _deviceSession.DeviceManager;

        if (_deviceManager == null)
        {
            // The status error is published, but the method still goes on, so the search that
            // follows uses the fallback alone.
            PublishInfo(ControlMode.Error, USPConf.Properties.Resources.StatusMessageIncorrectConnectionSettings, null);
            _commonDeviceManager = new CommonDeviceManager(AppServices.CreateLogger("Common"), new IDeviceManager[] { FallbackDeviceManager.Instance });
        }
        else
        {
            _commonDeviceManager = new CommonDeviceManager(AppServices.CreateLogger("Common"), new IDeviceManager[] { _deviceManager, FallbackDeviceManager.Instance });
        }

        // All work is synchronous on the calling thread; the Task return only lets callers await
        // it the same way as the other steps.
        return Task.CompletedTask;
    }

    /// <summary>
    /// Mirrors serialPortSettingsControl_SettingsChanged, except that the manager is rebuilt only
    /// when needed. While a session is connected, its manager is kept and the search runs on it
    /// directly.
    /// </summary>
    private async void _updateAvailableDevicesButton_Click(object sender, EventArgs args)
    {
        // The button does nothing while the update lock is held. The layout is also disabled in
        // that state through UpdateLock_StateChanged.
        if (!await _updateLock.TryEnterReadLockAsync(0))
        {
            return;
        }

        // When no session is connected, the device manager is rebuilt only if the session now
        // reports a different one. An unchanged manager is kept, so its cached state survives a
        // plain refresh.
        if (!_deviceSession.IsConnected)
        {
            // As in ReleaseDeviceManagerAsync, IsBusy is set before DeviceManager is read, so the
            // comparison below sees the manager the session would give for the current AutoDetect
            // value.
            _deviceSession.IsBusy = AutoDetect;
            var deviceManager = _deviceSession.DeviceManager;
            // This is a reference comparison: only a different manager instance triggers the
            // rebuild.
            if (_deviceManager != deviceManager)
            {
                await ReleaseDeviceManagerAsync();
            }
        }

        // The search runs in every case, connected or not.
        await UpdateDevicesListAsync();
        await _updateLock.ExitReadLockAsync();
    }

    /// <summary>
    /// Runs the search on a worker task and then rebuilds the combined list. Any search error is
    /// rethrown only after the list refresh, so devices found before the failure still appear. The
    /// finally block always re-enables the controls and sets DeviceSearchMax to -1.
    /// </summary>
    private async Task UpdateDevicesListAsync()
    {
        logger.Info("Device list updating started");
        Receive(new MessageRequest(USPConf.Properties.Resources.StatusMessageSensorsListUpdating));
        // Both assignments raise ConfigurationChanged, so listeners see the bar reset and its new
        // range before any progress arrives.
        DeviceSearchValue = 0;
        DeviceSearchMax = _commonDeviceManager.FindingDevicesProgressMax;

        // The progress value only ever grows. A lower report that arrives late from a parallel
        // source cannot move the bar backwards.
        var progress = new Progress<int>(i =>
        {
            if (DeviceSearchValue < i)
            {
                DeviceSearchValue = i;
            }
        });
        // This is captured on the UI thread before StartNew, because inside the worker task
        // SynchronizationContext.Current would not be the UI context.
        var syncContext = SynchronizationContext.Current;

        // Both are re-enabled in the finally block, so the serial panel and the update button stay
        // unusable only for the length of the search.
        layoutControlItem_SerialPort.Enabled = false;
        layoutControlItem_UpdateAvailableDevices.Enabled = false;

        try
        {
            Exception updateError = null;

            // StartDeviceSearch blocks its thread until the stream ends, so it runs on a
            // thread-pool task while this method awaits and the UI thread keeps processing the
            // batches it posts.
            await Task.Factory.StartNew(() =>
            {
                try
                {
                    StartDeviceSearch(progress, syncContext);
                }
                catch (Exception exception)
                {
                    // The error is stored in a captured variable instead of being thrown, so the
                    // awaited task completes normally and the combined refresh below still runs.
                    updateError = exception;
                }
            });

            // The combined list is refreshed even when the search failed, so that partial results
            // are merged.
            await Task.Factory.StartNew(() => deviceConnector.RefreshCombinedDevices());

            if (updateError != null)
            {
                // The catch below then logs it and reports it through HandleErrorAsync.
                throw updateError;
            }

            logger.Info("Device list updated successfully");

            // The message depends on the combined list after the refresh, so an empty search
            // reports that no sensors were found rather than an error.
            if (deviceConnector.SynchronizedCombinedDevices.Count > 0)
            {
                Receive(new MessageRequest(USPConf.Properties.Resources.StatusMessageSensorsListUpdatedSuccessfully));
            }
            else
            {
                Receive(new MessageRequest(USPConf.Properties.Resources.StatusMessageSensorsListUpdatedNoSensors));
            }
        }
        catch (Exception exception)
        {
            // Errors from the search, from the refresh and from publishing the status message all
            // end up here.
            logger.Error(exception, "Device list updating failed");

            await HandleErrorAsync(exception);
        }
        finally
        {
            DeviceSearchMax = -1;
            // These re-enable exactly the two items disabled before the try.
            layoutControlItem_SerialPort.Enabled = true;
            layoutControlItem_UpdateAvailableDevices.Enabled = true;
        }
    }

    /// <summary>
    /// Found devices are buffered into 500 ms batches and delivered on the UI context, so
    /// deviceConnector is updated in chunks on the UI thread. Only CantOpenPortException is kept
    /// and rethrown; every other stream error is just logged.
    /// </summary>
    private void StartDeviceSearch(Progress<int> progress, SynchronizationContext syncContext)
    {
        // Written by the error callback and read only after searchDone has been set, which orders
        // the write before the read.
        Exception lastError = null;

        deviceConnector.EnsureConnectionEntries(DeviceConnectionType.Serial);

        // Buffer groups devices into 500 ms batches and flushes the last partial batch when the
        // stream completes. ObserveOn posts every batch and the final notice to the UI context in
        // their original order.
        var observable = _commonDeviceManager
            .GetDevicesObservable(progress)
            .Buffer(TimeSpan.FromMilliseconds(500))
            .ObserveOn(syncContext);

        // Both the error and the completion callbacks set this event. Since they pass through
        // ObserveOn, it is set only after every earlier batch has been handed to OnDevicesFound.
        var searchDone = new ManualResetEventSlim();

        observable.Subscribe(OnDevicesFound, error =>
        {
            logger.Error(error, "Device list updating error");
            if (error is CantOpenPortException)
            {
                lastError = error;
            }

            searchDone.Set();
        }, () => searchDone.Set());

        // This blocks only the worker thread started in UpdateDevicesListAsync; the UI thread
        // stays free to run the posted batches.
        searchDone.Wait();

        // This check runs after the observable has completed or failed. The rethrow then becomes
        // the updateError seen by UpdateDevicesListAsync.
        if (lastError != null)
        {
            throw lastError;
        }
    }

    /// <summary>
    /// Runs on the UI context, because of ObserveOn in StartDeviceSearch.
    /// </summary>
    private void OnDevicesFound(IList<IDevice> foundingDevices)
    {
        // Buffer emits empty batches on every 500 ms tick when nothing new was found. Skipping
        // them avoids needless list updates.
        if (!foundingDevices.Any())
        {
            return;
        }

        foreach (var device in foundingDevices)
        {
            BindingHelper.WithDevice(logger, device).Info("Founded");
        }

        // Batches are tagged as Any, because a combined search can mix connection types.
        deviceConnector.UpdateDevices(foundingDevices, DeviceConnectionType.Any);
    }

    #region Ошибки

    /// <summary>
    /// showError starts out true, and only the two version branches clear it. Examples: "tkdn-3.9"
    /// gives 3.9 and the replace message; "tkdn-4.05" gives 4.05 and the update prompt; "tkdn-4.10"
    /// gives 4.10, which is at least 4.06, so the generic error is shown.
    /// </summary>
    private async Task HandleErrorAsync(Exception exception)
    {
        var showError = true;

        // The programmer check runs only when the inner exception is an IOException carrying
        // DeviceNotFunctioningHResult. Any other failure goes straight to the generic error
        // message at the end of the method.
        if (exception.InnerException is IOException ioException && ioException.HResult == DeviceNotFunctioningHResult)
        {
            try
            {
                // Enumeration or command failures here fall to the catch below and do not hide the
                // original error.
                var usbDevices = USBDeviceAG.EnumDevices();
                // The programmer is identified by its fixed USB vendor and product IDs. If it is
                // not attached, no version check is made and the generic error is shown.
                var programmator = usbDevices.FirstOrDefault(device => device.VID == 10166u && device.PID == 265u);
                if (programmator != null)
                {
                    IDeviceTransport transport = new UsbTransport(programmator);

                    logger.Info("Checking programmator firmware version");

                    // A null reply passes through ?. and fails the IsNullOrEmpty check, so no
                    // version is parsed and the generic error is shown.
                    var version = await transport.SimpleCommandAsync("FL_READ_VERSION$");
                    version = version?.ToLower();
                    if (!string.IsNullOrEmpty(version))
                    {
                        // The reply has already been lowercased, so a lowercase "tkdn-" prefix
                        // matches a reply in any case. Only a "major.minor" number is captured:
                        // "tkdn-4.05;rev" yields "4.05", and a reply with no dot in the number
                        // does not match at all.
                        var regex = new Regex(@"tkdn-(\d+\.\d+);?.*");
                        // The pattern is not anchored, so Match also finds "tkdn-" in the middle
                        // of a longer reply.
                        var match = regex.Match(version);
                        if (match.Success)
                        {
                            var stringVersion = match.Groups[1].Value;
                            logger.Info("Programmator version is " + stringVersion);
                            // The invariant culture is used so that the '.' captured by the regex
                            // parses as a decimal point whatever the user's locale is.
                            var ver = decimal.Parse(stringVersion, CultureInfo.InvariantCulture);
                            // Firmware versions below 4.0 lead to a suggestion to replace the
                            // programmer rather than update it; in that branch the generic error
                            // is suppressed and only the replacement message is shown.
                            if (ver < 4.0m)
                            {
                                showError = false;
                                logger.Info("Suggest replace programmator");
                                Receive(new MessageRequest(ControlMode.Error, USPConf.Properties.Resources.StatusMessageSensorsListUpdateError, USPConf.Properties.Resources.SerialPortErrorReplaceProgrammator));
                            }
                            else if (ver < 4.06m)
                            {
                                showError = false;
                                logger.Info("Suggest update programmator firmware");
                                // The status line is set before the dialog, so it already shows
                                // the failure while the user decides.
                                PublishInfo(ControlMode.Error, USPConf.Properties.Resources.StatusMessageSensorsListUpdateError, null);
                                // The Yes button is the default, so pressing Enter starts the
                                // update utility.
                                var res = DevExpress.XtraBars.FlyoutMessageBox.Show(this, USPConf.Properties.Resources.SerialPortErrorUpdateFirmware, USPConf.Properties.Resources.StatusMessageSensorsListUpdateError, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                if (res == DialogResult.Yes)
                                {
                                    TryRunTkdnUtility();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception cantCheckVersionException)
            {
                // If the failure comes after a branch has already cleared showError, the generic
                // message stays suppressed.
                logger.Error(cantCheckVersionException, "Can't determine cause of error");
            }
        }

        if (showError)
        {
            // Reached on every path where no version branch applied, including a programmer that
            // is absent or unreadable and a version of 4.06 or higher.
            Receive(new MessageRequest(ControlMode.Error, USPConf.Properties.Resources.StatusMessageSensorsListUpdateError, ControlDialogs.GetExceptionText(exception)));
        }
    }

    /// <summary>
    /// A launch failure is logged and shown as a status message here; it is never passed back to
    /// HandleErrorAsync.
    /// </summary>
    private void TryRunTkdnUtility()
    {
        try
        {
            Process.Start("tkdn.exe");
        }
        catch (Exception exception)
        {
            AppServices.CreateLogger("Common").Error(exception, "TKDN starings failed");
            PublishInfo(ControlMode.Error, USPConf.Properties.Resources.StatusMessageTkdnStartingError, ControlDialogs.GetExceptionText(exception));
        }
    }

    #endregion

    /// <summary>
    /// Virtual so that a derived control can change how the progress change is announced; the ?.
    /// call does nothing when there are no subscribers.
    /// </summary>
    protected virtual void RaiseConfigurationChanged()
    {
        ConfigurationChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Each change in selection rebuilds the main tab pages for the newly selected device.
    /// </summary>
    private async void deviceList_SelectionChanged(object sender, EventArgs e)
    {
        await CreateTabPagesAsync();
    }

    private void deviceList_ClearRequested(object sender, EventArgs e)
    {
        ClearDevicesList();
    }

    /// <summary>
    /// A dropped server connection clears the list in the same way as an explicit clear request.
    /// </summary>
    private void serverConnectionSettingsControl_Disconnected(object sender, EventArgs e)
    {
        ClearDevicesList();
    }

    /// <summary>
    /// The bound list is cleared in place and then reassigned so the grid rebinds. All connection
    /// types are then cleared in the registry. This cast assumes BoundDataSource is still the
    /// SynchronizedBindingList set in the constructor.
    /// </summary>
    private void ClearDevicesList()
    {
        // The cast gives null if BoundDataSource has been replaced with another type, and Clear
        // would then throw.
        var devices = deviceList.BoundDataSource as SynchronizedBindingList<CombinedDeviceBase>;
        devices.Clear();
        deviceList.BoundDataSource = devices;
        deviceConnector.ClearDevices(Array.Empty<DeviceConnectionType>());
    }

    /// <summary>
    /// Opens the selected device in a separate window with its own freshly built pages, independent
    /// of the main tab control; with no selection nothing happens.
    /// </summary>
    private async void deviceList_ConnectionChanged(object sender, EventArgs e)
    {
        var device = deviceList.SelectedDevice;
        if (device == null)
        {
            return;
        }

        var pages = await GetTabPagesFromDeviceAsync(new DeviceTabPageFactory(deviceConnector, device.Name));

        var form = new XtraForm();
        form.Text = device.Name;
        form.IconOptions.SvgImage = USPConf.Properties.Resources.AppLogo;
        form.IconOptions.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.None;

        var tabControl = new CustomXtraTabControl();
        form.Controls.Add(tabControl);
        tabControl.Dock = DockStyle.Fill;
        tabControl.TabPages.AddRange(pages);
        // Mirrors the OnParentVisibleChanged call made for the main tab control on Load.
        tabControl.OnParentVisibleChanged(true);

        form.Show(this);
    }

    /// <summary>
    /// Построение вкладок работы с устройствами
    /// </summary>
    private async Task CreateTabPagesAsync()
    {
        // The selection is read before the overlay is shown, so later changes during the rebuild
        // do not affect this pass.
        var connectedDevice = deviceList.SelectedDevice;
        IOverlaySplashScreenHandle splashScreenManagerHandle = null;

        try
        {
            splashScreenManagerHandle = SplashScreenManager.ShowOverlayForm(layoutControl);
            HideTabs();
            xtraTabControl.BeginUpdate();
            // The old pages are disposed inside BeginUpdate, so removing them and adding the new
            // ones repaint only once.
            ClearTabControl();

            if (connectedDevice == null)
            {
                // The finally block still runs, so with no selection the tabs stay empty and
                // CheckTabPages shows the select-device label.
                return;
            }

            // A new factory is created for each rebuild, keyed by the device name.
            var device = new DeviceTabPageFactory(deviceConnector, connectedDevice.Name);
            var pages = await GetTabPagesFromDeviceAsync(device);
            xtraTabControl.TabPages.AddRange(pages);
        }
        finally
        {
            xtraTabControl.EndUpdate();
            CheckTabPages();

            splashScreenManagerHandle?.Close();
        }
    }

    private void HideTabs()
    {
        layoutControlItem_Tabs.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        labelItem_SelectDevice.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        // DoEvents lets the hidden state be painted before the possibly slow page construction
        // starts.
        Application.DoEvents();
    }

    /// <summary>
    /// Example: 0 pages shows the label and hides the tabs; 1 or more pages does the reverse.
    /// </summary>
    private void CheckTabPages()
    {
        var hasPages = xtraTabControl.TabPages.Any();

        labelItem_SelectDevice.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(!hasPages);
        layoutControlItem_Tabs.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(hasPages);
    }

    /// <summary>
    /// Pages and their child controls are disposed in reverse order, so removing an item never
    /// shifts indexes that have not been visited yet. Clear afterwards empties the collection.
    /// </summary>
    private void ClearTabControl()
    {
        for (var i = xtraTabControl.TabPages.Count - 1; i >= 0; i--)
        {
            var page = xtraTabControl.TabPages[i];
            for (var j = page.Controls.Count - 1; j >= 0; j--)
            {
                page.Controls[j].Dispose();
            }

            page.Dispose();
        }

        xtraTabControl.TabPages.Clear();
    }

    protected override void ScaleControl(SizeF scale, BoundsSpecified specified)
    {
        base.ScaleControl(scale, specified);
    }

    /// <summary>
    /// Used only from Dispose. It clears every connection type in the registry and disposes the
    /// current session manager.
    /// </summary>
    private void ReleaseDevices()
    {
        deviceConnector.ClearDevices(Array.Empty<DeviceConnectionType>());
        (_deviceManager as IDisposable)?.Dispose();
        _deviceManager = null;
    }

    /// <summary>
    /// Devices are released before the components are disposed, so the device manager is disposed
    /// even when flags is false.
    /// </summary>
    protected override void Dispose(bool flags)
    {
        // Called before base.Dispose, while the registry and the lists it feeds still exist.
        ReleaseDevices();

        if (flags && components != null)
        {
            components.Dispose();
        }

        base.Dispose(flags);
    }

    /// <summary>
    /// Page creation is scheduled on the UI thread's scheduler because the pages are WinForms
    /// controls and must be created on the thread that owns them.
    /// </summary>
    private async Task<XtraTabPage[]> GetTabPagesFromDeviceAsync(DeviceProvider deviceProvider)
    {
        // Must be called on the UI thread. The delegate is queued back onto that thread instead of
        // running in parallel, and awaiting it lets the overlay paint before the work starts.
        var scheduler = TaskScheduler.FromCurrentSynchronizationContext();

        return await Task.Factory.StartNew(() => GetTabPagesFromDevice(deviceProvider), CancellationToken.None, TaskCreationOptions.None, scheduler);
    }

    /// <summary>
    /// Each device interface gets its own set of tabs. A null device or an unknown device type
    /// yields no pages, and the caller then shows the "select device" label.
    /// </summary>
    private XtraTabPage[] GetTabPagesFromDevice(DeviceProvider deviceProvider)
    {
        // The tab getters are iterators, so no control is created until the ToArray calls below.
        // Those calls run inside the task queued on the UI scheduler, so every page is built on
        // the UI thread.
        if (deviceProvider == null)
        {
            throw new ArgumentNullException(nameof(deviceProvider));
        }
        var device = deviceProvider.Device;

        var log = BindingHelper.WithDevice(logger, device);

        if (device == null)
        {
            log.Warn("Get tabs for device");
            return Array.Empty<XtraTabPage>();
        }

        log.Info("Get tabs for device");

        // The cases are checked in order, so a device implementing more than one of these
        // interfaces gets the first matching set of tabs.
        switch (device)
        {
            case ITklsDevice:
                {
                    var tklsProvider = new DeviceContext(deviceProvider);
                    return GetTklsTabs(tklsProvider).ToArray();
                }
            case ITkamDevice:
                {
                    var tkamProvider = new TkamTabProvider(deviceProvider);
                    return GetTkamTabPages(tkamProvider).ToArray();
                }
            case ITkarDevice:
                {
                    var tkarProvider = new TkarTabProvider(deviceProvider);
                    return GetTkarTabPages(tkarProvider).ToArray();
                }
        }

        log.Warn("Get tabs for device: unknown device type");

        return Array.Empty<XtraTabPage>();
    }

    /// <summary>
    /// Yields two top-level pages: configuration, and a service page whose nested tabs are firmware
    /// update and password reset. A null device yields none.
    /// </summary>
    private IEnumerable<XtraTabPage> GetTkarTabPages(TkarTabProvider tkarProvider)
    {
        var tkarDevice = tkarProvider.Device;
        if (tkarDevice == null)
        {
            yield break;
        }

        var configPanel = new TkarConfigPanel
        {
            Device = tkarProvider,
        };

        yield return CreateXtraTabCore(USPConf.Properties.Resources.SensorPageConfiguration, configPanel);

        {
            var control = new TkarUpdateFirmwareControl(_updateLock);
            var resetPasswordControl = new TkarResetPasswordControl();
            // After a password reset the configuration panel reloads, because its earlier reads
            // may no longer match the device.
            resetPasswordControl.PasswordChanged += async (sender, e) => await configPanel.ReloadAsync();
            control.Device = tkarProvider;
            resetPasswordControl.Device = tkarProvider;

            var updateFirmwarePage = new XtraTabPage
            {
                Padding = tabPadding,
                Text = USPConf.Properties.Resources.SensorPageUpdateFirmware,
            };
            updateFirmwarePage.Controls.Add(control);
            control.Dock = DockStyle.Fill;

            var resetPasswordPage = new XtraTabPage
            {
                Padding = tabPadding,
                Text = USPConf.Properties.Resources.SensorPageResetPassword,
            };
            resetPasswordPage.Controls.Add(resetPasswordControl);
            resetPasswordControl.Dock = DockStyle.Fill;

            // Service sub-pages use a nested tab control with headers on the left and horizontal
            // text.
            var tabControl = new CustomXtraTabControl
            {
                HeaderOrientation = TabOrientation.Horizontal,
                HeaderLocation = TabHeaderLocation.Left,
            };

            tabControl.TabPages.Add(updateFirmwarePage);
            tabControl.TabPages.Add(resetPasswordPage);

            // Padding(2) on top of the shared 6 gives the service page 8 on every side, a little
            // more than the other pages.
            yield return CreateXtraTabCore(USPConf.Properties.Resources.SensorPageService, tabControl, new Padding(2));
        }
    }

    /// <summary>
    /// Yields diagnostic, configuration and a service page that holds only the firmware update tab.
    /// A null device yields none.
    /// </summary>
    private IEnumerable<XtraTabPage> GetTkamTabPages(TkamTabProvider tkamDeviceProvider)
    {
        var tkamDevice = tkamDeviceProvider.Device;
        if (tkamDevice == null)
        {
            yield break;
        }

        {
            var diagnostic = new TkamDiagnostic1
            {
                Device = tkamDeviceProvider
            };

            yield return CreateXtraTabCore(USPConf.Properties.Resources.SensorPageDiagnostic, diagnostic);
        }

        {
            // The firmware version is passed to the constructor, so the panel is set up for that
            // version before its Device is assigned.
            var control = new TkamConfigPanel(tkamDevice.FirmwareVersion)
            {
                Device = tkamDeviceProvider,
            };

            yield return CreateXtraTabCore(USPConf.Properties.Resources.SensorPageConfiguration, control);
        }

        {
            var control = new TkamUpdateFirmwareControl(_updateLock)
            {
                Device = tkamDeviceProvider
            };

            var updateFirmwarePage = new XtraTabPage
            {
                Padding = tabPadding,
                Text = USPConf.Properties.Resources.SensorPageUpdateFirmware,
            };
            updateFirmwarePage.Controls.Add(control);
            control.Dock = DockStyle.Fill;

            var tabControl = new CustomXtraTabControl
            {
                HeaderOrientation = TabOrientation.Horizontal,
                HeaderLocation = TabHeaderLocation.Left,
            };
            tabControl.TabPages.Add(updateFirmwarePage);

            yield return CreateXtraTabCore(USPConf.Properties.Resources.SensorPageService, tabControl, new Padding(2));
        }
    }

    /// <summary>
    /// On BLE connections, taring, autotaring and log pages are omitted, and the service tab
    /// contains only password reset. Autotaring is added only for non-analog peripherals, and
    /// inclinometer calibration only when an accelerometer is present.
    /// </summary>
    private IEnumerable<XtraTabPage> GetTklsTabs(DeviceContext tklsProvider)
    {
        // Declared before the first yield so that the event lambdas created further down capture
        // them; both are assigned before any of those lambdas can be attached.
        TklsConfigPanel configPanel = null;
        ITaringValueConsumer taringStore = null;

        var tklsDevice = tklsProvider.Device;
        if (tklsDevice == null)
        {
            yield break;
        }

        // Example counts: BLE gives 3 pages (diagnostic, configuration, service with password
        // reset only); non-BLE analog gives 5 (adding taring and log); non-BLE non-analog gives 6
        // (adding autotaring as well).
        var supportsBLE = tklsDevice.ConnectionType == DeviceConnectionType.BluetoothBle;

        {
            var control = new TklsDiagnostic1
            {
                Device = tklsProvider
            };

            yield return CreateXtraTabCore(USPConf.Properties.Resources.SensorPageDiagnostic, control);
        }

        {
            configPanel = new TklsConfigPanel(tklsDevice.PeripheralsInfo, tklsDevice.FirmwareVersion)
            {
                Device = tklsProvider,
            };

            yield return CreateXtraTabCore(USPConf.Properties.Resources.SensorPageConfiguration, configPanel);
        }

        if (!supportsBLE)
        {
            var taringControl = new PagedCombinedAutoManualTaringControl(tklsDevice);
            // OnDeviceRequest is virtual, and its base version does nothing, so a derived control
            // decides what a taring device change does.
            taringControl.DevicesChanged += OnDeviceRequest;

            var taringPage = CreateXtraTabCore(USPConf.Properties.Resources.SensorPageTaring, taringControl);
            taringStore = taringControl;
            yield return taringPage;

            if (!tklsDevice.PeripheralsInfo.IsAnalog)
            {
                var control = new AutotaringControl
                {
                    Device = tklsProvider
                };

                var page = CreateXtraTabCore(USPConf.Properties.Resources.SensorPageAutotaring, control);
                // When autotaring finishes, the taring tab is selected and the new values are
                // pushed into it. This relies on the taring page having been created earlier in
                // this same non-BLE branch.
                control.TaringChanged += async (sender, e) =>
                {
                    taringPage.TabControl.SelectedTabPage = taringPage;
                    var values = await control.GetTaringValuesAsync();
                    taringStore.SetTaringValues(values);
                };

                yield return page;
            }

            {
                var control = new ReadLogControl
                {
                    Device = tklsProvider
                };

                yield return CreateXtraTabCore(USPConf.Properties.Resources.SensorPageLog, control);
            }
        }

        {
            var hasAccelerometer = tklsDevice.PeripheralsInfo.Acceleration;

            var updateFirmwareControl = new TklsUpdateFirmwareControl(_updateLock);
            var resetPasswordControl = new TklsResetPasswordControl();
            // configPanel is always assigned before this block is reached, because the
            // configuration page is yielded earlier in the same iteration.
            resetPasswordControl.PasswordChanged += async (sender, e) => await configPanel.ReloadSettingsAsync();
            var inclinometerControl = new InclinometerCalibrationControl();

            updateFirmwareControl.Device = tklsProvider;
            resetPasswordControl.Device = tklsProvider;
            inclinometerControl.Device = tklsProvider;

            var updateFirmwarePage = new XtraTabPage
            {
                Padding = tabPadding,
                Text = USPConf.Properties.Resources.SensorPageUpdateFirmware,
            };
            updateFirmwarePage.Controls.Add(updateFirmwareControl);
            updateFirmwareControl.Dock = DockStyle.Fill;

            var resetPasswordPage = new XtraTabPage
            {
                Padding = tabPadding,
                Text = USPConf.Properties.Resources.SensorPageResetPassword,
            };
            resetPasswordPage.Controls.Add(resetPasswordControl);
            resetPasswordControl.Dock = DockStyle.Fill;

            var inclPage = new XtraTabPage
            {
                Padding = tabPadding,
                Text = USPConf.Properties.Resources.SensorPageInclinometerCalibration,
            };
            inclPage.Controls.Add(inclinometerControl);
            inclinometerControl.Dock = DockStyle.Fill;

            var tabControl = new CustomXtraTabControl
            {
                HeaderOrientation = TabOrientation.Horizontal,
                HeaderLocation = TabHeaderLocation.Left
            };

            if (!supportsBLE)
            {
                tabControl.TabPages.Add(updateFirmwarePage);
            }

            tabControl.TabPages.Add(resetPasswordPage);

            // The inclinometer tab requires both a wired connection and an accelerometer.
            if (!supportsBLE && hasAccelerometer)
            {
                tabControl.TabPages.Add(inclPage);
            }

            yield return CreateXtraTabCore(USPConf.Properties.Resources.SensorPageService, tabControl, new Padding(2));
        }
    }

    /// <summary>
    /// With the default padding, which is all zeros, the page gets just the shared tabPadding of 6
    /// on every side.
    /// </summary>
    private static XtraTabPage CreateXtraTabCore(string tabText, System.Windows.Forms.Control control, Padding padding = default)
    {
        var page = new XtraTabPage();
        page.Controls.Add(control);
        page.Text = tabText;
        control.Dock = DockStyle.Fill;
        // The extra padding is added on top of the shared tabPadding. For example, new Padding(2)
        // gives 8 on every side.
        page.Padding = new Padding(tabPadding.Left + padding.Left, tabPadding.Top + padding.Top, tabPadding.Right + padding.Right, tabPadding.Bottom + padding.Bottom);
        return page;
    }

    /// <summary>
    /// Base hook for taring device requests: it returns a task that runs an empty action. Derived
    /// controls can override it to react.
    /// </summary>
    protected virtual Task OnDeviceRequest(object sender, DeviceListEventArgs<ITklsDevice> args)
    {
        return Task.Run(() => { });
    }

    #region Component Designer generated code

    /// <summary>
    /// Stays null unless components are added to it; Dispose checks for null before using it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private NoCustomizationLayoutControl layoutControl;
    private DevExpress.XtraLayout.LayoutControlGroup Root;
    private SerialPortSettingsControl serialPortSettingsControl;
    private DevExpress.XtraLayout.SimpleLabelItem labelItem_SelectDevice;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_Devices;
    private CustomXtraTabControl xtraTabControl;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Tabs;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_AvailableDevices;
    /// <summary>
    /// Protected, so derived controls can reach the list, for example its selected device.
    /// </summary>
    protected DeviceListControl deviceList;
    private DevExpress.XtraEditors.SimpleButton button_UpdateAvailableDevices;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_UpdateAvailableDevices;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_RightSide;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_SerialPort;
    private ServerConnectionSettingsControl serverConnectionSettingsControl;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_ServerConnection;

    /// <summary>
    /// Builds the layout: a left column with the serial panel, the server panel and then the device
    /// group (list above the update button), and on the right the tab area with the select-device
    /// label. It also wires the list, button, panel, Load and Resize handlers. The label starts
    /// hidden, and CheckTabPages on Load sets its real visibility.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlineModeControl));
        this.layoutControl = new NoCustomizationLayoutControl();
        this.serverConnectionSettingsControl = new ServerConnectionSettingsControl();
        this.deviceList = new DeviceListControl();
        this.xtraTabControl = new CustomXtraTabControl();
        this.serialPortSettingsControl = new SerialPortSettingsControl();
        this.button_UpdateAvailableDevices = new DevExpress.XtraEditors.SimpleButton();
        this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
        this.layoutControlGroup_Devices = new DevExpress.XtraLayout.LayoutControlGroup();
        this.layoutControlItem_UpdateAvailableDevices = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItem_AvailableDevices = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlGroup_RightSide = new DevExpress.XtraLayout.LayoutControlGroup();
        this.layoutControlItem_Tabs = new DevExpress.XtraLayout.LayoutControlItem();
        this.labelItem_SelectDevice = new DevExpress.XtraLayout.SimpleLabelItem();
        this.layoutControlItem_SerialPort = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItem_ServerConnection = new DevExpress.XtraLayout.LayoutControlItem();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
        this.layoutControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Devices)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_UpdateAvailableDevices)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_AvailableDevices)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_RightSide)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Tabs)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.labelItem_SelectDevice)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_SerialPort)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ServerConnection)).BeginInit();
        this.SuspendLayout();
        // 
        // layoutControl
        // 
        this.layoutControl.Controls.Add(this.serverConnectionSettingsControl);
        this.layoutControl.Controls.Add(this.deviceList);
        this.layoutControl.Controls.Add(this.xtraTabControl);
        this.layoutControl.Controls.Add(this.serialPortSettingsControl);
        this.layoutControl.Controls.Add(this.button_UpdateAvailableDevices);
        resources.ApplyResources(this.layoutControl, "layoutControl");
        this.layoutControl.Name = "layoutControl";
        this.layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
        this.layoutControl.Root = this.Root;
        // 
        // serverConnectionSettingsControl
        // 
        this.serverConnectionSettingsControl.ConnectItemVisible = false;
        this.serverConnectionSettingsControl.DataLoader = null;
        this.serverConnectionSettingsControl.UseWireless = false;
        resources.ApplyResources(this.serverConnectionSettingsControl, "serverConnectionSettingsControl");
        this.serverConnectionSettingsControl.Name = "serverConnectionSettingsControl";
        this.serverConnectionSettingsControl.Disconnected += new System.EventHandler(this.serverConnectionSettingsControl_Disconnected);
        // 
        // deviceList
        // 
        resources.ApplyResources(this.deviceList, "deviceListControl");
        this.deviceList.Name = "deviceListControl";
        this.deviceList.SelectionChanged += new System.EventHandler(this.deviceList_SelectionChanged);
        this.deviceList.ClearRequested += new System.EventHandler(this.deviceList_ClearRequested);
        this.deviceList.ConnectionChanged += new System.EventHandler(this.deviceList_ConnectionChanged);
        // 
        // xtraTabControl
        // 
        resources.ApplyResources(this.xtraTabControl, "xtraTabControl");
        this.xtraTabControl.Name = "xtraTabControl";
        // 
        // serialPortSettingsControl
        // 
        this.serialPortSettingsControl.ApplyVisible = false;
        this.serialPortSettingsControl.SuppressChanges = false;
        resources.ApplyResources(this.serialPortSettingsControl, "serialPortSettingsControl");
        this.serialPortSettingsControl.Name = "serialPortSettingsControl";
        this.serialPortSettingsControl.SettingsChanged += new System.EventHandler(this.serialPortSettingsControl_SettingsChanged);
        // 
        // button_UpdateAvailableDevices
        // 
        resources.ApplyResources(this.button_UpdateAvailableDevices, "button_UpdateAvailableDevices");
        this.button_UpdateAvailableDevices.Name = "button_UpdateAvailableDevices";
        this.button_UpdateAvailableDevices.StyleController = this.layoutControl;
        this.button_UpdateAvailableDevices.Click += new System.EventHandler(this._updateAvailableDevicesButton_Click);
        // 
        // Root
        // 
        this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        this.Root.GroupBordersVisible = false;
        this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup_Devices,
            this.layoutControlGroup_RightSide,
            this.layoutControlItem_SerialPort,
            this.layoutControlItem_ServerConnection});
        this.Root.Name = "Root";
        this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        this.Root.Size = new System.Drawing.Size(1174, 809);
        this.Root.TextVisible = false;
        // 
        // layoutControlGroup_Devices
        // 
        this.layoutControlGroup_Devices.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_UpdateAvailableDevices,
            this.layoutControlItem_AvailableDevices});
        this.layoutControlGroup_Devices.Location = new System.Drawing.Point(0, 429);
        this.layoutControlGroup_Devices.Name = "layoutControlGroup_Devices";
        this.layoutControlGroup_Devices.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
        this.layoutControlGroup_Devices.Size = new System.Drawing.Size(247, 380);
        this.layoutControlGroup_Devices.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 8, 8, 2);
        resources.ApplyResources(this.layoutControlGroup_Devices, "layoutControlGroup_Devices");
        // 
        // layoutControlItem_UpdateAvailableDevices
        // 
        this.layoutControlItem_UpdateAvailableDevices.Control = this.button_UpdateAvailableDevices;
        this.layoutControlItem_UpdateAvailableDevices.Location = new System.Drawing.Point(0, 307);
        this.layoutControlItem_UpdateAvailableDevices.Name = "layoutControlItem_UpdateAvailableDevices";
        this.layoutControlItem_UpdateAvailableDevices.Size = new System.Drawing.Size(223, 30);
        this.layoutControlItem_UpdateAvailableDevices.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 4, 0);
        this.layoutControlItem_UpdateAvailableDevices.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem_UpdateAvailableDevices.TextVisible = false;
        // 
        // layoutControlItem_AvailableDevices
        // 
        this.layoutControlItem_AvailableDevices.Control = this.deviceList;
        this.layoutControlItem_AvailableDevices.Location = new System.Drawing.Point(0, 0);
        this.layoutControlItem_AvailableDevices.MinSize = new System.Drawing.Size(1, 1);
        this.layoutControlItem_AvailableDevices.Name = "layoutControlItem_AvailableDevices";
        this.layoutControlItem_AvailableDevices.Size = new System.Drawing.Size(223, 307);
        this.layoutControlItem_AvailableDevices.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.layoutControlItem_AvailableDevices.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem_AvailableDevices.TextVisible = false;
        // 
        // layoutControlGroup_RightSide
        // 
        this.layoutControlGroup_RightSide.GroupBordersVisible = false;
        this.layoutControlGroup_RightSide.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_Tabs,
            this.labelItem_SelectDevice});
        this.layoutControlGroup_RightSide.Location = new System.Drawing.Point(247, 0);
        this.layoutControlGroup_RightSide.Name = "layoutControlGroup_RightSide";
        this.layoutControlGroup_RightSide.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        this.layoutControlGroup_RightSide.Size = new System.Drawing.Size(927, 809);
        this.layoutControlGroup_RightSide.TextVisible = false;
        // 
        // layoutControlItem_Tabs
        // 
        this.layoutControlItem_Tabs.Control = this.xtraTabControl;
        this.layoutControlItem_Tabs.Location = new System.Drawing.Point(0, 404);
        this.layoutControlItem_Tabs.Name = "layoutControlItem_Tabs";
        this.layoutControlItem_Tabs.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 2);
        this.layoutControlItem_Tabs.Size = new System.Drawing.Size(927, 405);
        resources.ApplyResources(this.layoutControlItem_Tabs, "layoutControlItem_Tabs");
        this.layoutControlItem_Tabs.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem_Tabs.TextVisible = false;
        // 
        // labelItem_SelectDevice
        // 
        this.labelItem_SelectDevice.AllowHotTrack = false;
        this.labelItem_SelectDevice.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("labelItem_SelectDevice.AppearanceItemCaption.FontSizeDelta")));
        this.labelItem_SelectDevice.AppearanceItemCaption.Options.UseFont = true;
        this.labelItem_SelectDevice.AppearanceItemCaption.Options.UseTextOptions = true;
        this.labelItem_SelectDevice.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.labelItem_SelectDevice.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        this.labelItem_SelectDevice.Location = new System.Drawing.Point(0, 0);
        this.labelItem_SelectDevice.MinSize = new System.Drawing.Size(94, 17);
        this.labelItem_SelectDevice.Name = "labelItem_SelectDevice";
        this.labelItem_SelectDevice.Size = new System.Drawing.Size(927, 404);
        this.labelItem_SelectDevice.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        resources.ApplyResources(this.labelItem_SelectDevice, "labelItem_SelectDevice");
        this.labelItem_SelectDevice.TextSize = new System.Drawing.Size(188, 23);
        this.labelItem_SelectDevice.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        // 
        // layoutControlItem_SerialPort
        // 
        this.layoutControlItem_SerialPort.Control = this.serialPortSettingsControl;
        this.layoutControlItem_SerialPort.Location = new System.Drawing.Point(0, 0);
        this.layoutControlItem_SerialPort.Name = "layoutControlItem_SerialPort";
        this.layoutControlItem_SerialPort.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 8, 2, 2);
        this.layoutControlItem_SerialPort.Size = new System.Drawing.Size(247, 118);
        this.layoutControlItem_SerialPort.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
        this.layoutControlItem_SerialPort.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem_SerialPort.TextVisible = false;
        // 
        // layoutControlItem_ServerConnection
        // 
        this.layoutControlItem_ServerConnection.Control = this.serverConnectionSettingsControl;
        this.layoutControlItem_ServerConnection.Location = new System.Drawing.Point(0, 118);
        this.layoutControlItem_ServerConnection.Name = "layoutControlItem_ServerConnection";
        this.layoutControlItem_ServerConnection.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 8, 2, 2);
        this.layoutControlItem_ServerConnection.Size = new System.Drawing.Size(247, 311);
        this.layoutControlItem_ServerConnection.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
        this.layoutControlItem_ServerConnection.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem_ServerConnection.TextVisible = false;
        // 
        // OnlineModeControl
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
        this.CausesValidation = false;
        this.Controls.Add(this.layoutControl);
        this.Name = "OnlineModeControl";
        resources.ApplyResources(this, "$this");
        this.Load += new System.EventHandler(this.OnlineModeControl_Load);
        this.Resize += new System.EventHandler(this.OnlineModeControl_Resize);
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
        this.layoutControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_Devices)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_UpdateAvailableDevices)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_AvailableDevices)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_RightSide)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Tabs)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.labelItem_SelectDevice)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_SerialPort)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ServerConnection)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
