/// <summary>
/// Lists the taring states: idle, running, completed, ok, incorrect password and error.
/// </summary>
internal enum TaringStatus
{
    Idle,
    Running,
    Completed,
    Ok,
    IncorrectPassword,
    Error
}
