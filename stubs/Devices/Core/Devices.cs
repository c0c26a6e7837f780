// Stands in for the sensor library's common device API (namespace Devices): connection kinds,
// firmware versions, device and manager contracts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using NLog;

namespace Devices
{
    /// <summary>Link kinds a device is reached over.</summary>
    [Flags]
    public enum DeviceConnectionType
    {
        None = 0,
        Rs485 = 1,
        Usb = 2,
        Bluetooth = 4,
        BluetoothBle = 8,
        Nfc = 16,
        Internet = 32,
        Udp = 64,
        Serial = 128,
        Custom = 256,
        Any = Rs485 | Usb | Bluetooth | BluetoothBle | Nfc | Internet | Udp | Serial | Custom
    }

    /// <summary>
    /// Firmware version as the sensor reports it: "PREFIX-major.minor", e.g. "TKLS-1.35"; text after
    /// ';' or a space is kept only in ToString. A "BOOT" mark means the bootloader answers.
    /// </summary>
    public class FirmwareVersion
    {
        private readonly string text;

        public string Prefix { get; }

        public Version Version { get; }

        private readonly bool isBoot;

        public bool IsBoot() => isBoot;

        public FirmwareVersion(string prefix, Version version, bool isBoot, string text)
        {
            Prefix = prefix;
            Version = version;
            this.isBoot = isBoot;
            this.text = text;
        }

        public static FirmwareVersion Parse(string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            var text = value.Trim('\0', ' ');
            var main = text.Split(';', ' ')[0];
            var dash = main.LastIndexOf('-');
            if (dash <= 0 || !Version.TryParse(main.Substring(dash + 1), out var version))
                throw new FormatException("Incorrect firmware version: " + value);
            var prefix = main.Substring(0, dash);
            var isBoot = text.IndexOf("BOOT", StringComparison.OrdinalIgnoreCase) >= 0;
            return new FirmwareVersion(prefix, version, isBoot, text);
        }

        public override string ToString() => text;
    }

    /// <summary>A sensor reached over one link.</summary>
    public interface IDevice : IDisposable
    {
        string Name { get; }

        int SerialNumber { get; }

        string DeviceType { get; }

        DeviceConnectionType ConnectionType { get; }

        FirmwareVersion FirmwareVersion { get; }

        string Info { get; }

        bool IsConnected { get; }

        Task<bool> TryRefreshFirmwareVersion();
    }

    /// <summary>A device whose firmware can be replaced.</summary>
    public interface IUpdatableFwDevice
    {
        Task UpdateFirmwareAsync(ILogger logger, byte[] version, byte[] content, CancellationToken cancellationToken, IProgress<Tkls.FwUpdatingProgress> progress);
    }

    /// <summary>A device whose password can be reset with a hash it hands out.</summary>
    public interface IResettablePasswordDevice
    {
        Task<byte[]> GetHashToResetPasswordAsync();

        Task<Tkls.Internal.InternalResult> ResetPasswordAsync(byte[] hash);
    }

    /// <summary>Finds devices on some link.</summary>
    public interface IDeviceManager
    {
        int FindingDevicesProgressMax { get; }

        IEnumerable<IDevice> GetDevices(IProgress<int> progress);

        Task<List<IDevice>> GetDevicesAsync();
    }

    public abstract class DeviceManagerBase : IDeviceManager
    {
        protected ILogger Logger { get; }

        protected DeviceManagerBase(ILogger logger)
        {
            Logger = logger;
        }

        public abstract int FindingDevicesProgressMax { get; }

        public abstract IEnumerable<IDevice> GetDevices(IProgress<int> progress);

        public virtual Task<List<IDevice>> GetDevicesAsync()
        {
            return Task.Run(() => GetDevices(null).ToList());
        }
    }

    /// <summary>
    /// Runs several managers one after another; progress runs over the sum of their maxima.
    /// </summary>
    public class CommonDeviceManager : DeviceManagerBase
    {
        private readonly IDeviceManager[] managers;

        public CommonDeviceManager(ILogger logger, IDeviceManager[] managers) : base(logger)
        {
            this.managers = managers ?? throw new ArgumentNullException(nameof(managers));
        }

        public override int FindingDevicesProgressMax => managers.Sum(m => Math.Max(0, m.FindingDevicesProgressMax));

        public override IEnumerable<IDevice> GetDevices(IProgress<int> progress)
        {
            var offset = 0;
            foreach (var manager in managers)
            {
                var start = offset;
                var inner = progress == null ? null : new OffsetProgress(progress, start);
                foreach (var device in manager.GetDevices(inner))
                    yield return device;
                offset += Math.Max(0, manager.FindingDevicesProgressMax);
                progress?.Report(offset);
            }
        }

        /// <summary>
        /// Devices as they are found; the search runs on subscription and the sequence completes
        /// when every manager has been asked.
        /// </summary>
        public IObservable<IDevice> GetDevicesObservable(IProgress<int> progress)
        {
            return Observable.Create<IDevice>(observer =>
            {
                try
                {
                    foreach (var device in GetDevices(progress))
                    {
                        Logger?.Info("Found {0}", device.Name);
                        observer.OnNext(device);
                    }
                    observer.OnCompleted();
                }
                catch (Exception ex)
                {
                    observer.OnError(ex);
                }
                return () => { };
            });
        }

        private sealed class OffsetProgress : IProgress<int>
        {
            private readonly IProgress<int> target;
            private readonly int offset;

            public OffsetProgress(IProgress<int> target, int offset)
            {
                this.target = target;
                this.offset = offset;
            }

            public void Report(int value) => target.Report(offset + value);
        }
    }
}
