// Stands in for the DevExpress WinForms suite: application-wide editor settings.
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public static class WindowsFormsSettings
    {
        public static Font DefaultFont { get; set; }

        public static Font DefaultMenuFont { get; set; }

        public static DefaultBoolean AllowSkinEditorAttach { get; set; }

        /// <summary>Applies the settings: the default skin of the application.</summary>
        public static void LoadApplicationSettings()
        {
            UserLookAndFeel.Default.SetSkinStyle(UserLookAndFeel.Default.SkinName);
        }
    }
}
