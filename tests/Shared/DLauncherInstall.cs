// Installs the D.Launcher stand-in (stubs/DLauncher) the way its first run does: once, without arguments (idempotent).
using System;
using System.Diagnostics;
using System.IO;

public static class DLauncherInstall
{
    static bool done;

    /// <summary>Finds the repository root (the folder of Security.sln) above the test's folder and runs
    /// stubs/DLauncher/bin/Debug/net10.0/dlauncher once without arguments.</summary>
    public static void Run()
    {
        lock (typeof(DLauncherInstall))
        {
            if (done)
                return;
            // CodeBase is where the test assembly was built, also when the runner shadow-copies it.
            var here = Path.GetDirectoryName(new Uri(typeof(DLauncherInstall).Assembly.CodeBase).LocalPath);
            var root = new DirectoryInfo(here);
            while (root != null && !File.Exists(Path.Combine(root.FullName, "Security.sln")))
                root = root.Parent;
            if (root == null)
                throw new InvalidOperationException("Security.sln not found above " + here);
            var exe = Path.Combine(root.FullName, "stubs", "DLauncher", "bin", "Debug", "net10.0", "dlauncher");
            var start = new ProcessStartInfo(File.Exists(exe) ? exe : exe + ".exe")
            {
                UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("dlauncher install failed (" + process.ExitCode + "): " + output);
            }
            done = true;
        }
    }
}
