// Stands in for the sensor library's device objects: one link to one simulated sensor.
using System;
using System.Threading.Tasks;
using Devices.Exceptions;

namespace Devices.Simulation
{
    /// <summary>
    /// A simulated sensor as reached over one link. An RS-485 link (direct or through the server)
    /// is bound to the address and speed the sensor was found at: once the sensor moves to another
    /// address or speed it no longer answers there.
    /// </summary>
    internal abstract class SimDevice : IDevice
    {
        private const int LatencyMs = 30;
        private readonly byte address;
        private readonly int speed;
        private bool disposed;

        protected SimDevice(SimSensor sensor, DeviceConnectionType connectionType, string link)
        {
            Sensor = sensor;
            ConnectionType = connectionType;
            Link = link;
            address = sensor.Address;
            speed = sensor.Speed;
        }

        internal SimSensor Sensor { get; }

        protected string Link { get; }

        public string Name => Sensor.Name;

        public int SerialNumber => Sensor.Serial;

        public string DeviceType => Sensor.Type;

        public DeviceConnectionType ConnectionType { get; }

        public FirmwareVersion FirmwareVersion => Sensor.Firmware;

        public string Info => ConnectionType == DeviceConnectionType.Usb
            ? $"{Link}"
            : $"{Link} #{address}, {speed}";

        public bool IsConnected => !disposed && Answers;

        private bool Answers => ConnectionType == DeviceConnectionType.Usb || (Sensor.Address == address && Sensor.Speed == speed);

        /// <summary>Waits for the exchange and fails as a silent sensor would.</summary>
        protected async Task ExchangeAsync()
        {
            if (disposed)
                throw new ObjectDisposedException(Name);
            await Task.Delay(LatencyMs);
            if (!Answers)
            {
                if (ConnectionType == DeviceConnectionType.Internet)
                    throw new CommandTimeoutInternetResponseException($"{Name}: no answer at address {address}, {speed}");
                throw new NoResponseException($"{Name}: no answer at address {address}, {speed}");
            }
        }

        public async Task<bool> TryRefreshFirmwareVersion()
        {
            try
            {
                await ExchangeAsync();
                return true;
            }
            catch (TkSensorsException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            disposed = true;
        }

        public override string ToString() => Name;
    }
}
