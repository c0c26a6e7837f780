/*
 * Adds change events to the inherited read-only taring settings. Direction and parameter changes
 * get cancellable events before they happen, and plain events after them; threshold and
 * stability-period changes get plain events only.
 */
using System;
using System.ComponentModel;
using USPConf.Controls.Tkls.Service.AutoManualTaring;

internal interface IAutoManualTaringEvents : IAutoManualTaringSettingsBase
{
    event EventHandler<CancelEventArgs> TaringDirectionChanging;

    event EventHandler<CancelEventArgs> TaringParameterChanging;

    event EventHandler TaringDirectionChanged;

    event EventHandler TaringParameterChanged;

    event EventHandler ThresholdChanged;

    event EventHandler StabilityPeriodChanged;
}
