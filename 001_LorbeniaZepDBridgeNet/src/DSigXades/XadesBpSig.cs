using System;
using Lorbenia.Zep.DBridgeNet.Utils;
using Lorbenia.Zep.DBridgeNet.Invokers;
using Lorbenia.Zep.DBridgeNet.Interfaces;


namespace Lorbenia.Zep.DBridgeNet.DSigXades
{
  /// <summary>
  /// Facade for XAdES-BP signing that passes every call to the invoker chosen in Initialize. Until
  /// Initialize has assigned an invoker, every member except GetErrorMessage and Finalize throws
  /// NullReferenceException.
  /// </summary>
  public class XadesBpSig : DCommon, IXadesBpSig 
  { 
    #region Class constants
    /// <summary>
    /// Digest algorithm URIs for the digestAlgUri argument of Sign and the timestamp request
    /// methods. They are passed on unchanged.
    /// </summary>
    public const String SHA1   = "http://www.w3.org/2000/09/xmldsig#sha1"; //Odporúčaný algoritmus: 160 bitov    (Zastaralý, zatiaľ stále použiteľný. Nahradzuje ho SHA-224)
    public const String SHA256 = "http://www.w3.org/2001/04/xmlenc#sha256";  //Odporúčaný algoritmus: 256 bitov    (Obdoba SHA1, zatiaľ použiteľný)
    public const String SHA384 = "http://www.w3.org/2001/04/xmldsig-more#sha384";  //Odporúčaný algoritmus: 384 bitov    (Podobne ako SHA-256, len dlhšie)
    public const String SHA512 = "http://www.w3.org/2001/04/xmlenc#sha512";  //Odporúčaný algoritmus: 512 bitov (Podobne ako SHA-256)

    /// <summary>
    /// Codes for SetLanguage. The language actually set is returned and may differ from the one
    /// requested.
    /// </summary>
    public const String LANG_SK = "SK";
    public const String LANG_EN = "EN";
    public const String LANG_DE = "DE";

    public const String XML_VISUAL_TRANSFORM_TXT = "TXT";
    public const String XML_VISUAL_TRANSFORM_HTML = "HTML";

    /// <summary>
    /// Namespace pre dátovú obálku s elektronickým dokumentom, ktorý je povinné preformátovať do formátu XDC, 2.0
    /// </summary>
    public const string XML_XDC_NAMESPACE_URI_V1_0 = "http://data.gov.sk/def/container/xmldatacontainer+xml/1.0";

    /// <summary>
    /// Namespace pre dátovú obálku s elektronickým dokumentom, ktorý je povinné preformátovať do formátu XDC, 2.0 rc3
    /// </summary>
    public const string XML_XDC_NAMESPACE_URI_V1_1 = "http://data.gov.sk/def/container/xmldatacontainer+xml/1.1";

    #endregion

    /// <summary>
    /// Nested enum passed unchanged to the invoker for PDF/A checks and conversion. It is a
    /// separate type from XadesSig.RequiredConformanceLevel even though the members are the same.
    /// </summary>
    public enum RequiredConformanceLevel { e_Level1A, e_Level1B, e_None }

    /// <summary>
    /// Null until Initialize runs. It is cleared again by Finalize.
    /// </summary>
    private Lorbenia.Zep.DBridgeNet.Interfaces.IXadesBpSig invoker;

    public XadesBpSig()
      : base()
    { }

    /// <summary>
    /// Runs base cleanup first, then the invoker's own cleanup. After this, only GetErrorMessage is
    /// usable, because it falls back to errorMessage when the invoker is null.
    /// </summary>
    public override void Finalize()
    {
      base.Finalize();
      // Only the DLauncher invoker exposes Finalize here. A COM invoker is simply dropped.
      if ((invoker != null) && (invoker is Invokers.XadesBpSigDLauncherInvoker))
        ((XadesBpSigDLauncherInvoker)invoker).Finalize();
      invoker = null;
    }

    /// <summary>
    /// Returns launcher URL for a selected platform
    /// </summary>
    /// <param name="platform">Platform whose launcher URL is to be returned</param>
    /// <returns>Launcher URL for a given platform</returns>
    protected override string getAppUrl(Platforms platform)
    {
      switch (platform)
      {
        case Platforms.dLauncherJava:
          return ConfigReader.JavaApps.DSigXadesBp;
        case Platforms.dLauncherDotNet:
          return "dlauncher://DSigXadesBp";
        default:
          return null;
      }
    }

    /// <summary>
    /// Initializes the XadesBpSig object and checks for presence of required softcomponents.
    /// </summary>
    /// <returns>0 at success, negative if an error occured</returns>
    public int Initialize()
    {
      try
      {
        // isInitialized comes from the Deploy step. The message goes to the local field because no
        // invoker exists yet to hold it.
        if (!isInitialized)
        {
          errorMessage = "Pred volanim metod je nutne zavolat metodu Deploy.";
          return -201;
        }

        // Select invoker
        if (CurrentPlatform == Platforms.comDotNet)
          invoker = new Invokers.XadesBpSigComInvoker();
        else
        {
          // Every non-COM platform reuses the launcher connection from the base class, so it must
          // already be initialized. The exception thrown here is caught below and returned as
          // -205.
          if ((dLauncherInvoker == null) || !dLauncherInvoker.IsInitialized)
            throw new Exception("Komunikácia pomocou aplikácie DLauncher nebola správne inicializovaná.");
          else
            invoker = new Invokers.XadesBpSigDLauncherInvoker(dLauncherInvoker);
        }

        // The invoker stays assigned if its Initialize returns a failure code, so GetErrorMessage
        // then reports the invoker's message.
        return invoker.Initialize();
      }
      catch (Exception ex)
      {
        // Any exception from building the invoker or from its Initialize becomes -205. The invoker
        // is dropped, so GetErrorMessage reports the full exception text kept here.
        invoker = null;
        errorMessage = "Lorbenia.Zep.DBridgeNet.XadesBpSig.Initialize: Neocakavana chyba: " + ex.ToString();
        return -205;
      }
    }

    /// <summary>
    /// Gets error message
    /// </summary>
    /// <returns>error message string</returns>
    public String GetErrorMessage() 
    {
      // Once an invoker exists, its message wins; the catch block in Initialize drops the invoker.
      if (!isInitialized || invoker == null)
        return errorMessage;
      else
        return invoker.GetErrorMessage();
    }

    #region Signature forming

    /// <summary>
    /// Creates XAdES-BP signature with the given parameters.
    /// </summary>
    /// <param name="signatureId">Unique string identifier for the signature. e.g.: "MojaPodpisovanaObalka_9803"</param>
    /// <param name="digestAlgUri">The algorithm to be used when calculating object's digest</param>
    /// <param name="signaturePolicyIdentifier">Identifier for the signature policy used when creating the signature</param>
    /// <returns>0 at success, error code if fails.</returns>
    public int Sign(
      string signatureId,
      string digestAlgUri,
      string signaturePolicyIdentifier)
    {
      // Returns the invoker's code unchanged: 0 on success, an error code otherwise.
      return invoker.Sign(signatureId, digestAlgUri, signaturePolicyIdentifier);
    }

    /// <summary>
    /// Pridá šifrovaďe XML objekt do XML podoby XAdES-BP elektronického podpisu
    /// </summary>
    /// <param name="objectId">Unique string identifier for the object. e.g.: "MojFormulárId_9803"</param>
    /// <param name="objectDescription">Popis objektu. e.g.: "Návrh na vklad do katastra nehnuteľností"</param>
    /// <param name="objectFormatIdentifier">object format identifier, e.g.: "http://data.gov.sk/def/container/xmldatacontainer+xml/1.1"</param>
    /// <param name="xdcXMLData">XML dáta dátovej obálky vo formáte XDC</param>
    /// <param name="xdcIdentifier">Globálny identifikátor XDC súboru berúci na ohľad parameter xdcIncludeVersion</param>
    /// <param name="xdcVersion">Verzia XDC súboru uvedená v hlavičke</param>
    /// <param name="xdcUsedXSD">XDC súbor XSD schéma, vo formáte Base64</param>
    /// <param name="xsdReferenceURI">URI identifikátor XSD</param>
    /// <param name="xdcUsedXSLT">XDC súbor XSL transformácia, vo formáte Base64</param>
    /// <param name="xslReferenceURI">URI identifikátor XSLT</param>
    /// <param name="xslMediaDestinationTypeDescription">Popisuje cieľové zobrazovanie dokumentu. Napr.: screen_small, screen_medium, screen_large, printer_A4, printer_A3, printer_A4_duplex, printer_A3_duplex</param>
    /// <param name="xslTargetEnvironment">e.g.: "EPV 2.1"</param>
    /// <param name="xdcIncludeRefs">Príznak, či do podpisovanej časti zahrnúť aj referencie xdcUsedXSD a xdcUsedXSLT</param>
    /// <param name="xdcNamespaceURI">namespaceURI, ktorý bude súčasťou reprezentácie transformácie v poli SigningTimeTransformations</param>
    /// <returns>0 at success, error code if fails.</returns>
    public int AddXmlObject(
      string objectId,
      string objectDescription,
      string objectFormatIdentifier,
      string xdcXMLData,
      string xdcIdentifier,
      string xdcVersion,
      string xdcUsedXSD,
      string xsdReferenceURI,
      string xdcUsedXSLT,
      string xslReferenceURI,
      string xslMediaDestinationTypeDescription,
      string xslXSLTLanguage,
      string xslTargetEnvironment,
      bool   xdcIncludeRefs,
      string xdcNamespaceURI)
    {
      // Every argument except xdcIncludeRefs is a string, so a swapped position still compiles.
      // xslXSLTLanguage sits between the media description and the target environment, in the same
      // order as the parameter list.
      return invoker.AddXmlObject(objectId, objectDescription, objectFormatIdentifier,
        xdcXMLData, xdcIdentifier, xdcVersion, xdcUsedXSD, xsdReferenceURI,
        xdcUsedXSLT, xslReferenceURI, xslMediaDestinationTypeDescription,
        xslXSLTLanguage, xslTargetEnvironment, xdcIncludeRefs, xdcNamespaceURI);
    }

    /// <summary>
    /// Adds an XML object to the XAdES-BP signature. This object gets signed with the signature. 
    /// </summary>
    /// <param name="objectId">Unique string identifier for the object. e.g.: "Data"</param>
    /// <param name="objectDescription">Description of the object. e.g.: "Weekly report"</param>
    /// <param name="objectFormatIdentifier">object format identifier, can be any identifier deemed suitable</param>
    /// <param name="xdcXDCB64">Base64 encoded string with the UTF-8 encoded data with XML declaration at the beginning (not end!) <https://json.vlada.sk/data/items/xml-data-container>.</param>
    /// <param name="xdcUsedXSD">XDC schema, encoded in Base64</param>
    /// <param name="xdcUsedXSLT">XDC transformations, encoded in Base64</param>
    /// <returns>0 at success, error code if fails.</returns>
    public int AddXmlObject2(
      string objectId,
      string objectDescription,
      string objectFormatIdentifier,
      string xdcXDCB64,
      string xdcUsedXSD,
      string xdcUsedXSLT)
    {
      return invoker.AddXmlObject2(objectId, objectDescription, objectFormatIdentifier,
        xdcXDCB64, xdcUsedXSD, xdcUsedXSLT);
    }


    /// <summary>
    /// Adds binary PDF object to ASiC container, which will be used to create XAdES-BP ZEP signature.
    /// </summary>
    /// <param name="objectId">Unique string identifier for the PDF object. e.g.: "Doc1"</param>
    /// <param name="objectDescription">Textual description of the object. e.g.: "Plna moc."</param>
    /// <param name="sourcePdfBase64">Base64 encoded PDF data.</param>
    /// <param name="password">Heslo na otvorenie PDF</param>
    /// <param name="objectFormatIdentifier">Identifier of the object format, can be any value deemed suitable.</param>
    /// <param name="reqLevel">Required minimum level of the output PDF/A</param>
    /// <param name="convert"> Condition specifying whether PDF to be converted to PDF/A or not.</param>
    /// <returns>0 at success, error code if fails.</returns>
    public int AddPdfObject(
      string objectId,
      string objectDescription,
      string sourcePdfBase64,
      string password,
      string objectFormatIdentifier,
      RequiredConformanceLevel reqLevel,
      bool convert)
    {
      // convert and reqLevel are forwarded together. The converted document, if any, is read
      // afterwards through GetConvertedPDFA.
      return invoker.AddPdfObject(objectId, objectDescription, sourcePdfBase64, password,
        objectFormatIdentifier, reqLevel, convert);
    }

    /// <summary>
    /// Adds a text object to the XAdES-BP signature envelope. This object gets signed with the signature. 
    /// </summary>
    /// <param name="objectId">Unique string identifier for the XML object. e.g.: "Data1"</param>
    /// <param name="objectDescription">Description of the object. e.g.: ""</param>
    /// <param name="sourceTxt">Input text</param>
    /// <param name="objectFormatIdentifier">XML object format identifier</param>
    /// <returns>0 at success, error code if fails.</returns>
    public int AddTxtObject(
      string objectId,
      string objectDescription,
      string sourceTxt,
      string objectFormatIdentifier)
    {
      return invoker.AddTxtObject(objectId, objectDescription, sourceTxt, objectFormatIdentifier);
    }

    /// <summary>
    /// Adds PNG object to ASiC container, which will be used to create XAdES-BP ZEP signature.
    /// </summary>
    /// <param name="objectId">Unique string identifier for the PNG object. e.g.: "PNG1"</param>
    /// <param name="objectDescription">Textual description of the object. e.g.: "Plna moc."</param>
    /// <param name="sourcePngBase64">Base64 encoded PNG data.</param>
    /// <param name="objectFormatIdentifier">Identifier of the object format, can be any value deemed suitable.</param>
    /// <returns>0 at success, error code if fails.</returns>
    public int AddPngObject(
      string objectId,
      string objectDescription,
      string sourcePngBase64,
      string objectFormatIdentifier)
    {
      return invoker.AddPngObject(objectId, objectDescription, sourcePngBase64, objectFormatIdentifier);
    }
    #endregion

    #region Configuration of signing window
    /// <summary>
    /// Set width and height of DSig GUI window
    /// </summary>
    /// <param name="width">Width of DSig window</param>
    /// <param name="height">Height of DSig window</param>
    public void SetWindowSize(int width, int height)
    {
      invoker.SetWindowSize(width, height);
    }

    #endregion

    #region Extended features
    /// <summary>
    /// Checks wheter the given PDF document is a valid PDF/A document.
    /// </summary>
    /// <param name="sourcePdfBase64">Base64-encoded bytes of the checked PDF document.</param>
    /// <param name="password">Password to be used with encrypted PDF document.</param>
    /// <param name="reqLevel">Required minimum level of PDF/A which the document should conform to.</param>
    /// <returns>0 if the given document conforms to the PDF/A standard, error code otherwise.</returns>
    public int CheckPDFACompliance(
      string sourcePdfBase64,
      string password,
      RequiredConformanceLevel reqLevel)
    {
      // Returns 0 only when the document meets reqLevel. Any other value is an error code from the
      // invoker.
      return invoker.CheckPDFACompliance(sourcePdfBase64, password, reqLevel);
    }

    /// <summary>
    /// Converts the given PDF document to PDF/A.
    /// </summary>
    /// <param name="sourcePdfBase64">Base64-encoded bytes of the converted PDF document.</param>
    /// <param name="password">Password to be used with encrypted PDF document.</param>
    /// <param name="reqLevel">Required level of resulting PDF/A document.</param>
    /// <returns>0 at success, error code if fails.</returns>
    public int ConvertToPDFA(
      string sourcePdfBase64,
      string password,
      RequiredConformanceLevel reqLevel)
    {
      return invoker.ConvertToPDFA(sourcePdfBase64, password, reqLevel);
    }
    #endregion

    #region Settings
    /// <summary>
    /// Set certificate filter to select desired certificates for signing.
    /// </summary>
    /// <param name="filterID">ID of filter to be used</param>
    public void SetCertificateFilter(String filterID)
    {
      invoker.SetCertificateFilter(filterID);
    }

    /// <summary>
    /// Set language for selecting an appropriate GUI.
    /// </summary>
    /// <param name="langCode">Language code. e.g.: SK, EN, DE</param>
    /// <returns>Změněný jazyk. Může se lišit od požadovaného.</returns>
    public String SetLanguage(String langCode)
    {
      return invoker.SetLanguage(langCode);
    }
    #endregion

    #region Getting results

    /// <summary>
    /// Gets completed XAdES-BP as ASiC-E envelope with signature.
    /// </summary>
    /// <returns>Base64 encoded ASiC-E envelope</returns>
    public string GetSignatureWithASiCEnvelopeBase64()
    {
      // Result of the signing step, Base64 encoded as a whole ASiC-E container.
      return invoker.GetSignatureWithASiCEnvelopeBase64();
    }

    /// <summary>
    /// Získať používateľom podaný identifikátor signujúceho
    /// </summary>
    public string GetSignerIdentification()
    {
      return invoker.GetSignerIdentification();
    }

    /// <summary>
    /// Získať čas, zadaný signujúcim. Čas v UTC pásme.
    /// V podpise zaznamenaný čas je zadaný signujúcim.
    /// Tento čas je IBA DEKLARATÍVNY !!!
    /// 
    /// Za presný čas vzniku podpisu zodpovedá TimeStamp. 
    /// </summary>
    public DateTime GetSigningTimeUtc()
    {
      // Declarative time supplied by the signer, not proof of when the signature was made. The
      // timestamp getters provide that.
      return invoker.GetSigningTimeUtc();
    }

    /// <summary>
    /// Retrieves the converted PDF/A document if it was converted by the signing process.
    /// </summary>
    /// <returns>String containing the Base64-encoded converted PDF document. Null type if no PDF/A document was created.</returns>
    public string GetConvertedPDFA()
    {
      return invoker.GetConvertedPDFA();
    }

    /// <summary>
    /// Získať Base64 kódovaný aktuálny certifikát
    /// </summary>
    public string GetSigningCertificate()
    {
      return invoker.GetSigningCertificate();
    }

    /// <summary>
    /// Get version of specific instance of applet
    /// </summary>
    /// <returns>Version string</returns>
    public String GetVersion()
    {
      return invoker.GetVersion();
    }

    #endregion


    #region Load Config

    /// <summary>
    /// Loads configuration from ZIP file containing one or more XSL, XSD or JSON files. File names are derived from
    /// the namespace URI identifiers, such as "http://frsr.sk/edane/DaneEvidencie/DataEnvelope/Rozsirenia/SignedDataRozsirenie/v1.0.xsd"
    /// </summary>
    public int LoadConfiguration(string configsZipBase64)
    {
      // The argument is a whole ZIP archive, Base64 encoded.
      return invoker.LoadConfiguration(configsZipBase64);
    }


    #endregion

    #region TSA related methods

    #region Get signature with envelope and timestamp

    /// <summary>
    /// Gets completed XAdES-BP with signature and timestamp as ASiC-E envelope.
    /// </summary>
    /// <returns>Base64 encoded ASiC-E envelope</returns>
    public string GetSignatureAndTimeStampWithASiCEnvelopeBase64()
    {
      // Variant of the ASiC-E getter that also carries the signature timestamp.
      return invoker.GetSignatureAndTimeStampWithASiCEnvelopeBase64();
    }
    #endregion

    #region Get timestamp information

    /// <summary>
    /// Gets the signature timestamp token, Base64 encoded.
    /// </summary>
    /// <returns>Base64 encoded timestamp token</returns>
    public string GetSignatureTimeStampTokenBase64()
    {
      return invoker.GetSignatureTimeStampTokenBase64();
    }

    /// <summary>
    /// Gets the certificate of the timestamp authority.
    /// </summary>
    /// <returns>Timestamp certificate</returns>
    public string GetSignatureTimeStampCert()
    {
      return invoker.GetSignatureTimeStampCert();
    }

    /// <summary>
    /// Gets the time of the signature timestamp.
    /// </summary>
    /// <returns>Timestamp time</returns>
    public DateTime GetSignatureTimeStampTime()
    {
      return invoker.GetSignatureTimeStampTime();
    }

    /// <summary>
    /// Gets identification of the timestamp authority.
    /// </summary>
    /// <returns>TSA identification</returns>
    public string GetTSAIdentification()
    {
      return invoker.GetTSAIdentification();
    }
    #endregion

    #region Get timestamp from TSA server

    /// <summary>
    /// Gets the XAdES-BP Time Stamp Protocol signature request data, Base64 encoded.
    /// The TimeStampRequest data is obtained by calling this method after the Sign()
    /// method. The TimeStampRequest can be further processed by calling createTimeStampRequest
    /// and getTimeStampRequestBase64 methods. This is usefull when client need manually get
    /// XADESSignature TSP.
    /// </summary>
    /// <param name="reqPolicy">OID of the policy, which TSA should use when creating the TimeStampResponse.</param>
    /// <param name="digestAlgUri">OID of the type of the mesageImprint.</param>
    /// <returns>Base64 encoded TimeStampRequest data.</returns>
    public string GetSignatureTimeStampRequestBase64(
      string reqPolicy,
      string digestAlgUri)
    {
      // Call this after Sign, since the request is built over the created signature.
      return invoker.GetSignatureTimeStampRequestBase64(reqPolicy, digestAlgUri);
    }

    /// <summary>
    /// Gets the XAdES-BP Time Stamp Protocol signature request data, Base64 encoded.
    /// The TimeStampRequest data is obtained by calling this method after the Sign()
    /// method. The TimeStampRequest can be further processed by calling createTimeStampRequest
    /// and getTimeStampRequestBase64 methods. This is usefull when client need manually get
    /// XADESSignature TSP.
    /// </summary>
    /// <param name="reqPolicy">OID of the policy, which TSA should use when creating the TimeStampResponse.</param>
    /// <param name="digestAlgUri">OID of the type of the mesageImprint.</param>
    /// <param name="nonce">A nonce, a big integer with a fairly small number of bits such as 64. It is generated randomly and included in a request message (ordinarily represented internally in a hexadecimal representation). The nonce value helps to ensure that the timestamp request message is fresh and is not a replay of some previous message. The inclusion and use of a nonce is sometimes described as a defence against replay attacks.</param>
    /// <param name="certReq">A Boolean indicating whether a time stamp authority should or should not include its own public-key certificate in the response message.</param>
    /// <param name="extensions">The RFC 3161 definition includes an extensions field with an unspecified internal structure. It is presumably intended to allow future versions of the protocol to add capabilities. Implementations, other than the TSA, should ignore the whole extensions data.</param>
    /// <returns>Base64 encoded TimeStampRequest data.</returns>
    public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri, long nonce, bool certReq, string extensions)
    {
      // nonce is a 64-bit long. certReq asks the TSA to include its certificate in the response.
      return invoker.GetSignatureTimeStampRequestBase64(reqPolicy, digestAlgUri, nonce, certReq, extensions);
    }
    #endregion

    /// <summary>
    /// Create XAdESSignature TSP.
    /// If no SignedValue is provided by this call, it has to be set previously by calling setXAdESSignatureValue.
    /// </summary>
    /// <param name="tsResponseB64">Base64 encoded response data from the TimeStampService. This string is
    /// obtained by calling getSignatureTimeStampTokenBase64 after setSignatureTimeStampTokenBase64.</param>
    /// <param name="tsCertB64">Base 64 encoded. DER-encoded certificate string.</param>
    /// <returns>0 at success, error code if fails.</returns>
    public int CreateXAdESZepBpT(string tsResponseB64, string tsCertB64)
    {
      // Takes the TSA response and the TSA certificate, both Base64, and returns 0 on success.
      return invoker.CreateXAdESZepBpT(tsResponseB64, tsCertB64);
    }
    #endregion
  }
}
