using System.Windows.Forms;

namespace USPConf
{
    /// <summary>
    /// Сведения о размере экрана для главного окна.
    /// </summary>
    internal static class ScreenHelper
    {
        /// <summary>
        /// Высота рабочей области, ниже которой главное окно не помещается в свой обычный размер.
        /// </summary>
        private const int SmallScreenHeight = 720;

        /// <summary>
        /// True when the working area of the primary screen is lower than the main window.
        /// </summary>
        public static bool IsSmallScreen()
        {
            Screen screen = Screen.PrimaryScreen;

            return screen != null && screen.WorkingArea.Height < SmallScreenHeight;
        }
    }
}
