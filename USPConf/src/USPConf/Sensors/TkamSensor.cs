/*
 * Holds the latest readings of a Tkam tilt sensor as settable properties and fills them from a
 * loaded parameter set. The requested parameter codes are handed to the base reader through the
 * ParamCodes override, and the loaded result comes back through OnParamsLoaded, which copies the
 * values into the fields and records the disconnect flag it is given.
 */
using Devices.Tkam;
using NLog;

namespace USPConf.Sensors;

internal class TkamSensor : TkamParamsReaderBase, ITkamSensorInfo, ISensorBaseInfo, IDisconnectableSensor, IChangable, IAngleTiltSensor, ITiltSensor
{
    private readonly Devices.Tkam.TkamParamCode[] paramCodes = new[]
    {
        TkamParamCode.Angle,
        TkamParamCode.Angle1Delta,
        TkamParamCode.Angle2Delta,
        TkamParamCode.Roll,
        TkamParamCode.Pitch,
        TkamParamCode.Status,
        TkamParamCode.TemperatureShortForm,
        TkamParamCode.Vibration,
        TkamParamCode.BatteryPercent,
        TkamParamCode.Signal
    };

    private decimal angle;
    private int delta1;
    private int delta2;
    private int roll;
    private int pitch;
    private bool disconnected;
    private int temperature;
    private int vibration;
    private ushort batteryVoltage;
    private int signal;
    private bool output1;
    private bool output2;

    public override Devices.Tkam.TkamParamCode[] ParamCodes => paramCodes;

    public TkamSensor(ILogger log, DeviceHolder<ITkamDevice> deviceProvider) : base(log, deviceProvider)
    {
    }

    public bool Available
    {
        // Availability is fixed: the getter always reports true and the setter discards whatever
        // is assigned.
        get => true;
        set
        {
        }
    }

    public decimal Angle
    {
        get => angle;
        set => angle = value;
    }

    public int Delta1
    {
        get => delta1;
        set => delta1 = value;
    }

    public int Delta2
    {
        get => delta2;
        set => delta2 = value;
    }

    public int Roll
    {
        get => roll;
        set => roll = value;
    }

    public int Pitch
    {
        get => pitch;
        set => pitch = value;
    }

    public bool Disconnected
    {
        get => disconnected;
        set => disconnected = value;
    }

    public int Temperature
    {
        get => temperature;
        set => temperature = value;
    }

    public int Vibration
    {
        get => vibration;
        set => vibration = value;
    }

    public ushort BatteryVoltage
    {
        get => batteryVoltage;
        set => batteryVoltage = value;
    }

    public int Signal
    {
        get => signal;
        set => signal = value;
    }

    public bool Output1
    {
        get => output1;
        set => output1 = value;
    }

    public bool Output2
    {
        get => output2;
        set => output2 = value;
    }

    protected override void OnParamsLoaded(ReadableTkamParams tkamParams, bool b)
    {
        // A null parameter set is swapped for a fresh instance, so the assignments below read its
        // default values instead of throwing.
        tkamParams ??= new ReadableTkamParams();
        Angle = tkamParams.Angle;
        Temperature = tkamParams.Temperature;
        // When the angle group is missing, the four angle readings are reset to zero rather than
        // keeping values from an earlier load.
        if (tkamParams.Angles != null)
        {
            Delta1 = tkamParams.Angles.Delta1;
            Delta2 = tkamParams.Angles.Delta2;
            Roll = tkamParams.Angles.Roll;
            Pitch = tkamParams.Angles.Pitch;
        }
        else
        {
            Delta1 = 0;
            Delta2 = 0;
            Roll = 0;
            Pitch = 0;
        }
        Vibration = tkamParams.Vibration;
        // Status is a bit field: bit 0 drives Output1 and bit 1 drives Output2, so Status 3 sets
        // both, and Status 2 sets only Output2.
        Output1 = (tkamParams.Status & 1) != 0;
        Output2 = (tkamParams.Status & 2) != 0;
        Disconnected = b;
    }
}
