// Stands in for the sensor library's TKAR (radio receiver) API (Devices.Tkar): settings, the
// device contract, the simulated TKAR link and the USB manager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devices.Simulation;
using Devices.Tkam;
using Devices.Tkls;
using Devices.Tkls.Internal;
using NLog;

namespace Devices.Tkar
{
    public enum TkarModbusFormat
    {
        N8N1,
        N8N2,
        N8O1,
        N8E1
    }

    /// <summary>Facts of the TKAR firmware line.</summary>
    public static class TkarDevice
    {
        /// <summary>From this version a sensor may take several consecutive addresses.</summary>
        public static readonly Version MultiAddressVersion = new Version(2, 0);
    }

    /// <summary>RS-485 side of the receiver.</summary>
    public class Rs485Settings
    {
        public int Speed { get; set; }

        public TkarModbusFormat Format { get; set; }
    }

    /// <summary>A wireless sensor the receiver presents on its RS-485 line.</summary>
    public class AssignedDeviceInfo
    {
        public byte? Address { get; set; }

        public int? AddressesCount { get; set; }

        public int SerialNumber { get; set; }

        public string PinCode { get; set; }

        public AssignedDeviceInfo(byte address, int addressesCount, int serialNumber, string pinCode)
        {
            Address = address;
            AddressesCount = addressesCount;
            SerialNumber = serialNumber;
            PinCode = pinCode;
        }
    }

    public interface ITkarDevice : IDevice, IResettablePasswordDevice
    {
        Task<byte> ReadAddress();

        Task<Rs485Settings> ReadRs485Settings();

        Task<List<AssignedDeviceInfo>> ReadSensors();

        Task<List<int>> ReadFoundSensors();

        /// <summary>Logs in for the writes; throws UnauthorizedAccessException on a wrong password.</summary>
        Task EnterPassword(string password);

        Task Write(Rs485Settings settings);

        Task Write(byte address);

        Task<List<AssignedDeviceInfo>> Write(List<AssignedDeviceInfo> devices);

        Task WritePassword(string oldPassword, string newPassword);
    }

    /// <summary>
    /// A simulated receiver. Reads need no password; writes need EnterPassword first on this link
    /// and throw UnauthorizedAccessException otherwise.
    /// </summary>
    internal class SimTkarDevice : SimDevice, ITkarDevice, IUpdatableFwDevice, IResettablePasswordDevice
    {
        private bool loggedIn;

        public SimTkarDevice(SimSensor sensor, DeviceConnectionType connectionType, string link) : base(sensor, connectionType, link)
        {
        }

        private void CheckLoggedIn()
        {
            if (!loggedIn)
                throw new UnauthorizedAccessException("Password required");
        }

        public async Task<byte> ReadAddress()
        {
            await ExchangeAsync();
            return Sensor.Address;
        }

        public async Task<Rs485Settings> ReadRs485Settings()
        {
            await ExchangeAsync();
            return Sensor.ReadRs485Settings();
        }

        public async Task<List<AssignedDeviceInfo>> ReadSensors()
        {
            await ExchangeAsync();
            return Sensor.ReadAssigned();
        }

        public async Task<List<int>> ReadFoundSensors()
        {
            await ExchangeAsync();
            return Sensor.ReadFoundSensors();
        }

        public async Task EnterPassword(string password)
        {
            await ExchangeAsync();
            loggedIn = Sensor.CheckPassword(password);
            if (!loggedIn)
                throw new UnauthorizedAccessException("Incorrect password");
        }

        public async Task Write(Rs485Settings settings)
        {
            if (settings == null)
                throw new ArgumentNullException(nameof(settings));
            await ExchangeAsync();
            CheckLoggedIn();
            Sensor.WriteRs485Settings(settings);
        }

        public async Task Write(byte address)
        {
            await ExchangeAsync();
            CheckLoggedIn();
            Sensor.WriteAddress(address);
        }

        public async Task<List<AssignedDeviceInfo>> Write(List<AssignedDeviceInfo> devices)
        {
            if (devices == null)
                throw new ArgumentNullException(nameof(devices));
            await ExchangeAsync();
            CheckLoggedIn();
            return Sensor.WriteAssigned(devices);
        }

        public async Task WritePassword(string oldPassword, string newPassword)
        {
            await ExchangeAsync();
            if (!Sensor.CheckPassword(oldPassword))
                throw new UnauthorizedAccessException("Incorrect password");
            if (string.IsNullOrEmpty(newPassword))
                throw new ArgumentException("Empty password", nameof(newPassword));
            Sensor.WritePassword(newPassword);
        }

        public async Task UpdateFirmwareAsync(ILogger logger, byte[] version, byte[] content, CancellationToken cancellationToken, IProgress<FwUpdatingProgress> progress)
        {
            await ExchangeAsync();
            logger?.Info("{0}: firmware update, {1} bytes", Name, content?.Length ?? 0);
            await Sensor.UpdateFirmwareAsync(version, content, cancellationToken, progress);
        }

        public async Task<byte[]> GetHashToResetPasswordAsync()
        {
            await ExchangeAsync();
            return Sensor.GetHashToResetPassword();
        }

        public async Task<InternalResult> ResetPasswordAsync(byte[] hash)
        {
            await ExchangeAsync();
            return Sensor.ResetPassword(hash);
        }
    }

    /// <summary>Finds the sensors plugged in over USB (the receivers and any other "usb" sensor).</summary>
    public class WireTkarDeviceManager : DeviceManagerBase
    {
        public WireTkarDeviceManager(ILogger logger) : base(logger)
        {
        }

        public override int FindingDevicesProgressMax => SensorStore.OnConnection("usb").Count();

        public override IEnumerable<IDevice> GetDevices(IProgress<int> progress)
        {
            var found = new List<IDevice>();
            foreach (var sensor in SensorStore.OnConnection("usb"))
            {
                Logger?.Info("USB: {0}", sensor.Name);
                if (sensor.Type == "TKAR")
                    found.Add(new SimTkarDevice(sensor, DeviceConnectionType.Usb, "USB"));
                else if (sensor.Type == "TKAM")
                    found.Add(new SimTkamDevice(sensor, DeviceConnectionType.Usb, "USB"));
                else if (sensor.IsTkls)
                    found.Add(new SimTklsDevice(sensor, DeviceConnectionType.Usb, "USB"));
                progress?.Report(found.Count);
            }
            return found;
        }
    }
}
