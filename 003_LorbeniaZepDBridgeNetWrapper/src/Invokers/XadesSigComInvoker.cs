using System;
using System.Reflection;

using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;

using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
  /// <summary>
  /// Pro volání metod Signeru připojením pomocí COM.
  /// </summary>
  internal class XadesSigComInvoker : IXadesSig
  {
    /// <summary>
    /// This COM type is resolved once, in Initialize. Every XadesSig call uses it, so any method
    /// other than Initialize throws NullReferenceException if Initialize has not succeeded.
    /// </summary>
    private Type   typeXadesSig;
    /// <summary>
    /// This holds the plugin type and instance from the most recent Add*Object, CheckPDFACompliance
    /// or ConvertToPDFA call. Each of those calls replaces them.
    /// </summary>
    private Type   typePlugin;
    private Object activatorSig;
    private Object activatorPlug;
    /// <summary>
    /// This is set on failure only; successful calls leave an older message in place. Only
    /// Initialize clears it.
    /// </summary>
    private string errorMessage = string.Empty; // Chybové hlášení z posledního vyvolání metody.

    /// <summary>
    /// Vrací text chybového hlášení z posledního volání metody.
    /// </summary>
    public string GetErrorMessage()
    {
      return this.errorMessage;
    }

    /// <summary>
    /// Připojuje se ke komponentě DSig pro vytváření elektronických podpisů.
    /// Je nutné ji volat před použitím dalších metod.
    /// </summary>
    public int Initialize()
    {
      // Only this method turns exceptions into a status code. All other methods let COM and
      // reflection exceptions reach the caller, usually wrapped in TargetInvocationException.
      try
      {
        errorMessage = string.Empty;

        // Passing true makes GetTypeFromProgID throw when the ProgID is not registered. That
        // exception is what the catch turns into -110.
        Type typePdfPlugin = Type.GetTypeFromProgID("DSig.PdfPlugin", true);
        // Resolving the third parameter of CheckPDFACompliance fails here, inside the try, if the
        // PDF plugin lacks that method or has fewer than three parameters. The PDF methods below
        // rely on this same lookup, so the problem shows up at Initialize instead of later.
        Type typeToCheck = typePdfPlugin.GetMethod("CheckPDFACompliance").GetParameters()[2].ParameterType;

        // The XML, text and PNG plugin types are looked up only to prove they are registered. The
        // instances are created later, one per call.
        Type typeXmlPlugin = Type.GetTypeFromProgID("DSig.XmlPlugin", true);
        Type typeTxtPlugin = Type.GetTypeFromProgID("DSig.TxtPlugin", true);
        Type typePngPlugin = Type.GetTypeFromProgID("DSig.PngPlugin", true);

        // Naposled XadesSig.
        typeXadesSig = Type.GetTypeFromProgID("DSig.XadesSig", true);

        activatorSig = Activator.CreateInstance(typeXadesSig);

        // Plugin state from an earlier session is dropped. Until one of the plugin-using methods
        // runs, GetConvertedPDFA has no plugin to read from.
        typePlugin = null;
        activatorPlug = null;

        return 0;
      }
      catch
      {
        errorMessage = "XadesSigComInvoker.Initialize: Some component is not available.";
        // -110 covers any failure above, whether a missing ProgID, a missing method or a failed
        // activation. The exception detail is discarded.
        return -110;
      }
    }


    /// <summary>
    /// Provede podepsání všech datových objektů předaných metodami pro přidávání (AddXMLObject atd.)
    /// a vytvoří z nich pro použití další metody (GetSignedXMLWithEnvelope, Verify aj.)
    /// </summary>
    /// <param name="signatureId">Unikátní ID podpisu</param>
    /// <param name="digestAlgUri">URI jmenného prostoru popisujícího algoritmus pro výpočet Message Digest signovaných objektů. Viz XMLSecURI_SHA1, XMLSecURI_SHA256 aj.</param>
    /// <param name="signaturePolicyIdentifier">URI datového objektu obsahující text Podepisovací politiky</param>
    public int Sign(string signatureId, string digestAlgUri, string signaturePolicyIdentifier)
    {
      object[] invokeParams = new object[] { signatureId, digestAlgUri, signaturePolicyIdentifier };

      // The COM method's return value is unboxed to int, so a different return type on the
      // component side would throw InvalidCastException here. Status 0 means success.
      int returnStatus = (int) typeXadesSig.InvokeMember("Sign", BindingFlags.InvokeMethod, null, activatorSig, invokeParams);

      // The error text is read from the signer object right after the failing call, before any
      // other call can overwrite it.
      if (returnStatus != 0)
        errorMessage = getErrorMessage();

      return returnStatus;
    }

    /// <summary>
    /// Identické jako Sign (existovalo pro závislosti na některých příkladech ve .Net).
    /// </summary>
    public int Sign11(string signatureId, string digestAlgUri, string signaturePolicyIdentifier,
                string dataEnvelopeId, string dataEnvelopeURI, string dataEnvelopeDescr)
    {
      object[] invokeParams = new object[] { signatureId, digestAlgUri, signaturePolicyIdentifier,
                                               dataEnvelopeId, dataEnvelopeURI, dataEnvelopeDescr };

      // The six arguments are sent positionally to the COM method Sign11, whose parameter order
      // must match.
      int returnStatus = (int)typeXadesSig.InvokeMember("Sign11", BindingFlags.InvokeMethod, null, activatorSig, invokeParams);

      if (returnStatus != 0)
        errorMessage = getErrorMessage();

      return returnStatus;
    }


    /// <summary>
    /// XadesSig.Sign20
    ///
    /// Identické jako Sign (zavedené kvůli jednoznačnosti vůči tvorbě SD_Form 5.0) a vytváří XAdES-BP podpis dle 1.4.
    /// </summary>
    public int Sign20(string signatureId, string digestAlgUri, 
                      string signaturePolicyIdentifier,
                      string dataEnvelopeId, string dataEnvelopeURI, 
                      string dataEnvelopeDescr)
    {
      object[] invokeParams = new object[] { signatureId, digestAlgUri,
                                             signaturePolicyIdentifier,
                                             dataEnvelopeId, dataEnvelopeURI,
                                             dataEnvelopeDescr };

      // This follows the same pattern as Sign, but calls Sign20 with the three data envelope
      // arguments added.
      int returnStatus = (int)typeXadesSig.InvokeMember("Sign20",
                                                        BindingFlags.InvokeMethod,
                                                        null, activatorSig,
                                                        invokeParams);
      if (returnStatus != 0)
        errorMessage = getErrorMessage();

      return returnStatus;
    }

    /// <summary>
    /// Přidává datový objekt XML do seznamu objektů, pro které se bude vytvářet elektronický podpis.
    /// </summary>
    /// <param name="objectId">Identifikátor objektu. Pokud je nastanven na prázdný string, pak bude vygenerován.</param>
    /// <param name="objectDescription">Popis objektu.</param>
    /// <param name="sourceXml">Vlastní text signovaného xml dokumentu.</param>
    /// <param name="sourceXsd">Text XSD schéma použitého pro validaci XML dokumentu. Pokud není uvedeno, provede se pokus najít XSD schéma na lokalitě dané parametrem xslReferenceURI. </param>
    /// <param name="namespaceUri">URI jmenného prostoru XML dokumentu. Pokud není uvedeno je převzato z xml dokumentu, avšak tento údaj může být v příliš obecném xsd schématu neurčen. Viz atribut targetNamespace v elementu /xsd:schema u příslušného .xsd schématu.</param>
    /// <param name="xsdReference">URI odkazu na XSD schéma (elementuelement xd:SchemaRefs). Pokud je uveden prázdný text pak se automaticky nastaví odkaz na schéma uložené na serveru (není možné znovu použít původní URI pokud je xsdReferenceURI prázdný string, poněvadž by to bylo interpretováno jako požadavek na tvorbu Base64 kódování XSD dokumentu).</param>
    /// <param name="sourceXsl">Text XSL transformace použitý pro transformaci do čitelné formy. Pokud není uvedeno, provede se pokus najít na lokalitě dané parametrem xslReferenceURI.</param>
    /// <param name="xslReference">URI odkazu na XSL transformaci (elementuelement dd:StyleSheetRefs). Pokud je uveden prázdný text pak se automaticky nastaví odkaz na xml soubor uložený na serveru (není možné znovu použít původní URI pokud je xslReferenceURI prázdný string, poněvadž by to bylo interpretováno jako požadavek na tvorbu Base64 kódování XSL dokumentu).</param>
    public int AddXmlObject(string objectId, string objectDescription, 
                            string sourceXml, string sourceXsd, 
                            string namespaceUri, string xsdReference,
                            string sourceXsl, string xslReference)
    {
      // Autoregistrace pluginu.
      typePlugin = Type.GetTypeFromProgID("DSig.XmlPlugin", true);
      // A new XML plugin instance is created for every object, so plugins never share state
      // between added objects. It also replaces the plugin GetConvertedPDFA would read.
      activatorPlug = Activator.CreateInstance(typePlugin);

      object[] invokePlugParams = new object[] { objectId, objectDescription, 
                                                  sourceXml, sourceXsd, 
                                                  namespaceUri, xsdReference, 
                                                  sourceXsl, xslReference };
      // CreateObject returns the data object that XadesSig.AddObject accepts. Null is the plugin's
      // way of signalling failure.
      object resultDsigObject = typePlugin.InvokeMember("CreateObject", BindingFlags.InvokeMethod, null, 
                                                        activatorPlug, invokePlugParams);

      if (resultDsigObject == null)
      {
        // The message is read from the signer object, not from the plugin that failed.
        errorMessage = "XadesSigComInvoker.AddXmlObject.CreateObject: " + getErrorMessage();
        // -102 marks an XML object that could not be created. It is distinct from a non-zero
        // AddObject status, which is returned as received.
        return -102;
      }

      object[] invokeSigParams = new object[] { resultDsigObject };

      // Only now is the object queued for signing. A failure after CreateObject leaves nothing
      // queued.
      int returnStatus = (int)typeXadesSig.InvokeMember("AddObject", BindingFlags.InvokeMethod, null, activatorSig, invokeSigParams);

      if (returnStatus != 0)
        errorMessage = getErrorMessage();

      return returnStatus;
    }

    /// <summary>
    /// Přidává datový objekt XML do seznamu objektů, pro které se bude vytvářet elektronický podpis.
    /// </summary>
    /// <param name="objectId">Identifikátor objektu. Pokud je nastanven na prázdný string, pak bude vygenerován.</param>
    /// <param name="objectDescription">Popis objektu.</param>
    /// <param name="sourceXml">Vlastní text signovaného xml dokumentu.</param>
    /// <param name="sourceXsd">Text XSD schéma použitého pro validaci XML dokumentu. Pokud není uvedeno, provede se pokus najít XSD schéma na lokalitě dané parametrem xslReferenceURI. </param>
    /// <param name="namespaceUri">URI jmenného prostoru XML dokumentu. Pokud není uvedeno je převzato z xml dokumentu, avšak tento údaj může být v příliš obecném xsd schématu neurčen. Viz atribut targetNamespace v elementu /xsd:schema u příslušného .xsd schématu.</param>
    /// <param name="xsdReference">URI odkazu na XSD schéma (elementuelement xd:SchemaRefs). Pokud je uveden prázdný text pak se automaticky nastaví odkaz na schéma uložené na serveru (není možné znovu použít původní URI pokud je xsdReferenceURI prázdný string, poněvadž by to bylo interpretováno jako požadavek na tvorbu Base64 kódování XSD dokumentu).</param>
    /// <param name="sourceXsl">Text XSL transformace použitý pro transformaci do čitelné formy. Pokud není uvedeno, provede se pokus najít na lokalitě dané parametrem xslReferenceURI.</param>
    /// <param name="xslReference">URI odkazu na XSL transformaci (elementuelement dd:StyleSheetRefs). Pokud je uveden prázdný text pak se automaticky nastaví odkaz na xml soubor uložený na serveru (není možné znovu použít původní URI pokud je xslReferenceURI prázdný string, poněvadž by to bylo interpretováno jako požadavek na tvorbu Base64 kódování XSL dokumentu).</param>
    /// <param name="visualTransformType">Specifikuje účel X(H)TML dokumentu vygenerovaného XSL transformací, tedy zda se má jednat o prohlížení ("screen"), či tisk ("print"). Viz výčet typu PrintCanvasType.</param>
    public int AddXmlObject2(string objectId, string objectDescription,
                             string sourceXml, string sourceXsd,
                             string namespaceUri, string xsdReference,
                             string sourceXsl, string xslReference, 
                             string visualTransformType)
    {
      // Autoregistrace pluginu.
      typePlugin = Type.GetTypeFromProgID("DSig.XmlPlugin", true);
      // This is the same per-call plugin creation as AddXmlObject, but it calls CreateObject2,
      // which takes visualTransformType as a ninth argument.
      activatorPlug = Activator.CreateInstance(typePlugin);

      object[] invokePlugParams = new object[] { objectId, objectDescription,
                                                  sourceXml, sourceXsd,
                                                  namespaceUri,
                                                  xsdReference, 
                                                  sourceXsl,
                                                  xslReference,
                                                  visualTransformType};
      object resultDsigObject = typePlugin.InvokeMember("CreateObject2",
                                                        BindingFlags.InvokeMethod,
                                                        null, activatorPlug,
                                                        invokePlugParams);
      if (resultDsigObject == null)
      {
        errorMessage = "XadesSigComInvoker.AddXmlObject2.CreateObject2: " + getErrorMessage();
        // This uses the same -102 code as AddXmlObject, so the caller cannot tell from the code
        // alone which XML path failed.
        return -102;
      }

      object[] invokeSigParams = new object[] { resultDsigObject };

      int returnStatus = (int)typeXadesSig.InvokeMember("AddObject",
                                                        BindingFlags.InvokeMethod,
                                                        null, activatorSig,
                                                        invokeSigParams);

      if (returnStatus != 0)
        errorMessage = getErrorMessage();

      return returnStatus;
    }

    /// <summary>
    /// Přidává datový objekt PDF do seznamu objektů, pro které se bude vytvářet elektronický podpis.
    /// </summary>
    /// <param name="objectId">Identifikátor objektu. Pokud je nastanven na prázdný string, pak bude vygenerován.</param>
    /// <param name="objectDescription">Popis objektu.</param>
    /// <param name="sourcePdfBase64">Data PDF dokumentu v kódování Base64.</param>
    /// <param name="password">Heslo pro čtení PDF dokumentu. Prázdný string pokud nebylo nastaveno.</param>
    /// <param name="objectFormatIdentifier">Identifikátor formátu datového objektu, má jej přiřadit aplikace podle toho, zda bude s datovým objektem používat vizualizaci. Jde o libovolný string, ale doporučuje se formáty číslovat. Viz kapitola Identifikátory formátu datového objektu v návodu na použití komponenty.</param>
    /// <param name="reqLevel">Určuje požadovanou korektní úroveň dokumentů PDF/A.</param>
    /// <param name="convert">Je-li true, pak se pokusí převést vlastnosti zdrojového PDF na PDFA s požadovanou úrovní korektnosti. Pokud není možné převést tak se vrací chyba.</param>
    public int AddPdfObject(string objectId, string objectDescription,
                            string sourcePdfBase64, string password,
                            string objectFormatIdentifier,
                            XadesSig.RequiredConformanceLevel reqLevel,
                            bool convert)
    {
      // Autoregistrace pluginu.
      typePlugin = Type.GetTypeFromProgID("DSig.PdfPlugin", true);
      // A new PDF plugin instance is created for each call.
      activatorPlug = Activator.CreateInstance(typePlugin);

      string enumStr;
      // The local enum is mapped to a name rather than cast. Any level other than 1A or 1B,
      // including new members added later, becomes e_None.
      switch (reqLevel)
      {
        case XadesSig.RequiredConformanceLevel.e_Level1A:
          enumStr = "e_Level1A";
          break;
        case XadesSig.RequiredConformanceLevel.e_Level1B:
          enumStr = "e_Level1B";
          break;
        default:
          enumStr = "e_None";
          break;
      }

      // The target enum type is taken from the plugin's own CheckPDFACompliance signature.
      // Enum.Parse then looks up the value by name, so only the names e_Level1A, e_Level1B and
      // e_None have to exist on the COM side; numbering may differ. A missing name throws
      // ArgumentException.
      Type typeToCheck = typePlugin.GetMethod("CheckPDFACompliance").GetParameters()[2].ParameterType;
      object conformanceLevel = Enum.Parse(typeToCheck, enumStr);
      object[] invokePlugParams = new object[] { objectId, objectDescription, sourcePdfBase64,
                                                  password, objectFormatIdentifier, conformanceLevel, convert };
      object resultDsigObject = typePlugin.InvokeMember("CreateObject", BindingFlags.InvokeMethod, null,
                                                        activatorPlug, invokePlugParams);

      if (resultDsigObject == null)
      {
        errorMessage = "XadesSigComInvoker.AddPdfObject.CreateObject: " + getErrorMessage();
        // -103 marks a PDF object that could not be created.
        return -103;
      }

      object[] invokeSigParams = new object[] { resultDsigObject };

      int returnStatus = (int)typeXadesSig.InvokeMember("AddObject", BindingFlags.InvokeMethod, null,
                                                        activatorSig, invokeSigParams);

      if (returnStatus != 0)
        errorMessage = getErrorMessage();

      return returnStatus;
    }

    /// <summary>
    /// Přidává datový objekt TXT do seznamu objektů, pro které se bude vytvářet elektronický podpis.
    /// </summary>
    /// <param name="objectId">Identifikátor objektu. Pokud je nastanven na prázdný string, pak bude vygenerován.</param>
    /// <param name="objectDescription">Popis objektu.</param>
    /// <param name="sourceTxt">Text dokumentu.</param>
    /// <param name="objectFormatIdentifier">Identifikátor formátu datového objektu, má jej přiřadit aplikace podle toho, zda bude s datovým objektem používat vizualizaci. Jde o libovolný string, ale doporučuje se formáty číslovat. Viz kapitola Identifikátory formátu datového objektu v návodu na použití komponenty.</param>
    public int AddTxtObject(string objectId, string objectDescription,
                               string sourceTxt, string objectFormatIdentifier)
    {
      // Autoregistrace pluginu.
      typePlugin = Type.GetTypeFromProgID("DSig.TxtPlugin", true);
      // A new text plugin instance is created for each call.
      activatorPlug = Activator.CreateInstance(typePlugin);

      object[] invokePlugParams = new object[] { objectId, objectDescription, sourceTxt, objectFormatIdentifier };
      object resultDsigObject = typePlugin.InvokeMember("CreateObject", BindingFlags.InvokeMethod, null,
                                                        activatorPlug, invokePlugParams);

      if (resultDsigObject == null)
      {
        errorMessage = "XadesSigComInvoker.AddTxtObject.CreateObject: " + getErrorMessage();
        // -104 marks a text object that could not be created.
        return -104;
      }

      object[] invokeSigParams = new object[] { resultDsigObject };

      int returnStatus = (int)typeXadesSig.InvokeMember("AddObject", BindingFlags.InvokeMethod, null,
                                                        activatorSig, invokeSigParams);

      if (returnStatus != 0)
        errorMessage = getErrorMessage();

      return returnStatus;
    }

    /// <summary>
    /// Přidává datový objekt PNG do seznamu objektů, pro které se bude vytvářet elektronický podpis.
    /// </summary>
    /// <param name="objectId">Identifikátor objektu. Pokud je nastanven na prázdný string, pak bude vygenerován.</param>
    /// <param name="objectDescription">Popis objektu.</param>
    /// <param name="sourcePngBase64">Data obrázku PNG v kódování Base64.</param>
    /// <param name="objectFormatIdentifier">Identifikátor formátu datového objektu, má jej přiřadit aplikace podle toho, zda bude s datovým objektem používat vizualizaci. Jde o libovolný string, ale doporučuje se formáty číslovat. Viz kapitola Identifikátory formátu datového objektu v návodu na použití komponenty.</param>
    public int AddPngObject(string objectId, string objectDescription,
                            string sourcePngBase64, string objectFormatIdentifier)
    {
      // Autoregistrace pluginu.
      typePlugin = Type.GetTypeFromProgID("DSig.PngPlugin", true);
      // A new PNG plugin instance is created for each call.
      activatorPlug = Activator.CreateInstance(typePlugin);

      object[] invokePlugParams = new object[] { objectId, objectDescription, sourcePngBase64, objectFormatIdentifier };
      object resultDsigObject = typePlugin.InvokeMember("CreateObject", BindingFlags.InvokeMethod, null,
                                                        activatorPlug, invokePlugParams);

      if (resultDsigObject == null)
      {
        errorMessage = "XadesSigComInvoker.AddPngObject.CreateObject: " + getErrorMessage();
        // -105 marks a PNG object that could not be created.
        return -105;
      }

      object[] invokeSigParams = new object[] { resultDsigObject };

      int returnStatus = (int)typeXadesSig.InvokeMember("AddObject", BindingFlags.InvokeMethod, null,
                                                        activatorSig, invokeSigParams);

      if (returnStatus != 0)
        errorMessage = getErrorMessage();

      return returnStatus;
    }

    /// <summary>
    /// Metoda umožňuje automaticky zajistit (je-li tedy parametr displayGui roven true) anebo vynechat (je-li roven false) pozdější dotaz, zda do XAdES-BP podpisu vložit SigningTime nebo ne.
    /// Parametr includeSigningTime pak (je-li displayGui roven false) značí, zda do podpisu zahrnout nebo nezahrnovat tento údaj.
    /// </summary>
    /// <param name="displayGui">Je-li true, pak se ptát na zahrnutí času podpisu</param>
    /// <param name="includeSigningTime">Default času podpisu</param>
    public void SetSigningTimeProcessing(bool displayGui, bool includeSigningTime)
    {
      object[] invokeParams = new object[] { displayGui, includeSigningTime };

      // There is no return value or error handling; a COM failure surfaces only as an exception.
      typeXadesSig.InvokeMember("SetSigningTimeProcessing", BindingFlags.InvokeMethod, null, activatorSig, invokeParams);
    }


    /// <summary>
    /// Nastavuje šířku a výšku okna XML prohlížeče a náhledů PDF dokumentů v okně editoru formuláře.
    /// </summary>
    /// <param name="width">Šířka okna v pixelech</param>
    /// <param name="height">Výška okna v pixelech</param>
    public void SetWindowSize(int width, int height)
    {
      object[] invokeParams = new object[] { width, height };

      // As with SetSigningTimeProcessing, the outcome is visible only through exceptions.
      typeXadesSig.InvokeMember("SetWindowSize", BindingFlags.InvokeMethod, null, activatorSig, invokeParams);
    }


    /// <summary>
    /// Provede kontrolu typu přidaného PDF dokumentu na shodu s PDF/A požadovaného typu. 
    /// Tato metoda pracuje nezávisle na metodě AddPDFObject.
    /// </summary>
    /// <param name="sourcePdfBase64">Zkoumaný PDF dokument.</param>
    /// <param name="password">Heslo zkoumaného PDF (pokud je požadováno).</param>
    /// <param name="reqLevel">Požadovaný typ PDF/A</param>
    /// <returns>Funkce vrací: 0 - je-li PDF dokument zkonvertován. &lt; 0 - Při chybách s hodnotou blízkou Errors.e_cannotConvertPdf, které souvisí s požadavkem na konformaci PDF (např. rozdílné verze PDFX, heslo pro PDF jiné, PDF je SIGNED atd. (výpočet korektní); &lt;0 - Při ostatních chybách s hodnotou mimo range Errors.e_cannotConvertPdf (výpočet nekorektní)</returns>
    public int CheckPDFACompliance(string sourcePdfBase64, string password, XadesSig.RequiredConformanceLevel reqLevel)
    {
      // Autoregistrace pluginu.
      typePlugin = Type.GetTypeFromProgID("DSig.PdfPlugin", true);
      // A new PDF plugin is created here, so an object set up earlier by AddPdfObject is no longer
      // the one GetConvertedPDFA reads.
      activatorPlug = Activator.CreateInstance(typePlugin);

      string enumStr;
      // This is the same name-based mapping as AddPdfObject. Unrecognised levels fall back to
      // e_None.
      switch (reqLevel)
      {
        case XadesSig.RequiredConformanceLevel.e_Level1A:
          enumStr = "e_Level1A";
          break;
        case XadesSig.RequiredConformanceLevel.e_Level1B:
          enumStr = "e_Level1B";
          break;
        default:
          enumStr = "e_None";
          break;
      }

      Type typeToCheck = typePlugin.GetMethod("CheckPDFACompliance").GetParameters()[2].ParameterType;
      object conformanceLevel = Enum.Parse(typeToCheck, enumStr);
      object[] invokePlugParams = new object[] { sourcePdfBase64, password, conformanceLevel };

      // The check runs on the plugin, but getErrorMessage reads ErrorMessage from the signer
      // object, so the text reflects the signer's last reported error.
      int returnStatus = (int)typePlugin.InvokeMember("CheckPDFACompliance", BindingFlags.InvokeMethod, null,
                                                      activatorPlug, invokePlugParams);
      if (returnStatus != 0)
        errorMessage = getErrorMessage();

      return returnStatus;
    }

    /// <summary>
    /// Konvertuje přidaný PDF dokument na PDF/A požadovaného typu. 
    /// Tato metoda pracuje nezávisle na metodě AddPDFObject. 
    /// Při úspěšné konverzi je možné získat dokument v PDF/A metodou GetConvertedPDFA.
    /// </summary>
    /// <param name="sourcePdfBase64">Konvertovaný PDF dokument.</param>
    /// <param name="password">Heslo konvertovaného PDF (pokud je požadováno).</param>
    /// <param name="reqLevel">Požadovaný typ PDF/A</param>
    /// <returns>Funkce vrací: 0 - je-li PDF dokument zkonvertován. Errors.e_cannotConvertPdf - při chybách s hodnotou blízkou Errors.e_cannotConvertPdf, které souvisí s požadavkem na konformaci PDF (např. rozdílné verze PDFX, heslo pro PDF jiné, PDF je SIGNED atd.), &lt;0 - Při ostatních chybách s hodnotou mimo range Errors.e_cannotConvertPdf (výpočet nekorektní)</returns>
    public int ConvertToPDFA(string sourcePdfBase64, string password,
                             XadesSig.RequiredConformanceLevel reqLevel)
    {
      // Autoregistrace pluginu.
      typePlugin = Type.GetTypeFromProgID("DSig.PdfPlugin", true);
      // This plugin instance holds the converted document. GetConvertedPDFA must be called before
      // any other plugin-using method replaces it.
      activatorPlug = Activator.CreateInstance(typePlugin);

      string enumStr;
      switch (reqLevel)
      {
        case XadesSig.RequiredConformanceLevel.e_Level1A:
          enumStr = "e_Level1A";
          break;
        case XadesSig.RequiredConformanceLevel.e_Level1B:
          enumStr = "e_Level1B";
          break;
        default:
          enumStr = "e_None";
          break;
      }

      Type typeToCheck = typePlugin.GetMethod("CheckPDFACompliance").GetParameters()[2].ParameterType;
      // The conformance level is resolved through the signature of CheckPDFACompliance, not
      // ConvertToPDFA, so both methods must take the same enum type.
      object conformanceLevel = Enum.Parse(typeToCheck, enumStr);

      object[] invokePlugParams = new object[] { sourcePdfBase64, password, conformanceLevel };

      // Status 0 means the converted PDF/A can be read with GetConvertedPDFA.
      int returnStatus = (int)typePlugin.InvokeMember("ConvertToPDFA", BindingFlags.InvokeMethod, null,
                                                      activatorPlug, invokePlugParams);
      if (returnStatus != 0)
        errorMessage = getErrorMessage();

      return returnStatus;
    }

    /// <summary>
    /// Nastavuje filtr pro výběr certifikátu.
    /// </summary>
    /// <param name="filterID">Text filtru.</param>
    public void SetCertificateFilter(string filterID)
    {
      // The array is built inline; a null filterID is passed as a null argument.
      typeXadesSig.InvokeMember("SetCertificateFilter", BindingFlags.InvokeMethod, null, activatorSig, new object[] { filterID });
    }

    /// <summary>
    /// Nastavuje jazyk používaný v dialozích a jiných hlášeních.
    /// </summary>
    /// <param name="language">Jazyk v ISO formátu, ve formátu xx nebo xx-XX. Viz ISO identifikátory jazyků.</param>
    public string SetLanguage(string language)
    {
      // "as string" yields null if the COM method returns something other than a string. No error
      // message is recorded.
      return typeXadesSig.InvokeMember("SetLanguage", BindingFlags.InvokeMethod, null, activatorSig, new object[] { language }) as string;
    }

    /// <summary>
    /// Nastavuje konfigurační data potřebná pro funkci SignServeru. 
    /// Tato metody <b>musí být zavolána před zavoláním metody initialize</b>.
    /// </summary>
    /// <param name="configsZipBase64">ZIP s daty v kódování Base64.</param>
    public int LoadConfiguration(string configsZipBase64)
    {
      // Per the summary, this is required before Initialize. Yet it calls through typeXadesSig and
      // activatorSig, which only Initialize sets, so calling it first throws
      // NullReferenceException.
      int returnStatus = (int)typeXadesSig.InvokeMember("LoadConfiguration", BindingFlags.InvokeMethod, null, activatorSig,
                                                 new object[] { configsZipBase64 });
      if (returnStatus != 0)
        errorMessage = getErrorMessage();

      return returnStatus;
    }

    /// <summary>
    /// Vrací verzi Zep DBridge a Invoker BP.
    /// </summary>
    public string GetVersion()
    {
      string version = typeXadesSig.InvokeMember("GetVersion", BindingFlags.InvokeMethod, null, 
                                                 activatorSig, null) as string;
      // A null result is the only failure signal; an empty string counts as success.
      if (version == null)
        errorMessage = getErrorMessage();

      return version;
    }

    /// <summary>
    /// Vrací časový požadavek o razítko.
    /// </summary>
    public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri)
    {
      object[] invokeParams = new object[] { reqPolicy, digestAlgUri };

      // Failures here return null without updating errorMessage; the caller must check for null
      // itself.
      return typeXadesSig.InvokeMember("GetSignatureTimeStampRequestBase64", BindingFlags.InvokeMethod, null, 
                                                 activatorSig, invokeParams) as string;
    }


    /// <summary>
    /// Vrací časový požadavek o razítko.
    /// </summary>
    public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri,
                                                     long nonce, bool certReq, string extensions)
    {
      // Five positional arguments select the extended COM overload; the boxed long and bool must
      // match the COM parameter types.
      object[] invokeParams = new object[] { reqPolicy, digestAlgUri, nonce, certReq, extensions };

      return typeXadesSig.InvokeMember("GetSignatureTimeStampRequestBase64", BindingFlags.InvokeMethod, null,
                                                 activatorSig, invokeParams) as string;
    }

    /// <summary>
    /// XadesSig.CreateXAdESZepT
    ///
    /// Vytváří XAdES-T ZEP profil podpisu s nastaveným časovým razítkem 
    /// Time Stamp Authority.
    /// </summary>
    public int CreateXAdESZepT(string tsResponseB64, string tsCertB64)
    {
      object[] invokeParams = new object[] { tsResponseB64, tsCertB64 };

      // This takes the TSA response and certificate obtained for the request from
      // GetSignatureTimeStampRequestBase64. Status 0 enables the getters that include the time
      // stamp.
      int returnStatus = (int)typeXadesSig.InvokeMember("CreateXAdESZepT", BindingFlags.InvokeMethod, null,
                                                        activatorSig, invokeParams);
      if (returnStatus != 0)
        errorMessage = getErrorMessage();

      return returnStatus;
    }

    /// <summary>
    /// Vrací vnější XAdES-BP elektronický podpis zabalený do kontejneru ASiC obsahující podepsaná data v kódování Base64.
    /// </summary>
    public string GetSignedXmlWithEnvelopeAndTimeStamp()
    {
      // This is read as a COM property with BindingFlags.GetProperty, not called as a method. Null
      // is treated as failure.
      string signedXmlAndTimeStamp = typeXadesSig.InvokeMember("SignedXmlWithEnvelopeAndTimeStamp", BindingFlags.GetProperty,
                                                 null, activatorSig, null) as string;
      if (signedXmlAndTimeStamp == null)
        errorMessage = getErrorMessage();

      return signedXmlAndTimeStamp;
    }


    /// <summary>
    /// Vrací vnější XAdES-BP elektronický podpis zabalený do kontejneru ASiC obsahující podepsaná data v kódování Base64.
    /// </summary>
    public string GetSignedXmlWithEnvelopeAndTimeStampBase64()
    {
      return typeXadesSig.InvokeMember("SignedXmlWithEnvelopeAndTimeStampBase64", BindingFlags.GetProperty,
                                                 null, activatorSig, null) as string;
    }

    /// <summary>
    /// Vrací vnější XAdES-BP elektronický podpis zabalený do kontejneru ASiC obsahující podepsaná data v kódování Gzip + Base64.
    /// </summary>
    public string GetSignedXmlWithEnvelopeAndTimeStampGZipBase64()
    {
      return typeXadesSig.InvokeMember("SignedXmlWithEnvelopeAndTimeStampGZipBase64", BindingFlags.GetProperty,
                                                 null, activatorSig, null) as string;
    }

    /// <summary>
    /// Vrací certifikát TSA použitý pro opatření razítkem.
    /// </summary>
    public string GetSignatureTimeStampCert()
    {
      return typeXadesSig.InvokeMember("SignatureTimeStampCert", BindingFlags.GetProperty,
                                                 null, activatorSig, null) as string;
    }

    /// <summary>
    /// Vrací čas z časového razítka.
    /// </summary>
    public DateTime GetSignatureTimeStampTime()
    {
      // The unboxing cast throws InvalidCastException if the property is empty or not a DateTime,
      // for example before a time stamp exists.
      return (DateTime)typeXadesSig.InvokeMember("SignatureTimeStampTimeUtc", BindingFlags.GetProperty,
                                                 null, activatorSig, null);
    }

    /// <summary>
    /// Vrací identifikaci TSA.
    /// </summary>
    public string GetTSAIdentification()
    {
      return typeXadesSig.InvokeMember("TSAIdentification", BindingFlags.GetProperty,
                                                 null, activatorSig, null) as string;
    }

    /// <summary>
    /// Vrací token časového razítka s datem pro XAdES.
    /// </summary>
    public string GetSignatureTimeStampTokenBase64()
    {
      // A null token is treated as failure and records the signer's message.
      string tstBase64 = typeXadesSig.InvokeMember("SignatureTimeStampTokenBase64", BindingFlags.GetProperty,
                                                 null, activatorSig, null) as string;
      if (tstBase64 == null)
        errorMessage = getErrorMessage();

      return tstBase64;
    }



    private string getErrorMessage()
    {
      // This reads the ErrorMessage property of the signer object. It yields null if that is not a
      // string.
      return typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty,
                                                 null, activatorSig, null) as string;
    }

    /// <summary>
    /// Vrací vnější XAdES-BP elektronický podpis zabalený do kontejneru ASiC obsahující podepsaná data.
    /// Protože se jedná o vnější podpis, jsou data podepsána ve vytvořeném kontejneru.
    /// </summary>
    public string GetSignedXmlWithEnvelope()
    {
      return typeXadesSig.InvokeMember("SignedXmlWithEnvelope", BindingFlags.GetProperty,
                                                 null, activatorSig, null) as string;
    }

    /// <summary>
    /// Vrací vnější XAdES-BP elektronický podpis zabalený do kontejneru ASiC obsahující podepsaná data v kódování Base64.
    /// </summary>
    public string GetSignedXmlWithEnvelopeBase64()
    {
      return typeXadesSig.InvokeMember("SignedXmlWithEnvelopeBase64", BindingFlags.GetProperty,
                                                 null, activatorSig, null) as string;
    }

    /// <summary>
    /// Vrací vnější XAdES-BP elektronický podpis zabalený do kontejneru ASiC obsahující podepsaná data v kódování Gzip + Base64.
    /// </summary>
    public string GetSignedXmlWithEnvelopeGZipBase64()
    {
      return typeXadesSig.InvokeMember("SignedXmlWithEnvelopeGZipBase64", BindingFlags.GetProperty,
                                                 null, activatorSig, null) as string;
    }

    /// <summary>
    /// Vrací identifikaci podepsaného dokumentu - vhodné pro zobrazení v prohlížeči. Má formu např.: identifikátor osoby - titul, jméno a příjmení.
    /// </summary>
    public string GetSignerIdentification()
    {
      return typeXadesSig.InvokeMember("SignerIdentification", BindingFlags.GetProperty,
                                                 null, activatorSig, null) as string;
    }

    /// <summary>
    /// Vrací čas podpisu.
    /// </summary>
    public DateTime GetSigningTime()
    {
      // The cast throws if SigningTimeUtc is not a DateTime, as in GetSignatureTimeStampTime.
      return (DateTime)typeXadesSig.InvokeMember("SigningTimeUtc", BindingFlags.GetProperty,
                                                 null, activatorSig, null);
    }

    /// <summary>
    /// Vrací PDF dokument převedený do PDF/A. 
    /// Pokud je metoda volána v režimu CheckPDFACompliance pak vrací prázdný dokument.
    /// </summary>
    public string GetConvertedPDFA()
    {
      // This reads the current plugin instance, which belongs to whichever plugin-using method ran
      // last. It is the converted document only if that method was ConvertToPDFA on the PDF
      // plugin.
      return typePlugin.InvokeMember("ConvertedPDFA", BindingFlags.GetProperty,
                                                 null, activatorPlug, null) as string;
    }

    /// <summary>
    /// Vrací certifikát použitý při podepisování.
    /// </summary>
    public string GetSigningCertificate()
    {
      return typeXadesSig.InvokeMember("SigningCertificate", BindingFlags.GetProperty,
                                                 null, activatorSig, null) as string;
    }
  }
}
