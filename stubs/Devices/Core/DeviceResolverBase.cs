// Stands in for the sensor library's sensor-model resolver base. It is declared in the global
// namespace because its users (DeviceTypeResolver.cs, Tkar.cs, TkarConfigControl.cs) share no
// other namespace.

/// <summary>Tells a sensor model from its serial number.</summary>
public abstract class DeviceResolverBase
{
    /// <summary>The model of a known sensor with this serial number, or null.</summary>
    public abstract string GetDeviceModel(int serialNumber);
}
