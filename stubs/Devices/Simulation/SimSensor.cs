// Stands in for the sensors behind the library: the state and behaviour of one simulated sensor.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Devices.Exceptions;
using Devices.Tkam;
using Devices.Tkar;
using Devices.Tkls;
using Devices.Tkls.Internal;
using Newtonsoft.Json.Linq;

namespace Devices.Simulation
{
    /// <summary>
    /// One simulated sensor: its identity and link from sensors.json, its settings, password,
    /// taring table, autotaring run, event log, firmware and a fuel level that moves with time
    /// (it steps up and down the tank, holding each step for 20 s).
    /// </summary>
    internal class SimSensor
    {
        public const string DefaultPassword = "testtest";

        private readonly object sync = new object();
        private readonly TklsParams settings = new TklsParams();
        private readonly List<TaringValue> taringTable = new List<TaringValue>();
        private readonly List<DeviceLogRecord> log = new List<DeviceLogRecord>();
        private readonly int phase;
        private byte[] resetHash;

        // Autotaring run
        private AutotaringParameters autotaring = new AutotaringParameters
        {
            TankVolume = 100, TaringPoints = 10, TotalVolume = 100, ImpulsesPerLiter = 10, Deviation = 1, StabilizationTime = 5
        };
        private AutotaringState autotaringState = AutotaringState.Stopped;
        private TimeSpan runTime;
        private DateTime resumedAt;
        private bool runActive;

        // TKAM
        private TkamConfiguration tkamConfiguration = new TkamConfiguration();
        private TkamConnectionConfig tkamConnection;
        private decimal zeroRoll;
        private decimal zeroPitch;

        // TKAR
        private List<AssignedDeviceInfo> assigned = new List<AssignedDeviceInfo>();

        public SimSensor(JObject entry)
        {
            Type = (string)entry["type"] ?? "TKLS";
            Serial = (int)entry["serial"];
            Address = (byte)((int?)entry["address"] ?? 1);
            Speed = (int?)entry["speed"] ?? 19200;
            Format = (string)entry["format"] ?? "8N1";
            Connection = (string)entry["connection"] ?? "rs485";
            Password = (string)entry["password"] ?? DefaultPassword;
            Firmware = FirmwareVersion.Parse((string)entry["firmware"] ?? DefaultFirmware(Type));
            phase = Serial % 600;
            Peripherals = CreatePeripherals(Type, entry["peripherals"] as JArray);

            if (IsTkls)
                InitTklsSettings();
            if (Type == "TKAM")
                tkamConnection = new TkamConnectionConfig { Speed = Speed, Format = TkamFormat(Format), Protocol = TkamOutProtocol.Lls };
            if (Type == "TKAR")
            {
                foreach (var item in (entry["assigned"] as JArray ?? new JArray()).OfType<JObject>())
                    assigned.Add(new AssignedDeviceInfo((byte)(int)item["address"], (int?)item["count"] ?? 1, (int)item["serial"], (string)item["pin"]));
            }
            log.Add(new FirmwareDeviceLogRecord(DateTime.Now.AddDays(-30), Firmware));
        }

        public string Type { get; }

        public int Serial { get; }

        public byte Address { get; private set; }

        public int Speed { get; private set; }

        public string Format { get; private set; }

        public string Connection { get; }

        public string Password { get; private set; }

        public FirmwareVersion Firmware { get; private set; }

        public PeripheralsInfo Peripherals { get; }

        public bool IsTkls => Type.StartsWith("TKLS", StringComparison.Ordinal);

        public string Name => $"{Type}-{Serial:D7}";

        public bool CheckPassword(string password) => password == Password;

        private static string DefaultFirmware(string type)
        {
            switch (type)
            {
                case "TKLS-Air": return "LSWL-1.35";
                case "TKAM": return "TKAM-2.10";
                case "TKAR": return "TKAR-2.01";
                default: return "TKLS-1.35";
            }
        }

        private static PeripheralsInfo CreatePeripherals(string type, JArray extra)
        {
            var names = (extra ?? new JArray()).Select(t => (string)t).ToList();
            var air = type == "TKLS-Air";
            return new PeripheralsInfo(!air, type == "TKLS-L" || names.Contains("Analog"), LlsLength.LLS_16,
                air || names.Contains("Bluetooth"), DacType.Balanced, type == "TKLS" || air || names.Contains("Acceleration"),
                false, false, type != "TKLS-L", names.Contains("CAN"), true, type == "TKLS");
        }

        private static TkamModbusFormat TkamFormat(string format)
        {
            switch (format)
            {
                case "8N2": return TkamModbusFormat.Format8N2;
                case "8O1": return TkamModbusFormat.Format8O1;
                case "8E1": return TkamModbusFormat.Format8E1;
                default: return TkamModbusFormat.Format8N1;
            }
        }

        private static TklsModbusFormat TklsFormat(string format)
        {
            switch (format)
            {
                case "8N2": return TklsModbusFormat.RTU8N2;
                case "8O1": return TklsModbusFormat.RTU8O1;
                case "8E1": return TklsModbusFormat.RTU8E1;
                default: return TklsModbusFormat.RTU8N1;
            }
        }

        private static string FormatText(TklsModbusFormat format)
        {
            switch (format)
            {
                case TklsModbusFormat.RTU8N2: return "8N2";
                case TklsModbusFormat.RTU8O1: return "8O1";
                case TklsModbusFormat.RTU8E1: return "8E1";
                default: return "8N1";
            }
        }

        private void InitTklsSettings()
        {
            settings.Password = Password;
            settings.BluetoothId = Serial.ToString();
            settings.Address = Address;
            settings.Rs485Speed = Speed;
            settings.ModbusFormat = TklsFormat(Format);
            settings.AverageInterval = 10;
            settings.AverageType = 0;
            settings.OutputRangeInfo = new OutputRangeInfo { MINLEVEL = 0, MAXLEVEL = 4095 };
            settings.OutputFormat = TklsOutputFormat.Level;
            settings.AutoOutput = new AutoOutput { AUTOVALUEFORMAT = AutoOutputMode.Off, DATAOUTPUTPERIOD = 0 };
            settings.EmptyTank = 0;
            settings.FullTank = 4095;
            settings.FrequencyOutputMode = FrequencyOutputMode.Frequency;
            settings.EmptyTankFrequency = 500;
            settings.FullTankFrequency = 1500;
            settings.EmptyTankAnalog = 0;
            settings.FullTankAnalog = 10;
            settings.SpeedCan = 250;
            settings.IdCan = 1;
            settings.ProtocolCan = ProtocolCan.ProtocolCan_0;
            settings.LengthCan = 8;
            settings.BluetoothPin = "0000";
            settings.BluetoothInfo = new BluetoothInfo(false, false);
            settings.BluetoothPower = Peripherals.Bluetooth;
            settings.TurningOnAccelerometer = Peripherals.Acceleration;
            settings.Inclinometer = new InclinometerCalibration();
        }

        #region Live values

        /// <summary>Filling of the tank, 0..1, at the given moment.</summary>
        private double Fraction(DateTime now)
        {
            if (runActive)
                return Math.Min(1.0, (double)PumpedVolume(now) / Math.Max(1, autotaring.TankVolume));
            var t = (now - DateTime.Today).TotalSeconds + phase;
            var k = (int)(t % 600 / 30);
            var within = t % 30;
            double Step(int i) => 0.05 + 0.09 * (i <= 10 ? i : 20 - i);
            var from = Step(k);
            var to = Step(k + 1);
            return within >= 10 ? to : from + (to - from) * within / 10;
        }

        private static int Adc(double fraction) => (int)(200 + 3800 * (0.85 * fraction + 0.15 * fraction * fraction));

        private TimeSpan RunTime(DateTime now) => autotaringState == AutotaringState.Running ? runTime + (now - resumedAt) : runTime;

        private double PointPeriod => Math.Max(2, autotaring.StabilizationTime);

        private decimal StepVolume => autotaring.TaringPoints > 0 ? (decimal)autotaring.TotalVolume / autotaring.TaringPoints : 0;

        private decimal PumpedVolume(DateTime now) =>
            Math.Min(autotaring.TotalVolume, (decimal)(RunTime(now).TotalSeconds / PointPeriod) * StepVolume);

        private int PointsPassed(DateTime now) =>
            Math.Min(autotaring.TaringPoints, (int)(RunTime(now).TotalSeconds / PointPeriod));

        /// <summary>A running autotaring completes once every point is passed.</summary>
        private void AdvanceAutotaring(DateTime now)
        {
            if (autotaringState == AutotaringState.Running && PointsPassed(now) >= autotaring.TaringPoints)
            {
                runTime = TimeSpan.FromSeconds(autotaring.TaringPoints * PointPeriod);
                autotaringState = AutotaringState.Completed;
            }
        }

        private object LiveValue(TklsParamCode code, DateTime now)
        {
            var fraction = Fraction(now);
            var seconds = (now - DateTime.Today).TotalSeconds + phase;
            switch (code)
            {
                case TklsParamCode.ExtendedData:
                    var range = settings.OutputRangeInfo ?? new OutputRangeInfo { MAXLEVEL = 4095 };
                    return new TklsParams.LevelData
                    {
                        Level = (ushort)(range.MINLEVEL + fraction * (range.MAXLEVEL - range.MINLEVEL)),
                        OutputFrequency = (ushort)(settings.EmptyTankFrequency + fraction * (settings.FullTankFrequency - settings.EmptyTankFrequency))
                    };
                case TklsParamCode.Params2:
                    return Adc(fraction);
                case TklsParamCode.Indication:
                    return new TklsStatus { Error = TklsError.NONE, IsLevelStable = Math.Abs(Fraction(now.AddSeconds(-2)) - fraction) < 0.001 };
                case TklsParamCode.Temperature:
                    return (int)Math.Round(20 + 5 * Math.Sin(seconds / 120));
                case TklsParamCode.Rtc1:
                    return (int)Math.Round(15 + 3 * Math.Sin(seconds / 200));
                case TklsParamCode.ReleaseOutputDelayMod3:
                    return (ushort)(3600 - (int)(seconds % 3600) / 60);
                case TklsParamCode.ReleaseOutputDelayMod2:
                    return Peripherals;
                case TklsParamCode.Accelerometer:
                    var correction = settings.Inclinometer ?? new InclinometerCalibration();
                    return new TklsParams.AngleData
                    {
                        Pitch = (int)Math.Round(3 + 2 * Math.Sin(seconds / 50)) - correction.Pitch,
                        Roll = (int)Math.Round(-2 + 2 * Math.Cos(seconds / 70)) - correction.Roll
                    };
                case TklsParamCode.Vibration:
                    return (int)(seconds * 7 % 5);
                case TklsParamCode.UrovenKRU:
                    return Connection == "rs485" ? 1 : 0;
                case TklsParamCode.AutotaringImpulses:
                    return (int)(PumpedVolume(now) * autotaring.ImpulsesPerLiter);
                case TklsParamCode.AutotaringPumpPerformance:
                    return autotaringState == AutotaringState.Running ? (int)((double)(StepVolume * autotaring.ImpulsesPerLiter) / PointPeriod) : 0;
                case TklsParamCode.AutotaringStatus:
                    return new AutotaringStatus
                    {
                        State = autotaringState,
                        PumpEnabled = autotaringState == AutotaringState.Running,
                        PointsPassed = runActive || autotaringState == AutotaringState.Completed ? PointsPassed(now) : 0
                    };
                case TklsParamCode.AutotaringParameters:
                    return autotaring;
                default:
                    return settings.GetRaw(code);
            }
        }

        #endregion

        #region TKLS

        /// <summary>
        /// Reads the codes asked for. The password code is answered only to the right password;
        /// a read of nothing but protected codes with a wrong password answers nothing.
        /// </summary>
        public TklsParams ReadParams(string password, IEnumerable<TklsParamCode> codes)
        {
            lock (sync)
            {
                var now = DateTime.Now;
                AdvanceAutotaring(now);
                var result = new TklsParams();
                result.SetFirmwareVersion(Firmware);
                foreach (var code in codes.Distinct())
                {
                    if (code == TklsParamCode.PASSWORD && !CheckPassword(password))
                        continue;
                    var value = LiveValue(code, now);
                    if (value != null)
                        result.SetRaw(code, Copy(code, value));
                }
                return result;
            }
        }

        /// <summary>
        /// Writes a parameter block. A wrong password writes nothing and answers an empty block;
        /// otherwise the block is kept and echoed back.
        /// </summary>
        public TklsParams WriteParams(string password, TklsParams block)
        {
            lock (sync)
            {
                if (!CheckPassword(password))
                    return new TklsParams();
                var now = DateTime.Now;
                AdvanceAutotaring(now);
                var written = new TklsParams(block.ToJson());
                foreach (var code in written.GetInitializedParamCodes())
                    Apply(code, written.GetRaw(code), now);
                if (written.GetInitializedParamCodes().Any(c => c != TklsParamCode.AutotaringStatus))
                    log.Add(new ParamsChangedDeviceLogRecord(now, new TklsParams(block.ToJson())));
                var echo = new TklsParams(block.ToJson());
                echo.SetFirmwareVersion(Firmware);
                return echo;
            }
        }

        private void Apply(TklsParamCode code, object value, DateTime now)
        {
            switch (code)
            {
                case TklsParamCode.PASSWORD:
                    if (!string.IsNullOrEmpty((string)value))
                        Password = (string)value;
                    settings.Password = Password;
                    return;
                case TklsParamCode.ADDRESS:
                    Address = (byte)value;
                    break;
                case TklsParamCode.RS485_SPEED:
                    if ((int)value > 0)
                        Speed = (int)value;
                    break;
                case TklsParamCode.MODBUS_FORMAT:
                    Format = FormatText((TklsModbusFormat)value);
                    break;
                case TklsParamCode.AutotaringParameters:
                    if (value != null)
                        autotaring = (AutotaringParameters)value;
                    return;
                case TklsParamCode.AutotaringStatus:
                    if (value != null)
                        SetAutotaringState(((AutotaringStatus)value).State, now);
                    return;
                case TklsParamCode.ExtendedData:
                case TklsParamCode.Params2:
                case TklsParamCode.Indication:
                case TklsParamCode.Temperature:
                case TklsParamCode.Rtc1:
                case TklsParamCode.ReleaseOutputDelayMod2:
                case TklsParamCode.ReleaseOutputDelayMod3:
                case TklsParamCode.Accelerometer:
                case TklsParamCode.AutotaringImpulses:
                case TklsParamCode.AutotaringPumpPerformance:
                    // Measured values: nothing to keep.
                    return;
            }
            settings.SetRaw(code, value);
        }

        private void SetAutotaringState(AutotaringState state, DateTime now)
        {
            switch (state)
            {
                case AutotaringState.Running:
                    if (autotaringState == AutotaringState.Running)
                        return;
                    if (autotaringState != AutotaringState.Paused)
                        runTime = TimeSpan.Zero;
                    resumedAt = now;
                    runActive = true;
                    break;
                case AutotaringState.Paused:
                    // After a completed run, Paused is a new run held at its start with the parameters just sent.
                    if (autotaringState == AutotaringState.Completed)
                        runTime = TimeSpan.Zero;
                    else if (autotaringState != AutotaringState.Running)
                        return;
                    else
                        runTime += now - resumedAt;
                    break;
                case AutotaringState.Stopped:
                case AutotaringState.Off:
                    if (autotaringState == AutotaringState.Running)
                        runTime += now - resumedAt;
                    runActive = false;
                    break;
            }
            autotaringState = state;
        }

        private static object Copy(TklsParamCode code, object value)
        {
            var block = new TklsParams();
            block.SetRaw(code, value);
            return new TklsParams(block.ToJson()).GetRaw(code);
        }

        public TklsLlsValues GetLlsValues()
        {
            lock (sync)
            {
                var adc = Adc(Fraction(DateTime.Now));
                if (taringTable.Count < 2)
                    return new TklsLlsValues { Level = 0, Error = LlsError.NoTable };
                var table = taringTable.OrderBy(v => v.Adc).ToList();
                var upper = table.FindIndex(v => v.Adc >= adc);
                if (upper <= 0)
                    return new TklsLlsValues { Level = upper == 0 ? table[0].Volume : table[table.Count - 1].Volume };
                var a = table[upper - 1];
                var b = table[upper];
                var volume = b.Adc == a.Adc ? a.Volume : a.Volume + (b.Volume - a.Volume) * (adc - a.Adc) / (b.Adc - a.Adc);
                return new TklsLlsValues { Level = Math.Round(volume, 1), Error = LlsError.None };
            }
        }

        public IList<TaringValue> GetTaringTable()
        {
            lock (sync)
            {
                return taringTable.Select(v => new TaringValue(v.Volume, v.Adc)).ToList();
            }
        }

        public InternalResult SetTaringTable(string password, ICollection<TaringValue> values)
        {
            lock (sync)
            {
                if (!CheckPassword(password))
                    return InternalResult.NotComplete;
                taringTable.Clear();
                taringTable.AddRange(values.OrderBy(v => v.Adc).Select(v => new TaringValue(v.Volume, v.Adc)));
                return InternalResult.Complete;
            }
        }

        /// <summary>Points of the current autotaring run, oldest first.</summary>
        public IList<AutoTaringValue> GetAutoTaringTable(int offset, int count)
        {
            lock (sync)
            {
                var now = DateTime.Now;
                AdvanceAutotaring(now);
                var passed = runActive || autotaringState == AutotaringState.Completed || runTime > TimeSpan.Zero ? PointsPassed(now) : 0;
                var range = settings.OutputRangeInfo ?? new OutputRangeInfo { MAXLEVEL = 4095 };
                var result = new List<AutoTaringValue>();
                for (var i = offset + 1; i <= passed && result.Count < count; i++)
                {
                    var volume = i * StepVolume;
                    var fraction = Math.Min(1.0, (double)volume / Math.Max(1, autotaring.TankVolume));
                    result.Add(new AutoTaringValue
                    {
                        Volume = volume,
                        Adc = Adc(fraction),
                        Frequency = (int)(settings.EmptyTankFrequency + fraction * (settings.FullTankFrequency - settings.EmptyTankFrequency))
                    });
                }
                return result;
            }
        }

        public IList<DeviceLogRecord> GetLog()
        {
            lock (sync)
            {
                return log.ToList();
            }
        }

        public InternalResult ClearLog(string password)
        {
            lock (sync)
            {
                if (!CheckPassword(password))
                    return InternalResult.IncorrectPassword;
                log.Clear();
                log.Add(new ClearLogDeviceLogRecord(DateTime.Now));
                return InternalResult.Successfully;
            }
        }

        #endregion

        #region Password reset and firmware

        /// <summary>A new one-time hash; handing it back to ResetPassword sets the default password.</summary>
        public byte[] GetHashToResetPassword()
        {
            lock (sync)
            {
                using (var sha = SHA256.Create())
                {
                    var nonce = Guid.NewGuid().ToString("N");
                    resetHash = sha.ComputeHash(Encoding.UTF8.GetBytes($"{Serial}:{Password}:{nonce}")).Take(16).ToArray();
                }
                return resetHash.ToArray();
            }
        }

        public InternalResult ResetPassword(byte[] hash)
        {
            lock (sync)
            {
                if (resetHash == null)
                    return InternalResult.NotComplete;
                if (hash == null || !hash.SequenceEqual(resetHash))
                    return InternalResult.IncorrectPassword;
                resetHash = null;
                Password = DefaultPassword;
                settings.Password = Password;
                log.Add(new ParamsChangedDeviceLogRecord(DateTime.Now, new TklsParams { Password = Password }));
                return InternalResult.Successfully;
            }
        }

        /// <summary>
        /// Sends the firmware in 1 KiB blocks with progress, then switches to the new version.
        /// The version text must carry this sensor's firmware prefix.
        /// </summary>
        public async Task UpdateFirmwareAsync(byte[] version, byte[] content, CancellationToken cancellationToken, IProgress<FwUpdatingProgress> progress)
        {
            if (version == null || content == null)
                throw new ArgumentNullException(version == null ? nameof(version) : nameof(content));
            FirmwareVersion newVersion;
            try
            {
                newVersion = FirmwareVersion.Parse(Encoding.ASCII.GetString(version));
            }
            catch (FormatException ex)
            {
                throw new UpdateFirmwareException(ex.Message);
            }
            if (newVersion.Prefix != Firmware.Prefix)
                throw new UpdateFirmwareException($"Firmware {newVersion} does not fit {Firmware.Prefix}");

            const int block = 1024;
            var blocks = Math.Max(1, (content.Length + block - 1) / block);
            progress?.Report(new FwUpdatingProgress(0, blocks));
            for (var i = 1; i <= blocks; i++)
            {
                cancellationToken.ThrowIfCancellationRequested();
                await Task.Delay(Math.Max(2, 4000 / blocks), cancellationToken);
                progress?.Report(new FwUpdatingProgress(i, blocks));
            }
            lock (sync)
            {
                Firmware = newVersion;
                log.Add(new FirmwareDeviceLogRecord(DateTime.Now, newVersion));
            }
        }

        #endregion

        #region TKAM

        public ReadableTkamParams ReadTkam(TkamParamCode[] codes)
        {
            lock (sync)
            {
                var seconds = (DateTime.Now - DateTime.Today).TotalSeconds + phase;
                var roll = (decimal)Math.Round(10 * Math.Sin(seconds / 40), 1);
                var pitch = (decimal)Math.Round(5 * Math.Cos(seconds / 55), 1);
                var result = new ReadableTkamParams { Address = Address };
                if (codes == null || codes.Length == 0)
                {
                    result.Configuration = tkamConfiguration.Clone();
                    result.ConnectionConfig = tkamConnection?.Clone();
                    return result;
                }
                result.Angles = new TkamAngles
                {
                    Roll = (int)Math.Round(roll - zeroRoll),
                    Pitch = (int)Math.Round(pitch - zeroPitch),
                    Delta1 = (int)Math.Round(Math.Abs(roll - zeroRoll)),
                    Delta2 = (int)Math.Round(Math.Abs(pitch - zeroPitch))
                };
                result.Angle = Math.Round((decimal)Math.Sqrt((double)(result.Angles.Roll * result.Angles.Roll + result.Angles.Pitch * result.Angles.Pitch)), 1);
                result.Temperature = (int)Math.Round(18 + 4 * Math.Sin(seconds / 300));
                result.Vibration = (int)(seconds * 13 % 7);
                result.Status = 0;
                return result;
            }
        }

        public void WriteTkam(WritableTkamParams parameters)
        {
            lock (sync)
            {
                if (parameters.Configuration != null)
                    tkamConfiguration = parameters.Configuration.Clone();
                if (parameters.ConnectionConfig != null)
                {
                    tkamConnection = parameters.ConnectionConfig.Clone();
                    Speed = tkamConnection.Speed;
                    Format = tkamConnection.Format.ToString().Replace("Format", string.Empty);
                }
                if (parameters.Address.HasValue)
                    Address = parameters.Address.Value;
            }
        }

        /// <summary>The present angles become zero.</summary>
        public void SetZeroAngle()
        {
            lock (sync)
            {
                var seconds = (DateTime.Now - DateTime.Today).TotalSeconds + phase;
                zeroRoll = (decimal)Math.Round(10 * Math.Sin(seconds / 40), 1);
                zeroPitch = (decimal)Math.Round(5 * Math.Cos(seconds / 55), 1);
            }
        }

        #endregion

        #region TKAR

        public Rs485Settings ReadRs485Settings()
        {
            lock (sync)
            {
                return new Rs485Settings { Speed = Speed, Format = TkarFormat(Format) };
            }
        }

        public void WriteRs485Settings(Rs485Settings value)
        {
            lock (sync)
            {
                Speed = value.Speed;
                Format = value.Format.ToString().Substring(1);
            }
        }

        public void WriteAddress(byte address)
        {
            lock (sync)
            {
                Address = address;
            }
        }

        public List<AssignedDeviceInfo> ReadAssigned()
        {
            lock (sync)
            {
                return assigned.Select(a => new AssignedDeviceInfo(a.Address.Value, a.AddressesCount.Value, a.SerialNumber, a.PinCode)).ToList();
            }
        }

        /// <summary>
        /// Keeps at most 16 sensors with a serial number and address; answers the ones it took.
        /// </summary>
        public List<AssignedDeviceInfo> WriteAssigned(List<AssignedDeviceInfo> devices)
        {
            lock (sync)
            {
                assigned = devices
                    .Where(d => d != null && d.SerialNumber != 0 && d.Address.HasValue)
                    .GroupBy(d => d.SerialNumber).Select(g => g.First())
                    .Take(16)
                    .Select(a => new AssignedDeviceInfo(a.Address.Value, a.AddressesCount ?? 1, a.SerialNumber, a.PinCode))
                    .ToList();
                return ReadAssigned();
            }
        }

        /// <summary>Serial numbers of the wireless sensors in reach: every "-Air" sensor listed.</summary>
        public List<int> ReadFoundSensors() =>
            SensorStore.Sensors.Where(s => s.Type.EndsWith("-Air", StringComparison.Ordinal)).Select(s => s.Serial).ToList();

        public void WritePassword(string newPassword)
        {
            lock (sync)
            {
                Password = newPassword;
            }
        }

        private static TkarModbusFormat TkarFormat(string format)
        {
            switch (format)
            {
                case "8N2": return TkarModbusFormat.N8N2;
                case "8O1": return TkarModbusFormat.N8O1;
                case "8E1": return TkarModbusFormat.N8E1;
                default: return TkarModbusFormat.N8N1;
            }
        }

        #endregion
    }
}
