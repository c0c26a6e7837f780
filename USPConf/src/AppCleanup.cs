/*
 * Removes the application's data folder and schedules deletion of a given directory once this
 * process exits. DeleteAppData logs a failed delete instead of throwing. ScheduleSelfDelete writes
 * a temporary batch script that waits for this process ID to leave the task list, removes the
 * directory, then deletes itself.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

// ReSharper disable once CheckNamespace
internal static class AppCleanup
{
    public static void DeleteAppData()
    {
        try
        {
            // Recursive delete; a file still in use raises an exception, which is logged under the
            // "Common" logger and not rethrown.
            Directory.Delete(AppServices.DataDirectory, true);
        }
        catch (Exception ex)
        {
            AppServices.CreateLogger("Common").Error(ex, "Removing application files and settings failed");
        }
    }

    public static void ScheduleSelfDelete(string directory)
    {
        int processId = Process.GetCurrentProcess().Id;

        var script = new StringBuilder();
        script.AppendLine(":loop");
        // tasklist prints the PID as a quoted CSV field, so find looks for the quoted PID; this
        // stops a PID such as 123 from matching 1234.
        script.AppendLine("tasklist /FI \"PID eq " + processId.ToString() + "\" /FO CSV /NH | find \"\"\"" + processId.ToString() + "\"\"\" >nul");
        script.AppendLine("if not errorlevel 1 (");
        script.AppendLine("    timeout /t 2 >nul");
        script.AppendLine("    goto :loop");
        script.AppendLine(")");
        script.AppendLine("rmdir /s /q \"" + directory + "\"");
        script.AppendLine("call :deleteSelf&exit /b");
        script.AppendLine(":deleteSelf");
        // The script deletes its own file from a separate background cmd, because a running batch
        // file cannot reliably delete itself.
        script.AppendLine("start /b \"\" cmd /c del \"%~f0\"&exit /b");

        string tempPath = Path.GetTempPath();
        string scriptPath = Path.Combine(tempPath, "squirrel_cleaner.bat");
        File.WriteAllText(scriptPath, script.ToString(), Encoding.ASCII);

        var process = new Process();
        process.StartInfo.FileName = scriptPath;
        process.StartInfo.WorkingDirectory = tempPath;
        process.StartInfo.CreateNoWindow = true;
        process.Start();
    }
}
