/// <summary>
/// Off is the default value of an unset pump state. The TKAM editors use it as the output they
/// work on: First (the default) and Second.
/// </summary>
internal enum PumpState
{
    Off,
    On,
    First = Off,
    Second = On
}
