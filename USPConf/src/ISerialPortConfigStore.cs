/*
 * Saves and loads a serial-port configuration in its savable form.
 */
using USPConf.Controls;

internal interface ISerialPortConfigStore
{
    void SaveConfiguration(SavableSerialPortConfiguration configuration);

    SavableSerialPortConfiguration LoadConfiguration();
}
