/*
 * Wraps a XAdES signer for XML, PDF, text and PNG objects behind a COM, DLauncher or DLauncher2
 * transport picked from the inherited CurrentPlatform. Deploy must come first. Initialize then
 * creates the IXadesSig invoker, and the remaining methods are thin pass-throughs to it. Error
 * text comes from the wrapper while no invoker exists and from the invoker afterwards. Finalize
 * ends a DLauncher invoker's session and clears the field, after which Initialize has to be called
 * again.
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
    public class XadesSig : DCommon, IXadesSig
    {
        /// <summary>
        /// PDF/A conformance level forwarded by AddPdfObject, CheckPDFACompliance and
        /// ConvertToPDFA. IXadesSig refers to this nested type, not to the enum of the same name in
        /// XadesBpSig.
        /// </summary>
        public enum RequiredConformanceLevel
        {
            e_Level1A,
            e_Level1B,
            e_None
        }

        /// <summary>
        /// W3C digest algorithm identifiers of the kind Sign, Sign11, Sign20 and
        /// GetSignatureTimeStampRequestBase64 take as digestAlgUri.
        /// </summary>
        public const String SHA1 = "http://www.w3.org/2000/09/xmldsig#sha1";
        public const String SHA256 = "http://www.w3.org/2001/04/xmlenc#sha256";
        public const String SHA384 = "http://www.w3.org/2001/04/xmldsig-more#sha384";
        public const String SHA512 = "http://www.w3.org/2001/04/xmlenc#sha512";

        /// <summary>
        /// Codes of the form the language parameter of SetLanguage takes.
        /// </summary>
        public const String LANG_SK = "SK";
        public const String LANG_EN = "EN";
        public const String LANG_DE = "DE";

        /// <summary>
        /// Values for the visualTransformType argument of AddXmlObject2.
        /// </summary>
        public const String XML_VISUAL_TRANSFORM_TXT = "TXT";
        public const String XML_VISUAL_TRANSFORM_HTML = "HTML";


        /// <summary>
        /// Set only by Initialize and cleared by Finalize or a failed Initialize. No forwarding
        /// method checks it for null.
        /// </summary>
        private IXadesSig invoker;

        /// <summary>
        /// Defaultny konstruktor.
        /// </summary>
        public XadesSig()
        {
        }

        /// <summary>
        /// The base cleanup runs before the invoker's. Only the two DLauncher invoker types get a
        /// Finalize call; a COM invoker is just released.
        /// </summary>
        public override void Finalize()
        {
            base.Finalize();

            if (invoker != null)
            {
                if (invoker is XadesSigDLauncherInvoker)
                {
                    ((XadesSigDLauncherInvoker)invoker).Finalize();
                }
                else if (invoker is XadesSigDLauncher2Invoker)
                {
                    ((XadesSigDLauncher2Invoker)invoker).Finalize();
                }
            }
            // With the field null, GetErrorMessage reports the wrapper's own errorMessage again.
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
                // Fixed dlauncher scheme address of the DSigXades application for the .NET
                // launcher.
                case Platforms.dLauncherDotNet:
                    return new List<string> { "dlauncher://DSigXades" };

                // JNLP address taken from the DSigXades configuration section.
                case Platforms.dLauncherJava:
                    return new List<string> { ConfigReader.DSigXades.DLauncher_JnlpUrl };

                // The DLauncher2 list from configuration is returned as a whole.
                case Platforms.dLauncher2:
                    return ConfigReader.DSigXades.DLauncher2_UrlList;

                // COM uses a programmatic identifier instead of an address.
                case Platforms.comDotNet:
                    return new List<string> { "DSig.XadesSig" };

                default:
                    return null;
            }
        }


        /// <summary>
        /// Returns NOT_INITIALIZED_ERROR before Deploy, NOT_SUPPORTED_ERROR for a platform with no
        /// invoker, OTHER_ERROR for any exception, and otherwise the status of the new invoker's
        /// Initialize. The DLauncher path requires the inherited channel to exist and be
        /// initialized, the DLauncher2 path only requires it to exist, and the COM path creates its
        /// invoker with no channel.
        /// </summary>
        public int Initialize()
        {
            try
            {
                if (isInitialized == false)
                {
                    // Stored here because GetErrorMessage returns this field as long as
                    // isInitialized is false.
                    errorMessage = "Pred volanim metod je nutne zavolat metodu Deploy.";
                    return (int)Status.NOT_INITIALIZED_ERROR;
                }

                if (CurrentPlatform == Platforms.comDotNet)
                {
                    invoker = new XadesSigComInvoker();

                }
                else if (CurrentPlatform == Platforms.dLauncherDotNet || CurrentPlatform == Platforms.dLauncherJava)
                {
                    // A bad channel is signalled by throwing. The catch below converts it into
                    // OTHER_ERROR and records the exception text.
                    if (dLauncherInvoker == null || !dLauncherInvoker.IsInitialized)
                    {
                        throw new Exception("Komunikácia pomocou aplikácie DLauncher nebola správne inicializovaná.");
                    }
                    // The new invoker is handed the inherited dLauncherInvoker channel.
                    invoker = new XadesSigDLauncherInvoker(dLauncherInvoker);
                }
                else if (CurrentPlatform == Platforms.dLauncher2)
                {
                    if (dLauncher2Invoker == null)
                    {
                        throw new Exception("Komunikácia pomocou aplikácie DLauncher2 nebola správne inicializovaná.");
                    }
                    invoker = new XadesSigDLauncher2Invoker(dLauncher2Invoker);
                }
                else
                {
                    // Unsupported platform: no invoker answers for this failure.
                    invoker = null;
                    errorMessage = "Použitá nepodporovaná platforma: " + CurrentPlatform.ToString();
                    return (int)Status.NOT_SUPPORTED_ERROR;
                }


                // From here on, a failure status is explained by the invoker's own
                // GetErrorMessage, because the field is now set.
                return invoker.Initialize();
            }
            catch (Exception e)
            {
                // Dropping the invoker means GetErrorMessage returns the text built here. This
                // includes the case where invoker.Initialize itself threw.
                invoker = null;
                errorMessage = "Lorbenia.Zep.DBridgeNet.XadesSig.Initialize: Neocakavana chyba: " + e.ToString();
                return (int)Status.OTHER_ERROR;
            }
        }

        /// <summary>
        /// Before Deploy, or when Initialize failed before an invoker answered, the wrapper's
        /// message is returned; otherwise the invoker's.
        /// </summary>
        public String GetErrorMessage()
        {
            if (isInitialized == false || invoker == null)
                return errorMessage;

            return invoker.GetErrorMessage();
        }

        /// <summary>
        /// Every method below forwards to the invoker without checks. Initialize must have created
        /// an invoker first, or the call throws NullReferenceException.
        /// </summary>
        public int Sign(String signatureId, String digestAlgUri, String signaturePolicyIdentifier)
        {
            return invoker.Sign(signatureId, digestAlgUri, signaturePolicyIdentifier);
        }

        /// <summary>
        /// Sign11 and Sign20 take the same arguments: Sign's three plus the id, URI and description
        /// of a data envelope. They differ only in which invoker method they reach.
        /// </summary>
        public int Sign11(String signatureId, String digestAlgUri, String signaturePolicyIdentifier,
                                String dataEnvelopeId, String dataEnvelopeURI, String dataEnvelopeDescr)
        {
            return invoker.Sign11(signatureId, digestAlgUri, signaturePolicyIdentifier,
                            dataEnvelopeId, dataEnvelopeURI, dataEnvelopeDescr);
        }

        public int Sign20(String signatureId, String digestAlgUri, String signaturePolicyIdentifier,
                                String dataEnvelopeId, String dataEnvelopeURI, String dataEnvelopeDescr)
        {
            return invoker.Sign20(signatureId, digestAlgUri, signaturePolicyIdentifier,
                            dataEnvelopeId, dataEnvelopeURI, dataEnvelopeDescr);
        }

        /// <summary>
        /// Takes the XML with its XSD, namespace URI, XSD reference, XSL and XSL reference.
        /// </summary>
        public int AddXmlObject(String objectId, String objectDescription, String sourceXml,
                                String sourceXsd,
                                String namespaceUri, String xsdReference, String sourceXsl, String xslReference)
        {
            return invoker.AddXmlObject(objectId, objectDescription, sourceXml, sourceXsd,
                                         namespaceUri, xsdReference, sourceXsl, xslReference);
        }

        /// <summary>
        /// The same arguments as AddXmlObject plus visualTransformType, for which
        /// XML_VISUAL_TRANSFORM_TXT and XML_VISUAL_TRANSFORM_HTML are defined above.
        /// </summary>
        public int AddXmlObject2(String objectId, String objectDescription, String sourceXml,
                                 String sourceXsd,
                                 String namespaceUri, String xsdReference, String sourceXsl, String xslReference,
                                 String visualTransformType)
        {
            return invoker.AddXmlObject2(objectId, objectDescription, sourceXml, sourceXsd,
                                         namespaceUri, xsdReference, sourceXsl, xslReference, visualTransformType);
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

        /// <summary>
        /// Returns nothing, so the wrapper gives no status for this call.
        /// </summary>
        public void SetSigningTimeProcessing(bool displayGui, bool includeSigningTime)
        {
            invoker.SetSigningTimeProcessing(displayGui, includeSigningTime);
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

        public String SetLanguage(String language)
        {
            return invoker.SetLanguage(language);
        }

        /// <summary>
        /// Three getters differing only in the encoding their names give: plain, Base64, and GZip
        /// then Base64.
        /// </summary>
        public String GetSignedXmlWithEnvelope()
        {
            return invoker.GetSignedXmlWithEnvelope();
        }

        public String GetSignedXmlWithEnvelopeBase64()
        {
            return invoker.GetSignedXmlWithEnvelopeBase64();
        }

        public String GetSignedXmlWithEnvelopeGZipBase64()
        {
            return invoker.GetSignedXmlWithEnvelopeGZipBase64();
        }

        public String GetSignerIdentification()
        {
            return invoker.GetSignerIdentification();
        }

        /// <summary>
        /// Returns the invoker's DateTime unchanged. Unlike XadesBpSig.GetSigningTimeUtc, the name
        /// states no time zone.
        /// </summary>
        public DateTime GetSigningTime()
        {
            return invoker.GetSigningTime();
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

        /// <summary>
        /// The same three encodings as GetSignedXmlWithEnvelope, for the output that includes a
        /// time stamp.
        /// </summary>
        public string GetSignedXmlWithEnvelopeAndTimeStamp()
        {
            return invoker.GetSignedXmlWithEnvelopeAndTimeStamp();
        }

        public string GetSignedXmlWithEnvelopeAndTimeStampBase64()
        {
            return invoker.GetSignedXmlWithEnvelopeAndTimeStampBase64();
        }

        public string GetSignedXmlWithEnvelopeAndTimeStampGZipBase64()
        {
            return invoker.GetSignedXmlWithEnvelopeAndTimeStampGZipBase64();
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
        /// Short overload: only the request policy and the digest algorithm.
        /// </summary>
        public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri)
        {
            return invoker.GetSignatureTimeStampRequestBase64(reqPolicy, digestAlgUri);
        }

        /// <summary>
        /// Long overload: adds a nonce, a certificate request flag and an extensions string.
        /// </summary>
        public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri, long nonce, bool certReq, string extensions)
        {
            return invoker.GetSignatureTimeStampRequestBase64(reqPolicy, digestAlgUri, nonce, certReq, extensions);
        }

        /// <summary>
        /// Takes a time-stamp response and a certificate, both as Base64 text, and returns the
        /// invoker's status code.
        /// </summary>
        public int CreateXAdESZepT(string tsResponseB64, string tsCertB64)
        {
            return invoker.CreateXAdESZepT(tsResponseB64, tsCertB64);
        }
    }
}
