/// <summary>
/// Lets an object supply an identifier string when asked.
/// </summary>
internal interface IIdentified
{
    string GetIdentifier();
}
