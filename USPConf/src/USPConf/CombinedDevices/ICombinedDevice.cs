/*
 * A disposable device with separate flags for USB, RS-485, Bluetooth, NFC and internet links, plus
 * a flag saying whether it is empty.
 */
using System;
using Devices;

namespace USPConf.CombinedDevices
{
    public interface ICombinedDevice : IDevice, IDisposable
    {
        bool IsUsb { get; }

        bool IsRs485 { get; }

        bool IsBluetooth { get; }

        bool IsNfc { get; }

        bool IsInternet { get; }

        bool IsEmpty { get; }
    }
}
