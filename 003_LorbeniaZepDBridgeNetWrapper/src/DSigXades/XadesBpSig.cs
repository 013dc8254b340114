/*
 * Wraps a XAdES BP signer behind one of several transports, COM, DLauncher for .NET or Java, or
 * DLauncher2, chosen from the inherited CurrentPlatform. Deploy has to set the inherited
 * isInitialized flag first. Initialize then builds the matching IXadesBpSig invoker, and every
 * other public method forwards to that invoker unchanged. The wrapper keeps its own errorMessage
 * for failures that happen while no invoker exists, and defers to the invoker's message once one
 * exists. Finalize hands cleanup to a DLauncher invoker and drops the reference, so a later call
 * needs a new Initialize.
 */
using System;
using System.Collections.Generic;

using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;
using Lorbenia.Zep.DBridgeNet.Wrapper.Invokers;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades
{
    /// <summary>
    /// Trieda
    /// </summary>
    public class XadesBpSig : DCommon, IXadesBpSig
    {
        /// <summary>
        /// PDF/A conformance level that AddPdfObject, CheckPDFACompliance and ConvertToPDFA pass
        /// through untouched. It is a separate type from XadesSig.RequiredConformanceLevel, and
        /// IXadesBpSig is declared against this one, so values of the two enums are not
        /// interchangeable without a cast.
        /// </summary>
        public enum RequiredConformanceLevel
        {
            e_Level1A,
            e_Level1B,
            e_None
        }

        /// <summary>
        /// Digest algorithm identifiers from the W3C XML Signature and XML Encryption namespaces.
        /// Sign and GetSignatureTimeStampRequestBase64 take values of this kind as digestAlgUri.
        /// </summary>
        public const String SHA1 = "http://www.w3.org/2000/09/xmldsig#sha1";
        public const String SHA256 = "http://www.w3.org/2001/04/xmlenc#sha256";
        public const String SHA384 = "http://www.w3.org/2001/04/xmldsig-more#sha384";
        public const String SHA512 = "http://www.w3.org/2001/04/xmlenc#sha512";

        /// <summary>
        /// Codes of the form SetLanguage takes as langCode.
        /// </summary>
        public const String LANG_SK = "SK";
        public const String LANG_EN = "EN";
        public const String LANG_DE = "DE";

        /// <summary>
        /// Visual transform type codes, the same pair that XadesSig defines for the
        /// visualTransformType argument of its AddXmlObject2.
        /// </summary>
        public const String XML_VISUAL_TRANSFORM_TXT = "TXT";
        public const String XML_VISUAL_TRANSFORM_HTML = "HTML";

        /// <summary>
        /// Namespace URIs for versions 1.0 and 1.1 of the XML data container, the kind of value
        /// AddXmlObject takes as xdcNamespaceURI. XmlDataContainer exposes the same two strings as
        /// static readonly fields.
        /// </summary>
        public const String XML_XDC_NAMESPACE_URI_V1_0 = "http://data.gov.sk/def/container/xmldatacontainer+xml/1.0";
        public const String XML_XDC_NAMESPACE_URI_V1_1 = "http://data.gov.sk/def/container/xmldatacontainer+xml/1.1";

        /// <summary>
        /// Transport-specific implementation chosen by Initialize. It is null before Initialize,
        /// after an Initialize that failed before or while building it, and after Finalize. The
        /// forwarding methods below dereference it without a check.
        /// </summary>
        private IXadesBpSig invoker;

        /// <summary>
        /// Defaultny konstruktor.
        /// </summary>
        public XadesBpSig()
        {                        
        }

        /// <summary>
        /// Runs the base cleanup first, then calls Finalize on the invoker only when it is one of
        /// the two DLauncher types. A COM invoker gets no call and is simply released with the
        /// reference.
        /// </summary>
        public override void Finalize()
        {
            base.Finalize();

            if (invoker != null)
            {
                if (invoker is XadesBpSigDLauncherInvoker)
                {
                    ((XadesBpSigDLauncherInvoker)invoker).Finalize();
                }
                else if (invoker is XadesBpSigDLauncher2Invoker)
                {
                    ((XadesBpSigDLauncher2Invoker)invoker).Finalize();
                }
            }
            // Clearing the field sends GetErrorMessage back to the wrapper's own message. Any
            // forwarding call then throws until Initialize runs again.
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
                // DLauncher for .NET is reached through a fixed dlauncher scheme address naming
                // the DSigXadesBp application.
                case Platforms.dLauncherDotNet:
                    return new List<string> { "dlauncher://DSigXadesBp" };

                // The Java launcher gets a single JNLP URL read from the DSigXadesBp configuration
                // section.
                case Platforms.dLauncherJava:
                    return new List<string> { ConfigReader.DSigXadesBp.DLauncher_JnlpUrl };

                // DLauncher2 returns the whole configured list rather than one entry.
                case Platforms.dLauncher2:
                    return ConfigReader.DSigXadesBp.DLauncher2_UrlList;

                // For COM the entry is a programmatic identifier, not a URL.
                case Platforms.comDotNet:
                    return new List<string> { "DSig.XadesBpSig" };

                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the invoker for CurrentPlatform and returns that invoker's own Initialize status.
        /// The checks run in a fixed order: the Deploy flag first (NOT_INITIALIZED_ERROR), then the
        /// platform. DLauncher needs the inherited channel to exist and report IsInitialized,
        /// DLauncher2 only needs it to exist, and COM needs neither.
        /// </summary>
        public int Initialize()
        {
            try
            {
                if (isInitialized == false)
                {
                    // The message is stored before returning, because GetErrorMessage returns this
                    // field while isInitialized is false.
                    errorMessage = "Pred volanim metod je nutne zavolat metodu Deploy.";
                    return (int)Status.NOT_INITIALIZED_ERROR;
                }

                if (CurrentPlatform == Platforms.comDotNet)
                {
                    invoker = new XadesBpSigComInvoker();

                }
                else if (CurrentPlatform == Platforms.dLauncherDotNet || CurrentPlatform == Platforms.dLauncherJava)
                {
                    // A missing or uninitialized channel is thrown rather than returned. The catch
                    // below turns it into OTHER_ERROR, with the exception text in errorMessage.
                    if(dLauncherInvoker == null || !dLauncherInvoker.IsInitialized)
                    {
                        throw new Exception("Komunikácia pomocou aplikácie DLauncher nebola správne inicializovaná.");
                    }
                    // The invoker is built on the inherited dLauncherInvoker channel rather than a
                    // new one.
                    invoker = new XadesBpSigDLauncherInvoker(dLauncherInvoker);
                }
                else if (CurrentPlatform == Platforms.dLauncher2)
                {
                    if (dLauncher2Invoker == null)
                    {
                        throw new Exception("Komunikácia pomocou aplikácie DLauncher2 nebola správne inicializovaná.");
                    }
                    invoker = new XadesBpSigDLauncher2Invoker(dLauncher2Invoker);
                }
                else
                {
                    // No invoker answers for this failure.
                    invoker = null;
                    errorMessage = "Použitá nepodporovaná platforma: " + CurrentPlatform.ToString();
                    return (int)Status.NOT_SUPPORTED_ERROR;
                }


                // The invoker's status is returned as is. Since the field is now set, a failure
                // code here is explained by the invoker's GetErrorMessage, not the wrapper's.
                return invoker.Initialize();
            }
            catch (Exception e)
            {
                // Clearing the invoker makes GetErrorMessage return the message built here instead
                // of asking a half-built invoker. This also covers an exception thrown by
                // invoker.Initialize itself.
                invoker = null;
                errorMessage = "Lorbenia.Zep.DBridgeNet.XadesBpSig.Initialize: Neocakavana chyba: " + e.ToString();
                return (int)Status.OTHER_ERROR;
            }
        }

        /// <summary>
        /// Before Deploy, or when Initialize itself failed (NOT_SUPPORTED, OTHER_ERROR), the
        /// wrapper's own message is returned; otherwise the invoker's.
        /// </summary>
        public String GetErrorMessage()
        {
            if (isInitialized == false || invoker == null)
                return errorMessage;

            return invoker.GetErrorMessage();
        }

        /// <summary>
        /// From here on, each method passes its arguments and result straight through to the
        /// invoker. Initialize must have created an invoker first; with none, the call throws
        /// NullReferenceException instead of returning a status.
        /// </summary>
        public int Sign(String signatureId, String digestAlgUri, String signaturePolicyIdentifier)
        {
            return invoker.Sign(signatureId, digestAlgUri, signaturePolicyIdentifier);
        }

        /// <summary>
        /// Takes the data container parts one by one: the data, identifier and version, the XSD and
        /// XSLT with their reference URIs, and the XSLT presentation attributes.
        /// </summary>
        public int AddXmlObject(String objectId, String objectDescription, String objectFormatIdentifier,
                                 String xdcXMLData, String xdcIdentifier, String xdcVersion,
                                 String xdcUsedXSD, String xsdReferenceURI,
                                 String xdcUsedXSLT, String xslReferenceURI,
                                 String xslMediaDestinationTypeDescription, String xslXSLTLanguage, String xslTargetEnvironment,
                                 Boolean xdcIncludeRefs, String xdcNamespaceURI)
        {
            return invoker.AddXmlObject(objectId, objectDescription, objectFormatIdentifier,
                                        xdcXMLData, xdcIdentifier, xdcVersion,
                                        xdcUsedXSD, xsdReferenceURI, xdcUsedXSLT, xslReferenceURI,
                                        xslMediaDestinationTypeDescription, xslXSLTLanguage, xslTargetEnvironment,
                                        xdcIncludeRefs, xdcNamespaceURI);
        }

        /// <summary>
        /// Takes the container already serialized in Base64, plus its XSD and XSLT, instead of the
        /// separate parts that AddXmlObject needs.
        /// </summary>
        public int AddXmlObject2(String objectId, String objectDescription, String objectFormatIdentifier,
                                  String xdcXDCB64, String xdcUsedXSD, String xdcUsedXSLT)
        {
            return invoker.AddXmlObject2(objectId, objectDescription, objectFormatIdentifier,
                                        xdcXDCB64, xdcUsedXSD, xdcUsedXSLT);
        }

        public int AddPdfObject(String objectId, String objectDescription, String sourcePdfBase64, String password,
                                String objectFormatIdentifier, RequiredConformanceLevel reqLevel, Boolean convert)
        {
            return invoker.AddPdfObject(objectId, objectDescription, sourcePdfBase64, password,
                                        objectFormatIdentifier, reqLevel, convert);
        }

        public int AddTxtObject(String objectId, String objectDescription, String sourceTxt, String objectFormatIdentifier)
        {
            return invoker.AddTxtObject(objectId, objectDescription, sourceTxt, objectFormatIdentifier);
        }

        public int AddPngObject(String objectId, String objectDescription, String sourcePngBase64,
                                String objectFormatIdentifier)
        {
            return invoker.AddPngObject(objectId, objectDescription, sourcePngBase64, objectFormatIdentifier);
        }

        public void SetWindowSize(int width, int height)
        {
            invoker.SetWindowSize(width, height);
        }

        public int CheckPDFACompliance(String sourcePdfBase64, String password, RequiredConformanceLevel reqLevel)
        {
            return invoker.CheckPDFACompliance(sourcePdfBase64, password, reqLevel);
        }

        public int ConvertToPDFA(String sourcePdfBase64, String password, RequiredConformanceLevel reqLevel)
        {
            return invoker.ConvertToPDFA(sourcePdfBase64, password, reqLevel);
        }

        public void SetCertificateFilter(String filterID)
        {
            invoker.SetCertificateFilter(filterID);
        }

        public String SetLanguage(String langCode)
        {
            return invoker.SetLanguage(langCode);
        }

        public String GetSignatureWithASiCEnvelopeBase64()
        {
            return invoker.GetSignatureWithASiCEnvelopeBase64();
        }

        public String GetSignerIdentification()
        {
            return invoker.GetSignerIdentification();
        }

        /// <summary>
        /// The result is a DateTime from the invoker. The name marks it as UTC, unlike
        /// XadesSig.GetSigningTime.
        /// </summary>
        public DateTime GetSigningTimeUtc()
        {
            return invoker.GetSigningTimeUtc();
        }

        public string GetConvertedPDFA()
        {
            return invoker.GetConvertedPDFA();
        }

        public String GetSigningCertificate()
        {
            return invoker.GetSigningCertificate();
        }

        public String GetVersion()
        {
            return invoker.GetVersion();
        }

        public int LoadConfiguration(string configsZipBase64)
        {
            return invoker.LoadConfiguration(configsZipBase64);
        }

        public string GetSignatureAndTimeStampWithASiCEnvelopeBase64()
        {
            return invoker.GetSignatureAndTimeStampWithASiCEnvelopeBase64();
        }

        public string GetSignatureTimeStampTokenBase64()
        {
            return invoker.GetSignatureTimeStampTokenBase64();
        }

        public string GetSignatureTimeStampCert()
        {
            return invoker.GetSignatureTimeStampCert();
        }

        public DateTime GetSignatureTimeStampTime()
        {
            return invoker.GetSignatureTimeStampTime();
        }

        public string GetTSAIdentification()
        {
            return invoker.GetTSAIdentification();
        }

        /// <summary>
        /// Short overload: passes only the policy and the digest algorithm.
        /// </summary>
        public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri)
        {
            return invoker.GetSignatureTimeStampRequestBase64(reqPolicy, digestAlgUri);
        }

        /// <summary>
        /// Long overload: adds a nonce, a certificate request flag and an extensions string to the
        /// same request.
        /// </summary>
        public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri, long nonce, bool certReq, string extensions)
        {
            return invoker.GetSignatureTimeStampRequestBase64(reqPolicy, digestAlgUri, nonce, certReq, extensions);
        }

        /// <summary>
        /// Accepts a time-stamp response and a certificate, both as Base64 text, and returns the
        /// invoker's status code.
        /// </summary>
        public int CreateXAdESZepBpT(string tsResponseB64, string tsCertB64)
        {
            return invoker.CreateXAdESZepBpT(tsResponseB64, tsCertB64);
        }
    }
}
