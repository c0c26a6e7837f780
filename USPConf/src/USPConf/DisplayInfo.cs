using System.Windows.Forms;

namespace USPConf
{
    /// <summary>
    /// Сведения о дисплее, от которых зависит размер шрифтов программы.
    /// </summary>
    internal static class DisplayInfo
    {
        /// <summary>
        /// Дисплеи ниже этой высоты получают уменьшенный шрифт.
        /// </summary>
        private const int CompactFontHeight = 800;

        /// <summary>
        /// True when the primary display is too low for the default font sizes.
        /// </summary>
        public static bool IsCompactFontRequired()
        {
            Screen screen = Screen.PrimaryScreen;

            return screen != null && screen.Bounds.Height < CompactFontHeight;
        }
    }
}
