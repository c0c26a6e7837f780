/// <summary>
/// Off is the default value of an unset pump state.
/// </summary>
internal enum PumpState
{
    Off,
    On
}
