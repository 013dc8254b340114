using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;
using System;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    /// <summary>
    /// Invoker of XadesSig controlled by DBridge (version 1)
    /// </summary>
    internal class XadesSigDLauncherInvoker : IXadesSig
    {
        /// <summary>
        /// underlying invoker (dlauncher)
        /// </summary>
        private DLauncherInvokerBase invoker;

        /// <summary>
        /// Only reset, never read in this class; errors are read from the underlying invoker.
        /// </summary>
        private String errorMessage = String.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="invoker">DBridge client</param>
        public XadesSigDLauncherInvoker(DLauncherInvokerBase invoker)
        {
            // The invoker is shared state: Finalize nulls it, so every later call on this object
            // throws NullReferenceException.
            this.invoker = invoker;
            // Source tags calls with the XadesSig type name; it must be set before any call is
            // made through the invoker.
            this.invoker.Source = typeof(XadesSig).FullName;
        }

        /// <summary>
        /// Ends DLauncherClient work
        /// </summary>
        public void Finalize()
        {
            // Finalizes the shared invoker; any other wrapper holding the same
            // DLauncherInvokerBase is affected too.
            invoker.Finalize();
            // Dropping the reference makes every later method throw, so Finalize has to come last.
            invoker = null;
            // Keeps the local error state consistent with a finished session.
            errorMessage = String.Empty;
        }

        /// <summary>
        /// This function Returns the last error message.
        /// </summary>
        /// <returns>Last occured error message</returns>
        public String GetErrorMessage()
        {
            // Reads the error from the invoker, so it reflects the last call made through that
            // invoker from any wrapper sharing it.
            return invoker.GetErrorMessage();
        }

        /// <summary>
        /// Function for initializing an instance of the XadesSig.
        /// It is necessary to call this function before any other.
        /// </summary>
        /// <returns>
        /// result of function
        /// </returns>
        public int Initialize()
        {
            // Clears the local error text before a new session; the invoker's own error is left as
            // it is.
            errorMessage = String.Empty;
            // Version 1 names remote methods with the "dsigner." prefix; every call in this class
            // must keep it.
            return invoker.InvokeMethodInt("dsigner.initialize");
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
        /// <returns>AppError number</returns>
        public int Sign(String signatureId, String digestAlgUri, String signaturePolicyIdentifier)
        {
            // Arguments go positionally in the order the remote method declares.
            return invoker.InvokeMethodInt("dsigner.sign", new Object[]{signatureId, digestAlgUri, 
                signaturePolicyIdentifier});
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
        /// <param name="dataEnvelopeId">optional id of the object being added as the payload 
        /// of the envelope</param>
        /// <param name="dataEnvelopeURI">optional URI of the object being 
        /// added as the payload of the envelope</param>
        /// <param name="dataEnvelopeDescr">optional description of the object being
        /// added as the payload of the envelope </param>
        /// <returns>AppError number</returns>
        public int Sign11(String signatureId, String digestAlgUri, String signaturePolicyIdentifier,
                                    String dataEnvelopeId, String dataEnvelopeURI, String dataEnvelopeDescr)
        {
            // Null envelope values are forwarded; the remote side treats them as absent.
            return invoker.InvokeMethodInt("dsigner.sign11", new Object[]{signatureId, digestAlgUri, signaturePolicyIdentifier,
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
        /// <returns>AppError number</returns>
        public int Sign20(String signatureId, String digestAlgUri, String signaturePolicyIdentifier,
                                    String dataEnvelopeId, String dataEnvelopeURI, String dataEnvelopeDescr)
        {
            // Same argument layout as dsigner.sign11; only the method name selects the signing
            // format.
            return invoker.InvokeMethodInt("dsigner.sign20", new Object[] { signatureId, digestAlgUri, signaturePolicyIdentifier,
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
        /// <returns>AppError number</returns>
        public int AddXmlObject(String objectId, String objectDescription, String sourceXml, String sourceXsd,
                                    String namespaceUri, String xsdReference, String sourceXsl, String xslReference)
        {
            // The eight string values are sent positionally in declared order; swapped strings
            // still compile.
            return invoker.InvokeMethodInt("dsigner.addXmlObject", new object[]{objectId, objectDescription, sourceXml, sourceXsd,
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
        /// <returns>AppError number</returns>
        public int AddXmlObject2(String objectId, String objectDescription, String sourceXml, String sourceXsd,
                                    String namespaceUri, String xsdReference, String sourceXsl, String xslReference, String visualTransformType)
        {
            // visualTransformType is sent ninth, after the AddXmlObject arguments.
            return invoker.InvokeMethodInt("dsigner.addXmlObject2", new Object[]{objectId, objectDescription, sourceXml, sourceXsd,
                                    namespaceUri, xsdReference, sourceXsl, xslReference, visualTransformType});
        }

        /// <summary>
        /// Function for adding the pdf document as the object to sign. This function
        /// has to be called before any other function for signing.
        /// This function do NOT validate pdf file.
        /// </summary>
        /// <param name="objectId">ID of the object</param>
        /// <param name="objectDescription">object description</param>
        /// <param name="sourcePdfBase64">Base 64 coded pdf document</param>
        /// <param name="password">Reserve parameter yet not in use</param>
        /// <param name="objectFormatIdentifier">Reserve parameter yet not in use</param>
        /// <param name="reqLevel">Level of compliance which has to be required for the processing</param>
        /// <param name="convert">boolean turning on/off automatic conversion of the input PDF to the PDF/A format if the 
        /// input pdf file does not comply with the PDF/A level provided in reqLevel</param>
        /// <returns>AppError number</returns>
        public int AddPdfObject(String objectId, String objectDescription, String sourcePdfBase64, String password, 
                                    String objectFormatIdentifier, XadesSig.RequiredConformanceLevel reqLevel, bool convert)
        {
            // reqLevel is sent as int; the enum's numeric values form part of the wire contract.
            return invoker.InvokeMethodInt("dsigner.addPdfObject", new object[]{objectId, objectDescription, sourcePdfBase64, password,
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
        /// <returns>AppError number</returns>
        public int AddTxtObject(String objectId, String objectDescription, String sourceTxt,
                                    String objectFormatIdentifier)
        {
            // Four values are sent in order; null identifiers are forwarded unchanged.
            return invoker.InvokeMethodInt("dsigner.addTxtObject", new object[]{objectId, objectDescription, sourceTxt,
                                    objectFormatIdentifier});
        }

        /// <summary>
        /// Function for adding the PAGE in PNG format as the CONTENT to sign. This function
        /// has to be called before any other signing functions instead of AddXmlObject function.
        /// This function do NOT check if the image is really PNG.
        /// </summary>
        /// <param name="objectId">ID of the object</param>
        /// <param name="objectDescription">object description</param>
        /// <param name="sourcePngBase64">Base 64 coded PNG image</param>
        /// <param name="objectFormatIdentifier">Reserve parameter yet not in use</param>
        /// <returns>AppError number</returns>
        public int AddPngObject(String objectId, String objectDescription, String sourcePngBase64,
                                    String objectFormatIdentifier)
        {
            // The Base64 PNG is passed through without any check.
            return invoker.InvokeMethodInt("dsigner.addPngObject", new object[] { objectId, objectDescription, sourcePngBase64,
                                    objectFormatIdentifier });
        }

        /// <summary>
        /// Function for switching on/off interactive X.509 certificate selection as well as
        /// reading/not reading signing time from User interface .
        /// </summary>
        /// <param name="displayGui">true/false allow/not allow interactive certificate selection </param>
        /// <param name="includeSigningTime">true/false allow/not allow reading of time from User interface. </param>
        public void SetSigningTimeProcessing(bool displayGui, bool includeSigningTime)
        {
            // No result is returned; failures show up only through GetErrorMessage, if the invoker
            // records them.
            invoker.InvokeMethodVoid("dsigner.setSigningTimeProcessing", new object[] { displayGui, includeSigningTime });
        }

        /// <summary>
        /// Function for setting default dialog window size rather than use full screen size
        /// </summary>
        public void SetWindowSize(int width, int height)
        {
            // Sizes are sent unchecked.
            invoker.InvokeMethodVoid("dsigner.setWindowSize", new object[] { width, height });
        }

        /// <summary>
        /// Function for eventual checking of already existing pdf/a document
        /// </summary>
        /// <param name="sourcePdfBase64">Base 64 coded pdf document</param>
        /// <param name="password">Optional password if the document is encrypted</param>
        /// <param name="reqLevel">Level of compliance which has to be required for the processing</param>
        /// <returns>AppError number</returns>
        public int CheckPDFACompliance(String sourcePdfBase64, String password, XadesSig.RequiredConformanceLevel reqLevel)
        {
            // reqLevel is cast to int, as in AddPdfObject.
            return invoker.InvokeMethodInt("dsigner.checkPDFACompliance", new object[] { sourcePdfBase64, password, (int)reqLevel });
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
        /// <returns>AppError number</returns>
        public int ConvertToPDFA(String sourcePdfBase64, String password, XadesSig.RequiredConformanceLevel reqLevel)
        {
            // A success code can still mean no conversion when the input already exceeds reqLevel.
            return invoker.InvokeMethodInt("dsigner.convertToPDFA", new object[] { sourcePdfBase64, password, (int)reqLevel });
        }

        /// <summary>
        /// Function for setting the query filter
        /// </summary>
        public void SetCertificateFilter(String filterID)
        {
            // filterID is forwarded unchanged.
            invoker.InvokeMethodVoid("dsigner.setCertificateFilter", new object[] { filterID });
        }

        /// <summary>
        /// This function sets the prefered language.
        /// </summary>
        /// <param name="language">2-letter language code: SK, EN, DE</param>
        /// <returns>returns the prefered language</returns>
        public String SetLanguage(String language)
        {
            // The returned language is whatever the remote side reports.
            return invoker.InvokeMethodString("dsigner.setLanguage", new object[] { language });
        }

        /// <summary>
        /// Function for getting the result of signing in form of a string.
        /// The returned string is complete XML document signed and with added signature.
        /// </summary>
        /// <returns>String in JSON format</returns>
        public String GetSignedXmlWithEnvelope()
        {
            // Valid only after a successful signing call.
            return invoker.InvokeMethodString("dsigner.getSignedXmlWithEnvelope");
        }

        /// <summary>
        /// Function for receiving signed XML document after the signing.
        /// The return value is base 64 encoded XML document.
        /// </summary>
        /// <returns>Base 64 encoded XML document in JSON envelope</returns>
        public String GetSignedXmlWithEnvelopeBase64()
        {
            // Base64 form of the signed XML.
            return invoker.InvokeMethodString("dsigner.getSignedXmlWithEnvelopeBase64");
        }

        /// <summary>
        /// Function for receiving signed XML document after the signing.
        /// The return value is base 64 encoded gzip compressed signed XML document.
        /// </summary>
        /// <returns>Base 64 encoded in JSON envelope gzip compressed XML document</returns>
        public String GetSignedXmlWithEnvelopeGZipBase64()
        {
            // The result must be Base64-decoded and then gunzipped.
            return invoker.InvokeMethodString("dsigner.getSignedXmlWithEnvelopeGZipBase64");
        }

        /// <summary>
        /// This function returns a human readable identification of the subject of the certificate
        /// which was used for signing.
        /// </summary>
        /// <returns>Identification of the signer</returns>
        public String GetSignerIdentification()
        {
            // Valid only after signing.
            return invoker.InvokeMethodString("dsigner.getSignerIdentification");
        }

        /// <summary>
        /// Function for getting the time of signing.
        /// </summary>
        /// <returns>Signin time</returns>
        public DateTime GetSigningTime()
        {
            // The conversion to DateTime is done by the invoker's InvokeMethodDateTime.
            return invoker.InvokeMethodDateTime("dsigner.getSigningTime");
        }

        /// <summary>
        /// Function for receiving PDF/A document resulted from the process of conversion
        /// AddPdfObject +ConvertToPDFA
        /// The return value is base 64 encoded PDF document.
        /// </summary>
        /// <returns>qString padded bs64 encoded</returns>
        public String GetConvertedPDFA()
        {
            // Valid after the PDF has been added or converted.
            return invoker.InvokeMethodString("dsigner.getConvertedPDFA");
        }

        /// <summary>
        /// This function returns the encoded X.509 certificate of the person
        /// who signed the document.
        /// </summary>
        /// <returns>Encoded signing certificate</returns>
        public String GetSigningCertificate()
        {
            // Passed through as returned.
            return invoker.InvokeMethodString("dsigner.getSigningCertificate");
        }

        /// <summary>
        /// Function for getting the version of the dsigner component.
        /// </summary>
        /// <returns>Version</returns>
        public String GetVersion()
        {
            // Version of the remote component.
            return invoker.InvokeMethodString("dsigner.getVersion");
        }

        /// <summary>
        /// Function for loading the configuration file generated in txml configuration builder
        /// </summary>
        /// <param name="configsZipBase64">base 64 encoded zip file k, obsahujuci konfiguracne subory txml</param>
        /// <returns>nula pri uspechu, inak jeden zo statusov </returns>
        public int LoadConfiguration(String configsZipBase64)
        {
            // Zero means success; other values are status codes from the remote side.
            return invoker.InvokeMethodInt("dsigner.loadConfiguration", new object[] { configsZipBase64 });
        }

        /// <summary>
        /// Function for getting the result of signing in form of a string.
        /// The returned string is complete XML document signed and with added signature 
        /// and signature time-stamp.
        /// </summary>
        /// <returns>Result message in XML format</returns>
        public String GetSignedXmlWithEnvelopeAndTimeStamp()
        {
            // Requires a time-stamp to have been applied.
            return invoker.InvokeMethodString("dsigner.getSignedXmlWithEnvelopeAndTimeStamp");
        }

        /// <summary>
        /// Function for receiving signed XML document with embedded signature and
        /// added Time-StampToken after the signing.
        /// The return value is base 64 encoded XML document.
        /// </summary>
        /// <returns>Base 64 encoded XML document in JSON envelope</returns>
        public String GetSignedXmlWithEnvelopeAndTimeStampBase64()
        {
            // Base64 form of the time-stamped result.
            return invoker.InvokeMethodString("dsigner.getSignedXmlWithEnvelopeAndTimeStampBase64");
        }

        /// <summary>
        /// Function for receiving signed XML document with embedded signature and
        /// added Time-StampToken after the signing.
        /// The return value is base 64 encoded gzip compressed XML document.
        /// </summary>
        /// <returns>Base 64 encoded in JSON envelope gzip compressed XML document</returns>
        public String GetSignedXmlWithEnvelopeAndTimeStampGZipBase64()
        {
            // Decode Base64, then gunzip.
            return invoker.InvokeMethodString("dsigner.getSignedXmlWithEnvelopeAndTimeStampGZipBase64");
        }

        /// <summary>
        /// Function for receiving added Time-StampToken after the signing.
        /// The return value is base 64 encoded TST.
        /// </summary>
        /// <returns>Base 64 encoded TST</returns>
        public String GetSignatureTimeStampTokenBase64()
        {
            // Available only after a time-stamp token has been added.
            return invoker.InvokeMethodString("dsigner.getSignatureTimeStampTokenBase64");
        }

        /// <summary>
        /// Function for receiving Base-64 encoded X509 v3 certificate of time-stamp authority.
        /// </summary>
        /// <returns>Base 64 encoded TSA certificate</returns>
        public String GetSignatureTimeStampCert()
        {
            // Certificate of the time-stamp authority.
            return invoker.InvokeMethodString("dsigner.getSignatureTimeStampCert");
        }

        /// <summary>
        /// Function for getting the timestamp of signing.
        /// </summary>
        /// <returns>Signing time</returns>
        public DateTime GetSignatureTimeStampTime()
        {
            // Time taken from the time-stamp, not the signing time.
            return invoker.InvokeMethodDateTime("dsigner.getSignatureTimeStampTime");
        }

        /// <summary>
        /// This function returns a human readable identification of the subject of the x509 certificate
        /// of the Time-stamp authority.
        /// </summary>
        /// <returns>Identification of the signer</returns>
        public String GetTSAIdentification()
        {
            // Subject of the time-stamp authority certificate.
            return invoker.InvokeMethodString("dsigner.getTSAIdentification");
        }

        /// <summary>
        /// Function for generating of TSTInfo required by TSA as per ETSI EN 319 422 v1.1.1
        /// </summary>
        /// <param name="reqPolicy">Optional identifier of the time-stamping policy 
        /// or the object identifier of that policy</param>
        /// <param name="digestAlgUri">Digest algorithm used together with message imprint</param>
        /// <returns>TSTInfo</returns>
        public String GetSignatureTimeStampRequestBase64(String reqPolicy, String digestAlgUri)
        {
            // Both overloads use the same remote name and differ only in argument count.
            return invoker.InvokeMethodString("dsigner.getSignatureTimeStampRequestBase64", new object[] { reqPolicy, digestAlgUri });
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
            // nonce goes as Int64 and certReq as Boolean.
            return invoker.InvokeMethodString("dsigner.getSignatureTimeStampRequestBase64", new object[] { reqPolicy, digestAlgUri, nonce, certReq, extensions });
        }

        /// <summary>
        /// Function for creating an XAdES-Zep(T) by TimeStamp valid from XAdES-Zep(EPES).
        /// </summary>
        /// <param name="tsResponseB64">TimeStamp in base64 coding</param>
        /// <param name="tsCertB64">TimeStamp certificate in base64 coding</param>
        /// <returns>AppError number</returns>
        public int CreateXAdESZepT(string tsResponseB64, string tsCertB64)
        {
            // Takes the time-stamp response and certificate obtained for the request built
            // earlier.
            return invoker.InvokeMethodInt("dsigner.createXAdESZepT", new Object[] { tsResponseB64, tsCertB64 });
        }
    }
}
