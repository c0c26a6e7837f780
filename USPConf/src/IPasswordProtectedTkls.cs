/*
 * A changeable Tkls item that can be enabled or disabled and exposes its parameter codes and a
 * password.
 */
using Devices.Tkls;
using USPConf.Sensors;

internal interface IPasswordProtectedTkls : IChangable
{
    bool Enabled { get; set; }

    TklsParamCode[] ParamCodes { get; }

    string Password { get; }
}
