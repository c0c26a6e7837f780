using System;
using System.IO;
using System.Runtime.CompilerServices;

// The tests share the simulated sensors and the program's settings, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

internal static class TestEnvironment
{
    // Each run keeps the program's settings, passwords and logs in a folder of its own, so no
    // earlier run or use of the program on this machine changes what the tests see.
    [ModuleInitializer]
    internal static void UseOwnSettingsFolder()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "uspconf-tests-" + Guid.NewGuid().ToString("N")));
    }
}
