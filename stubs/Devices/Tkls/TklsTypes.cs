// Stands in for the sensor library's TKLS value types (namespaces Devices.Tkls, Devices.Tkls.Internal).
using System;
using System.ComponentModel;

namespace Devices.Tkls
{
    /// <summary>
    /// Parameter codes of the TKLS protocol. One code number carries one setting; the protocol's
    /// device families name the same number differently, so several names share a value.
    /// </summary>
    public enum TklsParamCode
    {
        Language = 1, SensorAddress = 1, Modbus_Address = 1, ADDRESS = 1,
        DeviceName = 2, BLUETOOTH_ID = 2, RetranslatorID = 2, BluetoothId = 2,
        ReportProgram = 3, ControllerRs485Speed = 3, NetSpeed = 3, RS485_SPEED = 3,
        DisplayBackLightTimeInSec = 4, AVERAGE_INTERVAL = 4, NumberOfAveraging = 4, AverageInterval = 4,
        Rtc2 = 5, TpuProgrammingTimeout = 5, OUTPUT_RANGE_INFO = 5, DistanceParameters = 5, CurrentOutputMode = 5, OutputRangeInfo = 5,
        VCOLogging = 6, OUTPUT_FORMAT = 6, DataFormat = 6, OutputValueFormat = 6,
        Temperature = 7,
        DeviceMode = 8, AUTO_OUTPUT = 8, AutoDataOut = 8, AutoDataOutput = 8,
        VCOCorrections = 9, MODBUS_FORMAT = 9, SensorRs485Speed = 9, Modbus_Format = 9,
        VCOReportCode = 10, EmptyTank = 10,
        ResetTime = 11, FullTank = 11,
        DurationSimulatingFlareActivation = 12, AverageType = 12,
        LastShockMod4 = 13, Params2 = 13,
        TypeOfDataExchangeAndTransmission = 14, DurationSimulatingFlareDeactivation = 14,
        AccelerometerInfo = 15,
        DigitalLogic = 16, FREQUENCY_OUTPUT = 16, FreqHigh = 16, FrequencyOutputMode = 16,
        DigitalDelay = 17, EMPTY_TANK_FREQ = 17, EmptyTankFreq = 17, EmptyTankFrequency = 17,
        SerialNumber = 18, PASSWORD = 18, PasswordDevice = 18, Password = 18,
        DigitalLogging = 19, FULL_TANK_FREQ = 19, FullTankFreq = 19, FullTankFrequency = 19,
        RecuperatorFeature = 20, FULL_TANK_ANALOG = 20, FullTankAnalog = 20,
        ReleaseOutputDelayMod3 = 21,
        RecuperatorMethod = 22, EMPTY_TANK_ANALOG = 22, EmptyTankAnalog = 22,
        SpeedModule1 = 23, SPEED_CAN = 23, SpeedCan = 23,
        SpeedModule2 = 24, ID_CAN = 24, IdCan = 24,
        SpeedModule3 = 25, PROTOCOL_CAN = 25, ProtocolCan = 25,
        ReleaseOutputDelayMod2 = 26,
        SpeedModule4 = 27, LENGTH_CAN = 27, LengthCan = 27,
        BtPin = 28, RADIO_PASSWORD = 28,
        BtMacAddress = 29, RADIO = 29,
        BtName = 30, Power = 30, BluetoothPower = 30,
        StatusMod2 = 31, Indication = 31,
        LastShockMod1 = 32, ExtendedData = 32,
        Rtc1 = 35,
        Angle = 36, Accelerometer = 36,
        Vibration = 37,
        UrovenKRU = 38,
        AutotaringImpulses = 39,
        AutotaringStatus = 40,
        AutotaringParameters = 41,
        AutotaringPumpPerformance = 42
    }

    public enum TklsOutputFormat
    {
        [Description("Попугаи")]
        Level,
        [Description("Проценты")]
        Percent,
        [Description("Литры")]
        Volume,
        [Description("CAN")]
        TklsCAN
    }

    public enum TklsModbusFormat
    {
        [Description("8N1")]
        RTU8N1,
        [Description("8N2")]
        RTU8N2,
        [Description("8O1")]
        RTU8O1,
        [Description("8E1")]
        RTU8E1,
        // A value's name may come out as its alias, so the aliases carry the description too.
        [Description("8N1")]
        OneStopBit = RTU8N1,
        [Description("8N2")]
        TwoStopBits = RTU8N2,
        [Description("8O1")]
        Odd = RTU8O1,
        [Description("8E1")]
        Even = RTU8E1
    }

    public enum AutoOutputMode
    {
        [Description("Выкл.")]
        Off,
        [Description("ASCII")]
        Ascii,
        [Description("HEX")]
        Hex
    }

    public enum FrequencyOutputMode
    {
        [Description("Частота")]
        Frequency,
        [Description("ШИМ")]
        Pwm,
        [Description("Счётчик")]
        PeriodicCounter,
        [Description("Автотарировка")]
        Autotaring
    }

    public enum ProtocolCan
    {
        ProtocolCan_0,
        ProtocolCan_1
    }

    public enum TklsError
    {
        NONE,
        OUT_OF_RANGE,
        SHORT_CIRCUIT,
        TUBES_MALFUNCTION,
        ACCELEROMETER_ERROR
    }

    public enum LlsError
    {
        None,
        NoTable
    }

    public enum LlsLength
    {
        LLS_16
    }

    public enum DacType
    {
        Balanced
    }

    public enum AutotaringState
    {
        Off,
        Stopped,
        Running,
        Paused,
        Completed
    }

    /// <summary>Output range: level codes at empty and full tank.</summary>
    public class OutputRangeInfo
    {
        [Description("Минимальный уровень")]
        public ushort MINLEVEL { get; set; }

        [Description("Максимальный уровень")]
        public ushort MAXLEVEL { get; set; }
    }

    /// <summary>Periodic output of the level without a request.</summary>
    public class AutoOutput
    {
        [Description("Автовыдача данных")]
        public AutoOutputMode AUTOVALUEFORMAT { get; set; }

        [Description("Период автовыдачи, с")]
        public int DATAOUTPUTPERIOD { get; set; }
    }

    /// <summary>Bluetooth options: PIN protection and the old advertising format.</summary>
    public class BluetoothInfo
    {
        [Description("Защита PIN-кодом")]
        public bool PinEnabled { get; set; }

        [Description("Старый формат пакетов Bluetooth")]
        public bool OldAdvFormat { get; set; }

        public BluetoothInfo()
        {
        }

        public BluetoothInfo(bool pinEnabled, bool oldAdvFormat)
        {
            PinEnabled = pinEnabled;
            OldAdvFormat = oldAdvFormat;
        }
    }

    /// <summary>Roll and pitch corrections written by the inclinometer calibration.</summary>
    public class InclinometerCalibration
    {
        public sbyte Roll { get; set; }

        public sbyte Pitch { get; set; }
    }

    /// <summary>Sensor state flags.</summary>
    public class TklsStatus
    {
        public TklsError Error { get; set; }

        public bool IsLevelStable { get; set; }
    }

    /// <summary>What the sensor is fitted with.</summary>
    public class PeripheralsInfo
    {
        public bool Rs485 { get; set; }

        public bool IsAnalog { get; set; }

        public LlsLength LlsLength { get; set; }

        public bool Bluetooth { get; set; }

        public DacType DacType { get; set; }

        public bool Acceleration { get; set; }

        public bool Nfc { get; set; }

        public bool Display { get; set; }

        public bool FrequencyOutput { get; set; }

        public bool CAN { get; set; }

        public bool TemperatureSensor { get; set; }

        public bool FuelTemperatureSensor { get; set; }

        public PeripheralsInfo()
        {
        }

        public PeripheralsInfo(bool rs485, bool isAnalog, LlsLength llsLength, bool bluetooth, DacType dacType, bool acceleration,
            bool nfc, bool display, bool frequencyOutput, bool can, bool temperatureSensor, bool fuelTemperatureSensor)
        {
            Rs485 = rs485;
            IsAnalog = isAnalog;
            LlsLength = llsLength;
            Bluetooth = bluetooth;
            DacType = dacType;
            Acceleration = acceleration;
            Nfc = nfc;
            Display = display;
            FrequencyOutput = frequencyOutput;
            CAN = can;
            TemperatureSensor = temperatureSensor;
            FuelTemperatureSensor = fuelTemperatureSensor;
        }
    }

    /// <summary>Fuel volume computed by the sensor from its taring table.</summary>
    public class TklsLlsValues
    {
        public decimal Level { get; set; }

        public LlsError Error { get; set; }
    }

    /// <summary>Autotaring state as the sensor reports it.</summary>
    public class AutotaringStatus
    {
        public AutotaringState State { get; set; }

        public bool PumpEnabled { get; set; }

        public int PointsPassed { get; set; }
    }

    /// <summary>Settings of an autotaring run.</summary>
    public class AutotaringParameters
    {
        public int TankVolume { get; set; }

        public int TaringPoints { get; set; }

        public int TotalVolume { get; set; }

        public decimal ImpulsesPerLiter { get; set; }

        public int Deviation { get; set; }

        public int StabilizationTime { get; set; }
    }

    /// <summary>One point recorded by autotaring.</summary>
    public class AutoTaringValue
    {
        public decimal Volume { get; set; }

        public int Adc { get; set; }

        public int Frequency { get; set; }
    }

    /// <summary>Progress of a firmware update.</summary>
    public class FwUpdatingProgress
    {
        public int Value { get; }

        public int Maximum { get; }

        public FwUpdatingProgress(int value, int maximum)
        {
            Value = value;
            Maximum = maximum;
        }
    }
}

namespace Devices.Tkls.Internal
{
    public enum InternalResult
    {
        Successfully,
        Complete,
        NotComplete,
        IncorrectPassword
    }

    /// <summary>One row of the taring table: volume against the sensor's ADC reading.</summary>
    public class TaringValue
    {
        public decimal Volume { get; set; }

        public int Adc { get; set; }

        public TaringValue(decimal volume, int adc)
        {
            Volume = volume;
            Adc = adc;
        }
    }

    /// <summary>An entry of the sensor's event log.</summary>
    public class DeviceLogRecord
    {
        public DateTime DateTime { get; }

        public string Command { get; }

        public DeviceLogRecord(DateTime dateTime, string command)
        {
            DateTime = dateTime;
            Command = command;
        }
    }

    /// <summary>Settings were written.</summary>
    public class ParamsChangedDeviceLogRecord : DeviceLogRecord
    {
        public TklsParams ChangedParams { get; }

        public ParamsChangedDeviceLogRecord(DateTime dateTime, TklsParams changedParams) : base(dateTime, "SETPARAMS")
        {
            ChangedParams = changedParams;
        }
    }

    /// <summary>Firmware was replaced.</summary>
    public class FirmwareDeviceLogRecord : DeviceLogRecord
    {
        public FirmwareVersion FirmwareVersion { get; }

        public FirmwareDeviceLogRecord(DateTime dateTime, FirmwareVersion firmwareVersion) : base(dateTime, "FIRMWARE")
        {
            FirmwareVersion = firmwareVersion;
        }
    }

    /// <summary>The log was cleared.</summary>
    public class ClearLogDeviceLogRecord : DeviceLogRecord
    {
        public ClearLogDeviceLogRecord(DateTime dateTime) : base(dateTime, "CLEARLOG")
        {
        }
    }
}
