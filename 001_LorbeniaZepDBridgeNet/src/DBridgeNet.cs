/*
 * Wraps several signing component libraries behind facades that pass each call to an invoker. The
 * invoker talks either over the dLauncherInvoker connection inherited from DCommon or over COM.
 * DSigXadesExtender.Deploy runs the base deployment first and only then builds its three facades,
 * each of which picks its invoker once, when it is constructed. Its Finalize closes the
 * launcher-backed invokers and clears all three. XmlDataContainer picks its invoker again on every
 * Initialize or Initialize2 call, based on CurrentPlatform, and returns -201 while isInitialized
 * is false. In both classes getAppUrl maps a platform to the address of the component to start.
 */
using Lorbenia.Zep.DBridgeNet.DSigXades;
using Lorbenia.Zep.DBridgeNet.Interfaces;
namespace Lorbenia.Zep.DBridgeNet{
public class DSigXadesExtender : DCommon{
/// <summary>
/// These three fields stay null until Deploy runs, and the properties below return them as they
/// are.
/// </summary>
private DSigXadesExtender.ExtenderLib extender;
private DSigXadesExtender.MessageContainerLib messageContainer;
private DSigXadesExtender.AsicFactoryLib asicFactory;
public DSigXadesExtender.ExtenderLib Extender {
get {
return extender;
}
}
public DSigXadesExtender.MessageContainerLib MessageContainer {
get {
return messageContainer;
}
}
public DSigXadesExtender.AsicFactoryLib AsicFactory {
get {
return asicFactory;
}
}
/// <summary>
/// The base deployment must run first, because each facade constructor reads dLauncherInvoker at
/// that moment and keeps the invoker it chose. The facades are built whatever the base returns, and
/// that result is passed back unchanged.
/// </summary>
public int Deploy(string[] platforms = null, string dlauncherJnlpUrl = null) {
int result;
result = base.Deploy(platforms, dlauncherJnlpUrl);
extender = new DSigXadesExtender.ExtenderLib(this);
messageContainer = new DSigXadesExtender.MessageContainerLib(this);
asicFactory = new DSigXadesExtender.AsicFactoryLib(this);
return result;
}
/// <summary>
/// Expects Deploy to have run, since it reads through the three properties. Launcher-backed
/// invokers get their own Finalize before their references are dropped, while COM invokers are only
/// released by nulling. The base Finalize runs last.
/// </summary>
public override void Finalize() {
if (Extender.invoker != null && Extender.invoker is Lorbenia.Zep.DBridgeNet.Invokers.ExtenderDLauncherInvoker) {
((Lorbenia.Zep.DBridgeNet.Invokers.ExtenderDLauncherInvoker) Extender.invoker).Finalize();
}
if (MessageContainer.invoker != null && MessageContainer.invoker is Lorbenia.Zep.DBridgeNet.Invokers.MessageContainerDLauncherInvoker) {
((Lorbenia.Zep.DBridgeNet.Invokers.MessageContainerDLauncherInvoker) MessageContainer.invoker).Finalize();
}
if (AsicFactory.invoker != null && AsicFactory.invoker is Lorbenia.Zep.DBridgeNet.Invokers.AsicFactoryDLauncherInvoker) {
((Lorbenia.Zep.DBridgeNet.Invokers.AsicFactoryDLauncherInvoker) AsicFactory.invoker).Finalize();
}
// Once these are null, each facade's GetErrorMessage falls back to this object's errorMessage.
Extender.invoker = null;
MessageContainer.invoker = null;
AsicFactory.invoker = null;
base.Finalize();
}
public string GetErrorMessage() {
return errorMessage;
}
/// <summary>
/// javaWebService and any platform not listed give null. javaApp takes the DSigXadesExtender entry
/// that ConfigReader read from DBridgeNet.config, and dLauncherDotNet gets a fixed launcher-scheme
/// address.
/// </summary>
protected override string getAppUrl(DCommon.Platforms platform) {
switch (platform) {
case DCommon.Platforms.javaWebService:
return null;
case DCommon.Platforms.javaApp:
return Lorbenia.Zep.DBridgeNet.Utils.ConfigReader.JavaApps.DSigXadesExtender;
case DCommon.Platforms.dLauncherDotNet:
return "dlauncher://DSigXadesExtender";
default:
return null;
}
}
/// <summary>
/// A plain forwarding facade: each IExtenderLib call goes to the invoker with its arguments
/// unchanged, and results, including int status codes, come back unmodified.
/// </summary>
public class ExtenderLib : IExtenderLib{
private DSigXadesExtender extToolsClass;
/// <summary>
/// Internal so that the outer class's Finalize can close it and set it to null.
/// </summary>
internal IExtenderLib invoker;
public ExtenderLib(DSigXadesExtender extToolsClass) {
this.extToolsClass = extToolsClass;
// The choice is made once, here, so a dLauncherInvoker that the outer object gets later does not
// change it.
if (extToolsClass.dLauncherInvoker != null) {
invoker = new Lorbenia.Zep.DBridgeNet.Invokers.ExtenderDLauncherInvoker(extToolsClass.dLauncherInvoker);
}
else {
invoker = new Lorbenia.Zep.DBridgeNet.Invokers.ExtenderComInvoker();
}
}
/// <summary>
/// With no invoker, which is the state after the outer Finalize, the outer object's errorMessage is
/// reported instead.
/// </summary>
public string GetErrorMessage() {
if (invoker == null) {
return extToolsClass.errorMessage;
}
else {
return invoker.GetErrorMessage();
}
}
public string GetDataSignatures() {
return invoker.GetDataSignatures();
}
public string GetDocumentUnauthorized() {
return invoker.GetDocumentUnauthorized();
}
public string GetRegistration() {
return invoker.GetRegistration();
}
public string GetRegistrationBase64() {
return invoker.GetRegistrationBase64();
}
public int GetDocumentCount() {
return invoker.GetDocumentCount();
}
public int MoveToDocument(int index) {
return invoker.MoveToDocument(index);
}
public int GetDocumentType() {
return invoker.GetDocumentType();
}
public void Initialize() {
invoker.Initialize();
}
public string OpenFile(string title, string filter, int readBinary, int type) {
return invoker.OpenFile(title, filter, readBinary, type);
}
/// <summary>
/// The two overloads differ only by dataSignaturesVersion; the four-argument form leaves the
/// version to the invoker.
/// </summary>
public int CreateNewDataSignatures(string inDataEnvelope, string inURI, string inID, string inDescription, string dataSignaturesVersion) {
return invoker.CreateNewDataSignatures(inDataEnvelope, inURI, inID, inDescription, dataSignaturesVersion);
}
public int CreateNewDataSignatures(string inDataEnvelope, string inURI, string inID, string inDescription) {
return invoker.CreateNewDataSignatures(inDataEnvelope, inURI, inID, inDescription);
}
public int AddDataEnvelopeToExistingDataSignatures(string inDataSignatures, string inDataEnvelope) {
return invoker.AddDataEnvelopeToExistingDataSignatures(inDataSignatures, inDataEnvelope);
}
public int InsertDataSignatures(string inDataSignatures) {
return invoker.InsertDataSignatures(inDataSignatures);
}
public string GetDataSignaturesInfo(string inDataSignatures, int type) {
return invoker.GetDataSignaturesInfo(inDataSignatures, type);
}
public int VerifyDataSignatures(string inDataSignatures) {
return invoker.VerifyDataSignatures(inDataSignatures);
}
public int CreateNewDocumentUnauthorized(string inURI, string inID, string inDescription, string objectData, string inObjectID, string inObjectMimeType, string inObjectEncoding, string inObjectIdentifier) {
return invoker.CreateNewDocumentUnauthorized(inURI, inID, inDescription, objectData, inObjectID, inObjectMimeType, inObjectEncoding, inObjectIdentifier);
}
public string GetDocumentUnauthorizedInfo(string inDocumentUnauthorized, int type) {
return invoker.GetDocumentUnauthorizedInfo(inDocumentUnauthorized, type);
}
public int CreateNewRegistration(string inURI, string inID, string inDescription, string inExternalIdentifier, string inBusinessIdentifier) {
return invoker.CreateNewRegistration(inURI, inID, inDescription, inExternalIdentifier, inBusinessIdentifier);
}
public string GetRegistrationInfo(string inRegistration, int type) {
return invoker.GetRegistrationInfo(inRegistration, type);
}
public string GetDataEnvelopeInfo(string inDataEnvelope, int type) {
return invoker.GetDataEnvelopeInfo(inDataEnvelope, type);
}
public string GetVersion() {
return invoker.GetVersion();
}
}
/// <summary>
/// Same construction and forwarding pattern as ExtenderLib, over IMessageContainerLib.
/// </summary>
public class MessageContainerLib : IMessageContainerLib{
private DSigXadesExtender extToolsClass;
internal IMessageContainerLib invoker;
public MessageContainerLib(DSigXadesExtender extToolsClass) {
this.extToolsClass = extToolsClass;
if (extToolsClass.dLauncherInvoker != null) {
invoker = new Lorbenia.Zep.DBridgeNet.Invokers.MessageContainerDLauncherInvoker(extToolsClass.dLauncherInvoker);
}
else {
invoker = new Lorbenia.Zep.DBridgeNet.Invokers.MessageContainerComInvoker();
}
}
public string GetErrorMessage() {
if (invoker == null) {
return extToolsClass.errorMessage;
}
else {
return invoker.GetErrorMessage();
}
}
/// <summary>
/// The seven-argument form passes the header fields one by one; the overload below passes a single
/// string, mc, as it is.
/// </summary>
public void Initialize(string messageId, string senderId, string recipientId, string messageType, string messageSubject, string senderBusinessReference, string recipientBusinessReference) {
invoker.Initialize(messageId, senderId, recipientId, messageType, messageSubject, senderBusinessReference, recipientBusinessReference);
}
public void Initialize(string mc) {
invoker.Initialize(mc);
}
public int AddXMLObject(string id, string name, string description, string classAttr, bool isSigned, string mimeType, string objectData) {
return invoker.AddXMLObject(id, name, description, classAttr, isSigned, mimeType, objectData);
}
public int AddBase64Object(string id, string name, string description, string classAttr, bool isSigned, string mimeType, string objectDataBase64) {
return invoker.AddBase64Object(id, name, description, classAttr, isSigned, mimeType, objectDataBase64);
}
public string GetMessageContainer() {
return invoker.GetMessageContainer();
}
public string GetMessageContainerInfo(int type) {
return invoker.GetMessageContainerInfo(type);
}
public int GetObjectCount() {
return invoker.GetObjectCount();
}
public string GetObjectInfo(int i, int type) {
return invoker.GetObjectInfo(i, type);
}
public string GetObjectData(int i) {
return invoker.GetObjectData(i);
}
public bool IsInitialized() {
return invoker.IsInitialized();
}
public string GetVersion() {
return invoker.GetVersion();
}
}
/// <summary>
/// Same construction and forwarding pattern as ExtenderLib, over IAsicFactoryLib.
/// </summary>
public class AsicFactoryLib : IAsicFactoryLib{
private DSigXadesExtender extToolsClass;
internal IAsicFactoryLib invoker;
/// <summary>
/// Values are numbered 0 to 4 in declaration order, so Unknown is 0, which is also the value of an
/// unset AsicType.
/// </summary>
public enum AsicType {
Unknown,
ASiC_S_CMS,
ASiC_E_CMS,
ASiC_S_XAdES,
ASiC_E_XAdES}
;
public AsicFactoryLib(DSigXadesExtender extToolsClass) {
this.extToolsClass = extToolsClass;
if (extToolsClass.dLauncherInvoker != null) {
invoker = new Lorbenia.Zep.DBridgeNet.Invokers.AsicFactoryDLauncherInvoker(extToolsClass.dLauncherInvoker);
}
else {
invoker = new Lorbenia.Zep.DBridgeNet.Invokers.AsicFactoryComInvoker();
}
}
public string GetErrorMessage() {
if (invoker == null) {
return extToolsClass.errorMessage;
}
else {
return invoker.GetErrorMessage();
}
}
public void Initialize(string appIdentification) {
invoker.Initialize(appIdentification);
}
public void Initialize(string appIdentification, string asicB64) {
invoker.Initialize(appIdentification, asicB64);
}
public void Initialize(string appIdentification, string asicB64, string fileName) {
invoker.Initialize(appIdentification, asicB64, fileName);
}
public int CheckContainer() {
return invoker.CheckContainer();
}
/// <summary>
/// The invoker fills joinedAsicB64; the int it returns is the status.
/// </summary>
public int JoinContainers(string asicAB64, string asicBB64, out string joinedAsicB64) {
return invoker.JoinContainers(asicAB64, asicBB64, out joinedAsicB64);
}
/// <summary>
/// Declared without new, so on an AsicFactoryLib reference it hides object.GetType, while a call
/// through an object reference still returns the runtime Type.
/// </summary>
public AsicType GetType() {
return invoker.GetType();
}
public string GetInfo(int type) {
return invoker.GetInfo(type);
}
public bool IsInitialized() {
return invoker.IsInitialized();
}
public string GetVersion() {
return invoker.GetVersion();
}
}
}
}
namespace Lorbenia.Zep.DBridgeNet.DSigXades{
using System;
using System.Runtime.InteropServices.ComTypes;
using Lorbenia.Zep.DBridgeNet.Interfaces;
using Lorbenia.Zep.DBridgeNet;
using System.Security.Cryptography.X509Certificates;
using Lorbenia.Zep.DBridgeNet.DSigXades.Interfaces;

/// <summary>
/// Knižnica DSigXadesBp verzie 1.1.0.3 otvára dátový obalový XML dokument s XML dátami, ktorý vznikol spojením elektronického obsahu a XSLT šablóny.
/// </summary>
public class XmlDataContainer : DCommon, IXmlDataContainer
{
/// <summary>
/// Null until Initialize or Initialize2 creates it. The getters below dereference it directly, so
/// one of those calls must come first.
/// </summary>
private IXmlDataContainer invoker;
/// <summary>
/// Táto hodnota definuje namespace URI pre dátový obalový  XML dokument v štandardnej podobe použitá vo verzii 1.0.
/// </summary>
public static readonly string XDC_NAMESPACE_URI_V1_0 = "http://data.gov.sk/def/container/xmldatacontainer+xml/1.0";
/// <summary>
/// Táto hodnota definuje namespace URI pre dátový obalový  XML dokument v štandardnej podobe použitá vo verzii 1.1.
/// </summary>
public static readonly string XDC_NAMESPACE_URI_V1_1 = "http://data.gov.sk/def/container/xmldatacontainer+xml/1.1";
public XmlDataContainer() {
}
/// <summary>
/// Unlike DSigXadesExtender, this runs the base Finalize before it closes and drops the invoker.
/// </summary>
public override void Finalize() {
base.Finalize();
if (invoker != null && invoker is Lorbenia.Zep.DBridgeNet.Invokers.XmlDataContainerDLauncherInvoker) {
((Lorbenia.Zep.DBridgeNet.Invokers.XmlDataContainerDLauncherInvoker) invoker).Finalize();
}
invoker = null;
}
/// <summary>
/// Same mapping as the extender's getAppUrl, but with the DSigXadesBp config entry and launcher
/// address.
/// </summary>
protected override string getAppUrl(DCommon.Platforms platform) {
switch (platform) {
case DCommon.Platforms.javaWebService:
return null;
case DCommon.Platforms.javaApp:
return Lorbenia.Zep.DBridgeNet.Utils.ConfigReader.JavaApps.DSigXadesBp;
case DCommon.Platforms.dLauncherDotNet:
return "dlauncher://DSigXadesBp";
default:
return null;
}
}
/// <summary>
/// Before deployment, or before any invoker exists, this returns the object's own errorMessage,
/// which is also where the -201 message from Initialize lands.
/// </summary>
public string GetErrorMessage() {
if (!isInitialized || invoker == null) {
return errorMessage;
}
return invoker.GetErrorMessage();
}
/// <summary>
/// Each call builds a new invoker and replaces any earlier one. comDotNet uses COM. Every other
/// platform needs a connected launcher invoker and throws a plain Exception, not a status code,
/// when there is none.
/// </summary>
public int Initialize(string xdcDoc) {
if (!isInitialized) {
errorMessage = "Pred volanim metod je nutne zavolat metodu Deploy.";
return -201;
}
if (CurrentPlatform == Platforms.comDotNet) {
invoker = new Lorbenia.Zep.DBridgeNet.Invokers.XmlDataContainerComInvoker();
}
else {
if (dLauncherInvoker == null || !dLauncherInvoker.IsInitialized) {
throw new Exception("Komunikácia pomocou aplikácie DLauncher nebola správne inicializovaná.");
}
invoker = new Lorbenia.Zep.DBridgeNet.Invokers.XmlDataContainerDLauncherInvoker(dLauncherInvoker);
}
// The status comes straight from the invoker.
return invoker.Initialize(xdcDoc);
}
/// <summary>
/// Same steps as Initialize, except the document arrives as Base64 and goes to the invoker's
/// Initialize2.
/// </summary>
public int Initialize2(string xdcDocB64) {
if (!isInitialized) {
errorMessage = "Pred volanim metod je nutne zavolat metodu Deploy.";
return -201;
}
if (CurrentPlatform == Platforms.comDotNet) {
invoker = new Lorbenia.Zep.DBridgeNet.Invokers.XmlDataContainerComInvoker();
}
else {
if (dLauncherInvoker == null || !dLauncherInvoker.IsInitialized) {
throw new Exception("Komunikácia pomocou aplikácie DLauncher nebola správne inicializovaná.");
}
invoker = new Lorbenia.Zep.DBridgeNet.Invokers.XmlDataContainerDLauncherInvoker(dLauncherInvoker);
}
return invoker.Initialize2(xdcDocB64);
}
public string GetXdcXMLData() {
return invoker.GetXdcXMLData();
}
public string GetXdcUsedXSD() {
return invoker.GetXdcUsedXSD();
}
public string GetXdcUsedXSLT() {
return invoker.GetXdcUsedXSLT();
}
public string GetXdcIdentifier() {
return invoker.GetXdcIdentifier();
}
public string GetXdcVersion() {
return invoker.GetXdcVersion();
}
public string GetXsdReferenceURI() {
return invoker.GetXsdReferenceURI();
}
public string GetXsdReferenceTransformAlg() {
return invoker.GetXsdReferenceTransformAlg();
}
public string GetXsdReferenceDigestMethod() {
return invoker.GetXsdReferenceDigestMethod();
}
public string GetXsdReferenceDigestValue() {
return invoker.GetXsdReferenceDigestValue();
}
public string GetXslReferenceURI() {
return invoker.GetXslReferenceURI();
}
public string GetXslReferenceTransformAlg() {
return invoker.GetXslReferenceTransformAlg();
}
public string GetXslReferenceDigestMethod() {
return invoker.GetXslReferenceDigestMethod();
}
public string GetXslReferenceDigestValue() {
return invoker.GetXslReferenceDigestValue();
}
public string GetXslMediaDestinationTypeDescription() {
return invoker.GetXslMediaDestinationTypeDescription();
}
public string GetXslXSLTLanguage() {
return invoker.GetXslXSLTLanguage();
}
public string GetXslTargetEnvironment() {
return invoker.GetXslTargetEnvironment();
}
public bool GetXdcIncludeRefs() {
return invoker.GetXdcIncludeRefs();
}
public string GetXdcNamespaceURI() {
return invoker.GetXdcNamespaceURI();
}
}
}
