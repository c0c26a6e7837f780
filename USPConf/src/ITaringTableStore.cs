using USPConf.Serialization;

/// <summary>
/// Keeps the settings of manual and auto-manual taring.
/// </summary>
internal interface ITaringTableStore
{
    SerializableAutoManualTaringSettings Load();

    void Save(IAutoManualTaringEvents parameters);
}
