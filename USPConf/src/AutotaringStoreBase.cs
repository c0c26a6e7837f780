using USPConf.Serialization;

/// <summary>
/// Keeps the autotaring settings of each sensor, found by its name.
/// </summary>
internal interface AutotaringStoreBase
{
    AutotaringSettings Load(string sensorName);

    void Save(string sensorName, AutotaringSettings settings);
}
