/*
 * Wraps a COM component registered under the ProgID "DSig.Extender" and calls it only through
 * late-bound reflection: InvokeMember with method or property names given as strings. Initialize
 * resolves the type, creates one instance and calls that instance's own Initialize. Almost every
 * other member reuses typeExt and activator, so Initialize has to succeed before them. Most
 * int-returning calls treat a nonzero result as failure, and most string-returning calls treat a
 * null or blank result as failure. In both cases the component's ErrorMessage property is copied
 * into the local errorMessage, which GetErrorMessage then returns. GetVersion is the exception: it
 * works on a separate instance of its own.
 */
using System;
using System.Reflection;
using Lorbenia.Zep.DBridgeNet.Interfaces;

namespace Lorbenia.Zep.DBridgeNet.Invokers
{
  class ExtenderComInvoker : IExtenderLib
  {
    /// <summary>
    /// Holds the text of the most recent failure seen on this side. Initialize clears it first, and
    /// failing calls overwrite it, so it is never cleared between later calls.
    /// </summary>
    private string errorMessage = String.Empty;
    /// <summary>
    /// typeExt and activator are assigned only in Initialize and stay null until it gets that far.
    /// Every reflection call below, except GetVersion, goes through them.
    /// </summary>
    private Type typeExt;
    private object activator;

    #region Definition of IExtenderLib interface
    /// <summary>
    /// Returns the cached copy without touching COM, so it still works when the component could not
    /// be created.
    /// </summary>
    public String GetErrorMessage() { return errorMessage; }

    /// <summary>
    /// Returns void, so a failure shows only as a non-empty GetErrorMessage afterwards. The
    /// component's Initialize runs after the instance exists, so if only that call throws, typeExt
    /// and activator stay assigned.
    /// </summary>
    public void Initialize()
    {
      try
      {
        errorMessage = String.Empty;
        // Passing true makes GetTypeFromProgID throw when the ProgID is not registered, which
        // sends control to the catch block below.
        typeExt = System.Type.GetTypeFromProgID("DSig.Extender", true);
        activator = System.Activator.CreateInstance(typeExt);

        typeExt.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, activator, null);
      }
      catch (Exception)
      {
        // The exception itself is discarded, so an unregistered ProgID, a failed creation and a
        // throwing component Initialize all leave this same text.
        errorMessage = "ExtenderComInvoker.Initialize: Extender is not available.";
      }
    }

    /// <summary>
    /// Unlike GetErrorMessage, this reads the component's live ErrorMessage property on every call,
    /// and the methods below use it to refresh the cached text after a failure.
    /// </summary>
    public string getErrorMessage()
    {
      return typeExt.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, activator, null).ToString();
    }

    /// <summary>
    /// These four getters return component properties as text, using ToString on the returned
    /// object, and they never update errorMessage.
    /// </summary>
    public string GetDataSignatures() { return typeExt.InvokeMember("DataSignatures", BindingFlags.GetProperty, null, activator, null).ToString(); }
    public string GetDocumentUnauthorized() { return typeExt.InvokeMember("DocumentUnauthorized", BindingFlags.GetProperty, null, activator, null).ToString(); }
    public string GetRegistration() { return typeExt.InvokeMember("Registration", BindingFlags.GetProperty, null, activator, null).ToString(); }
    public string GetRegistrationBase64() { return typeExt.InvokeMember("RegistrationBase64", BindingFlags.GetProperty, null, activator, null).ToString(); }

    public int CreateNewDataSignatures(
      string inDataEnvelope,
      string inURI,
      string inID,
      string inDescription
      )
    {
      object[] paramsMethod = new object[]{inDataEnvelope, inURI, inID, inDescription};
      // The late-bound result comes back as object and is unboxed with an int cast, so the
      // component method must return an integer. A return of 0 leaves the previous errorMessage in
      // place.
      int retVal = (int)typeExt.InvokeMember("CreateNewDataSignatures", BindingFlags.InvokeMethod, null, activator, paramsMethod);
      if (retVal != 0) errorMessage = getErrorMessage();
      return retVal;
    }

    /// <summary>
    /// Same component method as the four-argument overload. Reflection binds by name and argument
    /// count, here with dataSignaturesVersion as the fifth value.
    /// </summary>
    public int CreateNewDataSignatures(
      string inDataEnvelope,
      string inURI,
      string inID,
      string inDescription,
      string dataSignaturesVersion
      )
    {
      object[] paramsMethod = new object[]{inDataEnvelope, inURI, inID, inDescription, dataSignaturesVersion};
      int retVal = (int)typeExt.InvokeMember("CreateNewDataSignatures", BindingFlags.InvokeMethod, null, activator, paramsMethod);
      if (retVal != 0) errorMessage = getErrorMessage();
      return retVal;
    }
    
    public int AddDataEnvelopeToExistingDataSignatures(
      string inDataSignatures,
      string inDataEnvelope
      )
    {
      object[] paramsMethod = new object[]{inDataSignatures, inDataEnvelope};
      int retVal = (int)typeExt.InvokeMember("AddDataEnvelopeToExistingDataSignatures", BindingFlags.InvokeMethod, null, activator, paramsMethod);
      if (retVal != 0) errorMessage = getErrorMessage();
      return retVal;
    }

    public string GetDataSignaturesInfo(
      string inDataSignatures,
      int type
      )
    {
      object[] paramsMethod = new object[]{inDataSignatures, type};
      // The "as String" cast turns a non-string result into null. Null, "" and whitespace such as
      // "  " all refresh errorMessage, yet that value is still returned to the caller unchanged.
      string retVal = typeExt.InvokeMember("GetDataSignaturesInfo", BindingFlags.InvokeMethod, null, activator, paramsMethod) as String;
      if (String.IsNullOrWhiteSpace(retVal))
        errorMessage = getErrorMessage();

      return retVal;
    }

    public int VerifyDataSignatures(
      string inDataSignatures
      )
    {
      object[] paramsMethod = new object[]{inDataSignatures};
      int retVal = (int)typeExt.InvokeMember("VerifyDataSignatures", BindingFlags.InvokeMethod, null, activator, paramsMethod);
      if (retVal != 0) errorMessage = getErrorMessage();
      return retVal;
    }

    #region Getting information about document from dataEnvelope
    /// <summary>
    /// Zistenie počtu odkazov na dokumenty
    /// </summary>
    /// <returns>Počet odkazov na dokumenty, alebo 0 ak nastane chyba</returns>
    public int GetDocumentCount()
    {
      // No error check here: the count is passed through as returned, and errorMessage is not
      // updated.
      return (int)typeExt.InvokeMember("GetDocumentCount", BindingFlags.InvokeMethod, null, activator, null);
    }

    /// <summary>
    /// Inicializácia DataSignatures odkazom na konkrétny dokument
    /// </summary>
    /// <param name="index">Index odkazu, na ktorý bude DataSignatures inicializovaný. Indexovanie začína od 0</param>
    /// <returns>0 v prípade že je všetko v poriadku, hodnota rôzna od 0 znamená chybu</returns>
    public int MoveToDocument(int index)
    {
      object[] paramsMethod = new object[]{index};
      // The index is forwarded as is, so index 0 selects the first document reference, and any
      // range check is left to the component.
      int retVal = (int)typeExt.InvokeMember("MoveToDocument", BindingFlags.InvokeMethod, null, activator, paramsMethod);
      if (retVal != 0) errorMessage = getErrorMessage();
      return retVal;
    }
    
    /// <summary>
    /// Zistenie typu dokumentu, na ktorý odkazuje aktuálne inicializovaný DataSignatures odkaz
    /// </summary>
    /// <returns>-1 v prípade chyby, inak 0 pre dokument typu DocumentUnauthorized alebo 1 ak sa jedná o dokument typu Registration</returns>
    public int GetDocumentType()
    {
      // Unlike the other int calls, only negative results count as failure here, because 0 and 1
      // are valid document types.
      int retVal = (int)typeExt.InvokeMember("GetDocumentType", BindingFlags.InvokeMethod, null, activator, null);
      // A negative value (-1, -99) is an error and refreshes errorMessage.
      if (retVal < 0) errorMessage = getErrorMessage();
      return retVal;
    }
    #endregion

    #region Creating documents
    /// <summary>
    /// Create new document unauthorized
    /// </summary>
    /// <param name="inURI">URI sekcie DocumentUnauthorized (určuje verziu)</param>
    /// <param name="inID">Unikátny identifikátor</param>
    /// <param name="inDescription">Popis dokumentu</param>
    /// <param name="objectData">Data dokumentu</param>
    /// <param name="inObjectID">Unikátny identifikátor dokumentu</param>
    /// <param name="inObjectMimeType">MIME Typ dokumentu v base64</param>
    /// <param name="inObjectEncoding">Kódovanie dokumentu v base64</param>
    /// <param name="inObjectIdentifier">Ľubovoľný identifikátor</param>
    public int CreateNewDocumentUnauthorized(
      string inURI,
      string inID,
      string inDescription,
      string objectData,
      string inObjectID,
      string inObjectMimeType,
      string inObjectEncoding,
      string inObjectIdentifier
      )
    {
      // Arguments are positional in the COM call, so this array order must match the component's
      // parameter order exactly.
      object[] paramsMethod = new object[]{
        inURI, inID,  inDescription, objectData, inObjectID,
        inObjectMimeType, inObjectEncoding, inObjectIdentifier
      };

      int retVal = (int)typeExt.InvokeMember("CreateNewDocumentUnauthorized", BindingFlags.InvokeMethod, null, activator, paramsMethod);
      if (retVal != 0) errorMessage = getErrorMessage();
      return retVal;
    }

    /// <summary>
    /// Create new document registration
    /// </summary>
    /// <param name="inURI">URI sekcie Registration (určuje verziu)</param>
    /// <param name="inID">Unikátny identifikátor</param>
    /// <param name="inDescription">Popis dokumentu</param>
    /// <param name="inExternalIdentifier">Interný identifikátor originátora</param>
    /// <param name="inBusinessIdentifier">identifikátor spisu</param>
    public int CreateNewRegistration(
      string inURI,
      string inID,
      string inDescription,
      string inExternalIdentifier,
      string inBusinessIdentifier
      )
    {
      // Again the five values must appear in the component's parameter order, because binding is
      // by position and not by name.
      object[] paramsMethod = new object[]{
        inURI, inID,  inDescription, inExternalIdentifier, inBusinessIdentifier
      };

      int retVal = (int)typeExt.InvokeMember("CreateNewRegistration", BindingFlags.InvokeMethod, null, activator, paramsMethod);
      if (retVal != 0) errorMessage = getErrorMessage();
      return retVal;
    }
    #endregion

    #region Getting information from docments
    public string GetDocumentUnauthorizedInfo(
      string inDocumentUnauthorized,
      int type
      )
    {
      object[] paramsMethod = new object[]{inDocumentUnauthorized, type};
      string retVal = typeExt.InvokeMember("GetDocumentUnauthorizedInfo", BindingFlags.InvokeMethod, null, activator, paramsMethod) as String;
      if (String.IsNullOrWhiteSpace(retVal))
        errorMessage = getErrorMessage();

      return retVal;
    }
    public string GetRegistrationInfo(
      string inRegistration,
      int type
      ) 
    {
      object[] paramsMethod = new object[]{inRegistration, type};
      string retVal = typeExt.InvokeMember("GetRegistrationInfo", BindingFlags.InvokeMethod, null, activator, paramsMethod) as String;
      if (String.IsNullOrWhiteSpace(retVal))
        errorMessage = getErrorMessage();

      return retVal;
    }
    #endregion

    public string OpenFile(string title, string filter, int readBinary, int type)
    {
      // readBinary is sent as an int rather than a bool. A blank return, such as an empty
      // selection, is treated like the other string failures.
      object[] paramsMethod = new object[]{ title, filter, readBinary, type };
      string retVal = typeExt.InvokeMember("OpenFile", BindingFlags.InvokeMethod, null, activator, paramsMethod) as String;
      if (String.IsNullOrWhiteSpace(retVal))
        errorMessage = getErrorMessage();

      return retVal;
    }

    public int InsertDataSignatures(string inDataSignatures)
    {
      object[] paramsMethod = new object[]{ inDataSignatures };
      int retVal = (int)typeExt.InvokeMember("InsertDataSignatures", BindingFlags.InvokeMethod, null, activator, paramsMethod);
      if (retVal != 0) errorMessage = getErrorMessage();
      return retVal;
    }

    public string GetDataEnvelopeInfo(string inDataEnvelope, int type)
    {
      object[] paramsMethod = new object[]{ inDataEnvelope, type };
      string retVal = typeExt.InvokeMember("GetDataEnvelopeInfo", BindingFlags.InvokeMethod, null, activator, paramsMethod) as String;
      if (String.IsNullOrWhiteSpace(retVal))
        errorMessage = getErrorMessage();

      return retVal;
    }

    public string GetVersion()
    {
      // Resolves the ProgID again and creates a fresh instance through a local activator that
      // hides the field, so this call does not depend on Initialize. An unregistered ProgID throws
      // out of this method instead of being caught.
      Type DSigExtenderType = System.Type.GetTypeFromProgID("DSig.Extender", true);
      object activator = System.Activator.CreateInstance(DSigExtenderType);
      string version = DSigExtenderType.InvokeMember("GetVersion", BindingFlags.InvokeMethod, null, activator, null) as String;
      // A blank version is filled in from the ErrorMessage property of this temporary instance,
      // not the shared one.
      if (String.IsNullOrWhiteSpace(version))
        errorMessage = DSigExtenderType.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, activator, null).ToString();
       
      return version;
    }

    #endregion
  }
}
