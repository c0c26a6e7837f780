// Stands in for the updater's shortcut locations.
using System;

namespace Squirrel
{
    /// <summary>
    /// Where a shortcut goes; the stand-in keeps each location as a folder under the
    /// application's root directory.
    /// </summary>
    [Flags]
    public enum ShortcutLocation
    {
        StartMenu = 1 << 0,
        Desktop = 1 << 1,
        AppRoot = 1 << 2
    }
}
