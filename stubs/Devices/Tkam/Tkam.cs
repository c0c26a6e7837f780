// Stands in for the sensor library's TKAM (tilt sensor) API (Devices.Tkam): parameters, the device
// contract, the simulated TKAM link and its RS-485 manager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devices.Rs485;
using Devices.Simulation;
using Devices.Tkls;
using NLog;

namespace Devices.Tkam
{
    public enum TkamParamCode
    {
        Angle,
        Angle1Delta,
        Angle2Delta,
        Roll,
        Pitch,
        TemperatureShortForm,
        Vibration,
        Status,
        Signal,
        BatteryPercent
    }

    public enum TkamOutputMode
    {
        NotUse,
        Angle,
        Roll,
        Pitch,
        Temperature,
        Vibration,
        Hysteresis1,
        Hysteresis2,
        OutOfRange,
        Blade,
        Dipper
    }

    public enum TkamModbusFormat
    {
        Format8N1,
        Format8N2,
        Format8O1,
        Format8E1
    }

    public enum TkamOutProtocol
    {
        Lls,
        Aghip
    }

    public enum TkamAutographFormat
    {
        AngleTemperatureVibration,
        AngleRollPitch
    }

    public enum TkamDeviceType
    {
        NotDefined,
        Wit
    }

    /// <summary>How one discrete output of a TKAM works.</summary>
    public class TkamOutputConfiguration
    {
        public TkamOutputMode Mode { get; set; }

        public bool ActiveLevel { get; set; }
    }

    /// <summary>Outputs and analog scale of a TKAM.</summary>
    public class TkamConfiguration
    {
        public TkamOutputConfiguration Output1Configuration { get; set; } = new TkamOutputConfiguration();

        public TkamOutputConfiguration Output2Configuration { get; set; } = new TkamOutputConfiguration();

        public short Output1Hi { get; set; } = 30;

        public short Output1Lo { get; set; } = -30;

        public short Output2Hi { get; set; } = 30;

        public short Output2Lo { get; set; } = -30;

        public ushort Output1Delay1 { get; set; }

        public ushort Output1Delay2 { get; set; }

        public ushort Output2Delay1 { get; set; }

        public ushort Output2Delay2 { get; set; }

        public decimal VoltageAt0 { get; set; } = 0.5m;

        public decimal VoltageAt180 { get; set; } = 4.5m;

        public bool IsMaster { get; set; } = true;

        public TkamAutographFormat AutographFormat { get; set; }

        internal TkamConfiguration Clone()
        {
            var copy = (TkamConfiguration)MemberwiseClone();
            copy.Output1Configuration = new TkamOutputConfiguration { Mode = Output1Configuration.Mode, ActiveLevel = Output1Configuration.ActiveLevel };
            copy.Output2Configuration = new TkamOutputConfiguration { Mode = Output2Configuration.Mode, ActiveLevel = Output2Configuration.ActiveLevel };
            return copy;
        }
    }

    /// <summary>RS-485 link settings of a TKAM.</summary>
    public class TkamConnectionConfig
    {
        public int Speed { get; set; }

        public TkamModbusFormat Format { get; set; }

        public TkamOutProtocol Protocol { get; set; }

        internal TkamConnectionConfig Clone() => (TkamConnectionConfig)MemberwiseClone();
    }

    /// <summary>Measured angles, in degrees.</summary>
    public class TkamAngles
    {
        public int Roll { get; set; }

        public int Pitch { get; set; }

        public int Delta1 { get; set; }

        public int Delta2 { get; set; }
    }

    /// <summary>What a TKAM answers: its settings, or its measured values.</summary>
    public class ReadableTkamParams
    {
        public byte Address { get; set; }

        public TkamConfiguration Configuration { get; set; }

        public TkamConnectionConfig ConnectionConfig { get; set; }

        public TkamAngles Angles { get; set; }

        public decimal Angle { get; set; }

        public int Temperature { get; set; }

        public int Vibration { get; set; }

        public int Status { get; set; }
    }

    /// <summary>Settings to write to a TKAM; parts left null are not written.</summary>
    public class WritableTkamParams
    {
        public byte? Address { get; set; }

        public TkamConfiguration Configuration { get; set; }

        public TkamConnectionConfig ConnectionConfig { get; set; }
    }

    public interface ITkamDevice : IDevice
    {
        /// <summary>With no codes the settings are read, otherwise the measured values.</summary>
        Task<ReadableTkamParams> GetParamsAsync(params TkamParamCode[] paramCodes);

        Task SetParamsAsync(WritableTkamParams tkamParams);

        Task SetZeroAngle();
    }

    internal class SimTkamDevice : SimDevice, ITkamDevice, IUpdatableFwDevice
    {
        public SimTkamDevice(SimSensor sensor, DeviceConnectionType connectionType, string link) : base(sensor, connectionType, link)
        {
        }

        public async Task<ReadableTkamParams> GetParamsAsync(params TkamParamCode[] paramCodes)
        {
            await ExchangeAsync();
            return Sensor.ReadTkam(paramCodes);
        }

        public async Task SetParamsAsync(WritableTkamParams tkamParams)
        {
            if (tkamParams == null)
                throw new ArgumentNullException(nameof(tkamParams));
            await ExchangeAsync();
            Sensor.WriteTkam(tkamParams);
        }

        public async Task SetZeroAngle()
        {
            await ExchangeAsync();
            Sensor.SetZeroAngle();
        }

        public async Task UpdateFirmwareAsync(ILogger logger, byte[] version, byte[] content, CancellationToken cancellationToken, IProgress<FwUpdatingProgress> progress)
        {
            await ExchangeAsync();
            logger?.Info("{0}: firmware update, {1} bytes", Name, content?.Length ?? 0);
            await Sensor.UpdateFirmwareAsync(version, content, cancellationToken, progress);
        }
    }

    /// <summary>
    /// Finds the TKAM sensors on one RS-485 channel: at the default addresses only, or at every
    /// address when allAddresses is set.
    /// </summary>
    public class WireTkamDeviceManager : DeviceManagerBase
    {
        public static readonly IReadOnlyList<byte> TkamDefaultAddresses = new byte[] { 80, 81, 82, 83, 84, 85, 86, 87 };

        private readonly AdvWireChannel channel;
        private readonly bool allAddresses;

        public WireTkamDeviceManager(ILogger logger, AdvWireChannel channel, bool allAddresses) : base(logger)
        {
            this.channel = channel ?? throw new ArgumentNullException(nameof(channel));
            this.allAddresses = allAddresses;
        }

        public override int FindingDevicesProgressMax => allAddresses ? 247 : TkamDefaultAddresses.Count;

        public override IEnumerable<IDevice> GetDevices(IProgress<int> progress)
        {
            var addresses = allAddresses ? Enumerable.Range(1, 247).Select(a => (byte)a).ToList() : TkamDefaultAddresses.ToList();
            return channel.Scan(addresses, s => s.Type == "TKAM", s => new SimTkamDevice(s, DeviceConnectionType.Rs485, channel.PortName), progress, Logger);
        }
    }
}
