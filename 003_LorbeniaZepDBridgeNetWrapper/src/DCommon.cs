/*
 * Connects to a signing launcher by trying an ordered list of platforms until one reports a live
 * connection, and keeps the resulting invoker objects for derived classes. Deploy drives the
 * process. For the two WebSocket platforms it reuses or starts the launcher process through
 * startDLauncher, which publishes the socket URI and certificate path into static fields.
 * createConnection then uses RPC messages to ask the launcher to launch the app URL. For
 * dLauncher2 it calls DBridgeClient.Launch, and for comDotNet it only checks that COM ProgIDs can
 * be instantiated. Derived classes supply URLs or ProgIDs through getAppUrls, errors are appended
 * to errorMessage rather than thrown, and Finalize releases whichever invoker was created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using Lorbenia.Zep.DBridge2Net;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using Lorbenia.Zep.WebSocketSharp;
using Lorbenia.Zep.WebSocketSharp.Net;
using System.Security.Cryptography.X509Certificates;
using System.Linq;
using System.Threading;
using System.Diagnostics;

namespace Lorbenia.Zep.DBridgeNet.Wrapper {
    /// <summary>
    /// Instances share the static launcher URI, certificate path and platform order, so a later
    /// Deploy on any instance sees values set by an earlier one.
    /// </summary>
    public abstract class DCommon {
        /// <summary>
        /// Namespace that the root element of installation.xml must carry; startDLauncher returns
        /// -2 when it differs.
        /// </summary>
        private static string installConfigNs = "http://www.lorbenia.sk/ep/products/dlauncher/configuration/installation/v1.0";
        /// <summary>
        /// These relative paths are combined with the user profile folder, and their backslashes
        /// make them Windows paths.
        /// </summary>
        private static string instalationXmlRelativePath = ".lorbenia\\dlauncher\\installation.xml";
        private static string configIniRelativePath = ".lorbenia\\dlauncher\\config.ini";

        /// <summary>
        /// Cleared and then set by startDLauncher from the launcher's output; Deploy skips starting
        /// the launcher only while this is non-null and a dlauncher process is running.
        /// </summary>
        internal static string DLauncherUri = null;
        /// <summary>
        /// Path of the certificate file loaded as the WebSocket client certificate; Deploy rejects
        /// a non-blank value whose file does not exist.
        /// </summary>
        internal static string DLauncherSslRootCert = null;

        /// <summary>
        /// Rebuilt on every Deploy from the platform names; because it is static, all instances
        /// share it.
        /// </summary>
        protected static List<Platforms> PlatformsOrder;

        /// <summary>
        /// Collects newline-terminated messages from every platform attempt and is reset only at
        /// the start of Deploy.
        /// </summary>
        protected string errorMessage;
        /// <summary>
        /// Created by createConnection when the launcher reports "listening"; its IsInitialized
        /// ends the poll loop there.
        /// </summary>
        protected DLauncherInvokerBase dLauncherInvoker;
        /// <summary>
        /// Set only by the dLauncher2 branch of Deploy and closed by Finalize.
        /// </summary>
        protected DBridgeClient dLauncher2Invoker;
        /// <summary>
        /// True only after a Deploy that returned 0.
        /// </summary>
        protected bool isInitialized;
        private bool isConnectionInitialized;  //v tejto premennej D.Launcher informuje o uspesnom spojeni

        public enum Platforms {
            dLauncher2,
            dLauncherJava,
            dLauncherDotNet,
            comDotNet
        }

        /// <summary>
        /// The platform Deploy tried last; after a successful Deploy this is the one that
        /// connected.
        /// </summary>
        public Platforms CurrentPlatform { get; internal set; }

        public DCommon() {
        }

        /// <summary>
        /// Ukonci spojenie s D.Launcher
        /// </summary>
        public virtual void Finalize() {
            // Each invoker is released and then nulled, so calling this again, or before Deploy,
            // does nothing.
            if (dLauncherInvoker != null) {
                dLauncherInvoker.Finalize();
                dLauncherInvoker = null;
            }
            if (dLauncher2Invoker != null) {
                dLauncher2Invoker.Close();
                dLauncher2Invoker = null;
            }
        }

        /// <summary>
        /// Inicializuje D.Launcher a connection s ePodpis webom
        /// </summary>
        /// <returns></returns>
        public int Deploy(string[] platforms = null, string dlauncherJnlpUrl = null, string[] dlauncher2UrlList = null) {
            // Returns 0 when a platform connected, -7 when none did (including a dLauncher2
            // cancellation), and -10 when an exception escapes the loop. Details are in
            // errorMessage.
            int loopCnt;
            int retVal;
            try {
                errorMessage = string.Empty;

                //pokud nebol parameter platforms zadany pouziju sa hodnoty v konfigu
                if (platforms == null)
                    platforms = ConfigReader.Platforms;

                PlatformsOrder = new List<Platforms>();
                foreach (var i in platforms) {
                    Platforms p;
                    // A name must equal an enum member exactly, which also rejects numeric strings
                    // such as "1" that Enum.TryParse alone would accept. Unknown names are dropped
                    // silently, and duplicates are kept and tried twice.
                    if (Enum.GetNames(typeof(Platforms)).Contains(i) && Enum.TryParse(i, out p))
                        PlatformsOrder.Add(p);
                }

                // loopCnt starts at -1 because the condition pre-increments it. The loop stops at
                // the first platform that sets isConnectionInitialized or after the last one.
                loopCnt = -1;
                isConnectionInitialized = false;
                while (!isConnectionInitialized && ++loopCnt < PlatformsOrder.Count) {
                    // Reset before each attempt, so createConnection's poll loop only sees an
                    // invoker created during this attempt.
                    dLauncherInvoker = null;
                    dLauncher2Invoker = null;

                    CurrentPlatform = PlatformsOrder[loopCnt];
                    errorMessage += "CurrentPlatform: " + CurrentPlatform.ToString() + Environment.NewLine;

                    if (CurrentPlatform == Platforms.dLauncherDotNet || CurrentPlatform == Platforms.dLauncherJava) {
                        // Evaluates as (URI known and process running) or startDLauncher() == 0,
                        // so the launcher is started only when one of the first two checks fails.
                        // A non-zero start result moves on to the next platform, with its reason
                        // already in errorMessage.
                        if (DLauncherUri != null && isDLauncherRunning() || startDLauncher() == 0) {
                            if (!String.IsNullOrWhiteSpace(DLauncherSslRootCert) && !File.Exists(DLauncherSslRootCert)) {
                                errorMessage += $"Lorbenia.Zep.DBridgeNet.Deploy: Cesta k suboru DLauncherSslRootCert neexistuje: '{DLauncherSslRootCert}'" + Environment.NewLine;
                                isInitialized = false;
                                continue;
                            }

                            //v pripade D.Launcher Java removal mozeme vyuzit URL do nasho projektu. Nechceme aby sa nam otvorilo dalsie jnlp handle, lebo bude treba znova zadat heslo na certifikat
                            string appUrl;
                            // An explicit JNLP URL wins only for dLauncherJava. Otherwise the
                            // first entry from getAppUrls is used; a null result gives a null
                            // appUrl, and an empty list throws and ends Deploy with -10.
                            if (!String.IsNullOrWhiteSpace(dlauncherJnlpUrl) && CurrentPlatform == Platforms.dLauncherJava)
                                appUrl = dlauncherJnlpUrl;
                            else
                                appUrl = (getAppUrls(CurrentPlatform))?[0];

                            string token;
                            int port;
                            // Throws when config.ini is missing or its port value is not an
                            // integer, which ends Deploy with -10 instead of moving on to the next
                            // platform.
                            getDLauncherServerParams(out port, out token);

                            if (!Uri.IsWellFormedUriString(DLauncherUri, UriKind.Absolute)) {
                                errorMessage += $"Lorbenia.Zep.DBridgeNet.Deploy: URI adresa DLauncher-a nema spravny format: '{DLauncherUri}'" + Environment.NewLine;
                                isInitialized = false;
                                continue;
                            }

                            // Returns when the socket closes or the connection is flagged. If it
                            // is not flagged, the loop moves on to the next platform.
                            createConnection(DLauncherUri, DLauncherSslRootCert, appUrl);
                        }
                        else
                            continue;
                    }

                    else if (CurrentPlatform == Platforms.dLauncher2) {
                        try {
                            var uriList = new List<Uri>();
                            List<string> appUrls;
                            // A caller-supplied list takes precedence over getAppUrls. A null from
                            // getAppUrls or a malformed URL throws in the loop below, and the
                            // general catch turns that into a move to the next platform.
                            if (dlauncher2UrlList != null && dlauncher2UrlList.Length > 0)
                                appUrls = new List<string>(dlauncher2UrlList);
                            else
                                appUrls = getAppUrls(CurrentPlatform);

                            foreach (var item in appUrls)
                                uriList.Add(new Uri(item));

                            // Launch runs on a pool thread and .Result blocks until it finishes,
                            // so its failures arrive wrapped in AggregateException.
                            dLauncher2Invoker = Task.Run(() => {
                                return DBridgeClient.Launch(uriList, null);
                            }).Result;

                            isConnectionInitialized = true;
                        } catch (AggregateException e) {
                            // Code DL63 is handled as a cancellation by the user: break stops the
                            // remaining platforms from being tried, and Deploy returns -7.
                            if (e.InnerException is DBridgeException && ((DBridgeException)e.InnerException).GetCode() == "DL63") {
                                errorMessage += "Lorbenia.Zep.DBridgeNet.Deploy: Inicializácia prerušená používateľom." + Environment.NewLine;
                                isInitialized = false;
                                break;
                            } else {
                                errorMessage += "Lorbenia.Zep.DBridgeNet.Deploy: Nepodarilo sa vytvoriť spojenie s D.Launcher2: " + e.InnerException.Message + Environment.NewLine;
                                isInitialized = false;
                                continue;
                            }
                        } catch (Exception ex) {
                            errorMessage += "Lorbenia.Zep.DBridgeNet.Deploy: Nepodarilo sa vytvoriť spojenie s D.Launcher2: " + ex.Message + Environment.NewLine;
                            isInitialized = false;
                            continue;
                        }
                    }

                    else if (CurrentPlatform == Platforms.comDotNet) {    //dodatocna kontrola, ci v systeme bezi D.Launcher C# Com a je aktualny
                        // Here a null from getAppUrls is not caught locally and ends Deploy with
                        // -10. An empty list leaves created true and counts as connected.
                        List<string> appUrls = getAppUrls(CurrentPlatform);
                        bool created = true;

                        foreach (var item in appUrls)
                            try {
                                // With throwOnError true, an unknown ProgID throws instead of
                                // yielding null. Each failure is logged with the process bitness,
                                // and the remaining ProgIDs are still tried.
                                Activator.CreateInstance(Type.GetTypeFromProgID(item, true));
                            } catch {
                                errorMessage += $"Lorbenia.Zep.DBridgeNet.Deploy: Požadovaný COM komponent nebol nájdený ({(Environment.Is64BitProcess ? "x64" : "x86")}): " + item + Environment.NewLine;
                                isInitialized = false;
                                created = false;
                                continue;
                            }

                        // The platform counts only when every ProgID could be created.
                        isConnectionInitialized = created;
                    }
                }

                if (!isConnectionInitialized) {
                    errorMessage += "Lorbenia.Zep.DBridgeNet.Deploy: Nepodarilo sa inicializovat spojenie na ziadnej z dostupnych platforiem." + Environment.NewLine;
                    isInitialized = false;
                    return -7;

                } else
                    isInitialized = true;
                retVal = 0;

            } catch (Exception e) {
                // Helper exceptions land here, such as a missing Path element, a missing
                // config.ini, an unreadable certificate file or a one-field launcher output. Any
                // platforms not yet tried are abandoned.
                errorMessage += "Lorbenia.Zep.DBridgeNet.Deploy: Neocakavana chyba: " + e.ToString() + Environment.NewLine;
                isInitialized = false;
                retVal = -10;
            }

            return retVal;
        }


        /// <summary>
        /// Returns 0 once the launcher has printed its URI and certificate path. It returns -1 to
        /// -5 for a missing installation.xml, wrong namespace, missing executable, empty output or
        /// a non-zero exit code; Deploy only tests for 0. Both static fields are cleared first, so
        /// any failure leaves them null.
        /// </summary>
        private int startDLauncher() {
            DLauncherUri = null;
            DLauncherSslRootCert = null;

            var installFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), instalationXmlRelativePath);

            //existuje installation.xml?
            if (!File.Exists(installFile)) {
                errorMessage += $"Lorbenia.Zep.DBridgeNet.Deploy: Súbor installation.xml ('{installFile}') neexistuje.\n\n" +
                                $"Pre správne fungovanie aplikácie je nutné použiť najnovšiu verziu aplikácie D.Launcher.\n\n" +
                                $"Aplikácia D.Launcher musí byť pred jej prvým použitím spustená aspoň raz (napr. cez ponuku Štart)." + Environment.NewLine;
                isInitialized = false;
                return -1;
            }

            //precitaj a spracuj installation.xml
            var xtr = new XmlTextReader(Tools.RemoveBOM(File.ReadAllText(installFile, System.Text.Encoding.UTF8)), XmlNodeType.Element, null);
            xtr.Normalization = true;
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(xtr);
            xtr.Close();

            //vyhodnotenie URI D.Launchera
            if (xmlDoc.DocumentElement.NamespaceURI != installConfigNs) {
                errorMessage += $"Lorbenia.Zep.DBridgeNet.Deploy: installation.xml ma nespravny namespace: '{xmlDoc.DocumentElement.NamespaceURI}'" + Environment.NewLine;
                isInitialized = false;
                return -2;
            }

            var nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmgr.AddNamespace("install", installConfigNs);

            // If the Path element is missing, SelectSingleNode returns null and the resulting
            // exception ends Deploy with -10. Forward slashes become the platform separator before the
            // existence check.
            var path = xmlDoc.SelectSingleNode("install:Installation/install:Path", nsmgr).InnerText.Replace("/", Path.DirectorySeparatorChar.ToString());
            if (!File.Exists(path)) {
                errorMessage += $"Lorbenia.Zep.DBridgeNet.Deploy: Umiestnenie aplikacie D.Launcher nie je platné: '{path}'" + Environment.NewLine;
                isInitialized = false;
                return -3;
            }

            //spusti D.Launcher
            var dLauncher = new Process();
            dLauncher.StartInfo.CreateNoWindow = true;
            dLauncher.StartInfo.UseShellExecute = false;
            dLauncher.StartInfo.RedirectStandardOutput = true;
            dLauncher.StartInfo.StandardOutputEncoding = System.Text.Encoding.UTF8;
            dLauncher.StartInfo.FileName = path;
            dLauncher.StartInfo.Arguments = "-l";
            dLauncher.Start();

            int exitCode;
            // The launcher gets five seconds. If it is still running after that, it is killed and
            // treated as exit code 0, so whatever it printed so far is parsed as success.
            if (!dLauncher.WaitForExit(5000)) {
                dLauncher.Kill();
                exitCode = 0;
            } else
                exitCode = dLauncher.ExitCode;

            var textOut = string.Empty;
            int character;
            // Reads one character at a time until Peek reports that nothing more is buffered,
            // after the process has exited or been killed.
            do {
                character = dLauncher.StandardOutput.Read();
                if (character > -1)
                    textOut += ((char)character).ToString();
            } while (dLauncher.StandardOutput.Peek() > -1);
            dLauncher.Dispose();

            if (string.IsNullOrWhiteSpace(textOut)) {
                errorMessage += $"Lorbenia.Zep.DBridgeNet.Deploy: D.Launcher vracia prazdny vystup." + Environment.NewLine;
                isInitialized = false;
                return -4;
            }

            // Everything up to and including the first NUL is dropped, and the rest is split on
            // NUL. Example: "x\0A\0B/C" gives ["A","B/C"]. With no NUL at all, IndexOf returns -1,
            // so the whole text is kept.
            var output = textOut.Substring(textOut.IndexOf('\0') + 1).Split('\0');
            if (exitCode != 0) {
                var title = $"Message: {output[0]}" + ((output.Length > 1 && !string.IsNullOrWhiteSpace(output[1])) ? "Detail: " + output[1] : "");
                errorMessage += $"Lorbenia.Zep.DBridgeNet.Deploy: D.Launcher vratil chybu: ({exitCode}):{title}" + Environment.NewLine;
                isInitialized = false;
                return -5;
            }

            // The first field becomes the URI, and the second becomes the certificate path with
            // slashes turned into backslashes ("B/C" becomes "B\C"). Output with only one field
            // makes output[1] throw.
            DLauncherUri = output[0];
            DLauncherSslRootCert = output[1].Replace('/', '\\');

            return 0;
        }


        /// <summary>
        /// Builds "key:value; " pairs; for example, {a:1, b:null} gives "a:1; b:; ". Every key must
        /// be a string, or the cast in the foreach throws.
        /// </summary>
        private static string idictionaryToString(System.Collections.IDictionary dict) {
            var str = string.Empty;
            foreach (string key in dict.Keys)
                str += key + ":" + dict[key]?.ToString() + "; ";
            return str;
        }

        /// <summary>
        /// Compares lower-cased process names, so a process named dlauncher in any letter case
        /// counts. Each Process object the loop reaches is disposed by the using block.
        /// </summary>
        private static bool isDLauncherRunning() {
            foreach (var process in Process.GetProcesses())
                using (process)
                    if (process.ProcessName.ToLower() == "dlauncher")
                        return true;

            return false;
        }

        /// <summary>
        /// Precita zo subora config.ini informacie o porte a tokene, ktore vyuziva pri spustani D.Launcher
        /// </summary>
        /// <param name="port">Port ktory vyuziva D.Launcher</param>
        /// <param name="token">Token nutny pri pripajani na D.Launcher</param>
        private static void getDLauncherServerParams(out int port, out string token) {
            // The outs are assigned first, so they hold values on every path. On any failure both
            // are reset to null and -1, and the exception is rethrown to Deploy.
            try {
                token = null;
                port = -1;
                var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), configIniRelativePath);
                if (!File.Exists(file))
                    throw new Exception("config.ini neexistuje!");

                var content = File.ReadAllText(file);
                // Skips the "[server]" header plus two characters, the CRLF after it. The rest is
                // split on CRLF only.
                var configuration = content.Substring(content.IndexOf("[server]") + "[server]".Length + 2);
                // Every following line is scanned, including later sections, so the last matching
                // key wins; for example, a port line with value 8443 sets port to 8443. Keys that
                // are absent leave null and -1.
                foreach (var item in configuration.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)) {
                    var param = item.Split('=');
                    switch (param[0].Trim()) {
                        case "token":
                            token = param[1].Trim();
                            break;
                        case "dlauncher.lorbenia.sk_port":
                            port = Convert.ToInt32(param[1].Trim());
                            break;
                    }
                }
            } catch (Exception e) {
                token = null;
                port = -1;
                throw e;
            }
        }

        /// <summary>
        /// Opens a WebSocket with the certificate file as client certificate and blocks until the
        /// connection is flagged or the socket closes. On "hello" it sends a dlauncher.launch
        /// request carrying appUrl. For launchStatus, "listening" creates the invoker from the
        /// returned url, "connected" sets the flag, and "error" clears the flag and closes the
        /// socket. The using block disposes the socket after the loop ends.
        /// </summary>
        internal void createConnection(string url, string certificate, string appUrl) {
            using (var launcherWebSocket = new WebSocket(url)) {
                var ssl = launcherWebSocket.SslConfiguration;
                // Loading throws for an unreadable certificate file, and Deploy reports that as
                // -10.
                X509Certificate[] certs = { new X509Certificate2(certificate) };
                ssl.ClientCertificates = new X509CertificateCollection(certs);

                launcherWebSocket.OnOpen += (sender, e) => {
                };

                launcherWebSocket.OnMessage += (sender, e) => {
                    var rpcMessage = RpcProcessor.RpcNamedParamsMessageParser(e.Data);

                    // Methods other than hello and launchStatus are ignored, as are the "starting"
                    // state and unknown states.
                    switch (rpcMessage.Method) {
                        case "hello":
                            var launchRpcCls = new RpcNamedParamsObject();
                            launchRpcCls.Method = "dlauncher.launch";
                            var par = new Dictionary<string, object>();
                            par["url"] = appUrl;
                            launchRpcCls.Params = par;
                            launcherWebSocket.Send(RpcProcessor.RpcMsgNamedParamsGenerator(launchRpcCls));
                            break;

                        case "dlauncher.launchStatus":
                            var state = rpcMessage.Params["state"].ToString();
                            switch (state) {
                                case "starting":
                                    break;

                                case "listening":
                                    dLauncherInvoker = new DLauncherInvokerBase(rpcMessage.Params["url"].ToString());
                                    break;

                                case "connected":
                                    isConnectionInitialized = true;
                                    break;

                                case "error":
                                    isConnectionInitialized = false;
                                    if (launcherWebSocket.IsConnected)
                                        launcherWebSocket.Close();
                                    break;

                                default:
                                    break;
                            }
                            break;
                    }
                };

                launcherWebSocket.OnError += (sender, e) => {
                };

                launcherWebSocket.OnClose += (sender, e) => {
                };

                launcherWebSocket.Connect();
                // Polls every 10 ms while the socket is open. Once the invoker created on
                // "listening" reports IsInitialized, the connection is flagged and the socket is
                // closed, which ends the loop. A "connected" status ends it too, and an "error"
                // status ends it by closing the socket.
                while (launcherWebSocket.IsConnected && !isConnectionInitialized) {
                    Thread.Sleep(10);
                    if (dLauncherInvoker != null && dLauncherInvoker.IsInitialized) {
                        isConnectionInitialized = true;
                        launcherWebSocket.Close(CloseStatusCode.Normal);
                    }
                }
            }
        }
        /// <summary>
        /// Pred volanim D.Launcher sa zisti URL adresa ku ktorej sa chceme pripojit. D.Launcher JS totiz po pripojeni vyhodnocuje ci je pouzita nasa URL
        /// </summary>
        /// <returns></returns>
        protected virtual List<string> getAppUrls(Platforms platform) {
            // Returns null here. Derived classes override this to supply URLs for the WebSocket
            // and dLauncher2 platforms and ProgIDs for comDotNet; the WebSocket platforms use only
            // the first entry.
            return null;
        }
    }
}
