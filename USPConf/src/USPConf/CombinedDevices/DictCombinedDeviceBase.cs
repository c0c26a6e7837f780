/*
 * Resolves one logical device by name from a dictionary keyed first by connection type and then by
 * device name. Connections are scanned in a fixed preference order. The first match becomes
 * PriorityDevice when the object is built and again on each UpdateState. Most properties forward
 * to that device, while IsConnected looks at every connection. The caller's dictionary reference
 * is stored, so later changes to it affect the Is* flags and the next UpdateState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Devices;

namespace USPConf.CombinedDevices
{
  public abstract class DictCombinedDeviceBase<TDevice> : CombinedDeviceBase where TDevice : IDevice
  {
    /// <summary>
    /// All five connection types must be keys here, or the indexers below throw
    /// KeyNotFoundException.
    /// </summary>
    private readonly IDictionary<DeviceConnectionType, IDictionary<string, IDevice>> _devices;
    private readonly string _deviceName;
    /// <summary>
    /// Not readonly; UpdateState replaces it.
    /// </summary>
    protected TDevice PriorityDevice;
    /// <summary>
    /// Earlier entries win: a device listed under both Bluetooth and Internet resolves to the
    /// Bluetooth one.
    /// </summary>
    private static readonly DeviceConnectionType[] ConnectionTypePriority = new DeviceConnectionType[5]
    {
      DeviceConnectionType.Usb,
      DeviceConnectionType.Rs485,
      DeviceConnectionType.Bluetooth,
      DeviceConnectionType.Nfc,
      DeviceConnectionType.Internet
    };

    public override string Name
    {
      get
      {
        return this._deviceName;
      }
    }

    public override int SerialNumber
    {
      get
      {
        return this.PriorityDevice.SerialNumber;
      }
    }

    public override string DeviceType
    {
      get
      {
        return this.PriorityDevice.DeviceType;
      }
    }

    public override DeviceConnectionType ConnectionType
    {
      get
      {
        return this.PriorityDevice.ConnectionType;
      }
    }

    public override FirmwareVersion FirmwareVersion
    {
      get
      {
        return this.PriorityDevice.FirmwareVersion;
      }
    }

    public override string Info
    {
      get
      {
        return this.PriorityDevice.Info;
      }
    }

    public override bool IsConnected
    {
      get
      {
        // True if any connection's device is connected. For example, USB disconnected but
        // Bluetooth connected gives true, while the other properties still read from the USB
        // device.
        return this.EnumerateDevices().Any<TDevice>((Func<TDevice, bool>)(d => d.IsConnected));
      }
    }

    public override bool IsUsb
    {
      get
      {
        return this._devices[DeviceConnectionType.Usb].ContainsKey(this._deviceName);
      }
    }

    public override bool IsRs485
    {
      get
      {
        return this._devices[DeviceConnectionType.Rs485].ContainsKey(this._deviceName);
      }
    }

    public override bool IsBluetooth
    {
      get
      {
        return this._devices[DeviceConnectionType.Bluetooth].ContainsKey(this._deviceName);
      }
    }

    public override bool IsNfc
    {
      get
      {
        return this._devices[DeviceConnectionType.Nfc].ContainsKey(this._deviceName);
      }
    }

    public override bool IsInternet
    {
      get
      {
        return this._devices[DeviceConnectionType.Internet].ContainsKey(this._deviceName);
      }
    }

    protected DictCombinedDeviceBase(string deviceName, IDictionary<DeviceConnectionType, IDictionary<string, IDevice>> devices)
    {
      if (deviceName == null)
        throw new ArgumentNullException(nameof (deviceName));
      if (devices == null)
        throw new ArgumentNullException(nameof (devices));
      this._deviceName = deviceName;
      this._devices = devices;
      // Throws InvalidOperationException if the name is found under no connection, so construction
      // fails.
      this.PriorityDevice = this.GetPriorityDevice();
    }

    public override void UpdateState()
    {
      // If the name has vanished from every connection, this throws before the assignment, so the
      // previous PriorityDevice is kept.
      this.PriorityDevice = this.GetPriorityDevice();
    }

    public override Task<bool> TryRefreshFirmwareVersion()
    {
      return this.PriorityDevice.TryRefreshFirmwareVersion();
    }

    private TDevice GetPriorityDevice()
    {
      TDevice device = this.EnumerateDevices().FirstOrDefault<TDevice>();
      // The object cast lets the null test compile for an unconstrained generic TDevice.
      if ((object)device == null)
        throw new InvalidOperationException("Incorrect object state");
      return device;
    }

    /// <summary>
    /// The iterator is lazy, so dictionary lookups and casts run only as the result is enumerated.
    /// </summary>
    private IEnumerable<TDevice> EnumerateDevices()
    {
      foreach (DeviceConnectionType key in DictCombinedDeviceBase<TDevice>.ConnectionTypePriority)
      {
        IDevice device;
        // The cast throws InvalidCastException if the stored device is not a TDevice.
        if (this._devices[key].TryGetValue(this._deviceName, out device))
          yield return (TDevice) device;
      }
    }
  }
}
