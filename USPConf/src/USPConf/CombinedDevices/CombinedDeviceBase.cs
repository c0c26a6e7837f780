/*
 * Abstract base for a device known under one name across several connection kinds. Subclasses
 * report the per-connection flags, and IsEmpty is built from them.
 */
using System;
using System.Threading.Tasks;
using Devices;

namespace USPConf.CombinedDevices
{
  public abstract class CombinedDeviceBase : ICombinedDevice, IDevice, IDisposable
  {
    /// <summary>
    /// True only when none of the USB, RS-485, Bluetooth, NFC and Internet flags is set.
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        if (this.IsUsb || this.IsRs485 || (this.IsBluetooth || this.IsNfc))
          return false;
        return !this.IsInternet;
      }
    }

    public abstract string Name { get; }

    public abstract int SerialNumber { get; }

    public abstract string DeviceType { get; }

    public abstract DeviceConnectionType ConnectionType { get; }

    public abstract FirmwareVersion FirmwareVersion { get; }

    public abstract string Info { get; }

    public abstract bool IsConnected { get; }

    public abstract bool IsUsb { get; }

    public abstract bool IsRs485 { get; }

    public abstract bool IsBluetooth { get; }

    public abstract bool IsNfc { get; }

    public abstract bool IsInternet { get; }

    /// <summary>
    /// Does nothing; no underlying per-connection device is released here.
    /// </summary>
    public void Dispose()
    {
    }

    public abstract void UpdateState();

    public abstract Task<bool> TryRefreshFirmwareVersion();
  }
}
