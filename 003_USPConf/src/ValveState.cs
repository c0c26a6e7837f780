/// <summary>
/// The signal a TKAM output gives; Frequency is the default value.
/// </summary>
internal enum ValveState
{
    Frequency,
    Analog
}
