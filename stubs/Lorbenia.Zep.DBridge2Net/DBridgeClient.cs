// Stand-in for the vendor's D.Launcher 2 client: finds the installed D.Launcher, has it launch a
// component and calls the component over its JSON-RPC WebSocket.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml;
using Lorbenia.Zep.DBridge2Net.Data;
using Lorbenia.Zep.DBridge2Net.Impl;
using Lorbenia.Zep.WebSocketSharp;

namespace Lorbenia.Zep.DBridge2Net
{
    public class DBridgeClient
    {
        private const string InstallationNs = "http://www.lorbenia.sk/ep/products/dlauncher/configuration/installation/v1.0";

        private static readonly Dictionary<string, string> prefixes = new Dictionary<string, string>
        {
            { "sk.lorbenia.ep.products.dsigner", "dsigner" },
            { "sk.lorbenia.ep.products.dsignerbp", "dsignerBp" },
            { "sk.lorbenia.ep.products.dsignerbp.xdc", "dsignerBp.xdc" },
            { "sk.lorbenia.ep.products.dviewer", "dviewer" },
            { "sk.lorbenia.ep.products.dsignertools.extender", "extender.ext" },
            { "sk.lorbenia.ep.products.dsignertools.mc", "extender.mc" },
            { "sk.lorbenia.ep.products.dsignertools.asicfactory", "extender.asic" }
        };

        private static readonly string[] dateFormats = { "yyyy-MM-ddTHH:mm:ss.fffZ", "yyyy-MM-ddTHH:mm:ss.fffffffZ" };

        private readonly WebSocket socket;
        private readonly Dictionary<int, Dictionary<string, object>> replies = new Dictionary<int, Dictionary<string, object>>();
        private int lastId;

        private DBridgeClient(string componentUrl)
        {
            socket = new WebSocket(componentUrl);
            socket.OnMessage += (sender, e) =>
            {
                var reply = Json.Parse(e.Data) as Dictionary<string, object>;
                if (reply != null && reply.TryGetValue("id", out var id) && id is int)
                    lock (replies)
                    {
                        replies[(int)id] = reply;
                        Monitor.PulseAll(replies);
                    }
            };
            socket.Connect();
        }

        /// <summary>
        /// Starts D.Launcher (installation.xml, then "Path -l") and asks it for the first URL it
        /// accepts; the second argument is not used.
        /// </summary>
        public static DBridgeClient Launch(List<Uri> urls, object options)
        {
            string certificate;
            var launcherUri = startLauncher(out certificate);
            var refusals = new List<string>();
            foreach (var url in urls ?? new List<Uri>())
            {
                var client = launch(launcherUri, certificate, url, refusals);
                if (client != null)
                    return client;
            }
            throw new DBridgeException("DL04", "D.Launcher did not launch any of the URLs: " + string.Join("; ", refusals));
        }

        /// <summary>
        /// Calls "prefix.method" of the application with positional arguments and waits for the
        /// reply; a component error is thrown as AppException.
        /// </summary>
        public T Invoke<T>(string appId, string method, List<object> args)
        {
            string prefix;
            if (appId == null || !prefixes.TryGetValue(appId, out prefix))
                throw new DBridgeException("DL06", "Unknown application: " + appId);
            int id = Interlocked.Increment(ref lastId);
            var request = new Dictionary<string, object>
            {
                { "jsonrpc", "2.0" },
                { "method", prefix + "." + method },
                { "params", args ?? new List<object>() },
                { "id", id }
            };
            socket.Send(Json.Write(request));

            Dictionary<string, object> reply;
            lock (replies)
            {
                while (!replies.TryGetValue(id, out reply))
                {
                    if (!socket.IsConnected)
                        throw new DBridgeException("DL05", "The connection to the component is closed.");
                    Monitor.Wait(replies, 100);
                }
                replies.Remove(id);
            }

            if (reply.TryGetValue("error", out var error) && error is Dictionary<string, object> e)
            {
                e.TryGetValue("message", out var message);
                throw new AppException(Convert.ToInt32(e["code"], CultureInfo.InvariantCulture), message as string);
            }
            reply.TryGetValue("result", out var result);
            return convert<T>(result);
        }

        public void Close()
        {
            socket.Close();
        }

        private static T convert<T>(object value)
        {
            if (value == null)
                return default(T);
            if (typeof(T) == typeof(object))
                return (T)value;
            if (typeof(T) == typeof(DateTime))
                return (T)(object)DateTime.ParseExact(value.ToString(), dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns D.Launcher's socket URI; "-l" prints "…\0uri\0certificate path" and exits.
        /// </summary>
        private static string startLauncher(out string certificate)
        {
            var installation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lorbenia", "dlauncher", "installation.xml");
            if (!File.Exists(installation))
                throw new DBridgeException("DL01", "D.Launcher is not installed (" + installation + " is missing).");
            var doc = new XmlDocument();
            doc.Load(installation);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("i", InstallationNs);
            var path = doc.SelectSingleNode("i:Installation/i:Path", ns)?.InnerText;
            if (path == null || !File.Exists(path))
                throw new DBridgeException("DL01", "D.Launcher is not installed (no program at '" + path + "').");

            var start = new ProcessStartInfo(path, "-l")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            var text = new StringBuilder();
            int exitCode = 0;
            using (var process = Process.Start(start))
            {
                // Read on a thread, since a server left running may keep the output open.
                var reader = new Thread(() =>
                {
                    int ch;
                    while ((ch = process.StandardOutput.Read()) >= 0)
                        lock (text)
                            text.Append((char)ch);
                }) { IsBackground = true };
                reader.Start();
                if (process.WaitForExit(5000))
                    exitCode = process.ExitCode;
                else
                    process.Kill();
                reader.Join(1000);
            }
            string output;
            lock (text)
                output = text.ToString();
            var parts = output.Substring(output.IndexOf('\0') + 1).Split('\0');
            if (exitCode != 0 || parts.Length < 2 || !Uri.IsWellFormedUriString(parts[0], UriKind.Absolute))
                throw new DBridgeException("DL02", $"D.Launcher did not start ({exitCode}): " + output.Replace('\0', ' ').Trim());
            certificate = parts[1].Trim();
            return parts[0];
        }

        /// <summary>
        /// hello → dlauncher.launch {url} → launchStatus starting / listening (component URL) /
        /// connected / error; returns the client once the component socket is open, null if refused.
        /// </summary>
        private static DBridgeClient launch(string launcherUri, string certificate, Uri url, List<string> refusals)
        {
            DBridgeClient client = null;
            string refusal = null;
            var finished = new ManualResetEvent(false);
            using (var launcher = new WebSocket(launcherUri))
            {
                if (certificate.Length > 0 && File.Exists(certificate))
                    launcher.SslConfiguration.ClientCertificates = new X509CertificateCollection { new X509Certificate2(certificate) };
                launcher.OnMessage += (sender, e) =>
                {
                    var message = Json.Parse(e.Data) as Dictionary<string, object>;
                    object method, parameters;
                    if (message == null || !message.TryGetValue("method", out method))
                        return;
                    message.TryGetValue("params", out parameters);
                    var p = parameters as Dictionary<string, object> ?? new Dictionary<string, object>();
                    p.TryGetValue("state", out var state);
                    if ((string)method == "hello")
                        launcher.Send(Json.Write(new Dictionary<string, object>
                        {
                            { "jsonrpc", "2.0" },
                            { "method", "dlauncher.launch" },
                            { "params", new Dictionary<string, object> { { "url", url.ToString() } } },
                            { "id", null }
                        }));
                    else if ((string)method == "dlauncher.launchStatus" && (string)state == "listening")
                    {
                        var opened = new DBridgeClient(p["url"].ToString());
                        if (opened.socket.IsConnected)
                            client = opened;
                        else
                            refusal = url + ": the component at " + p["url"] + " is unreachable";
                        finished.Set();
                    }
                    else if ((string)method == "dlauncher.launchStatus" && (string)state == "error")
                    {
                        refusal = url + ": " + (p.TryGetValue("message", out var reason) ? reason : e.Data);
                        finished.Set();
                    }
                };
                launcher.OnClose += (sender, e) => finished.Set();
                launcher.Connect();
                if (!launcher.IsConnected)
                    throw new DBridgeException("DL03", "D.Launcher does not answer at " + launcherUri);
                if (!finished.WaitOne(30000))
                    refusal = url + ": no answer from D.Launcher";
                launcher.Close();
            }
            if (client == null)
                refusals.Add(refusal ?? url + ": D.Launcher closed the connection");
            return client;
        }
    }
}
