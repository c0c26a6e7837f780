/// <summary>
/// Closed is the default value of an unset valve state. The TKAM editors use it as the signal an
/// output gives: Frequency (the default) and Analog.
/// </summary>
internal enum ValveState
{
    Closed,
    Open,
    Frequency = Closed,
    Analog = Open
}
