/// <summary>
/// Lets an object supply a description string when asked.
/// </summary>
internal interface IDescribed
{
    string GetDescription();
}
