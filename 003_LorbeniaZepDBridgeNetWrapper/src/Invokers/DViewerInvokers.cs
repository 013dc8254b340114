/*
 * Implements the viewer interface in three ways. The first makes late-bound COM calls to the
 * DViewer.DViewerAX component. The second goes through a DBridge client under a fixed application
 * id, and the third through a DLauncher invoker whose method names carry a "dviewer." prefix. Each
 * variant only packs the arguments into an object array and forwards them. The COM variant needs a
 * successful Initialize before any other call, and the DLauncher variant must not be used after
 * Finalize.
 */
using Lorbenia.Zep.DBridge2Net;
using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using System;
using System.Reflection;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    internal class DViewerComInvoker : IDViewer
    {
        /// <summary>
        /// Set to an empty string at the start of each Initialize attempt and filled only when that
        /// attempt fails.
        /// </summary>
        private string errorMessage = string.Empty;

        /// <summary>
        /// Both stay null until Initialize succeeds, so Show, SetLanguage and GetVersion throw on
        /// the null type if called before it.
        /// </summary>
        private Type typeDViewer;
        private object activator;

        public string GetErrorMessage()
        {
            return errorMessage;
        }

        /// <summary>
        /// Returns 0 on success. The true argument makes an unregistered ProgID throw, and a failed
        /// creation throws too. Every such exception is swallowed and reported as -110 with the
        /// error text set.
        /// </summary>
        public int Initialize()
        {
            try
            {
                errorMessage = string.Empty;

                typeDViewer = Type.GetTypeFromProgID("DViewer.DViewerAX", true);
                activator = Activator.CreateInstance(typeDViewer);

                return 0;
            }
            catch
            {
                errorMessage = "XadesBpSigComInvoker.Initialize: Some component is not available.";
                return -110;
            }
        }

        public void Show(string data)
        {
            object[] parametersArray = new object[] { data };
            // Late-bound call by name on the COM object, with the arguments packed into an object
            // array; this overload sends a one-element array.
            typeDViewer.InvokeMember("Show", BindingFlags.InvokeMethod, null, activator, parametersArray);
        }

        public void Show(string data, bool showCertificate, bool expandTree)
        {
            object[] parametersArray = new object[] { data, showCertificate, expandTree };
            typeDViewer.InvokeMember("Show", BindingFlags.InvokeMethod, null, activator, parametersArray);
        }
        
        public string SetLanguage(string langCode)
        {
            object[] parametersArray = new object[] { langCode };
            // The as cast turns a null or non-string result into null instead of throwing.
            return typeDViewer.InvokeMember("SetLanguage", BindingFlags.InvokeMethod, null, activator, parametersArray) as string;
        }

        public string GetVersion()
        {
            string response = typeDViewer.InvokeMember("GetVersion", BindingFlags.InvokeMethod, null, activator, null) as string;
            // A null result is turned into an empty string, so this method never returns null.
            if (response == null)
                return "";

            return response;
        }
    }

    internal class DViewerDLauncher2Invoker : DLauncher2InvokerBase, IDViewer
    {
        /// <summary>
        /// Handed to the base constructor with the client; every call below goes through the base
        /// InvokeMethod helpers.
        /// </summary>
        private const string APP_ID = "sk.lorbenia.ep.products.dviewer";

        public DViewerDLauncher2Invoker(DBridgeClient invoker)
            : base(invoker, APP_ID)
        {
        }

        public void Show(string data, bool showCertificate, bool expandTree)
        {
            // The remote name is in lower camel case; this overload and the one-argument Show
            // share it and differ only in argument count.
            InvokeMethod("show", new object[] { data, showCertificate, expandTree });
        }

        public void Show(string data)
        {
            InvokeMethod("show", new object[] { data });
        }

        public string SetLanguage(string langCode)
        {
            return InvokeMethod<string>("setLanguage", new object[] { langCode });
        }

        public string GetVersion()
        {
            return InvokeMethod<string>("getVersion");
        }
    }

    internal class DViewerDLauncherInvoker : IDViewer
    {
        private string errorMessage = string.Empty;

        private DLauncherInvokerBase invoker;

        /// <summary>
        /// The invoker is passed in and changed in place, so its Source is overwritten for any
        /// other holder of the same object.
        /// </summary>
        public DViewerDLauncherInvoker(DLauncherInvokerBase invoker)
        {
            this.invoker = invoker;
            this.invoker.Source = typeof(DViewer).FullName;
        }

        /// <summary>
        /// Finalizes the wrapped invoker and drops the reference; any later call on this object
        /// dereferences null and throws, so this must be the last call.
        /// </summary>
        public void Finalize()
        {
            invoker.Finalize();

            invoker = null;
            errorMessage = string.Empty;
        }

        public string GetErrorMessage()
        {
            // Returns the wrapped invoker's error text, not a field of this class.
            return invoker.GetErrorMessage();
        }

        public void Show(string data, bool showCertificate, bool expandTree)
        {
            invoker.InvokeMethodVoid("dviewer.show", new object[] { data, showCertificate, expandTree });
        }

        public void Show(string data)
        {
            invoker.InvokeMethodVoid("dviewer.show", new object[] { data });
        }

        public string SetLanguage(string langCode)
        {
            return invoker.InvokeMethodString("dviewer.setLanguage", new object[] { langCode });
        }

        public string GetVersion()
        {
            // An empty array, not null, is passed for the call with no arguments.
            return invoker.InvokeMethodString("dviewer.getVersion", new object[] { });
        }
    }
}
