// Stand-in for D.Launcher: installs itself (no arguments), starts its WebSocket server and prints its URI (-l),
// or runs that server (--serve, started by -l in a process of its own).
using System.Diagnostics;

namespace DLauncher
{
    static class Program
    {
        static int Main(string[] args)
        {
            switch (args.FirstOrDefault())
            {
                case null:
                    Installation.Install();
                    Console.WriteLine($"D.Launcher stand-in installed in {Installation.Folder}");
                    return 0;
                case "-l":
                    return Launch();
                case "--serve":
                    return Server.Run(Installation.Port);
                default:
                    Console.Error.WriteLine("usage: dlauncher [-l]");
                    return 2;
            }
        }

        /// <summary>Starts the installed executable's server unless it answers, then prints "\0&lt;uri&gt;\0&lt;root certificate&gt;".
        /// A server of another executable (an earlier installation, whose files may be gone) is stopped first.</summary>
        static int Launch()
        {
            if (!Installation.IsInstalled)
                return Fail("D.Launcher nie je nainštalovaný.", "Spustite dlauncher raz bez argumentov.");
            var port = Installation.Port;
            var executable = Installation.InstalledExecutable;
            var server = Server.Answering(port);
            if (server != null && server.Value.Executable != executable)
            {
                try
                {
                    using var other = Process.GetProcessById(server.Value.Pid);
                    other.Kill();
                    other.WaitForExit();
                }
                catch (Exception e) when (e is ArgumentException || e is InvalidOperationException)
                {
                    // Already gone: a launcher started beside this one stopped it.
                }
                server = null;
            }
            if (server == null)
            {
                // Own pipes, so the server keeps none of the caller's handles (DCommon reads our stdout to its end).
                var start = new ProcessStartInfo(executable, "--serve")
                {
                    UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
                };
                var process = Process.Start(start);
                var until = DateTime.UtcNow.AddSeconds(4);
                while (Server.Answering(port) == null)
                {
                    if (DateTime.UtcNow > until)
                        return Fail("Server D.Launcher-a sa nespustil.", $"Port {port}, log {Server.LogPath}");
                    // HttpListener.Start on Linux can crash when a ping arrives while it starts: start the server again.
                    if (process.HasExited)
                        process = Process.Start(start);
                    Thread.Sleep(100);
                }
            }
            Console.Out.Write($"\0ws://127.0.0.1:{port}/\0{Installation.CertificatePath}");
            Console.Out.Flush();
            return 0;
        }

        static int Fail(string message, string detail)
        {
            Console.Out.Write($"\0{message}\0{detail}");
            Console.Out.Flush();
            return 1;
        }
    }
}
