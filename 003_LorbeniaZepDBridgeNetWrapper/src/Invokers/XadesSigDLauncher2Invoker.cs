using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;
using System;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    /// <summary>
    /// Invoker for XadesSgi controlled by DBridge2
    /// </summary>
    internal class XadesSigDLauncher2Invoker : DLauncher2InvokerBase, IXadesSig
    {
        /// <summary>
        /// XadesSig application ID in DLauncher2 protocol
        /// </summary>
        private const String APP_ID = "sk.lorbenia.ep.products.dsigner";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="invoker">DBridge2Net client</param>
        public XadesSigDLauncher2Invoker(Lorbenia.Zep.DBridge2Net.DBridgeClient invoker)
            :base(invoker, APP_ID)
        {}

        /// <summary>
        /// Function for initializing an instance of the XadesSig.
        /// It is necessary to call this function before any other.
        /// </summary>
        /// <returns>
        /// AppError object in JSON format
        /// </returns>
        public int Initialize()
        {
            // The call is made as Object so that a null response can be told apart from a number
            // before casting; a direct int call could not report "no value".
            var response = InvokeMethod<Object>("initialize");
            // A null response is read as success and mapped to 0; any non-null value must be a
            // boxed int or the cast throws InvalidCastException.
            if(response != null)
                return (int)response;
            else
                return 0;
        }

        /// <summary>
        /// Function for signing the XML document using XAdES-EPES or XAdES-BES
        /// signature format.
        /// Before using this function, the document which should be signed has
        /// to be loaded using the AddXmlObject function.
        /// If this function has not been called, the Sign11 function will be executed
        /// and XAdES-EPES will be used either.
        /// </summary>
        /// <param name="signatureId">ID of the signature</param>
        /// <param name="digestAlgUri">URI of the digest algorithm</param>
        /// <param name="signaturePolicyIdentifier">URI of the signature policy</param>
        /// <returns>AppError object in JSON format</returns>
        public int Sign(String signatureId, String digestAlgUri, String signaturePolicyIdentifier)
        {
            // Argument order in the array must match the remote method's parameter order, because
            // the values are sent by position, not by name.
            return InvokeMethod<int>("sign", new Object[]{signatureId, digestAlgUri, signaturePolicyIdentifier});
        }

        /// <summary>
        /// Function for signing using XAdES-EPES format or using XAdES-BES if the
        /// signature policy identifier is not present. If the signature policy
        /// identifier is present the Sign11 function will asses the set signature
        /// policy and will exectue Sign function which will do the signing.
        /// It is necessary to load the xml object to sign via one of the AddXmlObject or
        /// the AddTxtObject functions first.
        /// </summary>
        /// <param name="signatureId">ID of the signature</param>
        /// <param name="digestAlgUri">URI of the digest algorithm</param>
        /// <param name="signaturePolicyIdentifier">URI of the signature policy</param>
        /// <param name="dataEnvelopeId">optional id of the object being added as the payload of the envelope</param>
        /// <param name="dataEnvelopeURI">optional URI of the object being added as the payload of the envelope</param>
        /// <param name="dataEnvelopeDescr">optional description of the object being added as the payload of the envelope </param>
        /// <returns>AppError object in JSON format</returns>
        public int Sign11(String signatureId, String digestAlgUri, String signaturePolicyIdentifier,
                                    String dataEnvelopeId, String dataEnvelopeURI, String dataEnvelopeDescr)
        {
            // The three envelope values are passed through even when null or empty, so the remote
            // side decides what "optional" means.
            return InvokeMethod<int>("sign11", new Object[]{signatureId, digestAlgUri, signaturePolicyIdentifier,
                                    dataEnvelopeId, dataEnvelopeURI, dataEnvelopeDescr});
        }

        /// <summary>
        /// Function for signing using XAdES_EPES_ALG_INT format or using XAdES-BES if the
        /// signature policy identifier is not present. If the signature policy
        /// identifier is present the Sign20 function will asses the set signature
        /// policy and sets signature format either to XAdES or XAdES-BES and will exectue
        /// Sign function which will do the signing.
        /// It is necessary to load the xml object to sign via one of the AddXmlObject or
        /// the AddTxtObject.
        /// </summary>
        /// <param name="signatureId">ID of the signature</param>
        /// <param name="digestAlgUri">URI of the digest algorithm</param>
        /// <param name="signaturePolicyIdentifier">URI of the signature policy</param>
        /// <param name="dataEnvelopeId">optional id of the object being added as the payload of the envelope</param>
        /// <param name="dataEnvelopeURI">optional URI of the object being added as the payload of the envelope</param>
        /// <param name="dataEnvelopeDescr">optional description of the object being added as the payload of the envelope </param>
        /// <returns>AppError object in JSON format</returns>
        public int Sign20(String signatureId, String digestAlgUri, String signaturePolicyIdentifier,
                                    String dataEnvelopeId, String dataEnvelopeURI, String dataEnvelopeDescr)
        {
            // Same argument layout as sign11; only the remote method name differs, so a wrong name
            // here would silently pick the other signing format.
            return InvokeMethod<int>("sign20", new Object[] { signatureId, digestAlgUri, signaturePolicyIdentifier,
                                    dataEnvelopeId, dataEnvelopeURI, dataEnvelopeDescr });
        }

        /// <summary>
        /// Function for loading the XML document which should be signed using
        /// this XadesSig instance.
        /// </summary>
        /// <param name="objectId">ID of the object</param>
        /// <param name="objectDescription">Description of the object</param>
        /// <param name="sourceXml">XML document in string</param>
        /// <param name="sourceXsd">XSD schema of the XML document</param>
        /// <param name="namespaceUri">URI of the namespace</param>
        /// <param name="xsdReference">URL address of the XSD schema of the XML document</param>
        /// <param name="sourceXsl">XSLT stylesheet intended for rendering the XML document</param>
        /// <param name="xslReference">URL address of the XSLT stylesheet intended for rendering the XML document</param>
        /// <returns>AppError object in JSON format</returns>
        public int AddXmlObject(String objectId, String objectDescription, String sourceXml, String sourceXsd,
                                    String namespaceUri, String xsdReference, String sourceXsl, String xslReference)
        {
            // All eight values are sent positionally in the declared order; swapping sourceXsd and
            // sourceXsl, both strings, would compile and still be wrong.
            return InvokeMethod<int>("addXmlObject", new Object[]{objectId, objectDescription, sourceXml, sourceXsd,
                                    namespaceUri, xsdReference, sourceXsl, xslReference});
        }

        /// <summary>
        /// Function for loading the XML document intended for using in the cases
        /// when human readable part of the XML document is not intended for general purpose
        /// but a specific one depending on environment in which it will be displayed.
        /// Conversion to final form is defined by the third parameter - visualTransformType
        /// </summary>
        /// <param name="objectId">ID of the object</param>
        /// <param name="objectDescription">Description of the object</param>
        /// <param name="sourceXml">XML document in string</param>
        /// <param name="sourceXsd">XSD schema of the XML document</param>
        /// <param name="namespaceUri">URI of the namespace</param>
        /// <param name="xsdReference">URL address of the XSD schema of the XML document</param>
        /// <param name="sourceXsl">XSLT stylesheet intended for rendering the XML document</param>
        /// <param name="xslReference">URL address of the XSLT stylesheet intended for rendering the XML document</param>
        /// <returns>AppError object in JSON format</returns>
        public int AddXmlObject2(String objectId, String objectDescription, String sourceXml, String sourceXsd,
                                    String namespaceUri, String xsdReference, String sourceXsl, String xslReference, String visualTransformType)
        {
            // visualTransformType is appended as the ninth element, after the eight AddXmlObject
            // arguments, keeping the shared prefix identical.
            return InvokeMethod<int>("addXmlObject2", new Object[]{objectId, objectDescription, sourceXml, sourceXsd,
                                    namespaceUri, xsdReference, sourceXsl, xslReference, visualTransformType});
        }

        /// <summary>
        /// Function for adding the pdf document as the object to sign. This function
        /// has to be called before any other function for signing.
        /// This function do NOT validate PDF file.
        /// </summary>
        /// <param name="objectId">ID of the object</param>
        /// <param name="objectDescription">object description</param>
        /// <param name="sourcePdfBase64">Base 64 coded pdf document</param>
        /// <param name="password">Reserve parameter yet not in use</param>
        /// <param name="objectFormatIdentifier">Reserve parameter yet not in use</param>
        /// <param name="reqLevel">Level of compliance which has to be required for the processing</param>
        /// <param name="convert">boolean turning on/off automatic conversion of the input PDF to the PDF/A format if the 
        /// input pdf file does not comply with the PDF/A level provided in reqLevel</param>
        /// <returns>AppError object in JSON format</returns>
        public int AddPdfObject(String objectId, String objectDescription, String sourcePdfBase64, String password, 
                                    String objectFormatIdentifier, XadesSig.RequiredConformanceLevel reqLevel, bool convert)
        {
            // The enum is cast to int before sending, so the remote side receives the numeric
            // value; renumbering RequiredConformanceLevel changes what is sent.
            return InvokeMethod<int>("addPdfObject", new Object[]{objectId, objectDescription, sourcePdfBase64, password,
                                    objectFormatIdentifier, (int)reqLevel, convert});
        }

        /// <summary>
        /// Function for adding the text document as the object to sign. This function
        /// has to be called before any other signing functions.
        /// </summary>
        /// <param name="objectId">ID of the object</param>
        /// <param name="objectDescription">Description of the object</param>
        /// <param name="sourceTxt">Source text as string</param>
        /// <param name="objectFormatIdentifier">Format identifier of data object</param>
        /// <returns>AppError object in JSON format</returns>
        public int AddTxtObject(String objectId, String objectDescription, String sourceTxt,
                                    String objectFormatIdentifier)
        {
            // Four values are sent in declared order; objectFormatIdentifier is passed as given,
            // including null.
            return InvokeMethod<int>("addTxtObject", new Object[]{objectId, objectDescription, sourceTxt,
                                    objectFormatIdentifier});
        }

        /// <summary>
        /// Function for adding the image in PNG format as the object to sign. This function
        /// has to be called before any other signing functions instead of AddXmlObject function.
        /// This function do NOT check if the image is really PNG.
        /// </summary>
        /// <param name="objectId">ID of the object</param>
        /// <param name="objectDescription">object description</param>
        /// <param name="sourcePngBase64">Base 64 coded PNG image</param>
        /// <param name="objectFormatIdentifier">Reserve parameter yet not in use</param>
        /// <returns>AppError object in JSON format</returns>
        public int AddPngObject(String objectId, String objectDescription, String sourcePngBase64, String objectFormatIdentifier)
        {
            // The Base64 string is forwarded unchanged; no decoding or format check happens on
            // this side.
            return InvokeMethod<int>("addPngObject", new Object[]{objectId, objectDescription, sourcePngBase64, objectFormatIdentifier});
        }

        /// <summary>
        /// Function for switching on/off interactive X.509 certificate selection as well as
        /// reading/not reading signing time from User interface .
        /// </summary>
        /// <param name="displayGui">true/false allow/not allow interactive certificate selection </param>
        /// <param name="includeSigningTime">true/false allow/not allow reading of time from User interface. </param>
        public void SetSigningTimeProcessing(bool displayGui, bool includeSigningTime)
        {
            // Void call: any result value of the remote method is discarded here.
            InvokeMethod("setSigningTimeProcessing", new Object[]{displayGui, includeSigningTime});
        }

        /// <summary>
        /// Function for setting default dialog window size rather than use full screen size
        /// </summary>
        public void SetWindowSize(int width, int height)
        {
            // Width and height are sent as given; no range check is done on this side, so zero or
            // negative values reach the remote application.
            InvokeMethod("setWindowSize", new Object[]{width, height});
        }

        /// <summary>
        /// Function for eventual checking of already existing pdf/a document
        /// </summary>
        /// <param name="sourcePdfBase64">Base 64 coded pdf document</param>
        /// <param name="password">Optional password if the document is encrypted</param>
        /// <param name="reqLevel">Level of compliance which has to be required for the processing</param>
        /// <returns>AppError object in JSON format</returns>
        public int CheckPDFACompliance(String sourcePdfBase64, String password, XadesSig.RequiredConformanceLevel reqLevel)
        {
            // reqLevel is sent as its int value, matching AddPdfObject and ConvertToPDFA.
            return InvokeMethod<int>("checkPDFACompliance", new Object[]{sourcePdfBase64, password, (int)reqLevel});
        }

        /// <summary>
        /// Function for conversion of a PDF document to a 
        ///     regular PDF (if it has not been yet) 
        ///     or to eventually higher PDF/A compliance level
        ///     If the PDF/A conformance level of the input PDF file is HIGHER than is required in reqLevel, the output contains
        ///     the same file (input) without any changes but with ERR_000 and with the note in the error message.
        /// </summary>
        /// <param name="sourcePdfBase64">Base 64 coded pdf document</param>
        /// <param name="password">Optional password if the document is encrypted</param>
        /// <param name="reqLevel">Level of compliance which has to be required for the processing</param>
        /// <returns>AppError object in JSON format</returns>
        public int ConvertToPDFA(String sourcePdfBase64, String password, XadesSig.RequiredConformanceLevel reqLevel)
        {
            // Per the summary, an input already above reqLevel still returns success, so callers
            // cannot rely on the result code alone to know a conversion took place.
            return InvokeMethod<int>("convertToPDFA", new Object[] { sourcePdfBase64, password, (int)reqLevel });
        }

        /// <summary>
        /// Function for setting the query filter
        /// </summary>
        public void SetCertificateFilter(String filterID)
        {
            // filterID is forwarded unchanged, including null.
            InvokeMethod("setCertificateFilter", new Object[] { filterID });
        }

        /// <summary>
        /// This function sets the prefered language.
        /// </summary>
        /// <param name="language">2-letter language code: SK, EN, DE</param>
        /// <returns>returns the prefered language</returns>
        public String SetLanguage(String language)
        {
            // The returned string comes from the remote side and may differ from the requested
            // code.
            return InvokeMethod<String>("setLanguage", new Object[] { language });
        }

        /// <summary>
        /// Function for getting the result of signing in form of a string.
        /// The returned string is complete XML document signed and with added signature.
        /// </summary>
        /// <returns>String in JSON format</returns>
        public String GetSignedXmlWithEnvelope()
        {
            // Only meaningful after a successful signing call; the order of calls is enforced by
            // the remote application, not here.
            return InvokeMethod<String>("getSignedXmlWithEnvelope");
        }

        /// <summary>
        /// Function for receiving signed XML document after the signing.
        /// The return value is base 64 encoded XML document.
        /// </summary>
        /// <returns>Base 64 encoded XML document in JSON envelope</returns>
        public String GetSignedXmlWithEnvelopeBase64()
        {
            // Same signed result as GetSignedXmlWithEnvelope, only encoded differently by the
            // remote side.
            return InvokeMethod<String>("getSignedXmlWithEnvelopeBase64");
        }

        /// <summary>
        /// Function for receiving signed XML document after the signing.
        /// The return value is base 64 encoded gzip compressed signed XML document.
        /// </summary>
        /// <returns>Base 64 encoded in JSON envelope gzip compressed XML document</returns>
        public String GetSignedXmlWithEnvelopeGZipBase64()
        {
            // The caller has to Base64-decode and then gunzip to get the XML.
            return InvokeMethod<String>("getSignedXmlWithEnvelopeGZipBase64");
        }

        /// <summary>
        /// This function returns a human readable identification of the subject of the certificate
        /// which was used for signing.
        /// </summary>
        /// <returns>Identification of the signer</returns>
        public String GetSignerIdentification()
        {
            // Valid only after signing; this wrapper keeps no state of its own.
            return InvokeMethod<String>("getSignerIdentification");
        }

        /// <summary>
        /// Function for getting the time of signing.
        /// </summary>
        /// <returns>Signin time</returns>
        public DateTime GetSigningTime()
        {
            // Returned as DateTime through the generic InvokeMethod, so the base class's
            // conversion decides time zone and format handling.
            return InvokeMethod<DateTime>("getSigningTime");
        }

        /// <summary>
        /// Function for receiving PDF/A document resulted from the process of conversion AddPdfObject +ConvertToPDFA
        /// The return value is base 64 encoded PDF document.
        /// </summary>
        /// <returns>qString padded bs64 encoded</returns>
        public String GetConvertedPDFA()
        {
            // Only valid after AddPdfObject or ConvertToPDFA has produced a converted document.
            return InvokeMethod<string>("getConvertedPDFA");
        }

        /// <summary>
        /// This function returns the encoded X.509 certificate of the person
        /// who signed the document.
        /// </summary>
        /// <returns>Encoded signing certificate</returns>
        public String GetSigningCertificate()
        {
            // Passed through as the string the remote side returns; no decoding here.
            return InvokeMethod<string>("getSigningCertificate");
        }

        /// <summary>
        /// Function for getting the version of the dsigner component.
        /// </summary>
        /// <returns>Version</returns>
        public String GetVersion()
        {
            // Version string of the remote component, not of this wrapper.
            return InvokeMethod<string>("getVersion");
        }

        /// <summary>
        /// Function for loading the configuration file generated in txml configuration builder
        /// </summary>
        /// <param name="configsZipBase64">base 64 encoded zip file k, obsahujuci konfiguracne subory txml</param>
        /// <returns>nula pri uspechu, inak jeden zo statusov </returns>
        public int LoadConfiguration(String configsZipBase64)
        {
            // The zip is sent as one Base64 string; size limits, if any, are those of the
            // transport.
            return InvokeMethod<int>("loadConfiguration", new Object[] { configsZipBase64 });
        }

        /// <summary>
        /// Function for getting the result of signing in form of a string.
        /// The returned string is complete XML document signed and with added signature and signature time-stamp.
        /// </summary>
        /// <returns>Result message in XML format</returns>
        public String GetSignedXmlWithEnvelopeAndTimeStamp()
        {
            // Requires a time-stamp to have been added, for example through CreateXAdESZepT.
            return InvokeMethod<string>("getSignedXmlWithEnvelopeAndTimeStamp");
        }

        /// <summary>
        /// Function for receiving signed XML document with embedded signature and added Time-StampToken
        /// after the signing.
        /// The return value is base 64 encoded XML document.
        /// </summary>
        /// <returns>Base 64 encoded XML document in JSON envelope</returns>
        public String GetSignedXmlWithEnvelopeAndTimeStampBase64()
        {
            // Base64 form of the time-stamped result.
            return InvokeMethod<string>("getSignedXmlWithEnvelopeAndTimeStampBase64");
        }

        /// <summary>
        /// Function for receiving signed XML document with embedded signature and added
        /// Time-StampToken after the signing.
        /// The return value is base 64 encoded gzip compressed XML document.
        /// </summary>
        /// <returns>Base 64 encoded in JSON envelope gzip compressed XML document</returns>
        public String GetSignedXmlWithEnvelopeAndTimeStampGZipBase64()
        {
            // Decode Base64, then gunzip, to get the time-stamped XML.
            return InvokeMethod<string>("getSignedXmlWithEnvelopeAndTimeStampGZipBase64");
        }

        /// <summary>
        /// Function for receiving added Time-StampToken after the signing.
        /// The return value is base 64 encoded TST.
        /// </summary>
        /// <returns>Base 64 encoded TST</returns>
        public String GetSignatureTimeStampTokenBase64()
        {
            // Available only after a time-stamp token has been added.
            return InvokeMethod<string>("getSignatureTimeStampTokenBase64");
        }

        /// <summary>
        /// Function for receiving Base-64 encoded X509 v3 certificate of time-stamp authority.
        /// </summary>
        /// <returns>Base 64 encoded TSA certificate</returns>
        public String GetSignatureTimeStampCert()
        {
            // Certificate of the time-stamp authority, not of the signer.
            return InvokeMethod<string>("getSignatureTimeStampCert");
        }

        /// <summary>
        /// Function for getting the timestamp of signing.
        /// </summary>
        /// <returns>Signing time</returns>
        public DateTime GetSignatureTimeStampTime()
        {
            // Time taken from the time-stamp, as distinct from GetSigningTime.
            return InvokeMethod<DateTime>("getSignatureTimeStampTime");
        }

        /// <summary>
        /// This function returns a human readable identification of the subject of the x509 certificate
        /// of the Time-stamp authority.
        /// </summary>
        /// <returns>Identification of the signer</returns>
        public String GetTSAIdentification()
        {
            // Subject of the time-stamp authority certificate, not the signer's.
            return InvokeMethod<string>("getTSAIdentification");
        }

        /// <summary>
        /// Function for generating of TSTInfo required by TSA as per ETSI EN 319 422 v1.1.1
        /// </summary>
        /// <param name="reqPolicy">Optional identifier of the time-stamping policy or the object identifier of that policy</param>
        /// <param name="digestAlgUri">Digest algorithm used together with message imprint</param>
        /// <returns>TSTInfo</returns>
        public String GetSignatureTimeStampRequestBase64(String reqPolicy, String digestAlgUri)
        {
            // The short overload sends two arguments under the same remote name as the
            // five-argument one; the remote side tells them apart by argument count.
            return InvokeMethod<string>("getSignatureTimeStampRequestBase64", new Object[] { reqPolicy, digestAlgUri });
        }

        /// <summary>
        /// Function for the generating of TSTInfo required by TSA.
        /// </summary>
        /// <param name="reqPolicy"> OPTIONAL - Identifier of the time-stamping policy or the object identifier of that policy </param>
        /// <param name="digestAlgUri">Digest algorithm used together with message imprint </param>
        /// <param name="nonce">OPTIONAL - Random 64-bit number generated by the client </param>
        /// <param name="certReq">true/false Can the TSA send its public key certificate along with response </param>
        /// <param name="extensions">OPTIONAL - Reserved for future usage </param>
        /// <returns>TSTInfo</returns>
        public String GetSignatureTimeStampRequestBase64(String reqPolicy, String digestAlgUri, Int64 nonce, Boolean certReq, String extensions)
        {
            // nonce is an Int64 and certReq a Boolean; their boxed types are sent as they are, so
            // changing the parameter types changes what is sent.
            return InvokeMethod<string>("getSignatureTimeStampRequestBase64", new Object[] { reqPolicy, digestAlgUri, nonce, certReq, extensions });
        }

        /// <summary>
        /// Function for creating an XAdES-Zep(T) by TimeStamp valid from XAdES-Zep(EPES).
        /// </summary>
        /// <param name="tsResponseB64">TimeStamp in base64 coding</param>
        /// <param name="tsCertB64">TimeStamp certificate in base64 coding</param>
        /// <returns>AppError object in JSON format</returns>
        public int CreateXAdESZepT(string tsResponseB64, string tsCertB64)
        {
            // Expects the response to the request built by GetSignatureTimeStampRequestBase64 on
            // the same signed document.
            return InvokeMethod<int>("createXAdESZepT", new Object[] { tsResponseB64, tsCertB64 });
        }
    }
}
