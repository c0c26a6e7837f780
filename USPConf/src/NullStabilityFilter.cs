internal class NullStabilityFilter : IStatusReporter
{
    public bool IsSettled => false;

    bool IStatusReporter.IsReady => IsSettled;

    public void SetSlot(int level)
    {
    }

    public void Reset()
    {
    }
}
