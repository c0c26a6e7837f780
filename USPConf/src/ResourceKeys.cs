/// <summary>
/// Builds dotted resource key strings by joining a device segment with a section or column segment
/// using ".". For example, "TKLS" and "Diagnostic" give "TKLS.Diagnostic". The keys are static
/// readonly rather than const because string.Join is not a constant expression. Each key is
/// computed once, when the type is initialised.
/// </summary>
internal static class ResourceKeys
{
    /// <summary>
    /// These two segments are public so callers can build their own keys in the same dotted form.
    /// </summary>
    public const string CommonSegment = "Common";
    public const string UpdatingSegment = "Updating";

    /// <summary>
    /// Every key below depends on this separator, so changing it renames all of them.
    /// </summary>
    private const string Separator = ".";

    private const string TklsSegment = "TKLS";
    private const string RcwlSegment = "RCWL";
    private const string TkamSegment = "TKAM";

    private const string DiagnosticSegment = "Diagnostic";
    private const string ConfigSegment = "Config";
    private const string TaringSegment = "Taring";
    private const string AutotaringSegment = "Autotaring";

    /// <summary>
    /// These column segments are only combined with some device segments. TKLS uses all three, TKAM
    /// uses Service, and RCWL uses Service.
    /// </summary>
    private const string LogColumn = "Log";
    private const string ServiceColumn = "Service";
    private const string DeferredColumn = "Deferred";

    /// <summary>
    /// These initialisers read only const fields, which are inlined. Their textual order therefore
    /// cannot leave a key built from an uninitialised value.
    /// </summary>
    public static readonly string TklsDiagnosticKey  = string.Join(Separator, TklsSegment, DiagnosticSegment);
    public static readonly string TklsConfigKey      = string.Join(Separator, TklsSegment, ConfigSegment);
    public static readonly string TklsTaringKey      = string.Join(Separator, TklsSegment, TaringSegment);
    public static readonly string TklsAutotaringKey  = string.Join(Separator, TklsSegment, AutotaringSegment);

    public static readonly string TklsLogKey         = string.Join(Separator, TklsSegment, LogColumn);
    public static readonly string TklsServiceKey     = string.Join(Separator, TklsSegment, ServiceColumn);
    public static readonly string TklsDeferredKey    = string.Join(Separator, TklsSegment, DeferredColumn);

    public static readonly string TkamDiagnosticKey  = string.Join(Separator, TkamSegment, DiagnosticSegment);
    public static readonly string TkamConfigKey      = string.Join(Separator, TkamSegment, ConfigSegment);
    public static readonly string TkamServiceKey     = string.Join(Separator, TkamSegment, ServiceColumn);

    public static readonly string RcwlConfigKey      = string.Join(Separator, RcwlSegment, ConfigSegment);
    public static readonly string RcwlServiceKey     = string.Join(Separator, RcwlSegment, ServiceColumn);

    private const string DeviceManagerSegment = "DeviceManager";

    /// <summary>
    /// Each device manager key starts with "DeviceManager", for example "DeviceManager.Common" and
    /// "DeviceManager.TKLS".
    /// </summary>
    public static readonly string DeviceManagerCommonKey = string.Join(Separator, DeviceManagerSegment, CommonSegment);
    /// <summary>
    /// The "Bt" segment is written inline, not through a named constant.
    /// </summary>
    public static readonly string DeviceManagerBtKey     = string.Join(Separator, DeviceManagerSegment, "Bt");
    public static readonly string DeviceManagerTklsKey   = string.Join(Separator, DeviceManagerSegment, TklsSegment);
    public static readonly string DeviceManagerRcwlKey   = string.Join(Separator, DeviceManagerSegment, RcwlSegment);
    public static readonly string DeviceManagerTkamKey   = string.Join(Separator, DeviceManagerSegment, TkamSegment);
}
