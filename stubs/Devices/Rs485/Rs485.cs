// Stands in for the sensor library's RS-485 layer (Devices.Rs485, Devices.Tkls.Rs485): serial
// channels over the USB programmer and the managers that poll them or the server for sensors.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Devices.Exceptions;
using Devices.Rs485;
using Devices.Simulation;
using NLog;
using ServerProtocol.Universal;

namespace Devices.Rs485
{
    /// <summary>Keeps the serial ports the channels have opened.</summary>
    public class PortProvider : IDisposable
    {
        private readonly HashSet<string> openPorts = new HashSet<string>();

        internal void Open(string portName)
        {
            if (string.IsNullOrWhiteSpace(portName))
                throw new CantOpenPortException(portName ?? string.Empty);
            lock (openPorts)
            {
                openPorts.Add(portName);
            }
        }

        public void CloseAllPorts()
        {
            lock (openPorts)
            {
                openPorts.Clear();
            }
        }

        public void Dispose() => CloseAllPorts();
    }

    /// <summary>One lock per port, so channels at different speeds take turns on the same port.</summary>
    public class PortSemaphoreProvider : IDisposable
    {
        private readonly Dictionary<string, SemaphoreSlim> semaphores = new Dictionary<string, SemaphoreSlim>();

        internal SemaphoreSlim Get(string portName)
        {
            lock (semaphores)
            {
                if (!semaphores.TryGetValue(portName, out var semaphore))
                    semaphores.Add(portName, semaphore = new SemaphoreSlim(1, 1));
                return semaphore;
            }
        }

        public void Dispose()
        {
            lock (semaphores)
            {
                foreach (var semaphore in semaphores.Values)
                    semaphore.Dispose();
                semaphores.Clear();
            }
        }
    }

    /// <summary>
    /// A serial port at one speed and frame format. Polling it reaches the sensors that
    /// sensors.json puts on RS-485 at that speed and format.
    /// </summary>
    public class AdvWireChannel
    {
        private readonly PortProvider ports;
        private readonly PortSemaphoreProvider semaphores;

        public AdvWireChannel(PortProvider ports, PortSemaphoreProvider semaphores, string portName, int baudRate, int dataBits, Parity parity, StopBits stopBits)
        {
            this.ports = ports ?? throw new ArgumentNullException(nameof(ports));
            this.semaphores = semaphores ?? throw new ArgumentNullException(nameof(semaphores));
            PortName = portName;
            BaudRate = baudRate;
            Format = $"{dataBits}{"NOEMS"[(int)parity]}{(stopBits == StopBits.Two ? 2 : 1)}";
        }

        public string PortName { get; }

        public int BaudRate { get; }

        /// <summary>Frame format such as "8N1".</summary>
        public string Format { get; }

        /// <summary>Polls the addresses in turn and yields the sensors that answer.</summary>
        internal IEnumerable<IDevice> Scan(IList<byte> addresses, Func<SimSensor, bool> filter, Func<SimSensor, IDevice> create, IProgress<int> progress, ILogger logger)
        {
            ports.Open(PortName);
            var semaphore = semaphores.Get(PortName);
            semaphore.Wait();
            try
            {
                logger?.Info("Polling {0} at {1} {2}", PortName, BaudRate, Format);
                var onLine = SensorStore.OnConnection("rs485")
                    .Where(s => s.Speed == BaudRate && s.Format == Format && filter(s))
                    .ToList();
                for (var i = 0; i < addresses.Count; i++)
                {
                    Thread.Sleep(1);
                    progress?.Report(i + 1);
                    foreach (var sensor in onLine.Where(s => s.Address == addresses[i]))
                        yield return create(sensor);
                }
            }
            finally
            {
                semaphore.Release();
            }
        }
    }
}

namespace Devices.Tkls.Rs485
{
    /// <summary>
    /// Finds TKLS sensors on RS-485: on a serial channel, or through the server on the line of
    /// one of the account's devices (serial number and speed; speed 0 or less means any).
    /// </summary>
    public class WireTklsDeviceManager : DeviceManagerBase
    {
        private static readonly byte[] AllAddresses = Enumerable.Range(1, 247).Select(a => (byte)a).ToArray();

        private readonly AdvWireChannel channel;
        private readonly ServerDeviceManager server;
        private readonly int serialNumber;
        private readonly int speed;

        public WireTklsDeviceManager(ILogger logger, AdvWireChannel channel) : base(logger)
        {
            this.channel = channel ?? throw new ArgumentNullException(nameof(channel));
        }

        public WireTklsDeviceManager(ILogger logger, ServerDeviceManager server, int serialNumber, int speed) : base(logger)
        {
            this.server = server ?? throw new ArgumentNullException(nameof(server));
            this.serialNumber = serialNumber;
            this.speed = speed;
        }

        public override int FindingDevicesProgressMax => AllAddresses.Length;

        public override IEnumerable<IDevice> GetDevices(IProgress<int> progress)
        {
            if (channel != null)
                return channel.Scan(AllAddresses, s => s.IsTkls, s => new SimTklsDevice(s, DeviceConnectionType.Rs485, channel.PortName), progress, Logger);
            return ServerLine.Scan(Logger, server, serialNumber, speed, AllAddresses, s => s.IsTkls, progress);
        }
    }

    /// <summary>Reaches one TKLS at a known address through the server.</summary>
    public class FixedAddressWireDeviceManager : DeviceManagerBase
    {
        private readonly ServerDeviceManager server;
        private readonly int serialNumber;
        private readonly int speed;
        private readonly byte address;

        public FixedAddressWireDeviceManager(ILogger logger, ServerDeviceManager server, int serialNumber, int speed, byte address) : base(logger)
        {
            this.server = server ?? throw new ArgumentNullException(nameof(server));
            this.serialNumber = serialNumber;
            this.speed = speed;
            this.address = address;
        }

        public override int FindingDevicesProgressMax => 1;

        public override IEnumerable<IDevice> GetDevices(IProgress<int> progress) =>
            ServerLine.Scan(Logger, server, serialNumber, speed, new[] { address }, s => s.IsTkls, progress);
    }

    /// <summary>Reaches the wireless (-Air) TKLS of the account through the server.</summary>
    public class WirelessRs485DeviceManager : DeviceManagerBase
    {
        private readonly ServerDeviceManager server;
        private readonly int serialNumber;
        private readonly int speed;

        public WirelessRs485DeviceManager(ILogger logger, ServerDeviceManager server, int serialNumber, int speed) : base(logger)
        {
            this.server = server ?? throw new ArgumentNullException(nameof(server));
            this.serialNumber = serialNumber;
            this.speed = speed;
        }

        public override int FindingDevicesProgressMax => 1;

        public override IEnumerable<IDevice> GetDevices(IProgress<int> progress)
        {
            var found = ServerLine.Sensors(server, serialNumber, 0)
                .Where(s => s.IsTkls && s.Type.EndsWith("-Air", StringComparison.Ordinal))
                .Select(s => (IDevice)new SimTklsDevice(s, DeviceConnectionType.Internet, "server"))
                .ToList();
            progress?.Report(1);
            return found;
        }
    }

    /// <summary>The sensors the server relays to for one of the account's devices.</summary>
    internal static class ServerLine
    {
        public static IEnumerable<SimSensor> Sensors(ServerDeviceManager server, int serialNumber, int speed) =>
            SensorStore.OnConnection("server")
                .Where(s => server.IsAllowed(s.Serial) && s.Serial == serialNumber && (speed <= 0 || s.Speed == speed));

        public static IEnumerable<IDevice> Scan(ILogger logger, ServerDeviceManager server, int serialNumber, int speed, IList<byte> addresses, Func<SimSensor, bool> filter, IProgress<int> progress)
        {
            logger?.Info("Polling device {0} through the server at {1}", serialNumber, speed);
            var line = Sensors(server, serialNumber, speed).Where(filter).ToList();
            for (var i = 0; i < addresses.Count; i++)
            {
                Thread.Sleep(1);
                progress?.Report(i + 1);
                foreach (var sensor in line.Where(s => s.Address == addresses[i]))
                    yield return new SimTklsDevice(sensor, DeviceConnectionType.Internet, "server");
            }
        }
    }
}
