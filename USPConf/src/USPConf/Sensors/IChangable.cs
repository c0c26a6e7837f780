/*
 * Declares a single Changed event that objects raise when their state changes.
 */
using System;

namespace USPConf.Sensors
{
    public interface IChangable
    {
        event EventHandler Changed;
    }
}
