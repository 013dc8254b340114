/*
 * Connects a client to one of several platforms. Deploy builds the requested platform order and
 * tries each platform in turn. For a launcher platform it starts or reuses the external D.Launcher
 * process and talks to it over a WebSocket; for comDotNet it probes registered COM components
 * instead. startDLauncher parses installation.xml, runs the launcher and stores its URI and
 * certificate path in static fields shared by every instance in the process. createConnection then
 * asks the launcher over JSON-RPC to launch the URL that the subclass supplies through getAppUrl.
 * The message handler and the polling loop share isConnectionInitialized and dLauncherInvoker, and
 * Deploy must succeed before a subclass relies on dLauncherInvoker or CurrentPlatform.
 */
using Lorbenia.Zep.DBridgeNet.Utils;
using Lorbenia.Zep.WebSocketSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml;

namespace Lorbenia.Zep.DBridgeNet
{
    public abstract class DCommon
    {
        /// <summary>
        /// Only strings matching these member names exactly are taken from the platform list, and
        /// the order of that list decides which platform is tried first.
        /// </summary>
        public enum Platforms { dLauncherJava, dLauncherDotNet, comDotNet }
        private static string installConfigNs = "http://www.lorbenia.sk/ep/products/dlauncher/configuration/installation/v1.0";
        private static string instalationXmlRelativePath = @".lorbenia\dlauncher\installation.xml";
        private static string configIniRelativePath = @".lorbenia\dlauncher\config.ini";

        /// <summary>
        /// Static, so a URI stored by one instance lets a later Deploy in the same process skip
        /// starting the launcher when a "dlauncher" process is already running.
        /// </summary>
        internal static string DLauncherUri = null;
        internal static string DLauncherSslRootCert = null;

        /// <summary>
        /// Rebuilt on every Deploy call; being static, the order from the most recent call is seen
        /// by every instance.
        /// </summary>
        protected static List<Platforms> PlatformsOrder;
        public Platforms CurrentPlatform;
        /// <summary>
        /// Collects messages from all platform attempts of one Deploy call, each ending with
        /// Environment.NewLine, and is reset to empty at the start of Deploy.
        /// </summary>
        protected string errorMessage;
        private string appUrl;

        /// <summary>
        /// Aktívny invoker DLauncher-a
        /// </summary>
        protected DLauncherInvokerBase dLauncherInvoker = null;

        /// <summary>
        /// Set to true only at the end of a successful Deploy and to false on every failure path.
        /// </summary>
        protected bool isInitialized;
        /// <summary>
        /// Written by Deploy, by the WebSocket message handler and by the polling loop in
        /// createConnection; once true it ends the platform loop in Deploy.
        /// </summary>
        private bool isConnectionInitialized;

        public DCommon()
        {

        }

        /// <summary>
        /// Releases the launcher invoker and clears the field, so the next Deploy starts from null;
        /// subclasses reach this through base.Finalize.
        /// </summary>
        public virtual void Finalize()
        {
            if (dLauncherInvoker != null)
            {
                dLauncherInvoker.Finalize();
                dLauncherInvoker = null;
            }
        }

        /// <summary>
        /// Inicializacia spojenia s platformami.
        /// </summary>
        /// <param name="platforms">Poradie platforiem, na ktorych sa skusa inicializovat spojenie. Pokial nie je zadane, pouzije sa hodnota z konfiguracie.</param>
        /// <param name="dlauncherJnlpUrl">JNLP URL pouziteho DLauncher-a. Umoznuje pracovat s roznymi kopiami aplikacie DLauncher v ramci jedneho systemu</param>
        public int Deploy(string[] platforms = null, string dlauncherJnlpUrl = null)
        {
            // Returns 0 when some platform connected and -7 when none did, which includes an empty
            // or fully unrecognised platform list. It returns -10 when anything throws, such as a
            // missing config.ini; the details go to errorMessage.
            int ret;

            try
            {
                errorMessage = string.Empty;

                // With no argument the order comes from ConfigReader.Platforms.
                if(platforms == null)
                {
                    platforms = ConfigReader.Platforms;
                }

                PlatformsOrder = new List<Platforms>();

                foreach (string platform in platforms)
                {
                    Platforms pl;

                    // The GetNames check keeps only exact member names, whereas TryParse alone
                    // would also accept numeric strings such as "1". Unknown names are dropped
                    // silently, so {"foo", "comDotNet"} tries only comDotNet.
                    if ((Enum.GetNames(typeof(Platforms)).Contains(platform)) && Enum.TryParse(platform, out pl))
                    {
                        PlatformsOrder.Add(pl);
                    }
                }

                // The pre-increment in the loop condition makes the first pass use index 0; with
                // two platforms and no success, i takes 0, then 1, and the loop stops at 2.
                int i = -1;

                isConnectionInitialized = false;

                while (!isConnectionInitialized && (++i) < PlatformsOrder.Count)
                {
                    // Each attempt starts without the launcher invoker of an earlier one.
                    dLauncherInvoker = null;
                    CurrentPlatform = PlatformsOrder[i];
                    errorMessage += "CurrentPlatform: " + CurrentPlatform.ToString() + Environment.NewLine;

                    // Both launcher platforms go through D.Launcher and differ only in the app URL
                    // that getAppUrl returns.
                    if (CurrentPlatform != Platforms.comDotNet)
                    {
                        // A running launcher is reused only if an earlier start in this process
                        // stored its URI. Otherwise startDLauncher runs, and any result but 0
                        // moves on to the next platform with its reason already in errorMessage.
                        if ((DLauncherUri != null && isDLauncherRunning()) || (startDLauncher() == 0))//DLauncher je bud uz spusteny alebo sa uspesne zapol
                        {
                            // A blank certificate path passes this check and reaches
                            // createConnection unchanged.
                            if (!string.IsNullOrWhiteSpace(DLauncherSslRootCert) && !File.Exists(DLauncherSslRootCert))
                            {
                                errorMessage += "Lorbenia.Zep.DBridgeNet.Deploy: Cesta k suboru DLauncherSslRootCert neexistuje: '" + DLauncherSslRootCert + "'" + Environment.NewLine;
                                isInitialized = false;
                            }
                            else
                            {
                                appUrl = getAppUrl(CurrentPlatform);

                                // The caller's JNLP URL replaces the configured one only for the
                                // Java launcher.
                                if (!string.IsNullOrWhiteSpace(dlauncherJnlpUrl) && CurrentPlatform == Platforms.dLauncherJava)
                                {
                                    appUrl = dlauncherJnlpUrl;
                                }

                                // nacitanie konfiguracnych hodnot pripojenia do WebSocket servera
                                int port;
                                string token;
                                // Throws when config.ini is absent or malformed, which ends Deploy
                                // through the outer catch with -10.
                                getDLauncherServerParams(out port, out token);

                                if (!Uri.IsWellFormedUriString(DLauncherUri, UriKind.Absolute))
                                {
                                    errorMessage += "Lorbenia.Zep.DBridgeNet.Deploy: URI adresa DLauncher-a nema spravny format: '" + DLauncherUri + "'" + Environment.NewLine;
                                    isInitialized = false;
                                }
                                else
                                {
                                    // Blocks until the launcher handshake ends; success is
                                    // reported only through isConnectionInitialized, which the
                                    // while condition reads.
                                    createConnection(DLauncherUri, DLauncherSslRootCert);
                                }
                            }
                        }
                    }
                    else
                    {
                        //COM sa otestuje vytvorenim instancie registrovanych komponentov

                        string[] progIditecApps = new string[6] { "DSig.XadesSig", "DSig.XmlDataContainer", "DViewer.DViewerAX", "DTC.AsicFactory", "DSig.Extender", "DSig.MessageContainer" };
                        // Every ProgID is tried even after one succeeds. A single creatable
                        // component is enough to mark COM as connected, and failures are swallowed
                        // without a message.
                        foreach (string progId in progIditecApps)
                        {
                            try
                            {
                                var type = Type.GetTypeFromProgID(progId, true);
                                Activator.CreateInstance(type);
                                isConnectionInitialized = true;
                            }
                            catch
                            {
                                
                            }
                        }
                        
                    }
                }

                // Also reached when PlatformsOrder is empty, because the loop then never runs.
                if (!isConnectionInitialized)
                {
                    errorMessage += "Lorbenia.Zep.DBridgeNet.Deploy: Nepodarilo sa inicializovat spojenie na ziadnej z dostupnych platforiem." + Environment.NewLine;
                    isInitialized = false;
                    return -7;
                }

                isInitialized = true;
                ret = 0;
            }
            catch (Exception e)
            {
                errorMessage += "Lorbenia.Zep.DBridgeNet.Deploy: Neocakavana chyba: " + e.ToString() + Environment.NewLine;
                isInitialized = false;
                ret = -10;
            }

            return ret;
        }

        /// <summary>
        /// Spustenie DLauncher-a po nacitani installation.xml a spracovanie jeho std. vystupu
        /// </summary>
        private int startDLauncher()
        {
            // Clearing the static values first means any failure below leaves DLauncherUri null,
            // so a later Deploy will not reuse a running process. Returns 0 on success; -1 to -5
            // mean, in order, a missing installation.xml, a wrong namespace, a missing executable,
            // empty output, or a non-zero exit code.
            DLauncherUri = null;
            DLauncherSslRootCert = null;

            string configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), instalationXmlRelativePath);
            if (!File.Exists(configPath))
            {
                errorMessage += 
"Lorbenia.Zep.DBridgeNet.Deploy: Súbor installation.xml ('" + configPath + 
"') neexistuje.\n\nPre správne fungovanie aplikácie je nutné použiť najnovšiu verziu aplikácie D.Launcher.\n\nAplikácia D.Launcher musí byť pred jej prvým použitím spustená aspoň raz (napr. cez ponuku Štart)." + Environment.NewLine;
                isInitialized = false;
                return -1;
            }

            // The text is read as UTF-8, a byte order mark is stripped by Tools.RemoveBOM, and it
            // is parsed with no XmlResolver so that external references are not resolved.
            XmlTextReader configFileReader = new XmlTextReader(Tools.RemoveBOM(File.ReadAllText(configPath, Encoding.UTF8)), XmlNodeType.Element, null);
            configFileReader.Normalization = true;
            configFileReader.XmlResolver = null;
            var xmlDocument = new XmlDocument();
            xmlDocument.Load(configFileReader);
            configFileReader.Close();


            if (xmlDocument.DocumentElement.NamespaceURI != installConfigNs) // kontrola target namespace
            {
                errorMessage +=
                    "Lorbenia.Zep.DBridgeNet.Deploy: installation.xml ma nespravny namespace: '" +
                    xmlDocument.DocumentElement.NamespaceURI + "'" + Environment.NewLine;
                isInitialized = false;
                return -2;
            }

            var nsmgr = new XmlNamespaceManager(xmlDocument.NameTable);
            nsmgr.AddNamespace("install", installConfigNs);

            //nacitanie umiestnenia aplikacie D.Launcher zo suboru installation.xml
            string jarPath = xmlDocument.SelectSingleNode("install:Installation/install:Path", nsmgr).InnerText.Replace("/", "\\");

            // The stored path had its forward slashes turned into backslashes; if the Path element
            // is absent, the line above throws instead and Deploy returns -10.
            if (!File.Exists(jarPath))
            {
                errorMessage += "Lorbenia.Zep.DBridgeNet.Deploy: Umiestnenie aplikacie D.Launcher nie je platné: '" + jarPath + "'" + Environment.NewLine;
                isInitialized = false;
                return -3;
            }

            System.Diagnostics.Process dLauncher = new System.Diagnostics.Process();
            dLauncher.StartInfo.CreateNoWindow = true;
            dLauncher.StartInfo.UseShellExecute = false;
            dLauncher.StartInfo.RedirectStandardOutput = true;
            dLauncher.StartInfo.StandardOutputEncoding = Encoding.UTF8;

            dLauncher.StartInfo.FileName = jarPath;
            // The code below expects standard output to carry the WebSocket URI and the
            // certificate path, separated by NUL characters.
            dLauncher.StartInfo.Arguments = "-l";
            dLauncher.Start();

            int exitCode;

            // A launcher still running after five seconds is killed and treated as exit code 0, so
            // its output is still parsed as a success.
            if (!dLauncher.WaitForExit(5000))  // timeout 5 sek
            {
                dLauncher.Kill();// kill if takes longer than 5 sec
                exitCode = 0;// assume that it is runing successfully
            }
            else
            {
                exitCode = dLauncher.ExitCode;
            }

            // Reads one character at a time until Peek reports no more data.
            string output = string.Empty;
            do
            {
                int character = dLauncher.StandardOutput.Read();
                if (character > -1)
                    output += ((char)character).ToString();
            } while (dLauncher.StandardOutput.Peek() > -1);
            dLauncher.Dispose();

            if (string.IsNullOrWhiteSpace(output))
            {
                errorMessage += "Lorbenia.Zep.DBridgeNet.Deploy: D.Launcher vracia prazdny vystup." + Environment.NewLine;
                isInitialized = false;
                return -4;
            }

            // Everything up to and including the first NUL is dropped and the rest is split on
            // NUL; for example, "a\0b\0c" gives ["b", "c"]. With no NUL, IndexOf returns -1 and
            // the whole output is kept.
            string[] output_lines = output.Substring(output.IndexOf('\0') + 1).Split('\x0');// odstrani debug-info

            if (exitCode != 0)
            {
                // The second line is added as detail only when it exists and is not blank.
                string resultMessage = "Message: " + output_lines[0] + (output_lines.Length > 1 && !string.IsNullOrWhiteSpace(output_lines[1]) ? "Detail: " + output_lines[1] : "");
                errorMessage += "Lorbenia.Zep.DBridgeNet.Deploy: D.Launcher vratil chybu: (" + exitCode + "):" + resultMessage + Environment.NewLine;
                isInitialized = false;
                return -5;
            }

            DLauncherUri = output_lines[0];
            // Slashes in the certificate path are turned into backslashes, as with the executable
            // path.
            DLauncherSslRootCert = output_lines[1].Replace('/', '\\');

            return 0;
        }

        /// <summary>
        /// Konvertovanie slovnika na string (pre debug-info)
        /// </summary>
        private static string idictionaryToString(System.Collections.IDictionary dict)
        {
            // Produces "key:value; " for each entry, so {a:1, b:2} gives "a:1; b:2; ". Every key
            // must be a string, because the foreach casts each one.
            string returnString = string.Empty;

            foreach (string key in dict.Keys)
            {
                returnString += key + ":" + dict[key] + "; ";
            }

            return returnString;
        }

        /// <summary>
        /// Overi priebeh DLauncher-a
        /// </summary>
        private static bool isDLauncherRunning()
        {
            // Matches by process name, case-insensitively through ToLower, so any process named
            // "dlauncher" counts; each Process object checked is disposed as it is checked.
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
            foreach (System.Diagnostics.Process process in processes)
            {
                using (process)
                    if (process.ProcessName.ToLower() == "dlauncher")
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Nacitanie parametrov pre pripojenie k aplikacii DLauncher
        /// </summary>
        private static void getDLauncherServerParams(out int port, out string token)
        {
            // Reads the [server] section of the user's config.ini. Any failure resets both outputs
            // and rethrows to the caller.
            try
            {
                token = null;
                port = -1;

                string configIniPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), configIniRelativePath);

                if (!File.Exists(configIniPath))
                {
                    throw new Exception("config.ini neexistuje!");
                }

                string configIni = File.ReadAllText(configIniPath);

                // Adding 10 skips the eight-character "[server]" header and the CR LF after it.
                // Rows of later sections are scanned too, and a later duplicate key overwrites an
                // earlier value.
                string serverData = configIni.Substring(configIni.IndexOf("[server]") + 10);
                string[] serverDataRows = serverData.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string row in serverDataRows)
                {
                    // A recognised key with no '=' makes inputs[1] throw, and a non-numeric port
                    // makes Convert.ToInt32 throw; both land in the catch below.
                    string[] inputs = row.Split('=');

                    switch (inputs[0].Trim())
                    {
                        case "token":
                            token = inputs[1].Trim();
                            break;
                        case "dlauncher.lorbenia.sk_port":
                            port = Convert.ToInt32(inputs[1].Trim());
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                token = null;
                port = -1;
                throw e;
            }
        }

        /// <summary>
        /// Metoda pre osetrenie vytvorenia spojenia s D.Launcherom
        /// </summary>
        internal void createConnection(string url, string certificate)
        {
            // Vytvorenie WebSocket connection
            using (WebSocket launcherWebSocket = new WebSocket(url))
            {
                // Loads the client certificate from the file path; a file that cannot be loaded
                // throws here, which Deploy reports as -10.
                launcherWebSocket.SslConfiguration.ClientCertificates = new X509CertificateCollection(new[] { new X509Certificate2(certificate) });

                // WebSocket Events
                launcherWebSocket.OnOpen += (sender, e) => { };

                // Handles each message from the launcher. The launcher sends "hello", this side
                // replies with dlauncher.launch carrying appUrl, and launchStatus messages then
                // report progress.
                launcherWebSocket.OnMessage += (sender, e) =>
                {
                    var message = RpcProcessor.RpcNamedParamsMessageParser(e.Data);
                    switch (message.Method)
                    {
                        case "hello": // prva login sprava v ramci spojenia
                            var helloMsg = new RpcNamedParamsObject();
                            helloMsg.Method = "dlauncher.launch";
                            var helloParams = new NamedParameterDict<string, object>();
                            helloParams["url"] = appUrl;
                            helloMsg.Params = helloParams;
                            launcherWebSocket.Send(RpcProcessor.RpcMsgNamedParamsGenerator(helloMsg));
                            break;
                        case "dlauncher.launchStatus":
                            var state = message.Params["state"].ToString();
                            switch (state)
                            {
                                case "starting":
                                    break;
                                case "listening":

                                    // The url sent with "listening" becomes the endpoint of the
                                    // launcher invoker that subclasses use later; the polling loop
                                    // below watches its IsInitialized.
                                    dLauncherInvoker = new DLauncherInvokerBase(message.Params["url"].ToString());
                                    break;
                                case "connected":
                                    // Ends the polling loop without closing the socket here; the
                                    // using block disposes it when the method returns.
                                    isConnectionInitialized = true;
                                    break;
                                case "error":
                                    isConnectionInitialized = false;
                                    if (launcherWebSocket.IsConnected)
                                    {
                                        launcherWebSocket.Close();
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                };
                launcherWebSocket.OnError += (sender, e) => { };

                launcherWebSocket.OnClose += (sender, e) => { };

                // Pripojenie ku D.Launcher Serveru
                launcherWebSocket.Connect();

                // Polls every 10 ms and returns after the socket closes or the launcher reports
                // "connected". The socket closes here once the invoker reports IsInitialized,
                // after an "error" state, or when the launcher closes it.
                while (launcherWebSocket.IsConnected && !isConnectionInitialized)
                {
                    Thread.Sleep(10);
                    if (dLauncherInvoker != null)
                    {
                        // Once the invoker reports it is ready, the handshake socket is no longer
                        // needed and is closed normally.
                        if (dLauncherInvoker.IsInitialized)
                        {
                            isConnectionInitialized = true;
                            launcherWebSocket.Close(CloseStatusCode.Normal);
                        }
                    }
                }
            }
        }
        #region platform specific

        /// <summary>
        /// Vracia URL aplikacie v D.Launcher-i podla platformy; predvolene vracia null
        /// </summary>
        protected virtual string getAppUrl(Platforms platform)
        {
            // Subclasses return the URL each platform should launch; with this default,
            // dlauncher.launch is sent with a null url.
            return null;
        }
        #endregion
    }
}
