/// <summary>
/// Wraps one SerialPortSettings value, set once in the constructor and read-only afterwards.
/// </summary>
class ValueHolder
{
    private readonly SerialPortSettings value;

    public ValueHolder(SerialPortSettings value)
    {
        this.value = value;
    }

    public SerialPortSettings Value => value;
}
