/*
 * The contract that XadesSig implements and that its COM, DLauncher and DLauncher2 invokers share.
 * XadesSig stores one invoker in a field of this type and forwards each call with the same
 * arguments and result. A new member here needs an implementation in every invoker and a
 * pass-through in XadesSig.
 */
using System;

using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces
{
    public interface IXadesSig
    {
        String GetErrorMessage();

        int Initialize();

        int Sign(String signatureId, String digestAlgUri, String signaturePolicyIdentifier);

        /// <summary>
        /// Sign11 and Sign20 have identical parameter lists: Sign's three plus a data envelope id,
        /// URI and description.
        /// </summary>
        int Sign11(String signatureId, String digestAlgUri, String signaturePolicyIdentifier,
                        String dataEnvelopeId, String dataEnvelopeURI, String dataEnvelopeDescr);

        int Sign20(String signatureId, String digestAlgUri, String signaturePolicyIdentifier,
                        String dataEnvelopeId, String dataEnvelopeURI, String dataEnvelopeDescr);

        int AddXmlObject(String objectId, String objectDescription, String sourceXml,
                         String sourceXsd,
                         String namespaceUri, String xsdReference, String sourceXsl, String xslReference);

        /// <summary>
        /// Extends AddXmlObject with a visualTransformType string.
        /// </summary>
        int AddXmlObject2(String objectId, String objectDescription, String sourceXml,
                          String sourceXsd,
                          String namespaceUri, String xsdReference, String sourceXsl, String xslReference,
                          String visualTransformType);

        /// <summary>
        /// reqLevel refers to the enum nested in XadesSig, which ties the invokers to that class.
        /// </summary>
        int AddPdfObject(String objectId, String objectDescription, String sourcePdfBase64, String password,
                         String objectFormatIdentifier, XadesSig.RequiredConformanceLevel reqLevel, Boolean convert);

        int AddTxtObject(String objectId, String objectDescription, String sourceTxt, String objectFormatIdentifier);

        int AddPngObject(String objectId, String objectDescription, String sourcePngBase64, String objectFormatIdentifier);

        /// <summary>
        /// Returns void, so callers get no status for this setting.
        /// </summary>
        void SetSigningTimeProcessing(bool displayGui, bool includeSigningTime);

        void SetWindowSize(int width, int height);

        int CheckPDFACompliance(String sourcePdfBase64, String password, XadesSig.RequiredConformanceLevel reqLevel);

        int ConvertToPDFA(String sourcePdfBase64, String password, XadesSig.RequiredConformanceLevel reqLevel);

        void SetCertificateFilter(String filterID);

        String SetLanguage(String language);

        /// <summary>
        /// The same result in three encodings named by the method names: plain, Base64, and GZip
        /// then Base64.
        /// </summary>
        String GetSignedXmlWithEnvelope();
        String GetSignedXmlWithEnvelopeBase64();
        String GetSignedXmlWithEnvelopeGZipBase64();

        String GetSignerIdentification();

        DateTime GetSigningTime();

        string GetConvertedPDFA();

        String GetSigningCertificate();

        /// <summary>
        /// Metoda vracajuca verziu DLL modulu.
        /// </summary>
        String GetVersion();

        int LoadConfiguration(string configsZipBase64);

        /// <summary>
        /// The time-stamped counterparts of the three GetSignedXmlWithEnvelope getters, in the same
        /// three encodings.
        /// </summary>
        string GetSignedXmlWithEnvelopeAndTimeStamp();
        string GetSignedXmlWithEnvelopeAndTimeStampBase64();
        string GetSignedXmlWithEnvelopeAndTimeStampGZipBase64();

        string GetSignatureTimeStampTokenBase64();

        string GetSignatureTimeStampCert();

        DateTime GetSignatureTimeStampTime();

        string GetTSAIdentification();

        string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri);

        string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri, long nonce, bool certReq, string extensions);

        /// <summary>
        /// Takes a time-stamp response and a certificate in Base64 and returns an int status.
        /// </summary>
        int CreateXAdESZepT(string tsResponseB64, string tsCertB64);
    }
}
