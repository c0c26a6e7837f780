/*
 * Lets the user pick a serial port, a speed (or auto) and a frame format, and turns that choice
 * into a device manager. On load the three lookups are filled and the saved configuration is
 * restored. A change is reported through SettingsChanged, either from the Apply button or at once
 * when that button is hidden. Callers then read DeviceManager, which builds and caches a composite
 * manager and saves the choice. One port provider and one semaphore provider, owned by this
 * control, are handed to every channel and disposed with the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Devices;
using Devices.Rs485;
using Devices.Tkam;
using Devices.Tkls;
using Devices.Tkls.Rs485;
using NLog;
using USPConf.Helpers;
using USPConf.Properties;
namespace USPConf.Controls
{
  internal class SerialPortSettingsControl : ResisableXtraUserControl, IDeviceSession, IDisposable
  {
    /// <summary>
    /// Settings the cached deviceManager was built from; DeviceManager compares fresh selections
    /// against this to decide whether to rebuild.
    /// </summary>
    private SerialPortSettings currentSettings;

    private IDeviceManager deviceManager;

    private IContainer components = null;

    private NoCustomizationLayoutControl layoutControl;

    private LookUpEdit lookUpEditConnectionSpeed;

    private LookUpEdit lookUpEditPort;

    private LayoutControlItem layoutControlItemPort;

    private LayoutControlItem layoutControlItemConnectionSpeed;

    private LookUpEdit lookUpEditProtocol;

    private LayoutControlItem layoutControlItemProtocol;

    private LayoutControlGroup layoutControlGroupRoot;

    private SimpleButton buttonApply;

    private LayoutControlItem layoutControlItemApply;

    private LayoutControlGroup layoutControlGroupConnectionSettings;

    private readonly ILogger logger = AppServices.CreateLogger("SerialPortSettingsControl");

    /// <summary>
    /// Shared by every channel this control creates, including channels of later rebuilds, and
    /// disposed only in Dispose.
    /// </summary>
    private readonly PortSemaphoreProvider semaphoreProvider = new PortSemaphoreProvider();

    private readonly PortProvider portProvider = new PortProvider();

    public override Size MinSize => layoutControl.Root.MinSize;

    /// <summary>
    /// Height stays at the minimum layout height; the width entry is 0.
    /// </summary>
    public override Size MaxSize => new Size(0, MinSize.Height);

    [DefaultValue(true)]
    public bool ApplyVisible
    {
      get
      {
        return LayoutVisibilityConvertor.ToBoolean(layoutControlItemApply.Visibility);
      }
      set
      {
        layoutControlItemApply.Visibility = LayoutVisibilityConvertor.FromBoolean(value);
        // Showing or hiding the Apply row changes the layout's minimum size, so a size change is
        // raised.
        OnXtraSizeChanged();
      }
    }

    public bool SuppressChanges { get; set; }

    public SerialPortSettings Configuration => currentSettings;

    [DefaultValue(false)]
    public bool EnableDiagnostics { get; set; }

    /// <summary>
    /// Builds lazily from the current editor values, so reading it after a change is what applies
    /// that change.
    /// </summary>
    public IDeviceManager DeviceManager
    {
      get
      {
        SerialPortSettings settings = GetSettings();
        // Unchanged selections reuse the existing manager, so repeated reads do not reopen ports.
        if (deviceManager != null && settings != null && settings.Equals(currentSettings))
        {
          return deviceManager;
        }
        // With no port selected, the cached manager is dropped while currentSettings keeps its old
        // value.
        if (settings == null)
        {
          deviceManager = null;
          return deviceManager;
        }
        // Closes all ports of the shared provider before the new channels are made.
        deviceManager = CreateDeviceManager(settings);
        currentSettings = settings;
        // The protocol is read from the editor again because SerialPortSettings holds only data
        // bits, parity and stop bits.
        SavableSerialPortConfiguration configuration = new SavableSerialPortConfiguration(currentSettings.PortName, currentSettings.BaudRate, (TklsModbusFormat)lookUpEditProtocol.EditValue);
        AppServices.ConnectionSettings.SaveConfiguration(configuration);
        return deviceManager;
      }
    }

    public event EventHandler SettingsChanged;

    public bool IsConnected { get; set; }

    public bool IsBusy { get; set; }

    /// <summary>
    /// Alias of SettingsChanged, so IDeviceSession subscribers get the same notifications.
    /// </summary>
    public event EventHandler StatusChanged
    {
      add => SettingsChanged += value;
      remove => SettingsChanged -= value;
    }

    public SerialPortSettingsControl()
    {
      InitializeComponent();
    }

    private IEnumerable<object> GetPortItems()
    {
      string[] ports = SerialPort.GetPortNames();
      logger.Debug("COM-ports names: " + string.Join(", ", ports));
      // Distinct drops repeated names; each item uses the port name as both display text and
      // value.
      return ports.Distinct().Select(name => (object)new DisplayValuePair<string, string>(name, name));
    }

    private IEnumerable<object> GetConnectionSpeedItems()
    {
      // -1 is shown with the auto text, any other speed through the format resource.
      return GetConnectionSpeeds().Select(speed => new ValueDisplayPair<int, string>(speed, (speed != -1) ? string.Format(Resources.ValueFormatConnectionSpeed, speed) : Resources.SerialPortSettingsConnectionSpeedAuto));
    }

    private IEnumerable<int> GetConnectionSpeeds()
    {
      // -1 is the auto entry; CreateChannels treats any non-positive rate as a request to try
      // several rates.
      yield return -1;
      yield return 9600;
      yield return 19200;
      yield return 38400;
      yield return 57600;
      yield return 115200;
    }

    private IEnumerable<object> GetProtocolItems()
    {
      yield return new DisplayValuePair<string, TklsModbusFormat>("8N1", TklsModbusFormat.RTU8N1);
      yield return new DisplayValuePair<string, TklsModbusFormat>("8N2", TklsModbusFormat.RTU8N2);
      yield return new DisplayValuePair<string, TklsModbusFormat>("8O1", TklsModbusFormat.RTU8O1);
      yield return new DisplayValuePair<string, TklsModbusFormat>("8E1", TklsModbusFormat.RTU8E1);
    }

    private void SerialPortSettingsControl_Load(object sender, EventArgs e)
    {
      SettingsFormHelper.BindLookUpData(lookUpEditPort, GetPortItems().ToList());
      SettingsFormHelper.BindLookUpData(lookUpEditConnectionSpeed, GetConnectionSpeedItems().ToList());
      SettingsFormHelper.BindLookUpData(lookUpEditProtocol, GetProtocolItems().ToList());
      // Index 0 gives a default in each editor before the saved state, if any, overrides it.
      lookUpEditPort.ItemIndex = 0;
      lookUpEditConnectionSpeed.ItemIndex = 0;
      lookUpEditProtocol.ItemIndex = 0;
      SavableSerialPortConfiguration state = AppServices.ConnectionSettings.LoadConfiguration();
      if (state != null)
      {
        lookUpEditPort.EditValue = state.Port;
        lookUpEditConnectionSpeed.EditValue = state.Speed;
        lookUpEditProtocol.EditValue = state.Protocol;
        // A saved value that is not in the list leaves ItemIndex at -1; this falls back to the
        // first item, for example a saved port that is no longer present.
        if (lookUpEditPort.ItemIndex == -1)
        {
          lookUpEditPort.ItemIndex = 0;
        }
        if (lookUpEditConnectionSpeed.ItemIndex == -1)
        {
          lookUpEditConnectionSpeed.ItemIndex = 0;
        }
        if (lookUpEditProtocol.ItemIndex == -1)
        {
          lookUpEditProtocol.ItemIndex = 0;
        }
      }
      // Subscribed only after the saved state is applied, so loading raises no change. Without the
      // Apply button a change is applied at once unless SuppressChanges is set.
      lookUpEditPort.EditValueChanged += lookUpEdit_EditValueChanged;
      lookUpEditConnectionSpeed.EditValueChanged += lookUpEdit_EditValueChanged;
      lookUpEditProtocol.EditValueChanged += lookUpEdit_EditValueChanged;
      OnXtraSizeChanged();
    }

    private void lookUpEdit_EditValueChanged(object sender, EventArgs e)
    {
      if (!SuppressChanges && !ApplyVisible)
      {
        OnSettingsChanged();
      }
    }

    public void RefreshPorts()
    {
      // Port lists may be refreshed from a non-UI thread; the call is re-run on the control's
      // thread through Invoke.
      if (InvokeRequired)
      {
        Invoke(new Action(RefreshPorts));
        return;
      }
      List<object> ports = GetPortItems().ToList();
      lookUpEditPort.Properties.DataSource = ports;
      // One drop-down row per port, so the list shows all ports without scrolling.
      lookUpEditPort.Properties.DropDownRows = ports.Count;
      // With no ports there is nothing to apply.
      buttonApply.Enabled = ports.Count != 0;
    }

    private SerialPortSettings GetSettings()
    {
      // The casts expect the item values bound in Load: string port, int speed, TklsModbusFormat
      // protocol.
      string port = (string)lookUpEditPort.EditValue;
      int speed = (int)lookUpEditConnectionSpeed.EditValue;
      TklsModbusFormat protocol = (TklsModbusFormat)lookUpEditProtocol.EditValue;
      // No port selected yields null, which DeviceManager turns into a null manager.
      if (port == null)
      {
        return null;
      }
      return new SerialPortSettings(port, speed, GetDataBits(protocol), GetParity(protocol), GetStopBits(protocol), EnableDiagnostics);
    }

    private void lookUpEditPort_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      // Only the port editor button tagged "refresh" reloads the port list; other buttons such as
      // the drop-down are ignored here.
      if ("refresh" == (string)e.Button.Tag)
      {
        RefreshPorts();
      }
    }

    private void buttonApply_Click(object sender, EventArgs e)
    {
      OnSettingsChanged();
    }

    /// <summary>
    /// Every listed format uses 8 data bits; together with GetParity and GetStopBits, RTU8O1 gives
    /// 8 bits, odd parity, one stop bit, and RTU8N2 gives 8 bits, no parity, two stop bits.
    /// </summary>
    private int GetDataBits(TklsModbusFormat format)
    {
      switch (format)
      {
        case TklsModbusFormat.RTU8N1:
        case TklsModbusFormat.RTU8N2:
        case TklsModbusFormat.RTU8O1:
        case TklsModbusFormat.RTU8E1:
          return 8;
        default:
          throw new ArgumentOutOfRangeException("protocol", format, null);
      }
    }

    private Parity GetParity(TklsModbusFormat format)
    {
      switch (format)
      {
        case TklsModbusFormat.RTU8N1:
        case TklsModbusFormat.RTU8N2:
          return Parity.None;
        case TklsModbusFormat.RTU8O1:
          return Parity.Odd;
        case TklsModbusFormat.RTU8E1:
          return Parity.Even;
        default:
          throw new ArgumentOutOfRangeException("protocol", format, null);
      }
    }

    private StopBits GetStopBits(TklsModbusFormat format)
    {
      switch (format)
      {
        case TklsModbusFormat.RTU8N1:
        case TklsModbusFormat.RTU8O1:
        case TklsModbusFormat.RTU8E1:
          return StopBits.One;
        case TklsModbusFormat.RTU8N2:
          return StopBits.Two;
        default:
          throw new ArgumentOutOfRangeException("protocol", format, null);
      }
    }

    protected virtual void OnSettingsChanged()
    {
      this.SettingsChanged?.Invoke(this, EventArgs.Empty);
    }

    private IDeviceManager CreateDeviceManager(SerialPortSettings settings)
    {
      // Ports opened by the previous manager are released so the new channels can open the same
      // port.
      portProvider.CloseAllPorts();
      return CreateDeviceManager(settings, semaphoreProvider, portProvider);
    }

    private CommonDeviceManager CreateDeviceManager(SerialPortSettings settings, PortSemaphoreProvider semaphores, PortProvider ports)
    {
      AdvWireChannel[] wireChannels = CreateChannels(settings, semaphores, ports).ToArray();
      // Each channel gets its own TKLS manager and its own TKAM manager; with auto speed that is
      // five of each.
      CommonDeviceManager tklsManager = new CommonDeviceManager(AppServices.CreateLogger(ResourceKeys.DeviceManagerCommonKey), wireChannels.Select(channel => new WireTklsDeviceManager(AppServices.CreateLogger(ResourceKeys.DeviceManagerTklsKey), channel)).ToArray<IDeviceManager>());
      CommonDeviceManager tkamManager = new CommonDeviceManager(AppServices.CreateLogger(ResourceKeys.DeviceManagerCommonKey), wireChannels.Select<AdvWireChannel, WireTkamDeviceManager>(CreateTkamDeviceManager).ToArray<IDeviceManager>());
      // The outer manager combines the TKLS and TKAM groups into one IDeviceManager.
      return new CommonDeviceManager(AppServices.CreateLogger(ResourceKeys.DeviceManagerCommonKey), new IDeviceManager[] { tklsManager, tkamManager });
    }

    private static IEnumerable<AdvWireChannel> CreateChannels(SerialPortSettings state, PortSemaphoreProvider semaphores, PortProvider ports)
    {
      // A fixed rate gives one channel; otherwise five channels on the same port, tried in order
      // 19200, 9600, 38400, 57600, 115200.
      if (state.BaudRate > 0)
      {
        yield return new AdvWireChannel(ports, semaphores, state.PortName, state.BaudRate, state.DataBits, state.Parity, state.StopBits);
      }
      else
      {
        yield return new AdvWireChannel(ports, semaphores, state.PortName, 19200, state.DataBits, state.Parity, state.StopBits);
        yield return new AdvWireChannel(ports, semaphores, state.PortName, 9600, state.DataBits, state.Parity, state.StopBits);
        yield return new AdvWireChannel(ports, semaphores, state.PortName, 38400, state.DataBits, state.Parity, state.StopBits);
        yield return new AdvWireChannel(ports, semaphores, state.PortName, 57600, state.DataBits, state.Parity, state.StopBits);
        yield return new AdvWireChannel(ports, semaphores, state.PortName, 115200, state.DataBits, state.Parity, state.StopBits);
      }
    }

    protected override void Dispose(bool disposing)
    {
      // The providers are disposed on both the disposing and finalizer paths, unlike the designer
      // components.
      semaphoreProvider.Dispose();
      portProvider.Dispose();
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(SerialPortSettingsControl));
      EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
      SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
      SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
      SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
      SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
      layoutControl = new NoCustomizationLayoutControl();
      buttonApply = new SimpleButton();
      lookUpEditProtocol = new LookUpEdit();
      lookUpEditConnectionSpeed = new LookUpEdit();
      lookUpEditPort = new LookUpEdit();
      layoutControlGroupRoot = new LayoutControlGroup();
      layoutControlGroupConnectionSettings = new LayoutControlGroup();
      layoutControlItemApply = new LayoutControlItem();
      layoutControlItemProtocol = new LayoutControlItem();
      layoutControlItemConnectionSpeed = new LayoutControlItem();
      layoutControlItemPort = new LayoutControlItem();
      ((ISupportInitialize)layoutControl).BeginInit();
      layoutControl.SuspendLayout();
      ((ISupportInitialize)lookUpEditProtocol.Properties).BeginInit();
      ((ISupportInitialize)lookUpEditConnectionSpeed.Properties).BeginInit();
      ((ISupportInitialize)lookUpEditPort.Properties).BeginInit();
      ((ISupportInitialize)layoutControlGroupRoot).BeginInit();
      ((ISupportInitialize)layoutControlGroupConnectionSettings).BeginInit();
      ((ISupportInitialize)layoutControlItemApply).BeginInit();
      ((ISupportInitialize)layoutControlItemProtocol).BeginInit();
      ((ISupportInitialize)layoutControlItemConnectionSpeed).BeginInit();
      ((ISupportInitialize)layoutControlItemPort).BeginInit();
      SuspendLayout();
      layoutControl.Controls.Add(buttonApply);
      layoutControl.Controls.Add(lookUpEditProtocol);
      layoutControl.Controls.Add(lookUpEditConnectionSpeed);
      layoutControl.Controls.Add(lookUpEditPort);
      resources.ApplyResources(layoutControl, "layoutControl");
      layoutControl.Name = "layoutControl";
      layoutControl.Root = layoutControlGroupRoot;
      resources.ApplyResources(buttonApply, "button_Apply");
      buttonApply.Name = "button_Apply";
      buttonApply.StyleController = layoutControl;
      buttonApply.Click += new EventHandler(buttonApply_Click);
      resources.ApplyResources(lookUpEditProtocol, "lookUpEdit_Protocol");
      lookUpEditProtocol.Name = "lookUpEdit_Protocol";
      lookUpEditProtocol.Properties.Appearance.Options.UseTextOptions = true;
      lookUpEditProtocol.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
      lookUpEditProtocol.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_Protocol.Properties.Buttons"))
      });
      lookUpEditProtocol.StyleController = layoutControl;
      resources.ApplyResources(lookUpEditConnectionSpeed, "lookUpEdit_ConnectionSpeed");
      lookUpEditConnectionSpeed.Name = "lookUpEdit_ConnectionSpeed";
      lookUpEditConnectionSpeed.Properties.Appearance.Options.UseTextOptions = true;
      lookUpEditConnectionSpeed.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
      lookUpEditConnectionSpeed.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_ConnectionSpeed.Properties.Buttons"))
      });
      lookUpEditConnectionSpeed.StyleController = layoutControl;
      resources.ApplyResources(lookUpEditPort, "lookUpEdit_Port");
      lookUpEditPort.Name = "lookUpEdit_Port";
      lookUpEditPort.Properties.Appearance.Options.UseTextOptions = true;
      lookUpEditPort.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
      resources.ApplyResources(editorButtonImageOptions1, "editorButtonImageOptions1");
      editorButtonImageOptions1.SvgImageSize = new Size(14, 14);
      lookUpEditPort.Properties.Buttons.AddRange(new EditorButton[2]
      {
        new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_Port.Properties.Buttons")),
        new EditorButton((ButtonPredefines)resources.GetObject("lookUpEdit_Port.Properties.Buttons1"), resources.GetString("lookUpEdit_Port.Properties.Buttons2"), (int)resources.GetObject("lookUpEdit_Port.Properties.Buttons3"), (bool)resources.GetObject("lookUpEdit_Port.Properties.Buttons4"), (bool)resources.GetObject("lookUpEdit_Port.Properties.Buttons5"), (bool)resources.GetObject("lookUpEdit_Port.Properties.Buttons6"), editorButtonImageOptions1, new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("lookUpEdit_Port.Properties.Buttons7"), resources.GetString("lookUpEdit_Port.Properties.Buttons8"), (SuperToolTip)resources.GetObject("lookUpEdit_Port.Properties.Buttons9"), (ToolTipAnchor)resources.GetObject("lookUpEdit_Port.Properties.Buttons10"))
      });
      lookUpEditPort.Properties.NullText = resources.GetString("lookUpEdit_Port.Properties.NullText");
      lookUpEditPort.StyleController = layoutControl;
      lookUpEditPort.ButtonClick += new ButtonPressedEventHandler(lookUpEditPort_ButtonClick);
      layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
      layoutControlGroupRoot.GroupBordersVisible = false;
      layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[1]
      {
        layoutControlGroupConnectionSettings
      });
      layoutControlGroupRoot.Name = "Root";
      layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      layoutControlGroupRoot.Size = new Size(266, 197);
      layoutControlGroupRoot.TextVisible = false;
      layoutControlGroupConnectionSettings.Items.AddRange(new BaseLayoutItem[4]
      {
        layoutControlItemApply,
        layoutControlItemProtocol,
        layoutControlItemConnectionSpeed,
        layoutControlItemPort
      });
      layoutControlGroupConnectionSettings.Location = new Point(0, 0);
      layoutControlGroupConnectionSettings.Name = "layoutControlGroup_ConnectionSettings";
      layoutControlGroupConnectionSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
      layoutControlGroupConnectionSettings.Size = new Size(266, 197);
      layoutControlGroupConnectionSettings.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      resources.ApplyResources(layoutControlGroupConnectionSettings, "layoutControlGroup_ConnectionSettings");
      layoutControlItemApply.Control = buttonApply;
      resources.ApplyResources(layoutControlItemApply, "layoutControlItem_Apply");
      layoutControlItemApply.Location = new Point(0, 78);
      layoutControlItemApply.Name = "layoutControlItem_Apply";
      layoutControlItemApply.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 2);
      layoutControlItemApply.Size = new Size(252, 86);
      layoutControlItemApply.TextSize = new Size(0, 0);
      layoutControlItemApply.TextVisible = false;
      layoutControlItemProtocol.Control = lookUpEditProtocol;
      layoutControlItemProtocol.Location = new Point(0, 52);
      layoutControlItemProtocol.Name = "layoutControlItem_Protocol";
      layoutControlItemProtocol.Size = new Size(252, 26);
      resources.ApplyResources(layoutControlItemProtocol, "layoutControlItem_Protocol");
      layoutControlItemProtocol.TextSize = new Size(87, 16);
      layoutControlItemConnectionSpeed.Control = lookUpEditConnectionSpeed;
      layoutControlItemConnectionSpeed.Location = new Point(0, 26);
      layoutControlItemConnectionSpeed.Name = "layoutControlItem_ConnectionSpeed";
      layoutControlItemConnectionSpeed.Size = new Size(252, 26);
      resources.ApplyResources(layoutControlItemConnectionSpeed, "layoutControlItem_ConnectionSpeed");
      layoutControlItemConnectionSpeed.TextSize = new Size(87, 16);
      layoutControlItemPort.Control = lookUpEditPort;
      layoutControlItemPort.Location = new Point(0, 0);
      layoutControlItemPort.Name = "layoutControlItem_Port";
      layoutControlItemPort.Size = new Size(252, 26);
      resources.ApplyResources(layoutControlItemPort, "layoutControlItem_Port");
      layoutControlItemPort.TextSize = new Size(87, 16);
      Controls.Add(layoutControl);
      Name = "SerialPortSettingsControl";
      resources.ApplyResources(this, "$this");
      Load += new EventHandler(SerialPortSettingsControl_Load);
      ((ISupportInitialize)layoutControl).EndInit();
      layoutControl.ResumeLayout(false);
      ((ISupportInitialize)lookUpEditProtocol.Properties).EndInit();
      ((ISupportInitialize)lookUpEditConnectionSpeed.Properties).EndInit();
      ((ISupportInitialize)lookUpEditPort.Properties).EndInit();
      ((ISupportInitialize)layoutControlGroupRoot).EndInit();
      ((ISupportInitialize)layoutControlGroupConnectionSettings).EndInit();
      ((ISupportInitialize)layoutControlItemApply).EndInit();
      ((ISupportInitialize)layoutControlItemProtocol).EndInit();
      ((ISupportInitialize)layoutControlItemConnectionSpeed).EndInit();
      ((ISupportInitialize)layoutControlItemPort).EndInit();
      ResumeLayout(false);
    }

    /// <summary>
    /// Each TKAM manager receives the EnableDiagnostics value in effect when the manager is built.
    /// </summary>
    private WireTkamDeviceManager CreateTkamDeviceManager(AdvWireChannel wireChannel)
    {
      return new WireTkamDeviceManager(AppServices.CreateLogger(ResourceKeys.DeviceManagerTkamKey), wireChannel, EnableDiagnostics);
    }
  }
}
