using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades.XadesSig;
using System;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces
{
    /// <summary>
    /// Contract for the variant that returns signed XML. Output comes in plain, Base64 and
    /// GZip-plus-Base64 forms, each with or without the timestamp.
    /// </summary>
    public interface IXadesSig
    {
        int AddPdfObject(string objectId, string objectDescription, string sourcePdfBase64, string password, string objectFormatIdentifier, RequiredConformanceLevel reqLevel, bool convert);

        int AddPngObject(string objectId, string objectDescription, string sourcePngBase64, string objectFormatIdentifier);

        int AddTxtObject(string objectId, string objectDescription, string sourceTxt, string objectFormatIdentifier);

        int AddXmlObject(string objectId, string objectDescription, string sourceXml, string sourceXsd, string namespaceUri, string xsdReference, string sourceXsl, string xslReference);

        int AddXmlObject2(string objectId, string objectDescription, string sourceXml, string sourceXsd, string namespaceUri, string xsdReference, string sourceXsl, string xslReference, string visualTransformType);

        int CheckPDFACompliance(string sourcePdfBase64, string password, RequiredConformanceLevel reqLevel);

        int ConvertToPDFA(string sourcePdfBase64, string password, RequiredConformanceLevel reqLevel);

        int CreateXAdESZepT(string tsResponseB64, string tsCertB64);

        string GetConvertedPDFA();

        string GetErrorMessage();

        string GetSignatureTimeStampCert();

        string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri);

        /// <summary>
        /// The overloads differ only by nonce, certReq and extensions, so callers bind to one or
        /// the other by argument count.
        /// </summary>
        string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri, long nonce, bool certReq, string extensions);

        DateTime GetSignatureTimeStampTime();

        string GetSignatureTimeStampTokenBase64();

        string GetSignedXmlWithEnvelope();

        string GetSignedXmlWithEnvelopeAndTimeStamp();

        string GetSignedXmlWithEnvelopeAndTimeStampBase64();

        string GetSignedXmlWithEnvelopeAndTimeStampGZipBase64();

        string GetSignedXmlWithEnvelopeBase64();

        string GetSignedXmlWithEnvelopeGZipBase64();

        string GetSignerIdentification();

        string GetSigningCertificate();

        /// <summary>
        /// Unlike IXadesBpSig.GetSigningTimeUtc, the name carries no Utc, and the contract does not
        /// fix the DateTime Kind.
        /// </summary>
        DateTime GetSigningTime();

        string GetTSAIdentification();

        string GetVersion();

        int Initialize();

        int LoadConfiguration(string configsZipBase64);

        void SetCertificateFilter(string filterID);

        string SetLanguage(string language);

        /// <summary>
        /// Exists only on this interface; IXadesBpSig has no way to set signing-time display or
        /// inclusion.
        /// </summary>
        void SetSigningTimeProcessing(bool displayGui, bool includeSigningTime);

        void SetWindowSize(int width, int height);

        int Sign(string signatureId, string digestAlgUri, string signaturePolicyIdentifier);

        /// <summary>
        /// Sign11 and Sign20 take Sign's three parameters followed by the data envelope's id, URI
        /// and description, in that order.
        /// </summary>
        int Sign11(string signatureId, string digestAlgUri, string signaturePolicyIdentifier, string dataEnvelopeId, string dataEnvelopeURI, string dataEnvelopeDescr);

        int Sign20(string signatureId, string digestAlgUri, string signaturePolicyIdentifier, string dataEnvelopeId, string dataEnvelopeURI, string dataEnvelopeDescr);
    }
}
