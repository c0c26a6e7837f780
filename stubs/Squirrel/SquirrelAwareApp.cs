// Stands in for the updater's SquirrelAwareApp: runs the install, update and uninstall callbacks when the program is started with the updater's arguments.
using System;
using NuGet;

namespace Squirrel
{
    public static class SquirrelAwareApp
    {
        /// <summary>
        /// On a normal start this returns at once. Started as
        /// "--squirrel-install 1.2.3", "--squirrel-updated 1.2.3" or "--squirrel-uninstall 1.2.3",
        /// it calls the matching callback with the version and then ends the process, as the
        /// updater does.
        /// </summary>
        public static void HandleEvents(
            Action<Version> onInitialInstall = null,
            Action<Version> onAppUpdate = null,
            Action<Version> onAppUninstall = null)
        {
            var args = Environment.GetCommandLineArgs();
            if (args.Length < 3)
            {
                return;
            }

            Action<Version> callback;
            switch (args[1])
            {
                case "--squirrel-install":
                    callback = onInitialInstall;
                    break;
                case "--squirrel-updated":
                    callback = onAppUpdate;
                    break;
                case "--squirrel-uninstall":
                    callback = onAppUninstall;
                    break;
                default:
                    return;
            }

            if (!SemanticVersion.TryParse(args[2], out var version))
            {
                return;
            }

            callback?.Invoke(version.Version);
            Environment.Exit(0);
        }
    }
}
