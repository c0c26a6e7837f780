/*
 * Holds a fixed set of serial port parameters and compares them by value, so two instances built
 * from the same six arguments are equal and hash alike.
 */
using System.IO.Ports;

class SerialPortSettings
{
    private readonly string _portName;
    private readonly int _baudRate;
    private readonly int _dataBits;
    private readonly Parity _parity;
    private readonly StopBits _stopBits;
    private readonly bool _dtrEnable;

    public string PortName
    {
        get { return _portName; }
    }

    public int BaudRate
    {
        get { return _baudRate; }
    }

    public int DataBits
    {
        get { return _dataBits; }
    }

    public Parity Parity
    {
        get { return _parity; }
    }

    public StopBits StopBits
    {
        get { return _stopBits; }
    }

    /// <summary>
    /// Returns the DTR flag given to the constructor.
    /// </summary>
    public bool Enabled
    {
        get { return _dtrEnable; }
    }

    public SerialPortSettings(string portName, int baudRate, int dataBits, Parity parity, StopBits stopBits, bool dtrEnable)
    {
        _portName = portName;
        _baudRate = baudRate;
        _dataBits = dataBits;
        _parity = parity;
        _stopBits = stopBits;
        _dtrEnable = dtrEnable;
    }

    /// <summary>
    /// Compares all six fields; other must not be null.
    /// </summary>
    protected bool IsEqualTo(SerialPortSettings other)
    {
        return _portName == other.PortName && _baudRate == other.BaudRate && _stopBits == other.StopBits && _dataBits == other.DataBits && _parity == other.Parity && _dtrEnable == other.Enabled;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        // Requiring the exact same type means a derived instance never equals a base instance,
        // even when every field matches.
        if (obj.GetType() != GetType()) return false;
        return IsEqualTo((SerialPortSettings)obj);
    }

    public override int GetHashCode()
    {
        // Each step multiplies by 397 and XORs the next field. For example, a null port, baud 9600
        // and 8 data bits give 0 ^ 9600 = 9600, then 9600 * 397 ^ 8 = 3811208. In an unchecked
        // context the multiplication wraps on overflow.
        var result = _portName?.GetHashCode() ?? 0;
        result = (result * 397) ^ _baudRate;
        result = (result * 397) ^ _dataBits;
        result = (result * 397) ^ (int)_parity;
        result = (result * 397) ^ (int)_stopBits;
        result = (result * 397) ^ (_dtrEnable ? 1 : 0);
        return result;
    }
}
