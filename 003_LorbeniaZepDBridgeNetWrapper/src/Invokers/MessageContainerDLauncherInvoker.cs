/*
 * Exposes the message-container operations over a shared DLauncherInvokerBase. Each call goes
 * under an "extender.mc." method name through InvokeMethodVoid, InvokeMethodInt,
 * InvokeMethodString or InvokeMethodBool, according to the return type. The constructor sets
 * Source on the passed-in invoker to the extender type's full name, a change visible to any other
 * holder of that object. Error text comes from the invoker, not from the local errorMessage field.
 * Finalize must be the last call, since it finalizes the invoker and nulls the reference.
 */
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender;
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender.AsicFactoryLib;
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender.MessageContainerLib;
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender.ExtenderLib;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;



namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{    
    internal class MessageContainerDLauncherInvoker : IMessageContainerLib
    {
        private DLauncherInvokerBase invoker;
        string errorMessage = string.Empty;


        public MessageContainerDLauncherInvoker(DLauncherInvokerBase invoker)
        {
            this.invoker = invoker;
            this.invoker.Source = typeof(DSigXadesExtender).FullName;
        }

        /// <summary>
        /// Once the reference is cleared, any later member call, including GetErrorMessage, throws
        /// a null reference.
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

        public void Initialize(string messageId, string senderId, string recipientId, string messageType,
            string messageSubject, string senderBusinessReference, string recipientBusinessReference)
        {
            // Header values are positional and must keep this order. Building from them uses
            // initialize, while loading an existing container uses initialize2.
            this.invoker.InvokeMethodVoid("extender.mc.initialize", messageId, senderId, recipientId, messageType,
                messageSubject, senderBusinessReference, recipientBusinessReference);
        }

        public void Initialize(string mc)
        {
            this.invoker.InvokeMethodVoid("extender.mc.initialize2", mc);
        }

        public int AddXMLObject(string id, string name, string description, string classAttr, bool isSigned, string mimeType,
            string objectData)
        {
            // isSigned is passed as a bool, not converted to 1 or 0 as on the COM path. The int
            // reply is returned without local checking.
            return invoker.InvokeMethodInt("extender.mc.addXMLObject", id, name, description, classAttr, isSigned,
                mimeType, objectData);
        }

        public int AddBase64Object(string id, string name, string description, string classAttr, bool isSigned,
            string mimeType, string objectDataBase64)
        {
            return invoker.InvokeMethodInt("extender.mc.addBase64Object", id, name, description, classAttr, isSigned,
                mimeType, objectDataBase64);
        }

        public string GetMessageContainer()
        {
            return invoker.InvokeMethodString("extender.mc.getMessageContainer");
        }

        public string GetMessageContainerInfo(int type)
        {
            return invoker.InvokeMethodString("extender.mc.getMessageContainerInfo", type);
        }

        public int GetObjectCount()
        {
            return invoker.InvokeMethodInt("extender.mc.getObjectCount");
        }

        public string GetObjectInfo(int i, int type)
        {
            return invoker.InvokeMethodString("extender.mc.getObjectInfo", i, type);
        }

        public string GetObjectData(int i)
        {
            return invoker.InvokeMethodString("extender.mc.getObjectData", i);
        }

        public bool IsInitialized()
        {
            return invoker.InvokeMethodBool("extender.mc.isInitialized");
        }

        public string GetVersion()
        {
            return invoker.InvokeMethodString("extender.mc.getVersion");
        }
    }
}
