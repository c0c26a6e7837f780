/*
 * Combines a server sign-in panel with the settings for reaching one device through that server,
 * and turns those settings into a device manager on request. A successful sign-in hands over a
 * data loader, which fills the serial number list and enables the device group; signing out clears
 * it again. The editors are two-way bound to one DeviceConnectionSettings instance, whose change
 * notifications drive which editors are enabled. Reading DeviceManager builds a wired,
 * fixed-address or wireless manager from the current settings and caches it until the settings,
 * the wireless mode or the loader change. The connect button only raises an event, and the host
 * then reads DeviceManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using USPConf.Controls.Panels;
using USPConf.Helpers;
using USPConf.Properties;
using Devices;
using Devices.Tkls.Rs485;
using ServerProtocol.Universal;

namespace USPConf.Controls
{
    /// <summary>
    /// As an IDeviceSession, its session members map onto this control's own state: IsBusy onto
    /// UseWireless and StatusChanged onto ConnectRequested.
    /// </summary>
    internal class ServerConnectionSettingsControl : ResisableXtraUserControl, IDeviceSession
    {
        #region Ctors

        public ServerConnectionSettingsControl()
        {
            // Must run first, since every editor and layout item used below is created here.
            InitializeComponent();

            // Setting the property instead of the field binds an empty serial list and disables
            // the device group until a loader arrives.
            DataLoader = null;

            //Инициализация элементов управления настройками подключения к устройству
            SettingsFormHelper.HideSpinButton(spinEdit_SensorAddress);
            SettingsFormHelper.SetSpinToMaxValue(spinEdit_SensorAddress);
            // Seven nines size the serial number editor for the widest text ToLookUpItems
            // produces, since serials are shown as seven zero-padded digits.
            SettingsFormHelper.FitLookUpWidthToText(lookUpEdit_DeviceSerialNumber, "9999999");
            SettingsFormHelper.LoadLookUp(lookUpEdit_ConnectionSpeed);

            //Привязка элементов управления к настройкам подключения
            lookUpEdit_DeviceSerialNumber.DataBindings.Add("EditValue",
                                                           _settings,
                                                           "DeviceSerialNumber",
                                                           false,
                                                           DataSourceUpdateMode.OnPropertyChanged);
            // Each binding passes false for formatting and writes back on OnPropertyChanged, so
            // _settings follows an editor as soon as its value changes rather than only when it is
            // validated.
            lookUpEdit_ConnectionSpeed.DataBindings.Add("EditValue",
                                                        _settings,
                                                        "ConnectionSpeed",
                                                        false,
                                                        DataSourceUpdateMode.OnPropertyChanged);
            checkEdit_KnownAddress.DataBindings.Add("Checked",
                                                    _settings,
                                                    "KnownSensorAddress",
                                                    false,
                                                    DataSourceUpdateMode.OnPropertyChanged);
            // The spin editor is limited in InitializeComponent to whole numbers from 1 to 255,
            // which keeps the bound value inside the byte range of SensorAddress.
            spinEdit_SensorAddress.DataBindings.Add("Value",
                                                    _settings,
                                                    "SensorAddress",
                                                    false,
                                                    DataSourceUpdateMode.OnPropertyChanged);

            // This subscription comes after the bindings, and SetControlsEnabled follows it, so
            // the initial enabled state matches the default settings.
            _settings.PropertyChanged += Settings_PropertyChanged;

            SetControlsEnabled();
        }

        #endregion

        #region Events

        /// <summary>
        /// Происходит при нажатии на кнопку "Подключиться"
        /// </summary>
        public event EventHandler ConnectRequested;

        /// <summary>
        /// Происходит при отключении от сервера
        /// </summary>
        public event EventHandler Disconnected;

        #endregion

        #region Properties

        /// <summary>
        /// The minimum is whatever the layout root needs for its visible items, so it shrinks when
        /// the connect button is hidden.
        /// </summary>
        public override System.Drawing.Size MinSize => layoutControl.Root.MinSize;

        /// <summary>
        /// A width of 0 leaves the width unbounded, while the height stays fixed at the layout
        /// minimum.
        /// </summary>
        public override System.Drawing.Size MaxSize => new System.Drawing.Size(0, MinSize.Height);

        /// <summary>
        /// Видимость кнопки подключения
        /// </summary>
        [DefaultValue(true)]
        public bool ConnectItemVisible
        {
            // Reports the layout item's visibility, not the button's own Visible flag.
            get => DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.ToBoolean(layoutControlItem_Connect.Visibility);
            set
            {
                layoutControlItem_Connect.Visibility =
                    DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(value);
                // Hiding the button changes the minimum size, so the host is notified to re-lay
                // out.
                OnXtraSizeChanged();
            }
        }

        /// <summary>
        /// Режим беспроводной связи
        /// </summary>
        public bool UseWireless
        {
            get => wirelessMode;
            set
            {
                // The enabled state is reapplied on every assignment, even when the value is
                // unchanged. The cached manager is not dropped here; the next DeviceManager read
                // compares the mode against the one it was built with.
                wirelessMode = value;
                SetControlsEnabled();
            }
        }

        public bool IsConnected { get; set; }

        public bool IsBusy
        {
            // IsBusy reads and writes the wireless mode. Setting it therefore reapplies the wired
            // or wireless enabled rules, and if the value changed, the next DeviceManager read
            // rebuilds the manager.
            get => UseWireless;
            set => UseWireless = value;
        }

        public event EventHandler StatusChanged
        {
            // Handlers added here are stored on ConnectRequested, so they run exactly when the
            // connect button is clicked, and removal works the same way.
            add => ConnectRequested += value;
            remove => ConnectRequested -= value;
        }

        /// <summary>
        /// Загрузчик данных текущего подключения к серверу
        /// </summary>
        public IDataLoader DataLoader
        {
            get => _dataLoader;
            set
            {
                _dataLoader = value;
                // Any change of loader drops the cached manager and its settings snapshot, so the
                // next DeviceManager read builds a manager over the new loader.
                _lastSettings = null;
                _deviceManager = null;
                if (_dataLoader != null)
                {
                    // LoadDevices runs inside this setter, so an exception from it reaches whoever
                    // assigned the loader, here the Authenticated handler.
                    LoadDevices();
                    return;
                }

                // With no loader the serial list is bound empty and the whole device group is
                // disabled, so no device can be picked until sign-in succeeds again.
                SettingsFormHelper.BindLookUpData(lookUpEdit_DeviceSerialNumber,
                                                  ToLookUpItems(new int[0]).ToList());
                layoutControlGroup_DeviceConnection.Enabled = false;
            }
        }

        /// <summary>
        /// Менеджер устройств для текущих настроек подключения
        /// </summary>
        public IDeviceManager DeviceManager
        {
            get
            {
                // The cached manager is reused only while the settings and the wireless mode both
                // match the snapshot taken when it was built. Because Equals ignores SensorAddress
                // while KnownSensorAddress is false, editing the address in that state does not
                // rebuild the manager.
                if (_deviceManager == null ||
                    !_settings.Equals(_lastSettings) ||
                    _lastWirelessMode != wirelessMode)
                {
                    // While DataLoader is null this is null too, so the getter then calls
                    // CreateDeviceManager again on every access and returns null each time.
                    _deviceManager = CreateDeviceManager();
                    // A copy is stored rather than a reference, since _settings is the live bound
                    // object and would always compare equal to itself.
                    _lastSettings = new DeviceConnectionSettings(_settings);
                    _lastWirelessMode = wirelessMode;
                }

                // The same instance is returned across reads until one of the three conditions
                // above forces a rebuild, so all callers share one manager.
                return _deviceManager;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The one settings object every editor is bound to. It is never replaced, so the bindings
        /// and the PropertyChanged subscription made in the constructor stay attached for the
        /// control's lifetime.
        /// </summary>
        private readonly DeviceConnectionSettings _settings = new DeviceConnectionSettings();

        private IDataLoader _dataLoader;

        /// <summary>
        /// Held between AuthenticationStarted and the Error or Authenticated handler, which are
        /// separate callbacks, so it has to live in a field.
        /// </summary>
        private ControlDialogs.OverlaySplash _asynchOperationHandler;

        /// <summary>
        /// Kept in a field although it is opened and closed within LoadDevices.
        /// </summary>
        private ControlDialogs.OverlaySplash _loadOverlay;

        /// <summary>
        /// Starts false, so the control begins in wired mode.
        /// </summary>
        private bool wirelessMode;

        /// <summary>
        /// Snapshot of _settings taken when _deviceManager was last built; cleared together with
        /// _deviceManager whenever the loader changes.
        /// </summary>
        private DeviceConnectionSettings _lastSettings;

        /// <summary>
        /// Wireless mode at the time _deviceManager was built, compared on each DeviceManager read.
        /// </summary>
        private bool _lastWirelessMode;

        private IDeviceManager _deviceManager;

        #endregion

        #region Actions

        /// <summary>
        /// При загрузке элемента управления выбирается наибольшая скорость, не превышающая 19200
        /// </summary>
        private void ServerConnectionSettingsControl_Load(object sender, EventArgs e)
        {
            // The index is the count of leading rates up to 19200, minus one. If the rates start
            // 1200, 2400, 4800, 9600, 19200, 38400, the count is 5 and index 4 selects 19200. This
            // relies on EnumerateBaudRates being in ascending order, and if no rate is 19200 or
            // lower the index becomes -1.
            lookUpEdit_ConnectionSpeed.ItemIndex =
                SettingsFormHelper.EnumerateBaudRates().TakeWhile(i => i <= 19200).Count() - 1;
            // Lets the host pick up MinSize and MaxSize once the control loads, as
            // ConnectItemVisible does when the button is shown or hidden.
            OnXtraSizeChanged();
        }

        /// <summary>
        /// При изменении признака известного адреса датчика
        /// </summary>
        private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the known-address flag affects which editors are enabled. Changes to the
            // serial, speed or address need no update to the editors here.
            if (e.PropertyName == "KnownSensorAddress")
            {
                SetControlsEnabled();
            }
        }

        #endregion

        private void Connect_Execute(object sender, EventArgs e)
        {
            OnConnectRequested();
        }

        /// <summary>
        /// Virtual so a derived control can override it to react to or replace the connect request;
        /// by default it raises ConnectRequested with this control as sender.
        /// </summary>
        protected virtual void OnConnectRequested()
        {
            ConnectRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Доступность элементов управления настройками подключения к устройству
        /// </summary>
        private void SetControlsEnabled()
        {
            // The address field is usable only in wired mode with the known-address flag on.
            // Wireless mode disables the flag, the address and the speed, and hides the
            // information label.
            layoutControlItem_SensorAddress.Enabled = !UseWireless && _settings.KnownSensorAddress;
            // The flag is locked in wireless mode, but its bound value is kept, so switching back
            // to wired restores the earlier address choice.
            checkEdit_KnownAddress.Enabled = !UseWireless;
            simpleLabelItem1.Visibility =
                DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(!UseWireless);
            lookUpEdit_ConnectionSpeed.Enabled = !UseWireless;
        }

        /// <summary>
        /// Загрузка списка устройств с сервера
        /// </summary>
        private void LoadDevices()
        {
            if (_dataLoader == null)
            {
                return;
            }

            try
            {
                _loadOverlay = ControlDialogs.ShowOverlay(authControl);
                // Devices come back in groups, which are flattened into a single list of serial
                // numbers. Duplicates are kept as they are.
                int[] serialNumbers = _dataLoader.GetDevices(null)
                                                 .SelectMany(devices => devices)
                                                 .Select(device => device.SerialNumber)
                                                 .ToArray();
                // An empty server answer binds an empty list but still enables the device group
                // below.
                SettingsFormHelper.BindLookUpData(lookUpEdit_DeviceSerialNumber,
                                                  ToLookUpItems(serialNumbers).ToList());
                // The device group is enabled only after the list is bound. SetControlsEnabled
                // then reapplies the wired or wireless rules inside it.
                layoutControlGroup_DeviceConnection.Enabled = true;
                SetControlsEnabled();
            }
            finally
            {
                // The overlay is closed even if GetDevices or binding throws, so a failed load
                // does not leave the panel covered.
                _loadOverlay?.Close2();
            }
        }

        /// <summary>
        /// Each item shows the serial as at least seven digits with leading zeros and keeps the
        /// integer as its value. For example, 1234 is shown as 0001234 and maps back to 1234, while
        /// larger numbers show in full.
        /// </summary>
        private IEnumerable<object> ToLookUpItems(int[] serialNumbers)
        {
            return serialNumbers.Select(serialNumber =>
                                            new DisplayValuePair<string, int>(serialNumber.ToString("D7"),
                                                                              serialNumber));
        }

        /// <summary>
        /// Создание менеджера устройств в зависимости от режима подключения
        /// </summary>
        private DeviceManagerBase CreateDeviceManager()
        {
            // With no server session, null is returned instead of a manager.
            if (DataLoader == null)
            {
                return null;
            }

            // Wireless mode takes precedence, so the known-address flag and the address are
            // ignored there. In wired mode the flag chooses between address discovery and a fixed
            // address.
            if (UseWireless)
            {
                // Each branch asks AppServices for a new logger, and asks the loader for its
                // device manager, at the moment of creation.
                return new WirelessRs485DeviceManager(AppServices.CreateLogger(ResourceKeys.DeviceManagerTklsKey),
                                                      DataLoader.GetDeviceManager(),
                                                      _settings.DeviceSerialNumber,
                                                      _settings.ConnectionSpeed);
            }

            // Without a known address the wired manager is given no address at all. With one, the
            // bound spin editor value is passed on.
            if (!_settings.KnownSensorAddress)
            {
                return new WireTklsDeviceManager(AppServices.CreateLogger(ResourceKeys.DeviceManagerTklsKey),
                                                 DataLoader.GetDeviceManager(),
                                                 _settings.DeviceSerialNumber,
                                                 _settings.ConnectionSpeed);
            }

            return new FixedAddressWireDeviceManager(AppServices.CreateLogger(ResourceKeys.DeviceManagerTklsKey),
                                                     DataLoader.GetDeviceManager(),
                                                     _settings.DeviceSerialNumber,
                                                     _settings.ConnectionSpeed,
                                                     _settings.SensorAddress);
        }

        private void authControl_AutenticationStarted(object sender, EventArgs e)
        {
            // This overlay is separate from _loadOverlay, and it is closed by either the Error or
            // the Authenticated handler.
            _asynchOperationHandler = ControlDialogs.ShowOverlay(authControl);
        }

        /// <summary>
        /// Closes the sign-in overlay before the modal message, so the error is not shown over a
        /// covered panel.
        /// </summary>
        private void authControl_Error(object sender, ErrorEventArgs e)
        {
            _asynchOperationHandler?.Close2();
            MessageDialog.Show(this, e.Message, Resources.MainFormErrorCaption, MessageBoxIcon.Error);
        }

        private void authControl_Authenticated(object sender, AuthenticatedEventArgs e)
        {
            // Closing first matters because the loader assignment below opens its own overlay
            // during LoadDevices.
            _asynchOperationHandler?.Close2();
            // Assigning the loader immediately loads the device list from the server.
            DataLoader = e.DataLoader;
        }

        private void authControl_Disconnected(object sender, EventArgs e)
        {
            // Clearing the loader resets the device list and the cached manager before the
            // Disconnected event is raised further up.
            DataLoader = null;
            // The auth control, not this control, is passed on as sender.
            Disconnected?.Invoke(sender, e);
        }

        /// <summary>
        /// Releases the component container, which owns the tooltip controller. The editors are
        /// released by the base class through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private USPConf.Controls.Panels.AuthControl authControl;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Auth;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_DeviceSerialNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_DeviceSerialNumber;
        private DevExpress.XtraEditors.SimpleButton button_Connect;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_ConnectionSpeed;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_ConnectionSpeed;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Connect;
        private DevExpress.XtraEditors.SpinEdit spinEdit_SensorAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_SensorAddress;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_DeviceConnection;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_ServerConnection;
        private DevExpress.XtraEditors.CheckEdit checkEdit_KnownAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_KnownAddress;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private DevExpress.Utils.ToolTipController toolTipController;

        /// <summary>
        /// Builds the layout, with the server group holding the auth control placed above the
        /// device group. The device group holds the serial, speed, information label, known-address
        /// flag, address and connect button. This method also wires the click, load and auth
        /// control events handled above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerConnectionSettingsControl));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.checkEdit_KnownAddress = new DevExpress.XtraEditors.CheckEdit();
            this.spinEdit_SensorAddress = new DevExpress.XtraEditors.SpinEdit();
            this.button_Connect = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEdit_ConnectionSpeed = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEdit_DeviceSerialNumber = new DevExpress.XtraEditors.LookUpEdit();
            this.authControl = new USPConf.Controls.Panels.AuthControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup_DeviceConnection = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_Connect = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_SensorAddress = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_DeviceSerialNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_ConnectionSpeed = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_KnownAddress = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.layoutControlGroup_ServerConnection = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_Auth = new DevExpress.XtraLayout.LayoutControlItem();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_KnownAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_SensorAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ConnectionSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_DeviceSerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_DeviceConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Connect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_SensorAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_DeviceSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ConnectionSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_KnownAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_ServerConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Auth)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.checkEdit_KnownAddress);
            this.layoutControl.Controls.Add(this.spinEdit_SensorAddress);
            this.layoutControl.Controls.Add(this.button_Connect);
            this.layoutControl.Controls.Add(this.lookUpEdit_ConnectionSpeed);
            this.layoutControl.Controls.Add(this.lookUpEdit_DeviceSerialNumber);
            this.layoutControl.Controls.Add(this.authControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.Root;
            this.layoutControl.Size = new System.Drawing.Size(247, 439);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = "layoutControl1";
            this.layoutControl.ToolTipController = this.toolTipController;
            // 
            // checkEdit_KnownAddress
            // 
            this.checkEdit_KnownAddress.Location = new System.Drawing.Point(9, 269);
            this.checkEdit_KnownAddress.Name = "checkEdit_KnownAddress";
            this.checkEdit_KnownAddress.Properties.Caption = "Известен адрес датчика";
            this.checkEdit_KnownAddress.Size = new System.Drawing.Size(229, 20);
            this.checkEdit_KnownAddress.StyleController = this.layoutControl;
            this.checkEdit_KnownAddress.TabIndex = 7;
            // 
            // spinEdit_SensorAddress
            // 
            this.spinEdit_SensorAddress.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinEdit_SensorAddress.Location = new System.Drawing.Point(106, 293);
            this.spinEdit_SensorAddress.Name = "spinEdit_SensorAddress";
            this.spinEdit_SensorAddress.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit_SensorAddress.Properties.IsFloatValue = false;
            this.spinEdit_SensorAddress.Properties.Mask.EditMask = "N00";
            this.spinEdit_SensorAddress.Properties.MaxValue = new decimal(new int[] { 255, 0, 0, 0 });
            this.spinEdit_SensorAddress.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinEdit_SensorAddress.Size = new System.Drawing.Size(132, 22);
            this.spinEdit_SensorAddress.StyleController = this.layoutControl;
            this.spinEdit_SensorAddress.TabIndex = 6;
            // 
            // button_Connect
            // 
            this.button_Connect.Location = new System.Drawing.Point(9, 323);
            this.button_Connect.Name = "button_Connect";
            this.button_Connect.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.button_Connect.Size = new System.Drawing.Size(229, 22);
            this.button_Connect.StyleController = this.layoutControl;
            this.button_Connect.TabIndex = 5;
            this.button_Connect.Text = "Подключиться";
            this.button_Connect.Click += new System.EventHandler(this.Connect_Execute);
            // 
            // lookUpEdit_ConnectionSpeed
            // 
            this.lookUpEdit_ConnectionSpeed.Location = new System.Drawing.Point(106, 223);
            this.lookUpEdit_ConnectionSpeed.Name = "lookUpEdit_ConnectionSpeed";
            this.lookUpEdit_ConnectionSpeed.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpEdit_ConnectionSpeed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lookUpEdit_ConnectionSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_ConnectionSpeed.Size = new System.Drawing.Size(132, 22);
            this.lookUpEdit_ConnectionSpeed.StyleController = this.layoutControl;
            this.lookUpEdit_ConnectionSpeed.TabIndex = 4;
            // 
            // lookUpEdit_DeviceSerialNumber
            // 
            this.lookUpEdit_DeviceSerialNumber.Location = new System.Drawing.Point(106, 197);
            this.lookUpEdit_DeviceSerialNumber.Name = "lookUpEdit_DeviceSerialNumber";
            this.lookUpEdit_DeviceSerialNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpEdit_DeviceSerialNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lookUpEdit_DeviceSerialNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_DeviceSerialNumber.Size = new System.Drawing.Size(132, 22);
            this.lookUpEdit_DeviceSerialNumber.StyleController = this.layoutControl;
            this.lookUpEdit_DeviceSerialNumber.TabIndex = 4;
            // 
            // authControl
            // 
            this.authControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.authControl.Location = new System.Drawing.Point(7, 26);
            this.authControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.authControl.Name = "authControl";
            this.authControl.Password = null;
            this.authControl.ServerAddress = null;
            this.authControl.Size = new System.Drawing.Size(233, 132);
            this.authControl.TabIndex = 0;
            this.authControl.Username = null;
            this.authControl.WinAuth = false;
            this.authControl.AuthenticationStarted += new System.EventHandler(this.authControl_AutenticationStarted);
            this.authControl.Error += new System.EventHandler<USPConf.Controls.Panels.ErrorEventArgs>(this.authControl_Error);
            this.authControl.Authenticated += new System.EventHandler<USPConf.Controls.Panels.AuthenticatedEventArgs>(this.authControl_Authenticated);
            this.authControl.Disconnected += new System.EventHandler(this.authControl_Disconnected);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.layoutControlGroup_DeviceConnection,
                this.layoutControlGroup_ServerConnection});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(247, 439);
            this.Root.TextVisible = false;
            // 
            // layoutControlGroup_DeviceConnection
            // 
            this.layoutControlGroup_DeviceConnection.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.layoutControlItem_Connect,
                this.layoutControlItem_SensorAddress,
                this.layoutControlItem_DeviceSerialNumber,
                this.layoutControlItem_ConnectionSpeed,
                this.layoutControlItem_KnownAddress,
                this.simpleLabelItem1});
            this.layoutControlGroup_DeviceConnection.Location = new System.Drawing.Point(0, 167);
            this.layoutControlGroup_DeviceConnection.Name = "layoutControlGroup_DeviceConnection";
            this.layoutControlGroup_DeviceConnection.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            this.layoutControlGroup_DeviceConnection.Size = new System.Drawing.Size(247, 272);
            this.layoutControlGroup_DeviceConnection.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.layoutControlGroup_DeviceConnection.Text = "Подключение к БК";
            // 
            // layoutControlItem_Connect
            // 
            this.layoutControlItem_Connect.Control = this.button_Connect;
            this.layoutControlItem_Connect.Location = new System.Drawing.Point(0, 122);
            this.layoutControlItem_Connect.Name = "layoutControlItem_Connect";
            this.layoutControlItem_Connect.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 2);
            this.layoutControlItem_Connect.Size = new System.Drawing.Size(233, 115);
            this.layoutControlItem_Connect.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Connect.TextVisible = false;
            // 
            // layoutControlItem_SensorAddress
            // 
            this.layoutControlItem_SensorAddress.Control = this.spinEdit_SensorAddress;
            this.layoutControlItem_SensorAddress.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem_SensorAddress.Name = "layoutControlItem_SensorAddress";
            this.layoutControlItem_SensorAddress.Size = new System.Drawing.Size(233, 26);
            this.layoutControlItem_SensorAddress.Text = "Адрес датчика:";
            this.layoutControlItem_SensorAddress.TextSize = new System.Drawing.Size(93, 16);
            // 
            // layoutControlItem_DeviceSerialNumber
            // 
            this.layoutControlItem_DeviceSerialNumber.Control = this.lookUpEdit_DeviceSerialNumber;
            this.layoutControlItem_DeviceSerialNumber.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_DeviceSerialNumber.Name = "layoutControlItem_DeviceSerialNumber";
            this.layoutControlItem_DeviceSerialNumber.Size = new System.Drawing.Size(233, 26);
            this.layoutControlItem_DeviceSerialNumber.Text = "Номер БК:";
            this.layoutControlItem_DeviceSerialNumber.TextSize = new System.Drawing.Size(93, 16);
            // 
            // layoutControlItem_ConnectionSpeed
            // 
            this.layoutControlItem_ConnectionSpeed.Control = this.lookUpEdit_ConnectionSpeed;
            this.layoutControlItem_ConnectionSpeed.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem_ConnectionSpeed.Name = "layoutControlItem_ConnectionSpeed";
            this.layoutControlItem_ConnectionSpeed.Size = new System.Drawing.Size(233, 26);
            this.layoutControlItem_ConnectionSpeed.Text = "Скорость:";
            this.layoutControlItem_ConnectionSpeed.TextSize = new System.Drawing.Size(93, 16);
            // 
            // layoutControlItem_KnownAddress
            // 
            this.layoutControlItem_KnownAddress.Control = this.checkEdit_KnownAddress;
            this.layoutControlItem_KnownAddress.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem_KnownAddress.Name = "layoutControlItem_KnownAddress";
            this.layoutControlItem_KnownAddress.Size = new System.Drawing.Size(233, 24);
            this.layoutControlItem_KnownAddress.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_KnownAddress.TextVisible = false;
            // 
            // simpleLabelItem1
            // 
            this.simpleLabelItem1.AllowHotTrack = false;
            this.simpleLabelItem1.ImageOptions.SvgImage = USPConf.Properties.Resources.About;
            this.simpleLabelItem1.ImageOptions.SvgImageSize = new System.Drawing.Size(13, 13);
            this.simpleLabelItem1.Location = new System.Drawing.Point(0, 52);
            this.simpleLabelItem1.Name = "simpleLabelItem1";
            this.simpleLabelItem1.OptionsToolTip.ToolTip = resources.GetString("resource.ToolTip");
            this.simpleLabelItem1.Size = new System.Drawing.Size(233, 20);
            this.simpleLabelItem1.Text = "Информация";
            this.simpleLabelItem1.TextSize = new System.Drawing.Size(93, 16);
            // 
            // layoutControlGroup_ServerConnection
            // 
            this.layoutControlGroup_ServerConnection.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.layoutControlItem_Auth});
            this.layoutControlGroup_ServerConnection.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup_ServerConnection.Name = "layoutControlGroup_ServerConnection";
            this.layoutControlGroup_ServerConnection.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            this.layoutControlGroup_ServerConnection.Size = new System.Drawing.Size(247, 167);
            this.layoutControlGroup_ServerConnection.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 2);
            this.layoutControlGroup_ServerConnection.Text = "Подключение к серверу";
            // 
            // layoutControlItem_Auth
            // 
            this.layoutControlItem_Auth.Control = this.authControl;
            this.layoutControlItem_Auth.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_Auth.Name = "layoutControlItem_Auth";
            this.layoutControlItem_Auth.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem_Auth.Size = new System.Drawing.Size(233, 132);
            this.layoutControlItem_Auth.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_Auth.TextVisible = false;
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 5000000;
            // 
            // ServerConnectionSettingsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.layoutControl);
            this.Name = "ServerConnectionSettingsControl";
            this.Size = new System.Drawing.Size(247, 439);
            this.Load += new System.EventHandler(this.ServerConnectionSettingsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_KnownAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_SensorAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ConnectionSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_DeviceSerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_DeviceConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Connect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_SensorAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_DeviceSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ConnectionSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_KnownAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_ServerConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Auth)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Настройки подключения к устройству
        /// </summary>
        [Serializable]
        public class DeviceConnectionSettings : INotifyPropertyChanged
        {
            /// <summary>
            /// Backing fields start at zero or false, so a new instance has no serial, no speed and
            /// an unknown address until bindings or setters fill them.
            /// </summary>
            private int _deviceSerialNumber;
            private int _connectionSpeed;
            private bool _knownSensorAddress;
            /// <summary>
            /// The default is 1 to match the spin editor's minimum of 1. Valid addresses run from 1
            /// to 255.
            /// </summary>
            private byte _sensorAddress = 1;

            /// <summary>
            /// Declaring the copy constructor removes the implicit parameterless one, so this is
            /// needed for the _settings field initializer.
            /// </summary>
            public DeviceConnectionSettings()
            {
            }

            /// <summary>
            /// This copies through the property setters. Any PropertyChanged handlers belong to the
            /// source object, not to this new copy.
            /// </summary>
            public DeviceConnectionSettings(DeviceConnectionSettings other)
            {
                DeviceSerialNumber = other.DeviceSerialNumber;
                ConnectionSpeed = other.ConnectionSpeed;
                KnownSensorAddress = other.KnownSensorAddress;
                SensorAddress = other.SensorAddress;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public int DeviceSerialNumber
            {
                get => _deviceSerialNumber;
                set
                {
                    // Returning on an equal value keeps a two-way binding from echoing a change
                    // back and forth and avoids redundant notifications. The other setters follow
                    // the same rule.
                    if (value == _deviceSerialNumber)
                    {
                        return;
                    }

                    _deviceSerialNumber = value;
                    OnPropertyChanged("DeviceSerialNumber");
                }
            }

            public int ConnectionSpeed
            {
                get => _connectionSpeed;
                set
                {
                    if (value == _connectionSpeed)
                    {
                        return;
                    }

                    _connectionSpeed = value;
                    OnPropertyChanged("ConnectionSpeed");
                }
            }

            public bool KnownSensorAddress
            {
                get => _knownSensorAddress;
                set
                {
                    if (value == _knownSensorAddress)
                    {
                        return;
                    }

                    _knownSensorAddress = value;
                    // This is the notification the control listens for to toggle the address
                    // editor.
                    OnPropertyChanged("KnownSensorAddress");
                }
            }

            public byte SensorAddress
            {
                get => _sensorAddress;
                set
                {
                    if (value == _sensorAddress)
                    {
                        return;
                    }

                    _sensorAddress = value;
                    OnPropertyChanged("SensorAddress");
                }
            }

            /// <summary>
            /// Every setter passes its name explicitly, so CallerMemberName supplies a name only
            /// when a caller omits it.
            /// </summary>
            protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            /// <summary>
            /// Адрес датчика сравнивается только если он известен
            /// </summary>
            protected bool SettingsEqual(DeviceConnectionSettings other)
            {
                // The sensor address counts only when KnownSensorAddress is true. For example,
                // serial 1234567 at 9600 with the flag off and address 5 equals the same settings
                // with address 200.
                return _deviceSerialNumber == other._deviceSerialNumber &&
                       _connectionSpeed == other._connectionSpeed &&
                       _knownSensorAddress == other._knownSensorAddress &&
                       (!_knownSensorAddress || _sensorAddress == other._sensorAddress);
            }

            /// <summary>
            /// The DeviceManager getter calls this with _lastSettings as the argument to decide
            /// whether the cached manager still fits. A null snapshot gives false and forces a
            /// rebuild.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (ReferenceEquals(this, obj))
                {
                    return true;
                }

                // An exact type match is required, so a derived settings type never equals a base
                // instance.
                if (obj.GetType() != GetType())
                {
                    return false;
                }

                // After the exact type check, the comparison falls to SettingsEqual, which reads
                // the other instance's fields directly.
                return SettingsEqual((DeviceConnectionSettings)obj);
            }
        }
    }
}
