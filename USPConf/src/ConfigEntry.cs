// ReSharper disable once CheckNamespace
internal class ConfigEntry
{
    /// <summary>
    /// Holds the label; the constructors that take a parent look it up by property name, so the key
    /// is a description and not the raw name.
    /// </summary>
    private string key;
    private string value;

    public string Key
    {
        get => key;
        set => key = value;
    }

    public string Value
    {
        get => value;
        set => this.value = value;
    }

    public ConfigEntry(string variableName, string v)
    {
        Key = variableName;
        Value = v;
    }

    /// <summary>
    /// Uses the same property-description lookup as the other parent overloads, with the string
    /// stored unchanged.
    /// </summary>
    public ConfigEntry(object parent, string variableName, string v)
    {
        Key = ObjectPropertyHelper.GetPropertyDescription(parent, variableName);
        Value = v;
    }

    public ConfigEntry(object parent, string variableName, int v)
    {
        Key = ObjectPropertyHelper.GetPropertyDescription(parent, variableName);
        Value = v.ToString();
    }

    public ConfigEntry(object parent, string variableName, System.Enum v)
    {
        Key = ObjectPropertyHelper.GetPropertyDescription(parent, variableName);
        // An enum value is stored as its description text, not its member name.
        Value = ObjectPropertyHelper.GetEnumDescription(v, false);
    }

    public ConfigEntry(object parent, string variableName, bool v)
    {
        Key = ObjectPropertyHelper.GetPropertyDescription(parent, variableName);
        // Uses the property's own serialized form when the helper returns one; otherwise falls
        // back to "True"/"False".
        Value = ObjectPropertyHelper.SerializePropertyValue(parent, variableName, v) ?? v.ToString();
    }

    public override string ToString()
    {
        // For example, key "Id" with value "5" gives "Id:5;".
        return Key + ":" + Value + ";";
    }
}
