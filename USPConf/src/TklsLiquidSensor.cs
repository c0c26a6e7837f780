using NLog;

using Devices.Tkls;
using Devices.Tkls.Rs485;
using USPConf.Sensors;

internal class TklsLiquidSensor : TklsSensor, ILiquidSensor, IChangable
{
    #region Параметры опроса

    private readonly TklsParamCode[] paramCodes =
    {
        TklsParamCode.OutputRangeInfo,  // границы выходного сигнала и его формат
        TklsParamCode.Params2,          // сырые данные с шагом преобразования
        TklsParamCode.ExtendedData,     // расширенные данные ДУТ (для последовательного интерфейса – доп. возможности)
        TklsParamCode.Indication,       // набор индикаторов
    };

    private readonly IStatusReporter indication = new StabilityFilter();

    public override string Password => null;

    /// <summary>
    /// Запрашиваемые у датчика параметры.
    /// </summary>
    public override TklsParamCode[] ParamCodes => paramCodes;

    #endregion


    #region Состояние

    private int _RawData;
    private int _Level;
    private int _Frequency;

    public override bool Enabled
    {
        get => base.Enabled;
        set
        {
            // A switch on or off drops the gathered run so old readings do not count toward
            // stability.
            if (base.Enabled != value)
                indication.Reset();
            
            base.Enabled = value;
        }
    }

    /// <summary>
    /// Сырые данные с ДУТ.
    /// </summary>
    public int RawData
    {
        get => _RawData;
        set => _RawData = value;
    }

    /// <summary>
    /// Уровень в условных единицах, который задаётся при калибровке в <see cref="TklsOutputFormat.Custom"/>.
    /// </summary>
    public int Level
    {
        get => _Level;
        set => _Level = value;
    }

    /// <summary>
    /// Частота на выходе.
    /// </summary>
    public int Frequency
    {
        get => _Frequency;
        set => _Frequency = value;
    }

    /// <summary>
    /// Напряжение на выходе.
    /// </summary>
    public decimal Voltage => Frequency / 100m;

    /// <summary>
    /// Уровень топлива в заполнении бака целого.
    /// </summary>
    public double LevelPercent { get; set; }

    /// <summary>
    /// Уровень топлива.
    /// Для кан. шины коммуникационного ДУТ (autoOfficeReg) – литры. 
    /// Для ЦАН ДУТ (соотв. тип в OutputRangeInfo) - условные единицы
    /// Иначе null.
    /// </summary>
    public int? LevelLiters { get; set; }

    /// <summary>
    /// Показания ДУТ достоверны
    /// </summary>
    public bool IsStable => indication.IsReady; 

    #endregion
    
    public TklsLiquidSensor(ILogger logger, DeviceHolder<ITklsDevice> owner) : base(logger, owner)
    {
    }

    protected override void ApplyValues(TklsParams prms, TklsLlsValues llsResult, bool timeout)
    {
        prms ??= new TklsParams();    // чтобы обнулить состояние, если не удалось получить параметры

        Level = prms.Level;

        if(prms.OutputRangeInfo is null)
        {
            LevelPercent = 0;
        }
        else
        {
            // Percent of the output range. Example: MINLEVEL 0, MAXLEVEL 4095, Level 2048 gives
            // about 50. Equal limits divide by zero in floating point, giving infinity or NaN
            // rather than an exception.
            LevelPercent =
                (float)(prms.Level - prms.OutputRangeInfo.MINLEVEL) / 
                (prms.OutputRangeInfo.MAXLEVEL - prms.OutputRangeInfo.MINLEVEL) * 100;
        }
        
        Frequency = prms.OutputFrequency;
        RawData = prms.RawData;

        if(prms.OutputFormat == TklsOutputFormat.TklsCAN)
        {
            // -1 means the CAN exchange gave no data or an error, while null means the sensor is
            // not a CAN one.
            LevelLiters = (llsResult is not null) && (llsResult.Error == LlsError.None)
                ? (int)llsResult.Level  
                : -1; //нет данных по обмену в ЦАН-канале      
        }
        else  //Не ЦАН-ДУТ (старые датчики, в частности БЦУ005) - обрабатываем по-старому
        {
            LevelLiters = null;
        }

        // A timeout passes a negative level, which resets the filter.
        indication.SetSlot(timeout ? -1 : Level);
    }
}
