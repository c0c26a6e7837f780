/*
 * Supplies fixed auto/manual taring settings, taking only the taring parameter from a parent
 * source, which is read once in the constructor.
 */
using System;
using USPConf.Controls.Tkls.Service.AutoManualTaring;

internal class AutoManualTaringSettings2 : IAutoManualTaringEvents, IAutoManualTaringSettingsBase {
    private readonly AutoManualTaringParameter taringParameter;

    public event EventHandler<System.ComponentModel.CancelEventArgs> TaringDirectionChanging;

    public event EventHandler<System.ComponentModel.CancelEventArgs> TaringParameterChanging;

    public event EventHandler TaringDirectionChanged;

    public event EventHandler StabilityPeriodChanged;

    public event EventHandler ThresholdChanged;

    public event EventHandler TaringParameterChanged;

    public bool AutoStep => false;

    public decimal StepSize => 0;

    public int StabilityPeriod => 60;

    public int Threshold => 0;

    public AutoManualTaringDirection TaringDirection => AutoManualTaringDirection.Fill;

    /// <summary>
    /// Returns the value read from the parent in the constructor, so if the parent's
    /// TaringParameter later returns something else, this property still gives the original value.
    /// </summary>
    public AutoManualTaringParameter TaringParameter => this.taringParameter;

    public AutoManualTaringSettings2(IAutoManualTaringEvents parentTaringSettings) {
        // A null parent is rejected at once, because the constructor reads its TaringParameter on
        // the next line.
        if (parentTaringSettings == null) {
            throw new ArgumentNullException("parentTaringSettings");
        }
        this.taringParameter = parentTaringSettings.TaringParameter;
    }

}
