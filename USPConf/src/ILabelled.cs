/// <summary>
/// Lets an object supply a label string when asked.
/// </summary>
internal interface ILabelled
{
    string GetLabel();
}
