using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades.XadesBpSig;
using System;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces
{
    /// <summary>
    /// Contract for the ASiC variant. Unlike IXadesSig it has no signed-XML getters, Sign11, Sign20
    /// or SetSigningTimeProcessing, and timestamps go through CreateXAdESZepBpT, so code shared by
    /// both interfaces must branch on these members.
    /// </summary>
    public interface IXadesBpSig
    {
        int AddPdfObject(string objectId, string objectDescription, string sourcePdfBase64, string password, string objectFormatIdentifier, RequiredConformanceLevel reqLevel, bool convert);

        int AddPngObject(string objectId, string objectDescription, string sourcePngBase64, string objectFormatIdentifier);

        int AddTxtObject(string objectId, string objectDescription, string sourceTxt, string objectFormatIdentifier);

        int AddXmlObject(string objectId, string objectDescription, string objectFormatIdentifier, string xdcXMLData, string xdcIdentifier, string xdcVersion, string xdcUsedXSD, string xsdReferenceURI, string xdcUsedXSLT, string xslReferenceURI, string xslMediaDestinationTypeDescription, string xslXSLTLanguage, string xslTargetEnvironment, bool xdcIncludeRefs, string xdcNamespaceURI);

        /// <summary>
        /// Takes the whole XDC as one Base64 string, where AddXmlObject takes its parts as separate
        /// fields.
        /// </summary>
        int AddXmlObject2(string objectId, string objectDescription, string objectFormatIdentifier, string xdcXDCB64, string xdcUsedXSD, string xdcUsedXSLT);

        int CheckPDFACompliance(string sourcePdfBase64, string password, RequiredConformanceLevel reqLevel);

        int ConvertToPDFA(string sourcePdfBase64, string password, RequiredConformanceLevel reqLevel);

        int CreateXAdESZepBpT(string tsResponseB64, string tsCertB64);

        string GetConvertedPDFA();

        string GetErrorMessage();

        string GetSignatureAndTimeStampWithASiCEnvelopeBase64();

        string GetSignatureTimeStampCert();

        string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri);

        string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri, long nonce, bool certReq, string extensions);

        DateTime GetSignatureTimeStampTime();

        string GetSignatureTimeStampTokenBase64();

        string GetSignatureWithASiCEnvelopeBase64();

        string GetSignerIdentification();

        string GetSigningCertificate();

        /// <summary>
        /// Only this interface puts Utc in the signing-time getter's name; the DateTime return type
        /// alone does not fix its Kind.
        /// </summary>
        DateTime GetSigningTimeUtc();

        string GetTSAIdentification();

        string GetVersion();

        int Initialize();

        int LoadConfiguration(string configsZipBase64);

        void SetCertificateFilter(string filterID);

        string SetLanguage(string langCode);
        
        void SetWindowSize(int width, int height);

        int Sign(string signatureId, string digestAlgUri, string signaturePolicyIdentifier);
    }
}
