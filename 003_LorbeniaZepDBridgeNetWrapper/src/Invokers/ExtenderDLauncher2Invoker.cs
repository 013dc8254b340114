/*
 * Forwards the extender's document, data-signature and registration calls to the remote component
 * through DLauncher2InvokerBase, constructed with a DBridgeClient and this component's application
 * id. Each member is one InvokeMethod call: the first argument names the remote method, and the
 * rest pass through in order. Int-returning members come in two styles. Some ask for int directly.
 * The creation, add and verify calls read the reply as object and turn null into 0.
 */
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;
using Lorbenia.Zep.DBridge2Net;
using Lorbenia.Zep.DBridge2Net.Data;



namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    internal class ExtenderDLauncher2Invoker : DLauncher2InvokerBase, IExtenderLib
    {
        /// <summary>
        /// Identifies the remote extender component to the base class for every call made by this
        /// instance.
        /// </summary>
        private const string APP_ID = "sk.lorbenia.ep.products.dsignertools.extender";


        
        public ExtenderDLauncher2Invoker(DBridgeClient invoker) 
            : base(invoker, ExtenderDLauncher2Invoker.APP_ID)
        {
        }

        public string GetDataSignatures()
        {
            return InvokeMethod<string>("getDataSignatures");
        }

        public string GetDocumentUnauthorized()
        {
            return InvokeMethod<string>("getDocumentUnauthorized");
        }

        public string GetRegistration()
        {
            return InvokeMethod<string>("getRegistration");
        }

        public string GetRegistrationBase64()
        {
            return InvokeMethod<string>("getRegistrationBase64");
        }

        public int GetDocumentCount()
        {       
            return InvokeMethod<int>("getDocumentCount");
        }

        /// <summary>
        /// The index is passed unchanged with no local range check. The remote int reply is
        /// returned as is.
        /// </summary>
        public int MoveToDocument(int index)
        {
            return InvokeMethod<int>("moveToDocument", index);
        }

        public int GetDocumentType()
        {
            return InvokeMethod<int>("getDocumentType");
        }

        public void Initialize()
        {
            InvokeMethod("initialize");
        }

        public string OpenFile(string title, string filter, int readBinary, int type)
        {
            return InvokeMethod<string>("openFile", title, filter, readBinary, type);
        }

        public int CreateNewDataSignatures(string inDataEnvelope, string inURI, string inID, string inDescription,
            string dataSignaturesVersion)
        {
            // The version-taking overload goes to createNewDataSignatures2 and the four-argument
            // one to createNewDataSignatures, so remote names follow argument count.
            var res = InvokeMethod<object>("createNewDataSignatures2", inDataEnvelope, inURI, inID, inDescription,
                dataSignaturesVersion);

            // A null reply becomes 0. Any other reply must be a boxed int, or the cast throws
            // InvalidCastException.
            return res != null ? (int)res : 0;
        }

        public int CreateNewDataSignatures(string inDataEnvelope, string inURI, string inID, string inDescription)
        {
            var res = InvokeMethod<object>("createNewDataSignatures", inDataEnvelope, inURI, inID, inDescription);
            
            return res != null ? (int)res : 0;
        }

        public int AddDataEnvelopeToExistingDataSignatures(string inDataSignatures, string inDataEnvelope)
        {
            var res = InvokeMethod<object>("addDataEnvelopeToExistingDataSignatures", inDataSignatures, inDataEnvelope);
            return res != null ? (int)res : 0;
        }

        public int InsertDataSignatures(string inDataSignatures)
        {
            // Unlike the neighbouring calls, this asks InvokeMethod for int directly, so the
            // null-to-0 rule used by the creation calls does not apply here.
            return InvokeMethod<int>("insertDataSignatures", inDataSignatures);
        }

        public string GetDataSignaturesInfo(string inDataSignatures, int type)
        {
            return InvokeMethod<string>("getDataSignaturesInfo", inDataSignatures, type);
        }

        public int VerifyDataSignatures(string inDataSignatures)
        {
            // Uses the same null-to-0 conversion as the creation calls. The reply is not examined
            // any further here.
            var res = InvokeMethod<object>("verifyDataSignatures", inDataSignatures);

            return res != null ? (int)res : 0;
        }

        public int CreateNewDocumentUnauthorized(string inURI, string inID, string inDescription, string objectData, 
            string inObjectID, string inObjectMimeType, string inObjectEncoding, string inObjectIdentifier)
        {
            // All eight strings go across in the order of the C# parameters. Reordering them here
            // would swap fields on the remote side, since the arguments are positional.
            var res = InvokeMethod<object>("createNewDocumentUnauthorized", inURI, inID, inDescription, objectData,
                inObjectID, inObjectMimeType, inObjectEncoding, inObjectIdentifier);

            return res != null ? (int)res : 0;
        }

        public string GetDocumentUnauthorizedInfo(string inDocumentUnauthorized, int type)
        {
            return InvokeMethod<string>("getDocumentUnauthorizedInfo", inDocumentUnauthorized, type);
        }

        public int CreateNewRegistration(string inURI, string inID, string inDescription, string inExternalIdentifier,
            string inBusinessIdentifier)
        {
            var res = InvokeMethod<object>("createNewRegistration", inURI, inID, inDescription, 
                inExternalIdentifier, inBusinessIdentifier);
            
            return res != null ? (int)res : 0;
        }

        public string GetRegistrationInfo(string inRegistration, int type)
        {
            return InvokeMethod<string>("getRegistrationInfo", inRegistration, type);
        }

        public string GetDataEnvelopeInfo(string inDataEnvelope, int type)
        {
            return InvokeMethod<string>("getDataEnvelopeInfo", inDataEnvelope, type);
        }

        public string GetVersion()
        {
            return InvokeMethod<string>("getVersion");
        }
    }
}
