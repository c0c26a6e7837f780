/*
 * Read-only taring settings: the auto-step flag and step size, the stability period, the
 * threshold, the direction, and the reading that taring is based on.
 */
namespace USPConf.Controls.Tkls.Service.AutoManualTaring
{
    internal interface IAutoManualTaringSettingsBase
    {
        bool AutoStep { get; }

        decimal StepSize { get; }

        int StabilityPeriod { get; }

        int Threshold { get; }

        AutoManualTaringDirection TaringDirection { get; }

        AutoManualTaringParameter TaringParameter { get; }
    }
}
