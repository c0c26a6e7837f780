/// <summary>
/// Reports that the program's work state changed (a taring point was added).
/// </summary>
internal interface IProgramStateStore
{
    void MarkModified();
}
