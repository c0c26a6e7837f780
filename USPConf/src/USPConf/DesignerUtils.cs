using System.ComponentModel;

namespace USPConf
{
    /// <summary>
    /// Помощь элементам управления, которые ведут себя иначе в конструкторе форм.
    /// </summary>
    internal static class DesignerUtils
    {
        /// <summary>
        /// True while the code runs inside a forms designer rather than in the program.
        /// </summary>
        public static bool IsDesignMode()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }
    }
}
