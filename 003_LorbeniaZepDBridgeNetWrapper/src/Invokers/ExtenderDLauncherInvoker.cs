/*
 * Exposes the extender's document, data-signature and registration operations over a shared
 * DLauncherInvokerBase. Each remote method is named with an "extender.ext." prefix and sent
 * through InvokeMethodVoid, InvokeMethodInt or InvokeMethodString according to its return type.
 * The constructor sets Source on the passed-in invoker to the extender type's full name, and the
 * change is visible to anything else holding that object. Error text is read from the invoker
 * through GetErrorMessage. Finalize must come last: it finalizes the invoker and clears the
 * reference, after which any other member would dereference null.
 */
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender;
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender.AsicFactoryLib;
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender.MessageContainerLib;
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender.ExtenderLib;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;



namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    internal class ExtenderDLauncherInvoker : IExtenderLib
    {
        private DLauncherInvokerBase invoker;
        string errorMessage = string.Empty;
        
        
        public ExtenderDLauncherInvoker(DLauncherInvokerBase invoker)
        {
            this.invoker = invoker;
            this.invoker.Source = typeof(DSigXadesExtender).FullName;
        }

        /// <summary>
        /// Calls the invoker's own Finalize, drops the reference and clears errorMessage. A second
        /// Finalize on this object then fails on the null field.
        /// </summary>
        public void Finalize()
        {
            this.invoker.Finalize();
            this.invoker = null;
            errorMessage = string.Empty;
        }

        public string GetErrorMessage()
        {
            return invoker.GetErrorMessage();
        }


        public string GetDataSignatures()
        {
            return invoker.InvokeMethodString("extender.ext.getDataSignatures");
        }

        public string GetDocumentUnauthorized()
        {
            return invoker.InvokeMethodString("extender.ext.getDocumentUnauthorized");
        }

        public string GetRegistration()
        {
            return invoker.InvokeMethodString("extender.ext.getRegistration");
        }

        public string GetRegistrationBase64()
        {
            return invoker.InvokeMethodString("extender.ext.getRegistrationBase64");
        }

        public int GetDocumentCount()
        {
            return invoker.InvokeMethodInt("extender.ext.getDocumentCount");
        }

        /// <summary>
        /// The index goes across unchanged, with no range check against GetDocumentCount before the
        /// call.
        /// </summary>
        public int MoveToDocument(int index)
        {
            return invoker.InvokeMethodInt("extender.ext.moveToDocument", index);
        }

        public int GetDocumentType()
        {
            return invoker.InvokeMethodInt("extender.ext.getDocumentType");
        }


        public void Initialize()
        {
            this.invoker.InvokeMethodVoid("extender.ext.initialize");
        }

        /// <summary>
        /// readBinary is an int flag, not a bool, and is passed as given together with type.
        /// </summary>
        public string OpenFile(string title, string filter, int readBinary, int type)
        {
            return invoker.InvokeMethodString("extender.ext.openFile", title, filter, readBinary, type);
        }

        public int CreateNewDataSignatures(string inDataEnvelope, string inURI, string inID, string inDescription,
            string dataSignaturesVersion)
        {
            // The version-taking overload goes to createNewDataSignatures2, while the
            // four-argument one keeps the plain name.
            return invoker.InvokeMethodInt("extender.ext.createNewDataSignatures2", inDataEnvelope, inURI, inID,
                inDescription, dataSignaturesVersion);
        }

        public int CreateNewDataSignatures(string inDataEnvelope, string inURI, string inID, string inDescription)
        {
            return  invoker.InvokeMethodInt("extender.ext.createNewDataSignatures", inDataEnvelope, inURI, inID, inDescription);
        }

        public int AddDataEnvelopeToExistingDataSignatures(string inDataSignatures, string inDataEnvelope)
        {
            return invoker.InvokeMethodInt("extender.ext.addDataEnvelopeToExistingDataSignatures", inDataSignatures, inDataEnvelope);
        }

        public int InsertDataSignatures(string inDataSignatures)
        {
            // Unlike the DLauncher2 variant, every int-returning call here goes straight through
            // InvokeMethodInt with no local null handling.
            return invoker.InvokeMethodInt("extender.ext.insertDataSignatures", inDataSignatures);
        }

        public string GetDataSignaturesInfo(string inDataSignatures, int type)
        {
            return invoker.InvokeMethodString("extender.ext.getDataSignaturesInfo", inDataSignatures, type);
        }

        public int VerifyDataSignatures(string inDataSignatures)
        {
            return invoker.InvokeMethodInt("extender.ext.verifyDataSignatures", inDataSignatures);
        }

        public int CreateNewDocumentUnauthorized(string inURI, string inID, string inDescription, string objectData,
            string inObjectID, string inObjectMimeType, string inObjectEncoding, string inObjectIdentifier)
        {
            // The eight arguments are positional, so their order must match the remote method's
            // parameter list.
            return invoker.InvokeMethodInt("extender.ext.createNewDocumentUnauthorized", inURI, inID, inDescription,
                objectData, inObjectID, inObjectMimeType, inObjectEncoding, inObjectIdentifier);
        }

        public string GetDocumentUnauthorizedInfo(string inDocumentUnauthorized, int type)
        {
            return invoker.InvokeMethodString("extender.ext.getDocumentUnauthorizedInfo", inDocumentUnauthorized, type);
        }

        public int CreateNewRegistration(string inURI, string inID, string inDescription, string inExternalIdentifier,
            string inBusinessIdentifier)
        {
            return invoker.InvokeMethodInt("extender.ext.createNewRegistration", inURI, inID, inDescription,
                inExternalIdentifier, inBusinessIdentifier);
        }

        public string GetRegistrationInfo(string inRegistration, int type)
        {
            return invoker.InvokeMethodString("extender.ext.getRegistrationInfo", inRegistration, type);
        }

        public string GetDataEnvelopeInfo(string inDataEnvelope, int type)
        {
            return invoker.InvokeMethodString("extender.ext.getDataEnvelopeInfo", inDataEnvelope, type);
        }

        public string GetVersion()
        {
            // Needs only the invoker. Unlike the COM invokers, no separate instance is created to
            // read the version.
            return invoker.InvokeMethodString("extender.ext.getVersion");
        }
    }
}
