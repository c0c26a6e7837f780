using System;
using System.Linq;

using NLog;

using Devices.Tkls;
using USPConf.Sensors;

internal class TklsMultiSensor : TklsLiquidSensor, ITklsSensor, ILiquidSensor, IChangable, ITklsSensorInfo, ISensorBaseInfo, IDisconnectableSensor, ITiltSensor
{
    #region Параметры опроса

    private readonly TklsParamCode[] paramCodes;

    public override string Password => null;

    /// <summary>
    /// Запрашиваемые у датчика параметры.
    /// </summary>
    public override TklsParamCode[] ParamCodes => paramCodes;

    #endregion


    #region Состояние

    private TklsError _Error;
    private int _FuelTemperature;
    private int _Temperature;
    private ushort _BatteryVoltage;
    private int _Signal;
    private bool _Disconnected;

    /// <summary>
    /// Код ошибки при подключении по RS485
    /// </summary>
    public TklsError Error
    {
        get => _Error;
        set => _Error = value;
    }

    /// <summary>
    /// Температура топлива в баке, гр.С
    /// </summary>
    public int FuelTemperature
    {
        get => _FuelTemperature;
        set => _FuelTemperature = value;
    }

    /// <summary>
    /// Температура в датчике, гр.С
    /// </summary>
    public int Temperature
    {
        get => _Temperature;
        set => _Temperature = value;
    }

    /// <summary>
    /// Напряжение питания
    /// </summary>
    public ushort BatteryVoltage
    {
        get => _BatteryVoltage;
        set => _BatteryVoltage = value;
    }

    /// <summary>
    /// Индикатор качества связи с ДУТ
    /// </summary>
    public int Signal
    {
        get => _Signal;
        set => _Signal = value;
    }

    /// <summary>
    /// Индикатор потери связи
    /// </summary>
    public bool Disconnected
    {
        get => _Disconnected;
        set => _Disconnected = value;
    }

    #endregion


    #region Акселерометр

    private bool _Available;
    private int _Roll;
    private int _Pitch;

    /// <summary>
    /// Доступность акселерометра
    /// </summary>
    public bool Available
    {
        get => _Available;
        set => _Available = value;
    }

    /// <summary>
    /// Величина крена (+ вправо, – влево), градусы
    /// </summary>
    public int Roll
    {
        get => _Roll;
        set => _Roll = value;
    }

    /// <summary>
    /// Величина дифферента (+ к носу, – к корме), градусы
    /// </summary>
    public int Pitch
    {
        get => _Pitch;
        set => _Pitch = value;
    }

    #endregion


    /// <summary>
    /// Polls every 200, and adds the accelerometer parameters only when the device is present and
    /// reports an accelerometer at construction time.
    /// </summary>
    public TklsMultiSensor(ILogger logger, DeviceHolder<ITklsDevice> owner) : base(logger, owner)
    {
        Interval = 200;

        var hasAccelerometer = owner.Device?.PeripheralsInfo.Acceleration ?? false;

        TklsParamCode[] accelParams =
            hasAccelerometer
                ? new[]
                {
                    TklsParamCode.Accelerometer,   // преобразованные углы акселерометра (крен и дифферент)
                    TklsParamCode.AccelerometerInfo,  // получение данных для самокалибровки (если разрешено) и состояние датчика
                }
                : Array.Empty<TklsParamCode>();
        
        // Base codes come first, then the extra ones, then the accelerometer ones.
        paramCodes = base.ParamCodes
            .Concat(new []
            {
                (TklsParamCode)21,
                (TklsParamCode)7,
                (TklsParamCode)13,
                TklsParamCode.UrovenKRU,        // тип подключения и режим работы (доступен ли)
                (TklsParamCode)26,
            })
            .Concat(accelParams)
            .ToArray();
    }


    protected override void ApplyValues(TklsParams prms, TklsLlsValues llsResult, bool timeout)
    {
        // The base call runs first and feeds the stability filter; the fields set below overwrite
        // the same values from the same parameters.
        base.ApplyValues(prms, llsResult, timeout);

        prms ??= new TklsParams();    // чтобы обнулить состояние, если не удалось получить параметры

        // With no peripherals info the accelerometer is taken as available, so tilt is read from
        // the parameters, which are zero in an empty set.
        Available = prms.PeripheralsInfo?.Acceleration ?? true;
        Pitch = Available ? prms.Pitch : 0;
        Roll = Available ? prms.Roll : 0;
        Level = prms.Level;

        if (prms.OutputRangeInfo is null)
        {
            LevelPercent = 0;
        }
        else
        {
            LevelPercent =
                (float)(prms.Level - prms.OutputRangeInfo.MINLEVEL) /
                (prms.OutputRangeInfo.MAXLEVEL - prms.OutputRangeInfo.MINLEVEL) * 100;
        }

        Frequency = prms.OutputFrequency;
        RawData = prms.RawData;
        // Supply voltage is shown only for firmware with the LSWL prefix; otherwise it is 0.
        BatteryVoltage = DeviceProvider?.Device?.FirmwareVersion.Prefix == "LSWL" 
            ? prms.BatteryVoltage 
            : (ushort)0;
        Signal = 0;
        Temperature = prms.Temperature;
        FuelTemperature = prms.FuelTemperature;
        Error = prms.TklsStatus?.Error ?? 0;
        // Loss of link is taken straight from the timeout flag.
        Disconnected = timeout;
    }
}
