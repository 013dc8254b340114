/*
 * Forwards the message-container calls to the remote component through DLauncher2InvokerBase,
 * bound to a DBridgeClient and the public APP_ID. Each member is a single InvokeMethod call that
 * names the remote method in lower camel case and passes the arguments through in order.
 */
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;
using Lorbenia.Zep.DBridge2Net;
using Lorbenia.Zep.DBridge2Net.Data;



namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    internal class MessageContainerDLauncher2Invoker : DLauncher2InvokerBase, IMessageContainerLib
    {
        public const string APP_ID = "sk.lorbenia.ep.products.dsignertools.mc";

        
        public MessageContainerDLauncher2Invoker(DBridgeClient invoker) 
            : base(invoker, MessageContainerDLauncher2Invoker.APP_ID)
        {
        }

        /// <summary>
        /// Building from header values uses initialize, and loading an existing container uses
        /// initialize2. The seven values are positional and must keep this order.
        /// </summary>
        public void Initialize(string messageId, string senderId, string recipientId, string messageType,
            string messageSubject, string senderBusinessReference, string recipientBusinessReference)
        {
            InvokeMethod("initialize", messageId, senderId, recipientId, messageType, messageSubject,
                senderBusinessReference, recipientBusinessReference);
        }

        public void Initialize(string mc)
        {
            InvokeMethod("initialize2", mc);
        }

        public int AddXMLObject(string id, string name, string description, string classAttr, bool isSigned, string mimeType,
           string objectData)
        {
            // isSigned goes across as a bool, whereas the COM invoker converts it to 1 or 0. The
            // reply is read as object so that null becomes 0; any other reply must be a boxed int
            // for the cast to succeed.
            var res = InvokeMethod<object>("addXMLObject", id, name, description, classAttr, isSigned, mimeType, objectData);

            return res != null ? (int)res : 0;
        }

        public int AddBase64Object(string id, string name, string description, string classAttr, bool isSigned,
            string mimeType, string objectDataBase64)
        {
            var res = InvokeMethod<object>("addBase64Object", id, name, description, classAttr, isSigned, mimeType, objectDataBase64);

            return res != null ? (int)res : 0;
        }

        public string GetMessageContainer()
        {
            return InvokeMethod<string>("getMessageContainer");
        }

        public string GetMessageContainerInfo(int type)
        {
            return InvokeMethod<string>("getMessageContainerInfo", type);
        }

        public int GetObjectCount()
        {
            // Asks for int directly, so the null-to-0 rule of the two add calls does not apply
            // here.
            return InvokeMethod<int>("getObjectCount");
        }

        public string GetObjectInfo(int i, int type)
        {
            return InvokeMethod<string>("getObjectInfo", i, type);
        }

        public string GetObjectData(int i)
        {
            return InvokeMethod<string>("getObjectData", i);
        }

        public bool IsInitialized()
        {
            return InvokeMethod<bool>("isInitialized");
        }

        public string GetVersion()
        {
            return InvokeMethod<string>("getVersion");
        }
    }
}
