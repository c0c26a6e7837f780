// Stands in for the sensor library's TKLS parameter block (Devices.Tkls.TklsParams, TklsAirParams).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Devices.Tkls
{
    /// <summary>
    /// A set of TKLS parameters, each under its code. Only the codes that were set (or read) are
    /// present. On the wire (ToArray / the byte constructor) it is the UTF-8 JSON object
    /// { "&lt;code name&gt;": value, ... } in code order.
    /// </summary>
    public class TklsParams
    {

        // Logging options of the LSWL (TKLS-Air) firmware; these codes have no names.
        internal const TklsParamCode SaveTemperatureCode = (TklsParamCode)50;
        internal const TklsParamCode SaveErrorsCode = (TklsParamCode)51;
        internal const TklsParamCode SaveRawDataCode = (TklsParamCode)52;
        internal const TklsParamCode SaveLevelCode = (TklsParamCode)53;
        internal const TklsParamCode SaveFrequencyCode = (TklsParamCode)54;
        internal const TklsParamCode SaveStableLevelCode = (TklsParamCode)55;
        internal const TklsParamCode SaveRollCode = (TklsParamCode)56;
        internal const TklsParamCode SavePitchCode = (TklsParamCode)57;
        internal const TklsParamCode SaveBatteryVoltageCode = (TklsParamCode)58;

        private static readonly Dictionary<TklsParamCode, string> CodeNames = typeof(TklsParamCode)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .GroupBy(f => (TklsParamCode)f.GetValue(null))
            .ToDictionary(g => g.Key, g => g.Last().Name);

        /// <summary>Value type stored under each code.</summary>
        private static readonly Dictionary<TklsParamCode, Type> CodeTypes = new Dictionary<TklsParamCode, Type>
        {
            { TklsParamCode.ADDRESS, typeof(byte) },
            { TklsParamCode.BLUETOOTH_ID, typeof(string) },
            { TklsParamCode.RS485_SPEED, typeof(int) },
            { TklsParamCode.AVERAGE_INTERVAL, typeof(ushort) },
            { TklsParamCode.OUTPUT_RANGE_INFO, typeof(OutputRangeInfo) },
            { TklsParamCode.OUTPUT_FORMAT, typeof(TklsOutputFormat) },
            { TklsParamCode.Temperature, typeof(int) },
            { TklsParamCode.AUTO_OUTPUT, typeof(AutoOutput) },
            { TklsParamCode.MODBUS_FORMAT, typeof(TklsModbusFormat) },
            { TklsParamCode.EmptyTank, typeof(int) },
            { TklsParamCode.FullTank, typeof(int) },
            { TklsParamCode.AverageType, typeof(int) },
            { TklsParamCode.Params2, typeof(int) },
            { TklsParamCode.TypeOfDataExchangeAndTransmission, typeof(bool) },
            { TklsParamCode.AccelerometerInfo, typeof(InclinometerCalibration) },
            { TklsParamCode.FREQUENCY_OUTPUT, typeof(FrequencyOutputMode) },
            { TklsParamCode.EMPTY_TANK_FREQ, typeof(ushort) },
            { TklsParamCode.PASSWORD, typeof(string) },
            { TklsParamCode.FULL_TANK_FREQ, typeof(ushort) },
            { TklsParamCode.FULL_TANK_ANALOG, typeof(decimal) },
            { TklsParamCode.ReleaseOutputDelayMod3, typeof(ushort) },
            { TklsParamCode.EMPTY_TANK_ANALOG, typeof(decimal) },
            { TklsParamCode.SPEED_CAN, typeof(int) },
            { TklsParamCode.ID_CAN, typeof(int) },
            { TklsParamCode.PROTOCOL_CAN, typeof(ProtocolCan) },
            { TklsParamCode.ReleaseOutputDelayMod2, typeof(PeripheralsInfo) },
            { TklsParamCode.LENGTH_CAN, typeof(int) },
            { TklsParamCode.RADIO_PASSWORD, typeof(string) },
            { TklsParamCode.RADIO, typeof(BluetoothInfo) },
            { TklsParamCode.BluetoothPower, typeof(bool) },
            { TklsParamCode.Indication, typeof(TklsStatus) },
            { TklsParamCode.ExtendedData, typeof(LevelData) },
            { TklsParamCode.Rtc1, typeof(int) },
            { TklsParamCode.Accelerometer, typeof(AngleData) },
            { TklsParamCode.Vibration, typeof(int) },
            { TklsParamCode.UrovenKRU, typeof(int) },
            { TklsParamCode.AutotaringImpulses, typeof(int) },
            { TklsParamCode.AutotaringStatus, typeof(AutotaringStatus) },
            { TklsParamCode.AutotaringParameters, typeof(AutotaringParameters) },
            { TklsParamCode.AutotaringPumpPerformance, typeof(int) },
            { SaveTemperatureCode, typeof(bool) },
            { SaveErrorsCode, typeof(bool) },
            { SaveRawDataCode, typeof(bool) },
            { SaveLevelCode, typeof(bool) },
            { SaveFrequencyCode, typeof(bool) },
            { SaveStableLevelCode, typeof(bool) },
            { SaveRollCode, typeof(bool) },
            { SavePitchCode, typeof(bool) },
            { SaveBatteryVoltageCode, typeof(int) },
        };

        private readonly SortedDictionary<TklsParamCode, object> values = new SortedDictionary<TklsParamCode, object>();

        public TklsParams()
        {
        }

        /// <summary>Reads the parameter block that starts at offset.</summary>
        public TklsParams(byte[] data, int offset)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));
            var text = Encoding.UTF8.GetString(data, offset, data.Length - offset).TrimEnd('\0');
            var end = text.LastIndexOf('}');
            if (end < 0)
                throw new FormatException("No parameter block");
            Load(JObject.Parse(text.Substring(0, end + 1)));
        }

        internal TklsParams(JObject block)
        {
            Load(block);
        }

        /// <summary>Firmware the block is meant for.</summary>
        public FirmwareVersion FirmwareVersion { get; private set; }

        public bool IsEmpty => values.Count == 0;

        public IEnumerable<TklsParamCode> TklsParamCodes => values.Keys.ToArray();

        public TklsParamCode[] GetInitializedParamCodes() => values.Keys.ToArray();

        public void SetFirmwareVersion(FirmwareVersion firmwareVersion)
        {
            FirmwareVersion = firmwareVersion;
        }

        /// <summary>Binds the block to the device it will be written to.</summary>
        public void SetDevice(ITklsDevice device)
        {
            if (device == null)
                throw new ArgumentNullException(nameof(device));
            SetFirmwareVersion(device.FirmwareVersion);
        }

        public byte[] ToArray() => Encoding.UTF8.GetBytes(ToJson().ToString(Formatting.None));

        /// <summary>The block as the JSON object of the wire format.</summary>
        public JObject ToJson()
        {
            var block = new JObject();
            foreach (var pair in values)
                block[CodeName(pair.Key)] = pair.Value == null ? JValue.CreateNull() : JToken.FromObject(pair.Value);
            return block;
        }

        private static string CodeName(TklsParamCode code) => CodeNames.TryGetValue(code, out var name) ? name : ((int)code).ToString();

        private void Load(JObject block)
        {
            foreach (var property in block.Properties())
            {
                var code = int.TryParse(property.Name, out var number) ? (TklsParamCode)number : (TklsParamCode)Enum.Parse(typeof(TklsParamCode), property.Name);
                values[code] = property.Value.Type == JTokenType.Null ? null : property.Value.ToObject(CodeTypes[code]);
            }
        }

        internal bool Contains(TklsParamCode code) => values.ContainsKey(code);

        internal object GetRaw(TklsParamCode code) => values.TryGetValue(code, out var value) ? value : null;

        internal void SetRaw(TklsParamCode code, object value) => values[code] = value;

        internal void Remove(TklsParamCode code) => values.Remove(code);

        private T Get<T>(TklsParamCode code) => values.TryGetValue(code, out var value) && value != null ? (T)value : default;

        private void Set<T>(TklsParamCode code, T value) => values[code] = value;

        private LevelData Level_ => Get<LevelData>(TklsParamCode.ExtendedData) ?? (LevelData)(values[TklsParamCode.ExtendedData] = new LevelData());

        private AngleData Angles_ => Get<AngleData>(TklsParamCode.Accelerometer) ?? (AngleData)(values[TklsParamCode.Accelerometer] = new AngleData());

        [Description("Пароль")]
        public string Password { get => Get<string>(TklsParamCode.PASSWORD); set => Set(TklsParamCode.PASSWORD, value); }

        [Description("ID датчика")]
        public string Id { get => Get<string>(TklsParamCode.BLUETOOTH_ID); set => Set(TklsParamCode.BLUETOOTH_ID, value); }

        [Description("Запись температуры")]
        public bool SaveTemperature { get => Get<bool>(SaveTemperatureCode); set => Set(SaveTemperatureCode, value); }

        [Description("Запись ошибок")]
        public bool SaveErrors { get => Get<bool>(SaveErrorsCode); set => Set(SaveErrorsCode, value); }

        [Description("Запись сырых данных")]
        public bool SaveRawData { get => Get<bool>(SaveRawDataCode); set => Set(SaveRawDataCode, value); }

        [Description("Запись уровня")]
        public bool SaveLevel { get => Get<bool>(SaveLevelCode); set => Set(SaveLevelCode, value); }

        [Description("Запись частоты")]
        public bool SaveFrequency { get => Get<bool>(SaveFrequencyCode); set => Set(SaveFrequencyCode, value); }

        [Description("Запись стабильного уровня")]
        public bool SaveStableLevel { get => Get<bool>(SaveStableLevelCode); set => Set(SaveStableLevelCode, value); }

        [Description("Запись крена")]
        public bool SaveRoll { get => Get<bool>(SaveRollCode); set => Set(SaveRollCode, value); }

        [Description("Запись дифферента")]
        public bool SavePitch { get => Get<bool>(SavePitchCode); set => Set(SavePitchCode, value); }

        [Description("Период записи напряжения батареи, мин")]
        public int SaveBatteryVoltage { get => Get<int>(SaveBatteryVoltageCode); set => Set(SaveBatteryVoltageCode, value); }

        public string BluetoothId { get => Get<string>(TklsParamCode.BLUETOOTH_ID); set => Set(TklsParamCode.BLUETOOTH_ID, value); }

        [Description("Сетевой адрес")]
        public byte Address { get => Get<byte>(TklsParamCode.ADDRESS); set => Set(TklsParamCode.ADDRESS, value); }

        [Description("Скорость RS-485, бит/с")]
        public int Rs485Speed { get => Get<int>(TklsParamCode.RS485_SPEED); set => Set(TklsParamCode.RS485_SPEED, value); }

        [Description("Интервал усреднения, с")]
        public ushort AverageInterval { get => Get<ushort>(TklsParamCode.AVERAGE_INTERVAL); set => Set(TklsParamCode.AVERAGE_INTERVAL, value); }

        public int AverageType { get => Get<int>(TklsParamCode.AverageType); set => Set(TklsParamCode.AverageType, value); }

        public OutputRangeInfo OutputRangeInfo { get => Get<OutputRangeInfo>(TklsParamCode.OUTPUT_RANGE_INFO); set => Set(TklsParamCode.OUTPUT_RANGE_INFO, value); }

        [Description("Формат выходных данных")]
        public TklsOutputFormat OutputFormat { get => Get<TklsOutputFormat>(TklsParamCode.OUTPUT_FORMAT); set => Set(TklsParamCode.OUTPUT_FORMAT, value); }

        public AutoOutput AutoOutput { get => Get<AutoOutput>(TklsParamCode.AUTO_OUTPUT); set => Set(TklsParamCode.AUTO_OUTPUT, value); }

        [Description("Формат Modbus")]
        public TklsModbusFormat ModbusFormat { get => Get<TklsModbusFormat>(TklsParamCode.MODBUS_FORMAT); set => Set(TklsParamCode.MODBUS_FORMAT, value); }

        [Description("Пустой бак")]
        public int EmptyTank { get => Get<int>(TklsParamCode.EmptyTank); set => Set(TklsParamCode.EmptyTank, value); }

        [Description("Полный бак")]
        public int FullTank { get => Get<int>(TklsParamCode.FullTank); set => Set(TklsParamCode.FullTank, value); }

        [Description("Режим частотного выхода")]
        public FrequencyOutputMode FrequencyOutputMode { get => Get<FrequencyOutputMode>(TklsParamCode.FREQUENCY_OUTPUT); set => Set(TklsParamCode.FREQUENCY_OUTPUT, value); }

        [Description("Частота пустого бака, Гц")]
        public ushort EmptyTankFrequency { get => Get<ushort>(TklsParamCode.EMPTY_TANK_FREQ); set => Set(TklsParamCode.EMPTY_TANK_FREQ, value); }

        [Description("Частота полного бака, Гц")]
        public ushort FullTankFrequency { get => Get<ushort>(TklsParamCode.FULL_TANK_FREQ); set => Set(TklsParamCode.FULL_TANK_FREQ, value); }

        public decimal EmptyTankAnalog { get => Get<decimal>(TklsParamCode.EMPTY_TANK_ANALOG); set => Set(TklsParamCode.EMPTY_TANK_ANALOG, value); }

        public decimal FullTankAnalog { get => Get<decimal>(TklsParamCode.FULL_TANK_ANALOG); set => Set(TklsParamCode.FULL_TANK_ANALOG, value); }

        public int SpeedCan { get => Get<int>(TklsParamCode.SPEED_CAN); set => Set(TklsParamCode.SPEED_CAN, value); }

        public int IdCan { get => Get<int>(TklsParamCode.ID_CAN); set => Set(TklsParamCode.ID_CAN, value); }

        public ProtocolCan ProtocolCan { get => Get<ProtocolCan>(TklsParamCode.PROTOCOL_CAN); set => Set(TklsParamCode.PROTOCOL_CAN, value); }

        public int LengthCan { get => Get<int>(TklsParamCode.LENGTH_CAN); set => Set(TklsParamCode.LENGTH_CAN, value); }

        [Description("PIN-код Bluetooth")]
        public string BluetoothPin { get => Get<string>(TklsParamCode.RADIO_PASSWORD); set => Set(TklsParamCode.RADIO_PASSWORD, value); }

        public BluetoothInfo BluetoothInfo { get => Get<BluetoothInfo>(TklsParamCode.RADIO) ?? new BluetoothInfo(); set => Set(TklsParamCode.RADIO, value); }

        [Description("Bluetooth")]
        public bool BluetoothPower { get => Get<bool>(TklsParamCode.BluetoothPower); set => Set(TklsParamCode.BluetoothPower, value); }

        [Description("Акселерометр")]
        public bool TurningOnAccelerometer { get => Get<bool>(TklsParamCode.TypeOfDataExchangeAndTransmission); set => Set(TklsParamCode.TypeOfDataExchangeAndTransmission, value); }

        public InclinometerCalibration Inclinometer { get => Get<InclinometerCalibration>(TklsParamCode.AccelerometerInfo); set => Set(TklsParamCode.AccelerometerInfo, value); }

        public AutotaringParameters AutotaringParameters { get => Get<AutotaringParameters>(TklsParamCode.AutotaringParameters); set => Set(TklsParamCode.AutotaringParameters, value); }

        public AutotaringStatus AutotaringStatus { get => Get<AutotaringStatus>(TklsParamCode.AutotaringStatus); set => Set(TklsParamCode.AutotaringStatus, value); }

        public int AutotaringImpulses { get => Get<int>(TklsParamCode.AutotaringImpulses); set => Set(TklsParamCode.AutotaringImpulses, value); }

        public int AutotaringPumpPerformance { get => Get<int>(TklsParamCode.AutotaringPumpPerformance); set => Set(TklsParamCode.AutotaringPumpPerformance, value); }

        public TklsStatus TklsStatus { get => Get<TklsStatus>(TklsParamCode.Indication); set => Set(TklsParamCode.Indication, value); }

        public PeripheralsInfo PeripheralsInfo { get => Get<PeripheralsInfo>(TklsParamCode.ReleaseOutputDelayMod2); set => Set(TklsParamCode.ReleaseOutputDelayMod2, value); }

        public int RawData { get => Get<int>(TklsParamCode.Params2); set => Set(TklsParamCode.Params2, value); }

        public int Temperature { get => Get<int>(TklsParamCode.Temperature); set => Set(TklsParamCode.Temperature, value); }

        public int FuelTemperature { get => Get<int>(TklsParamCode.Temperature); set => Set(TklsParamCode.Temperature, value); }

        public ushort BatteryVoltage { get => Get<ushort>(TklsParamCode.ReleaseOutputDelayMod3); set => Set(TklsParamCode.ReleaseOutputDelayMod3, value); }

        public ushort Level { get => Get<LevelData>(TklsParamCode.ExtendedData)?.Level ?? 0; set => Level_.Level = value; }

        public ushort OutputFrequency { get => Get<LevelData>(TklsParamCode.ExtendedData)?.OutputFrequency ?? 0; set => Level_.OutputFrequency = value; }

        public int Pitch { get => Get<AngleData>(TklsParamCode.Accelerometer)?.Pitch ?? 0; set => Angles_.Pitch = value; }

        public int Roll { get => Get<AngleData>(TklsParamCode.Accelerometer)?.Roll ?? 0; set => Angles_.Roll = value; }

        /// <summary>Level and output frequency, read together.</summary>
        internal class LevelData
        {
            public ushort Level { get; set; }

            public ushort OutputFrequency { get; set; }
        }

        /// <summary>Accelerometer angles, read together.</summary>
        internal class AngleData
        {
            public int Pitch { get; set; }

            public int Roll { get; set; }
        }
    }
}

namespace Devices.Tkls.Air
{
    /// <summary>
    /// Parameter block in the TKLS-Air (LSWL firmware) form: only the settings that firmware
    /// keeps are carried over.
    /// </summary>
    public class TklsAirParams : TklsParams
    {
        private static readonly TklsParamCode[] AirCodes =
        {
            TklsParamCode.PASSWORD, TklsParamCode.BLUETOOTH_ID, TklsParamCode.AVERAGE_INTERVAL,
            TklsParamCode.OUTPUT_RANGE_INFO, TklsParamCode.OUTPUT_FORMAT, TklsParamCode.EmptyTank,
            TklsParamCode.FullTank, TklsParamCode.RADIO, TklsParamCode.RADIO_PASSWORD, TklsParamCode.BluetoothPower,
            TklsParamCode.TypeOfDataExchangeAndTransmission, TklsParamCode.AccelerometerInfo,
            TklsParamCode.AutotaringParameters, TklsParamCode.AutotaringStatus,
            SaveTemperatureCode, SaveErrorsCode, SaveRawDataCode, SaveLevelCode, SaveFrequencyCode,
            SaveStableLevelCode, SaveRollCode, SavePitchCode, SaveBatteryVoltageCode
        };

        public void WriteParams(TklsParams source)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            SetFirmwareVersion(source.FirmwareVersion);
            foreach (var code in source.GetInitializedParamCodes().Where(AirCodes.Contains))
                SetRaw(code, source.GetRaw(code));
        }
    }
}
