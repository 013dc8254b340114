using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;
using Lorbenia.Zep.DBridgeNet.Wrapper.Invokers;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using System;
using System.Collections.Generic;

namespace Lorbenia.Zep.DBridgeNet.Wrapper
{
    /// <summary>
    /// Slúži na zobrazenia obsahu dátových správ a ich podpisov. Je určené pre prácu s platformou DLAUNCHER.
    /// </summary>
    public class DViewer : DCommon, IDViewer
    {
        /// <summary>
        /// Set lazily by initInvoker on the first call after Deploy and reused by every later call.
        /// Its concrete type depends on CurrentPlatform.
        /// </summary>
        private IDViewer invoker;

        /// <summary>
        /// Konštruktor triedy
        /// </summary>
        public DViewer()
            : base()
        {
        }

        /// <summary>
        /// Ukončenie triedy - uvoľnenie zdrojov
        /// </summary>
        public override void Finalize()
        {
            // The base class is finalized first, then the invoker is released. Only the
            // launcher-based invokers get Finalize called here. A COM invoker is just dropped.
            base.Finalize();

            if (this.invoker != null)
            {
                if (this.invoker is DViewerDLauncherInvoker)
                {
                    (this.invoker as DViewerDLauncherInvoker).Finalize();
                }
                else if (this.invoker is DViewerDLauncher2Invoker)
                {
                    (this.invoker as DViewerDLauncher2Invoker).Finalize();
                }
            }

            // Cleared so a later call runs initInvoker again and builds a fresh invoker.
            this.invoker = null;
        }
        /// <summary>
        /// Poskytuje zoznam URI na aktivovanie komponentu
        /// </summary>
        /// <param name="platform">Platforma</param>
        /// <returns>zoznam URI</returns>
        protected override List<string> getAppUrls(Platforms platform)
        {
            // Each platform maps to the addresses used to activate the viewer. dLauncher.Net and
            // COM use fixed values. The Java launcher and dLauncher2 take theirs from the DViewer
            // section of the configuration file.
            switch (platform)
            {
                // dLauncher.Net =========================
                case Platforms.dLauncherDotNet:
                    return new List<string>() { "dlauncher://DViewer" };

                // dLauncher.Java ========================
                case Platforms.dLauncherJava:
                    return new List<string>() { ConfigReader.DViewer.DLauncher_JnlpUrl };

                // dLauncher2 ============================
                case Platforms.dLauncher2:
                    // This returns the configured list object itself, not a copy.
                    return ConfigReader.DViewer.DLauncher2_UrlList;

                // com.Net ===============================
                case Platforms.comDotNet:
                    return new List<string>() { "DViewer.DViewerAX" };

                // An unknown platform yields null, not an empty list.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Poskytne reťazec s chybovým hlásením, ktoré nastalo pri pracy s modulom DViewer.
        /// </summary>
        public string GetErrorMessage()
        {
            // Before initialization, or if no invoker could be created, the message stored by this
            // class is returned. That includes the one initInvoker writes when it fails.
            if (!this.isInitialized || this.invoker == null)
            {
                return this.errorMessage;
            }


            return this.invoker.GetErrorMessage();
        }

        /// <summary>
        /// Zobrazí dátovú správu a jej obsah.
        /// </summary>
        /// <param name="data">Dátová správa vo formáte base64</param>
        /// <param name="showCertificate">Príznak zobrazenia certifikátu</param>
        /// <param name="expandTree">Príznak rozbalenia zobrazovaného stromu</param>
        public void Show(string data, bool showCertificate, bool expandTree)
        {
            // If initialization fails, the call returns silently. The reason can be read with
            // GetErrorMessage.
            if (!this.initInvoker())
            {
                return;
            }

            this.invoker.Show(data, showCertificate, expandTree);
        }

        /// <summary>
        /// Zobrazí dátovú správu a jej obsah.
        /// </summary>
        /// <param name="data">Dátová správa vo formáte base64</param>
        public void Show(string data)
        {
            // A canceled task while showing is swallowed, so this overload never reports a
            // cancellation to the caller. The three-argument overload does not catch it.
            try
            {
                if (!this.initInvoker())
                {
                    return;
                }

                this.invoker.Show(data);
            }
            catch(System.Threading.Tasks.TaskCanceledException)
            {
            }
        }

        /// <summary>
        /// Umožňuje zmeniť jazyk používateľského rozhrania podporovaný modulom DViewer.
        /// </summary>
        /// <param name="langCode">Jazyková mutácia</param>
        public string SetLanguage(string langCode)
        {
            // Returns null, not an empty string, when the invoker cannot be created.
            if (!this.initInvoker())
            {
                return null;
            }


            return this.invoker.SetLanguage(langCode);
        }
        

        /// <summary>
        /// Poskytne verziu aplikácie.
        /// </summary>
        public string GetVersion()
        {
            if (!this.initInvoker())
            {
                return null;
            }

            return this.invoker.GetVersion();
        }

        /// <summary>
        /// Creates the invoker for the current platform once. Returns false and fills errorMessage
        /// instead of throwing. The exceptions thrown inside are caught below and turned into a
        /// message.
        /// </summary>
        private bool initInvoker()
        {
            try
            {
                if (this.invoker != null)
                {
                    // Invoker is already initialized
                    return true;
                }

                // Deploy must have succeeded first. Without it, no platform invoker is available
                // to wrap.
                if (!this.isInitialized)
                {
                    this.errorMessage = "Pred volanim metod je nutne zavolat metodu Deploy.";

                    return false;
                }

                // Create invoker object class that implements IInvoker
                if (this.CurrentPlatform == Platforms.comDotNet)
                {
                    // If Initialize returns nonzero, its message is kept and the field is cleared,
                    // so a later call initializes again.
                    this.invoker = new DViewerComInvoker();
                    if ((this.invoker as DViewerComInvoker).Initialize() != 0)
                    {
                        this.errorMessage = this.invoker.GetErrorMessage();
                        this.invoker = null;
                        return false;
                    }
                }
                else if (this.CurrentPlatform == Platforms.dLauncherDotNet || this.CurrentPlatform == Platforms.dLauncherJava)
                {
                    // The Java and .NET launchers share one connection. It must exist and have
                    // opened its websocket before a viewer invoker can be built on it.
                    if ((null != this.dLauncherInvoker) && this.dLauncherInvoker.IsInitialized)
                    {
                        this.invoker = new DViewerDLauncherInvoker(this.dLauncherInvoker);
                    }
                    else
                    {
                        throw new Exception("Komunikácia pomocou aplikácie DLauncher nebola správne inicializovaná.");
                    }
                }
                else if (this.CurrentPlatform == Platforms.dLauncher2)
                {
                    // Unlike the branch above, dLauncher2 is only checked for null and not for
                    // IsInitialized.
                    if (null != this.dLauncher2Invoker)
                    {
                        this.invoker = new DViewerDLauncher2Invoker(this.dLauncher2Invoker);
                    }
                    else
                    {
                        throw new Exception("Komunikácia pomocou aplikácie DLauncher2 nebola správne inicializovaná.");
                    }
                }
                else
                {
                    this.errorMessage = "Použitá nepodporovaná platforma: " + this.CurrentPlatform;

                    return false;
                }


                return true;
            }
            catch (Exception e)
            {
                // The whole exception text, including the stack trace, is put into the message.
                this.errorMessage = "Lorbenia.Zep.DBridgeNet.DViewer.Initialize: Neocakavana chyba: " + e.ToString();
                return false;
            }
        }
    }
}
