using Newtonsoft.Json;

/// <summary>
/// Turns the object it wraps into JSON with the caller's settings.
/// </summary>
internal interface IJsonSerializer
{
    string Serialize(JsonSerializerSettings settings);
}
