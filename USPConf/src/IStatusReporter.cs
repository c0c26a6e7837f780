/// <summary>
/// Reports whether it is ready, accepts a slot number, and can be reset.
/// </summary>
internal interface IStatusReporter
{
    bool IsReady { get; }

    void SetSlot(int slot);

    void Reset();
}
