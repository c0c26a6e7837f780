// Stands in for the updater's EasyModeMixin: shortcuts of the running exe on the desktop and in the start menu.
using System.IO;
using System.Reflection;

namespace Squirrel
{
    public static class EasyModeMixin
    {
        public static void CreateShortcutForThisExe(this UpdateManager updateManager)
        {
            updateManager.CreateShortcutsForExecutable(GetThisExeName(), ShortcutLocation.Desktop | ShortcutLocation.StartMenu, false);
        }

        public static void RemoveShortcutForThisExe(this UpdateManager updateManager)
        {
            updateManager.RemoveShortcutsForExecutable(GetThisExeName(), ShortcutLocation.Desktop | ShortcutLocation.StartMenu);
        }

        private static string GetThisExeName()
        {
            return Path.GetFileName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location);
        }
    }
}
