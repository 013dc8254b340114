/*
 * Exposes viewer operations on top of DCommon. After Deploy has picked a platform, the first call
 * lazily creates an invoker: a COM-based one for comDotNet, or one wrapping the launcher invoker
 * otherwise. Every call forwards to it, and when the invoker cannot be created the call returns
 * early and leaves the reason for GetErrorMessage.
 */
using Lorbenia.Zep.DBridgeNet.Invokers;
using Lorbenia.Zep.DBridgeNet.Interfaces;
using System;

namespace Lorbenia.Zep.DBridgeNet
{
    public class DViewer : DCommon, IDViewer
    {
        /// <summary>
        /// Created on first use and reused for every later call until Finalize clears it.
        /// </summary>
        private IDViewer invoker;

        public DViewer()
        {
        }

        public override void Finalize()
        {
            // The base releases the launcher invoker first. Only the launcher-backed invoker gets
            // its own Finalize, and the field is cleared in either case, so the next use builds a
            // new invoker.
            base.Finalize();
            if (invoker != null)
            {
                if (invoker is DViewerDLauncherInvoker)
                {
                    ((DViewerDLauncherInvoker)invoker).Finalize();
                }
            }
            invoker = null;
        }

        /// <summary>
        /// Java takes its URL from configuration, .NET uses a fixed dlauncher: URL, and COM needs
        /// none.
        /// </summary>
        protected override string getAppUrl(Platforms platform)
        {
            switch (platform)
            {
                case Platforms.dLauncherJava:
                    return Utils.ConfigReader.JavaApps.DViewer;
                case Platforms.dLauncherDotNet:
                    return "dlauncher://DViewer";
                default:
                    return null;
            }
        }

        public string GetErrorMessage()
        {
            // Before a successful Deploy, or while no invoker was created, only this object's own
            // message exists.
            if (!isInitialized || invoker == null)
            {
                return errorMessage;
            }

            // Once an invoker exists, its message replaces this object's own, including the Deploy
            // history.
            return invoker.GetErrorMessage();
        }

        public void Show(string data, bool showCertificate, bool expandTree)
        {
            // On failure, void methods do nothing and value-returning ones return null.
            if (!initInvoker())
            {
                return;
            }

            invoker.Show(data, showCertificate, expandTree);
        }

        public void Show(string data)
        {
            if (!initInvoker())
            {
                return;
            }

            invoker.Show(data);
        }

        public string SetLanguage(string langCode)
        {
            if (!initInvoker())
            {
                return null;
            }

            return invoker.SetLanguage(langCode);
        }

        public string GetVersion()
        {
            if (!initInvoker())
            {
                return null;
            }

            return invoker.GetVersion();
        }


        private bool initInvoker()
        {
            try
            {
                // A cached invoker is returned without rechecking Deploy.
                if (invoker != null)
                {
                    return true;
                }

                if (!isInitialized)
                {
                    errorMessage = "Pred volanim metod je nutne zavolat metodu Deploy.";
                    return false;
                }

                if (CurrentPlatform == Platforms.comDotNet)
                {
                    // A COM invoker whose Initialize returns non-zero is discarded, so the next
                    // call tries again; its message is copied before the invoker is dropped.
                    invoker = new DViewerComInvoker();

                    //initialize invoker
                    if (((DViewerComInvoker)invoker).Initialize() != 0)
                    {
                        errorMessage = invoker.GetErrorMessage();
                        invoker = null;
                        return false;
                    }
                }
                else
                {
                    // Throwing here lands in the catch below, which turns it into errorMessage and
                    // a false result.
                    if (dLauncherInvoker == null || !dLauncherInvoker.IsInitialized)
                    {
                        throw new Exception("Komunikácia pomocou aplikácie DLauncher nebola správne inicializovaná.");
                    }

                    invoker = new DViewerDLauncherInvoker(dLauncherInvoker);
                }

                return true;
            }
            catch (Exception e)
            {
                errorMessage = "Lorbenia.Zep.DBridgeNet.XadesBpSig.Initialize: Neocakavana chyba: " + e.ToString();
                return false;
            }
        }
    }
}
