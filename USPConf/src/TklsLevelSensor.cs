using NLog;

using Devices.Tkls;
using USPConf.Controls.Tkls.Service.AutoManualTaring;
using USPConf.Sensors;

internal class TklsLevelSensor : TklsSensor, ITklsTaringSensor, IPasswordProtectedTkls, IChangable
{
    #region Параметры опроса

    private readonly TklsParamCode[] paramCodes =
    {
        TklsParamCode.Indication,       // набор индикаторов
        TklsParamCode.OutputRangeInfo,  // границы выходного сигнала и его формат
        TklsParamCode.ExtendedData,     // расширенные данные ДУТ
        (TklsParamCode)13,
    };

    /// <summary>
    /// Запрашиваемые у датчика параметры.
    /// </summary>
    public override TklsParamCode[] ParamCodes => paramCodes;

    public override string Password => null;

    #endregion


    #region Состояние

    private readonly bool useDeviceStability;
    private readonly StabilityFilter filter;
    private AutoManualTaringParameter taringParameter;
    private int rawData;
    private ushort levelValue;
    private ushort frequencyValue;
    private TklsStatus status;

    /// <summary>
    /// Имя устройства.
    /// </summary>
    public string DeviceName => DeviceProvider.Device?.Name ?? string.Empty;

    /// <summary>
    /// Сырые данные с ДУТ.
    /// </summary>
    public int RawData
    {
        get => rawData;
        private set => rawData = value;
    }

    /// <summary>
    /// Уровень.
    /// </summary>
    public ushort LevelValue
    {
        get => levelValue;
        private set => levelValue = value;
    }

    /// <summary>
    /// Частота на выходе.
    /// </summary>
    public ushort FrequencyValue
    {
        get => frequencyValue;
        private set => frequencyValue = value;
    }

    /// <summary>
    /// Напряжение на выходе.
    /// </summary>
    public decimal Voltage => FrequencyValue / 100m;

    private TklsStatus Status
    {
        get => status;
        set => status = value;
    }

    /// <summary>
    /// Показания ДУТ достоверны
    /// </summary>
    public bool IsStable =>
        useDeviceStability
            ? Status?.IsLevelStable ?? false
            : filter.IsSettled;

    /// <summary>
    /// Параметр, по которому выполняется тарировка.
    /// </summary>
    public AutoManualTaringParameter TaringParameter
    {
        get => taringParameter;
        set
        {
            // Switching the parameter resets the filter, because readings of another parameter are
            // not comparable with the current run.
            taringParameter = value;
            filter.Reset();
        }
    }

    public bool IsAnalog => DeviceProvider.Device?.PeripheralsInfo.IsAnalog ?? false;

    /// <summary>
    /// Значение выбранного для тарировки параметра.
    /// </summary>
    public int Level
    {
        get
        {
            // Any value other than LiquidLevel or FrequencyVoltage falls back to raw data.
            switch (TaringParameter)
            {
                case AutoManualTaringParameter.LiquidLevel:
                    return LevelValue;
                case AutoManualTaringParameter.FrequencyVoltage:
                    return FrequencyValue;
                default:
                    return RawData;
            }
        }
    }

    public StabilityFilter Filter => filter;

    #endregion


    public TklsLevelSensor(ILogger logger, DeviceHolder<ITklsDevice> owner) : base(logger, owner)
    {
        useDeviceStability = false;
        filter = new StabilityFilter();
    }

    protected override void ApplyValues(TklsParams prms, TklsLlsValues llsResult, bool timeout)
    {
        // Missing parameters clear the values and reset the filter instead of keeping stale
        // readings.
        if (prms is null)
        {
            ClearValues();
            return;
        }

        RawData = prms.RawData;
        LevelValue = prms.Level;
        FrequencyValue = prms.OutputFrequency;
        Status = prms.TklsStatus;
        // Feeds the filter with the value of the selected taring parameter, after all fields it
        // may read are updated.
        filter.SetSlot(Level);
    }

    protected virtual void ClearValues()
    {
        RawData = 0;
        // A negative level resets the filter.
        filter.SetSlot(-1);
        LevelValue = 0;
        FrequencyValue = 0;
        Status = null;
    }
}
