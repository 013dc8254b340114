using Lorbenia.Zep.DBridgeNet.Interfaces;
using Lorbenia.Zep.DBridgeNet.Utils;
using System;

namespace Lorbenia.Zep.DBridgeNet.Invokers
{
  /// <summary>
  /// Viewer calls sent through the launcher connection passed to the constructor. Errors are read
  /// back from that connection.
  /// </summary>
  class DViewerDLauncherInvoker : IDViewer
  {
    private string errorMessage = String.Empty;
    private DLauncherInvokerBase invoker;

    public DViewerDLauncherInvoker(DLauncherInvokerBase invoker)
      : base()
    {
      this.invoker = invoker;
      // This changes the passed launcher object itself, so calls through it are tagged with
      // DViewer's type name.
      this.invoker.Source = typeof(DViewer).FullName;
    }

    /// <summary>
    /// Finalizes the wrapped launcher connection too. Afterwards GetErrorMessage throws, because it
    /// reads through the cleared invoker.
    /// </summary>
    public void Finalize()
    {
      invoker.Finalize();
      invoker = null;
      errorMessage = string.Empty;
    }

    #region Interface IDViewer

    /// <summary>
    /// Při volání metody poslední, která skončila chybou
    /// </summary>
    /// <returns>Chybová hláška</returns>
    public string GetErrorMessage() { return invoker.GetErrorMessage(); }
    
    /// <summary>
    /// Zobrazí News Pane s předanými daty k zobrazení
    /// </summary>
    /// <param name="data">Data k zabrazení v News Panu</param>
    /// <param name="showCertificate">Condition ckecking wheter to display certificate or not</param>
    /// <param name="expandTree">Condition ckecking wheter to expand tree or not</param>
    public void Show(string data, bool showCertificate, bool expandTree)
    {
      object[] paramsMethod = new object[] { data, showCertificate, expandTree };
      // Both overloads send the same method name, and the argument count decides the variant.
      invoker.InvokeMethodVoid("dviewer.show", paramsMethod);
    }

    public void Show(string data)
    {
      object[] paramsMethod = new object[] { data };
      invoker.InvokeMethodVoid("dviewer.show", paramsMethod);
    }

    /// <summary>
    /// Nastaví parametr jazyka lokalizace v applete
    /// </summary>
    /// <param name="langCode">ISO kód jazyka ["SK","EN","DE"]</param>
    /// <returns>Lokalizační jazyk který byl skutečně nastaven v applete. Může se lišit od parametru langCode.</returns>
    public String SetLanguage(String langCode) 
    {  
      object[] paramsMethod = new object[] { langCode };
      return invoker.InvokeMethodString("dviewer.setLanguage", paramsMethod);
    }

    /// <summary>
    /// Get version of specific instance of applet
    /// </summary>
    /// <returns>Verzia appletu vo formáte spojenom bodkami</returns>
    public String GetVersion() 
    {
      // An empty array is sent rather than null when there are no arguments.
      return invoker.InvokeMethodString("dviewer.getVersion", new object[0]); 
    }

    #endregion
  }
}
