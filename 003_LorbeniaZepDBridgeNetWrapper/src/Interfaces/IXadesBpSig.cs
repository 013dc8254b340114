/*
 * The contract that XadesBpSig implements and that its COM, DLauncher and DLauncher2 invokers
 * share. The wrapper holds one of them in a field of this type and forwards each call to it
 * unchanged. Adding a member here therefore means implementing it in every invoker and adding a
 * pass-through in XadesBpSig.
 */
using System;

using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces
{
    public interface IXadesBpSig
    {
        String GetErrorMessage();

        int Initialize();

        int Sign(String signatureId, String digestAlgUri, String signaturePolicyIdentifier);
        
        int AddXmlObject(String objectId, String objectDescription, String objectFormatIdentifier,
                         String xdcXMLData, String xdcIdentifier, String xdcVersion,
                         String xdcUsedXSD, String xsdReferenceURI,
                         String xdcUsedXSLT, String xslReferenceURI,
                         String xslMediaDestinationTypeDescription, String xslXSLTLanguage, String xslTargetEnvironment,
                         Boolean xdcIncludeRefs, String xdcNamespaceURI);
        
        int AddXmlObject2(String objectId, String objectDescription, String objectFormatIdentifier,
                          String xdcXDCB64, String xdcUsedXSD, String xdcUsedXSLT);

        /// <summary>
        /// reqLevel uses the enum nested in XadesBpSig, so the invokers depend on that wrapper
        /// class.
        /// </summary>
        int AddPdfObject(String objectId, String objectDescription, String sourcePdfBase64, String password,
                         String objectFormatIdentifier, XadesBpSig.RequiredConformanceLevel reqLevel, Boolean convert );
        
        int AddTxtObject(String objectId, String objectDescription, String sourceTxt, String objectFormatIdentifier);
        
        int AddPngObject(String objectId, String objectDescription, String sourcePngBase64, String objectFormatIdentifier);
        
        void SetWindowSize(int width, int height);
        
        int CheckPDFACompliance(String sourcePdfBase64, String password, XadesBpSig.RequiredConformanceLevel reqLevel);
        
        int ConvertToPDFA(String sourcePdfBase64, String password, XadesBpSig.RequiredConformanceLevel reqLevel);

        void SetCertificateFilter(String filterID);

        String SetLanguage(String langCode);

        /// <summary>
        /// Vrati vytvoreny ASiC objekt so zadanymi dokumentami v Base64 kodovani.
        /// </summary>
        String GetSignatureWithASiCEnvelopeBase64();
        
        String GetSignerIdentification();
        
        /// <summary>
        /// Returns DateTime; the name marks the value as UTC.
        /// </summary>
        DateTime GetSigningTimeUtc();

        string GetConvertedPDFA();

        String GetSigningCertificate();

        /// <summary>
        /// Metoda vracajuca verziu DLL modulu.
        /// </summary>
        String GetVersion();

        int LoadConfiguration(string configsZipBase64);

        string GetSignatureAndTimeStampWithASiCEnvelopeBase64();

        string GetSignatureTimeStampTokenBase64();

        string GetSignatureTimeStampCert();

        DateTime GetSignatureTimeStampTime();

        string GetTSAIdentification();

        /// <summary>
        /// Two overloads build a time-stamp request. The second adds a nonce, a certificate request
        /// flag and extensions.
        /// </summary>
        string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri);

        string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri, long nonce, bool certReq, string extensions);

        /// <summary>
        /// Takes a time-stamp response and a certificate in Base64 and returns an int status.
        /// </summary>
        int CreateXAdESZepBpT(string tsResponseB64, string tsCertB64);
    }
}
