/*
 * Loads an XML data container document through a COM, DLauncher or DLauncher2 invoker and exposes
 * its parts through getters. Deploy must run first. Initialize, with plain text, or Initialize2,
 * with Base64, then builds a fresh invoker and hands it the document, and each getter forwards to
 * that invoker. Errors come from the wrapper's own errorMessage until an invoker exists. Finalize
 * ends a DLauncher invoker's session and clears the field.
 */
using System;
using System.Collections.Generic;
using Lorbenia.Zep.DBridgeNet.Wrapper.Invokers;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades.Interfaces;


namespace Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades
{
    /// <summary>
    /// Trieda na pracu s XmlDataContainer objektom.
    /// </summary>
    public class XmlDataContainer : DCommon, IXmlDataContainer
    {
        /// <summary>
        /// The same two URIs XadesBpSig declares as const. As static readonly fields they are read
        /// at run time rather than compiled into callers.
        /// </summary>
        public static readonly String XDC_NAMESPACE_URI_V1_0 = "http://data.gov.sk/def/container/xmldatacontainer+xml/1.0";
        public static readonly String XDC_NAMESPACE_URI_V1_1 = "http://data.gov.sk/def/container/xmldatacontainer+xml/1.1";

        /// <summary>
        /// Replaced by each Initialize or Initialize2 call and cleared by Finalize. The getters use
        /// it without a null check.
        /// </summary>
        private IXmlDataContainer invoker;

        public XmlDataContainer()
        {         
        }

        /// <summary>
        /// Base cleanup runs first. Only DLauncher invokers get a Finalize call; a COM invoker is
        /// just dropped.
        /// </summary>
        public override void Finalize()
        {
            base.Finalize();

            if (invoker != null)
            {
                if (invoker is XmlDataContainerDLauncherInvoker)
                {
                    ((XmlDataContainerDLauncherInvoker)invoker).Finalize();
                }
                else if (invoker is XmlDataContainerDLauncher2Invoker)
                {
                    ((XmlDataContainerDLauncher2Invoker)invoker).Finalize();
                }
            }
            invoker = null;
        }

        /// <summary>
        /// Metoda na ziskanie URL adries aplikacie DLauncher pre pouzitu platformu.
        /// V pripade, ak platforma nie je podporovana, vracia null.
        /// </summary>
        protected override List<string> getAppUrls(Platforms platform)
        {
            switch (platform)
            {
                // The launcher addresses come from the same DSigXadesBp application and
                // configuration section as XadesBpSig.
                case Platforms.dLauncherDotNet:
                    return new List<string> { "dlauncher://DSigXadesBp" };

                case Platforms.dLauncherJava:
                    return new List<string> { ConfigReader.DSigXadesBp.DLauncher_JnlpUrl };

                case Platforms.dLauncher2:
                    return ConfigReader.DSigXadesBp.DLauncher2_UrlList;

                // Only the COM identifier is specific to this class.
                case Platforms.comDotNet:
                    return new List<string> { "DSig.XmlDataContainer" };

                default:
                    return null;
            }
        }

        /// <summary>
        /// Before Deploy, or when Initialize failed before an invoker answered, the wrapper's own
        /// errorMessage is returned; otherwise the invoker's.
        /// </summary>
        public String GetErrorMessage()
        {
            if (isInitialized == false || invoker == null)
                return errorMessage;

            return invoker.GetErrorMessage();
        }

        /// <summary>
        /// Builds a new invoker for CurrentPlatform, loads the container text into it and returns
        /// its status. This method has no catch, so a missing or uninitialized DLauncher channel
        /// reaches the caller as an Exception rather than a status code.
        /// </summary>
        public int Initialize(String xdcDoc)
        {
            if (isInitialized == false)
            {
                // Stored first, since GetErrorMessage returns this field while isInitialized is
                // false.
                errorMessage = "Pred volanim metod je nutne zavolat metodu Deploy.";
                return (int)Status.NOT_INITIALIZED_ERROR;
            }

            if (CurrentPlatform == Platforms.comDotNet)
            {
                invoker = new XmlDataContainerComInvoker();
            }
            else if (CurrentPlatform == Platforms.dLauncherDotNet || CurrentPlatform == Platforms.dLauncherJava)
            {
                if (dLauncherInvoker == null || !dLauncherInvoker.IsInitialized)
                {
                    throw new Exception("Komunikácia pomocou aplikácie DLauncher nebola správne inicializovaná.");                    
                }

                invoker = new XmlDataContainerDLauncherInvoker(dLauncherInvoker);
            }
            else if (CurrentPlatform == Platforms.dLauncher2)
            {
                if (dLauncher2Invoker == null)
                {
                    throw new Exception("Komunikácia pomocou aplikácie DLauncher2 nebola správne inicializovaná.");
                }

                invoker = new XmlDataContainerDLauncher2Invoker(dLauncher2Invoker);
            }
            else
            {
               // Unsupported platform: no invoker answers for this failure.
               invoker = null;
               errorMessage = "Použitá nepodporovaná platforma: " + CurrentPlatform.ToString();
               return (int)Status.NOT_SUPPORTED_ERROR;
            }

            // Because every call replaces the invoker, the getters read the document passed to the
            // most recent Initialize or Initialize2.
            return invoker.Initialize(xdcDoc);
        }

        /// <summary>
        /// Chooses the invoker the same way as Initialize, but passes the document in Base64 to the
        /// invoker's Initialize2. A channel failure is likewise thrown, not returned.
        /// </summary>
        public int Initialize2(String xdcDocB64)
        {
            if (isInitialized == false)
            {
                errorMessage = "Pred volanim metod je nutne zavolat metodu Deploy.";
                return (int)Status.NOT_INITIALIZED_ERROR;
            }

            if (CurrentPlatform == Platforms.comDotNet)
            {
                invoker = new XmlDataContainerComInvoker();
            }
            else if (CurrentPlatform == Platforms.dLauncherDotNet || CurrentPlatform == Platforms.dLauncherJava)
            {
                if (dLauncherInvoker == null || !dLauncherInvoker.IsInitialized)
                {
                    throw new Exception("Komunikácia pomocou aplikácie DLauncher nebola správne inicializovaná.");
                }

                invoker = new XmlDataContainerDLauncherInvoker(dLauncherInvoker);
            }
            else if (CurrentPlatform == Platforms.dLauncher2)
            {
                if (dLauncher2Invoker == null)
                {
                    throw new Exception("Komunikácia pomocou aplikácie DLauncher2 nebola správne inicializovaná.");
                }

                invoker = new XmlDataContainerDLauncher2Invoker(dLauncher2Invoker);
            }
            else
            {
                if (dLauncherInvoker == null || !dLauncherInvoker.IsInitialized)
                {
                    throw new Exception("Komunikácia pomocou aplikácie DLauncher nebola správne inicializovaná.");
                }

                invoker = new XmlDataContainerDLauncherInvoker(dLauncherInvoker);
            }            

            return invoker.Initialize2(xdcDocB64);
        }

        /// <summary>
        /// All getters forward to the current invoker. Before a successful Initialize or
        /// Initialize2 has created one, they throw NullReferenceException.
        /// </summary>
        public String GetXdcXMLData()
        {
            return invoker.GetXdcXMLData();
        }

        public String GetXdcUsedXSD()
        {
            return invoker.GetXdcUsedXSD();
        }

        public String GetXdcUsedXSLT()
        {
            return invoker.GetXdcUsedXSLT();
        }

        public String GetXdcIdentifier()
        {
            return invoker.GetXdcIdentifier();
        }

        public String GetXdcVersion()
        {
            return invoker.GetXdcVersion();
        }

        public String GetXsdReferenceURI()
        {
            return invoker.GetXsdReferenceURI();
        }

        public String GetXsdReferenceTransformAlg()
        {
            return invoker.GetXsdReferenceTransformAlg();
        }

        public String GetXsdReferenceDigestMethod()
        {
            return invoker.GetXsdReferenceDigestMethod();
        }

        public String GetXsdReferenceDigestValue()
        {
            return invoker.GetXsdReferenceDigestValue();
        }

        public String GetXslReferenceURI()
        {
            return invoker.GetXslReferenceURI();
        }

        public String GetXslReferenceTransformAlg()
        {
            return invoker.GetXslReferenceTransformAlg();
        }

        public String GetXslReferenceDigestMethod()
        {
            return invoker.GetXslReferenceDigestMethod();
        }

        public String GetXslReferenceDigestValue()
        {
            return invoker.GetXslReferenceDigestValue();
        }

        public String GetXslMediaDestinationTypeDescription()
        {
            return invoker.GetXslMediaDestinationTypeDescription();
        }

        public String GetXslXSLTLanguage()
        {
            return invoker.GetXslXSLTLanguage();
        }

        public String GetXslTargetEnvironment()
        {
            return invoker.GetXslTargetEnvironment();
        }

        /// <summary>
        /// The only getter that returns Boolean rather than String.
        /// </summary>
        public Boolean GetXdcIncludeRefs()
        {
            return invoker.GetXdcIncludeRefs();
        }

        public String GetXdcNamespaceURI()
        {
            return invoker.GetXdcNamespaceURI();
        }

    }
}
