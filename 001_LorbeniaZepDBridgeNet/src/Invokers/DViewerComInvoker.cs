using System;
using System.Reflection;
using Lorbenia.Zep.DBridgeNet.Interfaces;

namespace Lorbenia.Zep.DBridgeNet.Invokers
{
  /// <summary>
  /// Late-bound wrapper over the DViewer.DViewerAX COM component. Every member except
  /// GetErrorMessage needs Initialize to have returned 0, otherwise typeDViewer is null.
  /// </summary>
  class DViewerComInvoker : IDViewer
  {
    private string errorMessage = String.Empty;
    private Type typeDViewer;
    private object activator;

    #region Definition of IDViewer interface
    public String GetErrorMessage() { return errorMessage; }

    /// <summary>
    /// Initializes the DViewer object and checks for presence of required softcomponents.
    /// </summary>
    /// <returns>0 at success, error code if fails.</returns>
    public int Initialize()
    {
      try
      {
        errorMessage = String.Empty;
        // throwOnError makes an unregistered ProgID throw, so it ends up in the catch below.
        typeDViewer = System.Type.GetTypeFromProgID("DViewer.DViewerAX", true);
        activator = System.Activator.CreateInstance(typeDViewer);
        return 0;
      }
      catch (Exception)
      {
        errorMessage = "XadesBpSigComInvoker.Initialize: Some component is not available.";
        // Any failure to locate or create the component returns -110.
        return -110;
      }
    }

    /// <summary>
    /// Shows the dialog for viewing the VisualisationData in the XDC in base64 encoding containing transformed XAdES-BP XML document.
    /// </summary>
    /// <param name="data">VisualisationData in the XDC in base64 encoding</param>
    public void Show(string data)
    {
      object[] paramsMethod = new object[] { data };
      typeDViewer.InvokeMember("Show", BindingFlags.InvokeMethod, null, activator, paramsMethod);
    }

    /// <summary>
    /// Shows the dialog for viewing the VisualisationData in the XDC in base64 encoding containing transformed XAdES-BP XML document.
    /// </summary>
    /// <param name="data">VisualisationData in the XDC in base64 encoding</param>
    /// <param name="showCertificate">Determines whether the view should containt tab with certificate and signature</param>
    /// <param name="expandTree">Determines whether the tree with certificate and signature should be expanded</param>
    public void Show(string data, bool showCertificate, bool expandTree)
    {
      object[] paramsMethod = new object[] { data, showCertificate, expandTree };
      // Same COM method name as the one-argument overload. The component picks the variant by
      // argument count.
      typeDViewer.InvokeMember("Show", BindingFlags.InvokeMethod, null, activator, paramsMethod);
    }

    /// <summary>
    /// Set language for selecting an appropriate GUI.
    /// </summary>
    /// <param name="langCode">Language code. e.g.: SK, EN, DE</param>
    /// <returns>Změněný jazyk.</returns>
    public String SetLanguage(String langCode) 
    {  
      object[] paramsMethod = new object[] { langCode };
      object lang = typeDViewer.InvokeMember("SetLanguage", BindingFlags.InvokeMethod, null, activator, paramsMethod);
      
      // A non-string result from COM comes back as null.
      return lang as String;
    }

    /// <summary>
    /// Get version of specific instance of DViewer component
    /// </summary>
    /// <returns>Version string</returns>
    public String GetVersion() 
    {
      string version = typeDViewer.InvokeMember("GetVersion", BindingFlags.InvokeMethod, null, activator, null) as String;
                  
      // A missing or non-string version is normalized to an empty string, never null.
      if(version == null) return "";
      else return version;
      
    }

    #endregion
  }
}
