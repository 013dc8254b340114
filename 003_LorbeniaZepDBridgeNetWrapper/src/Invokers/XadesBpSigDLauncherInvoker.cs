using System;
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;
using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
  /// <summary>
  /// Pro volání Signeru přes DLauncher.
  /// </summary>
  internal class XadesBpSigDLauncherInvoker : IXadesBpSig
  {
    private DLauncherInvokerBase invoker;
    private string errorMessage = string.Empty; // Chybové hlášení z posledního vyvolání metody.

    /// <summary>
    /// The launcher invoker is shared and is retargeted here: every later call through it is tagged
    /// with the full name of XadesBpSig as its source. So one invoker instance should not serve two
    /// wrappers with different sources at the same time.
    /// </summary>
    public XadesBpSigDLauncherInvoker(DLauncherInvokerBase invoker)
    {
      this.invoker = invoker;
      this.invoker.Source = typeof(XadesBpSig).FullName;
    }

    /// <summary>
    /// Releases the launcher side and drops the reference. Any method called after this throws
    /// NullReferenceException, because every call dereferences the invoker field.
    /// </summary>
    public void Finalize()
    {
      // The remote side is finalized before the reference is cleared, so the launcher still has a
      // valid source while it shuts down.
      this.invoker.Finalize();
      this.invoker = null;

      this.errorMessage = string.Empty;
    }

    #region  Přímo volané metody
    /// <summary>
    /// Vrací text chybového hlášení z posledního volání metody.
    /// Pokud nedošlo k chybě, pak se vrací prázdný string.
    /// </summary>
    public string GetErrorMessage()
    {
      // The message comes from the launcher, not from the local errorMessage field. It therefore
      // reflects the last call made through the shared invoker, whichever wrapper made it.
      return this.invoker.GetErrorMessage();
    }
    #endregion  Přímo volané metody

    #region Přes FuncCaller volané metody
    /// <summary>
    /// <para>Provede inicializaci objektu pro vytváření XAdES - BES/EPES/BP podpisu.</para>
    /// <para>Je nutné volat před použitím dalších metod.</para>
    /// </summary>
    public int Initialize()
    {
      // The "dsignerBp." prefix and the method name must match the name the launcher dispatches on
      // exactly. A renamed or misspelled string fails only at run time, inside the launcher.
      return this.invoker.InvokeMethodInt("dsignerBp.initialize");
    }

    /// <summary>
    /// Provede podepsání všech datových objektů předaných metodami pro přidávání (AddXMLObject atd.)
    /// a vytvoří z nich pro použití další metody (GetSignatureWithASiCEnvelopeBase64 aj.)
    /// </summary>
    /// <param name="signatureId">Unikátní ID podpisu</param>
    /// <param name="digestAlgUri">
    /// URI jmenného prostoru popisujícího algoritmus pro výpočet Message
    /// Digest signovaných objektů.
    /// Viz XMLSecURI_SHA1, XMLSecURI_SHA256 aj.
    /// </param>
    /// <param name="signaturePolicyIdentifier">URI datového objektu obsahující text
    /// Podepisovací politiky</param>
    public int Sign(string signatureId, string digestAlgUri,
                             string signaturePolicyIdentifier)
    {

      // Sign works on whatever objects the Add*Object calls have queued so far. Initialize must
      // have returned 0 first, and the objects must be added before this call.
      return this.invoker.InvokeMethodInt("dsignerBp.sign",
                                          signatureId, digestAlgUri,
                                          signaturePolicyIdentifier);
    }

    /// <summary>
    /// Přidává datový objekt XML do seznamu objektů, pro které se bude vytvářet elektronický podpis.
    /// </summary>
    /// <param name="objectId">Identifikátor objektu. Pokud je nastanven na prázdný string, pak bude vygenerován.</param>
    /// <param name="objectDescription">Popis objektu.</param>
    /// <param name="objectFormatIdentifier">Identifikátor formátu datového objektu, má jej přiřadit aplikace podle toho, zda bude s datovým objektem používat vizualizaci. Jde o libovolný string, ale doporučuje se formáty číslovat. Viz kapitola Identifikátory formátu datového objektu v návodu na použití komponenty.</param>
    /// <param name="xdcXMLData">Vlastní text signovaného xml dokumentu.</param>
    /// <param name="xdcIdentifier">Identifikátor formátu xml dokumentu.</param>
    /// <param name="xdcVersion">Číslo verze xml dokumentu.</param>
    /// <param name="xdcUsedXSD">Text XSD schéma použitého pro validaci XML dokumentu. Pokud není uvedeno, provede se pokus najít XSD schéma na lokalitě dané parametrem xslReferenceURI. </param>
    /// <param name="xsdReferenceURI">URI odkazu na XSD schéma (elementuelement xd:SchemaRefs). Pokud je uveden prázdný text pak se automaticky nastaví odkaz na schéma uložené na serveru (není možné znovu použít původní URI pokud je xsdReferenceURI prázdný string, poněvadž by to bylo interpretováno jako požadavek na tvorbu Base64 kódování XSD dokumentu).</param>
    /// <param name="xdcUsedXSLT">Text XSL transformace použitý pro transformaci do čitelné formy. Pokud není uvedeno, provede se pokus najít na lokalitě dané parametrem xslReferenceURI.</param>
    /// <param name="xslReferenceURI">URI odkazu na XSL transformaci (elementuelement dd:StyleSheetRefs). Pokud je uveden prázdný text pak se automaticky nastaví odkaz na xml soubor uložený na serveru (není možné znovu použít původní URI pokud je xslReferenceURI prázdný string, poněvadž by to bylo interpretováno jako požadavek na tvorbu Base64 kódování XSL dokumentu).</param>
    /// <param name="xslMediaDestinationTypeDescription">Specifikuje účel X(H)TML dokumentu vygenerovaného XSL transformací, tedy zda se má jednat o prohlížení ("screen"), či tisk ("print"). Viz výčet typu PrintCanvasType.</param>
    /// <param name="xslXSLTLanguage">Specifikuje jazyk XSL transformačního dokumentu dle W8C specifikace pro XSLT. Hodnotou je základní verze jazyka, zpravidla "2.0". Viz výčet typu XSLTLanguage.</param>
    /// <param name="xslTargetEnvironment">Specifikuje použitý transformační program. Viz výčet TransformationEnvironment</param>
    /// <param name="xdcIncludeRefs">Je-li true, pak jsou xsd-schema a XSL šablonza uloženy v kontejneru XAdES a odkazovány. Viz povinný prvek xd:IncludeSchema v Definitions pro výskyt xsd-schém a prvek dd:IncludeStyleSheets v Definitions pro xsl-šablony. Toto nastavení se obvykle používá pro testovací účely a rozsáhlé XML, kdy není vhodné odkazovat obsah přes URI. Do budoucna uvažováno s větším využitím fixed URL typu urn apod. než odkazů na dostupný obsah.</param>
    /// <param name="xdcNamespaceURI">URI jmenného prostoru XML dokumentu. Pokud není uvedeno je převzato z xml dokumentu, avšak tento údaj může být v příliš obecném xsd schématu neurčen. Viz atribut targetNamespace v elementu /xsd:schema u příslušného .xsd schématu.</param>
    public int AddXmlObject(string objectId, string objectDescription,
                            string objectFormatIdentifier, string xdcXMLData,
                            string xdcIdentifier, string xdcVersion,
                            string xdcUsedXSD, string xsdReferenceURI,
                            string xdcUsedXSLT, string xslReferenceURI,
                            string xslMediaDestinationTypeDescription,
                            string xslXSLTLanguage,
                            string xslTargetEnvironment,
                            bool xdcIncludeRefs, string xdcNamespaceURI)
    {
      // All fifteen arguments are forwarded by position. Their order here must match the parameter
      // order of the launcher's addXmlObject; swapping two strings will not be caught at compile
      // time.
      return this.invoker.InvokeMethodInt("dsignerBp.addXmlObject",
                                          objectId, objectDescription,
                                          objectFormatIdentifier, xdcXMLData,
                                          xdcIdentifier, xdcVersion,
                                          xdcUsedXSD, xsdReferenceURI,
                                          xdcUsedXSLT, xslReferenceURI,
                                          xslMediaDestinationTypeDescription,
                                          xslXSLTLanguage,
                                          xslTargetEnvironment,
                                          xdcIncludeRefs, xdcNamespaceURI);
    }

    /// <summary>
    /// Přidává datový objekt XML zakódovaný jako XDCB64 do seznamu objektů, pro které se bude vytvářet elektronický podpis.
    /// </summary>
    /// <param name="objectId">Identifikátor objektu. Pokud je nastanven na prázdný string, pak bude vygenerován.</param>
    /// <param name="objectDescription">Popis objektu.</param>
    /// <param name="objectFormatIdentifier">Identifikátor formátu datového objektu, má jej přiřadit aplikace podle toho, zda bude s datovým objektem používat vizualizaci. Jde o libovolný string, ale doporučuje se formáty číslovat. Viz kapitola Identifikátory formátu datového objektu v návodu na použití komponenty.</param>
    /// <param name="xdcXDCB64">XDC dokument zakódovaný jako XDCB64.</param>
    /// <param name="xdcUsedXSD">Text XSD schéma použitého pro validaci XML dokumentu. Ve většině případů je nezadán (prázdný string) a komponenta si posléze sama zjistí odkaz na správné xsd schéma (viz návod na použití).</param>
    /// <param name="xdcUsedXSLT">Text XSL transformace použitý pro transformaci do čitelné formy. Ve většině případů je nezadán (prázdný string) a komponenta si posléze sama zjistí odkaz na správnou xslt šablonu (viz návod na použití).</param>
    public int AddXmlObject2(string objectId, string objectDescription,
                             string objectFormatIdentifier, string xdcXDCB64,
                             string xdcUsedXSD, string xdcUsedXSLT)
    {
      // Same positional rule as AddXmlObject: the six values must keep the order the launcher
      // expects for addXmlObject2.
      return this.invoker.InvokeMethodInt("dsignerBp.addXmlObject2",
                                          objectId, objectDescription,
                                          objectFormatIdentifier, xdcXDCB64,
                                          xdcUsedXSD, xdcUsedXSLT);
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
    /// <param name="convert">Je-li true, pak se pokusí převést vlastnosti zdrojového PDF na PDFA s požadovanou úrovní korektnosti. Pokud se není možné převést tak se vrací chyba.</param>
    public int AddPdfObject(string objectId, string objectDescription,
                            string sourcePdfBase64, string password,
                            string objectFormatIdentifier,
                            XadesBpSig.RequiredConformanceLevel reqLevel,
                            bool convert)
    {
      // The conformance level crosses the launcher boundary as its integer value, not its name.
      // The numeric values of XadesBpSig.RequiredConformanceLevel must therefore stay in step with
      // the launcher's enum; reordering or renumbering the local enum changes the level requested.
      return this.invoker.InvokeMethodInt("dsignerBp.addPdfObject",
                                          objectId, objectDescription,
                                          sourcePdfBase64, password,
                                          objectFormatIdentifier, (int)reqLevel,
                                          convert);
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
      // Text objects are passed as plain text, unlike PDF and PNG, which travel Base64-encoded.
      return this.invoker.InvokeMethodInt("dsignerBp.addTxtObject",
                                          objectId, objectDescription,
                                          sourceTxt, objectFormatIdentifier);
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
      // The PNG data must already be Base64-encoded; this wrapper passes the string through
      // unchanged.
      return this.invoker.InvokeMethodInt("dsignerBp.addPngObject",
                                          objectId, objectDescription,
                                          sourcePngBase64, objectFormatIdentifier);
    }

    /// <summary>
    /// Nastavuje šířku a výšku okna XML prohlížeče a náhledů PDF dokumentů v okně editoru formuláře.
    /// </summary>
    /// <param name="width">Šířka okna v pixelech</param>
    /// <param name="height">Výška okna v pixelech</param>
    public void SetWindowSize(int width, int height)
    {
      // This call returns nothing, so a failure can only be detected afterwards through
      // GetErrorMessage.
      this.invoker.InvokeMethodVoid("dsignerBp.setWindowSize",
                                    width, height);
    }

    /// <summary>
    /// Provede kontrolu typu přidaného PDF dokumentu na shodu s PDF/A požadovaného typu. Tato metoda pracuje nezávisle na metodě AddPDFObject.
    /// </summary>
    /// <param name="sourcePdfBase64">Zkoumaný PDF dokument.</param>
    /// <param name="password">Heslo zkoumaného PDF (pokud je požadováno).</param>
    /// <param name="reqLevel">Požadovaný typ PDF/A</param>
    /// <returns>Funkce vrací:
    /// <para>0 - je-li PDF dokument zkonvertován.</para>
    /// <para>&lt; 0 - Při chybách s hodnotou blízkou IErrorCodes.e_cannotConvertPdf, které souvisí s požadavkem na konformaci PDF (např. rozdílné verze PDFX, heslo pro PDF jiné, PDF je SIGNED atd. (výpočet korektní)</para>
    /// <para>&lt; 0 - Při ostatních chybách s hodnotou mimo range IErrorCodes.e_cannotConvertPdf (výpočet nekorektní)</para>
    /// </returns>
    public int CheckPDFACompliance(string sourcePdfBase64, string password,
                                   XadesBpSig.RequiredConformanceLevel reqLevel)
    {
      // The level is sent as an int, as in AddPdfObject. Per the summary, the result is 0 or a
      // negative code, and codes near e_cannotConvertPdf mean a conformance problem rather than a
      // failed computation.
      return this.invoker.InvokeMethodInt("dsignerBp.checkPDFACompliance",
                                          sourcePdfBase64, password, (int)reqLevel);
    }

    /// <summary>
    /// Konvertuje přidaný PDF dokument na PDF/A požadovaného typu. Tato metoda pracuje nezávisle na metodě AddPDFObject. Při úspěšné konverzi je možné získat dokument v PDF/A metodou GetConvertedPDFA.
    /// </summary>
    /// <param name="sourcePdfBase64">Konvertovaný PDF dokument.</param>
    /// <param name="password">Heslo konvertovaného PDF (pokud je požadováno).</param>
    /// <param name="reqLevel">Požadovaný typ PDF/A</param>
    /// <returns>Funkce vrací:
    /// <para>    0 - je-li PDF dokument zkonvertován.</para>
    /// <para>(XADESBPErrors.XADESBPErrorCodes.e_cannotConvertPdf) Při chybách s hodnotou blízkou ErrorCodes.e_cannotConvertPdf</para>
    /// <para>&lt;0 - Při ostatních chybách s hodnotou mimo range Errors.e_cannotConvertPdf (výpočet nekorektní)</para>
    /// </returns>
    public int ConvertToPDFA(string sourcePdfBase64, string password,
                             XadesBpSig.RequiredConformanceLevel reqLevel)
    {
      // A result of 0 is the precondition for GetConvertedPDFA to return the converted document.
      return this.invoker.InvokeMethodInt("dsignerBp.convertToPDFA",
                                          sourcePdfBase64, password, (int)reqLevel);
    }

    /// <summary>
    /// Nastavuje filtr pro výběr certifikátu.
    /// </summary>
    /// <param name="filterID">Text filtru.</param>
    public void SetCertificateFilter(string filterID)
    {
      // There is no return value, so the filter cannot be confirmed here.
      this.invoker.InvokeMethodVoid("dsignerBp.setCertificateFilter",
                                    filterID);
    }

    /// <summary>
    /// Nastavuje jazyk používaný v dialozích a jiných hlášeních.
    /// </summary>
    /// <param name="langCode">Jazyk v ISO formátu, ve formátu xx nebo xx-XX. Viz kap. ISO identifikátory jazyků.</param>
    public string SetLanguage(string langCode)
    {
      // The launcher's string result is returned unchanged; what it contains is defined by the
      // launcher.
      return this.invoker.InvokeMethodString("dsignerBp.setLanguage",
                                             langCode);
    }

    /// <summary>
    /// Vrací data elektronického podpisu uložená v kontejneru ASiC
    /// (vnější XAdES-BP elektronický podpis zabalený do kontejneru
    /// ASiC obsahující podepsaná data) v kódování Base64.
    /// </summary>
    public string GetSignatureWithASiCEnvelopeBase64()
    {
      // This is meaningful only after a successful Sign.
      return this.invoker.InvokeMethodString("dsignerBp.getSignatureWithASiCEnvelopeBase64");
    }

    /// <summary>
    /// Vrací identifikaci podepsaného dokumentu.
    /// </summary>
    public string GetSignerIdentification()
    {
      // This reads signer details from the last Sign, so it needs Sign to have returned 0.
      return this.invoker.InvokeMethodString("dsignerBp.getSignerIdentification");
    }

    /// <summary>
    /// Vrací čas podpisu.
    /// </summary>
    public DateTime GetSigningTimeUtc()
    {
      // The public name promises UTC, but the remote method is getSigningTime. The launcher's
      // DateTime conversion decides the Kind of the returned value.
      return this.invoker.InvokeMethodDateTime("dsignerBp.getSigningTime");
    }

    /// <summary>
    /// Vrací PDF dokument převedený do PDF/A.
    /// Pokud je metoda volána v režimu CheckPDFACompliance pak vrací prázdný dokument.
    /// </summary>
    public string GetConvertedPDFA()
    {
      // This returns the result of the most recent ConvertToPDFA. Per the summary, after
      // CheckPDFACompliance it returns an empty document.
      return this.invoker.InvokeMethodString("dsignerBp.getConvertedPDFA");
    }

    /// <summary>
    /// Vrací certifikát použitý při podepisování.
    /// </summary>
    public string GetSigningCertificate()
    {
      // The certificate is available only after a signature has been created.
      return this.invoker.InvokeMethodString("dsignerBp.getSigningCertificate");
    }

    /// <summary>
    /// Vrací verzi Zep DBridge a Invoker BP.
    /// </summary>
    public string GetVersion()
    {
      // This is forwarded to the launcher like every other method, so it needs a live invoker even
      // though it is only a query.
      return this.invoker.InvokeMethodString("dsignerBp.getVersion");
    }

    /// <summary>
    /// Nastavuje konfigurační data potřebná pro funkci SignServeru.
    /// Tato metody <b>musí být zavolána před zavoláním metody initialize</b>.
    /// </summary>
    /// <param name="configsZipBase64">ZIP s daty v kódování Base64.</param>
    public int LoadConfiguration(string configsZipBase64)
    {
      // Per the summary, this must run before Initialize. Otherwise the configuration is not in
      // place when the signer is set up.
      return this.invoker.InvokeMethodInt("dsignerBp.loadConfiguration",
                                          configsZipBase64);
    }

    /// <summary>
    /// Vrací data elektronického podpisu ASiC(vnější XAdES-BP elektronický podpis zabalený do kontejneru ASiC obsahující podepsaná data) v kódování Base64.
    /// </summary>
    public string GetSignatureAndTimeStampWithASiCEnvelopeBase64()
    {
      // Unlike GetSignatureWithASiCEnvelopeBase64, this variant includes the time stamp, so
      // CreateXAdESZepBpT has to succeed first.
      return this.invoker.InvokeMethodString("dsignerBp.getSignatureAndTimeStampWithASiCEnvelopeBase64");
    }

    /// <summary>
    /// Vrací token časového razítka.
    /// </summary>
    public string GetSignatureTimeStampTokenBase64()
    {
      // The token exists only once a time-stamp response has been applied by CreateXAdESZepBpT.
      return this.invoker.InvokeMethodString("dsignerBp.getSignatureTimeStampTokenBase64");
    }

    /// <summary>
    /// Vrací certifikát TSA použitý pro opatření razítkem.
    /// </summary>
    public string GetSignatureTimeStampCert()
    {
      // This is the TSA certificate passed to or derived in CreateXAdESZepBpT; it is empty or
      // undefined before that.
      return this.invoker.InvokeMethodString("dsignerBp.getSignatureTimeStampCert");
    }

    /// <summary>
    /// Vrací čas z časového razítka.
    /// </summary>
    public DateTime GetSignatureTimeStampTime()
    {
      // This uses the launcher's DateTime conversion, as GetSigningTimeUtc does.
      return this.invoker.InvokeMethodDateTime("dsignerBp.getSignatureTimeStampTime");
    }

    /// <summary>
    /// Vrací identifikaci TSA.
    /// </summary>
    public string GetTSAIdentification()
    {
      // Like the other time-stamp getters, this depends on a completed CreateXAdESZepBpT.
      return this.invoker.InvokeMethodString("dsignerBp.getTSAIdentification");
    }

    /// <summary>
    /// Vrací požadavek o razítko.
    /// </summary>
    public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri)
    {
      // The request is built from the current signature, so Sign must have succeeded. Both
      // overloads call the same remote name and differ only in the number of arguments sent.
      return this.invoker.InvokeMethodString("dsignerBp.getSignatureTimeStampRequestBase64",
                                             reqPolicy, digestAlgUri);
    }

    /// <summary>
    /// This is the extended form of the request, adding a nonce, whether the TSA certificate is
    /// requested, and extensions. The long nonce is sent as-is; its size limits are set on the
    /// remote side.
    /// </summary>
    public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri,
                                                     long nonce, bool certReq, string extensions)
    {
      // The five arguments are positional, and the launcher tells the two overloads apart by
      // argument count. The order must not change.
      return this.invoker.InvokeMethodString("dsignerBp.getSignatureTimeStampRequestBase64",
                                             reqPolicy, digestAlgUri,
                                             nonce, certReq, extensions);
    }

    /// <summary>
    /// Vytváří XADES ZEP-BPT podpis s přidaným časovým razítkem TSA.
    /// </summary>
    public int CreateXAdESZepBpT(string tsResponseB64, string tsCertB64)
    {
      // The typical order is Sign, then GetSignatureTimeStampRequestBase64, then the request goes
      // to a TSA, then its response and certificate are passed here, and finally the getters that
      // include the time stamp are called.
      return this.invoker.InvokeMethodInt("dsignerBp.createXAdESZepBpT",
                                          tsResponseB64, tsCertB64);
    }
    #endregion  Přes FuncCaller volané metody
  }
}
