/*
 * Drives the message-container component through COM late binding, invoking each method or
 * property by name with reflection on an instance created from its ProgID. An Initialize overload
 * must run first to set the type and instance fields. The other members (all but GetVersion) use
 * those fields without checking them. Initialize does not throw: failures end up in errorMessage
 * with a tagged prefix. The other calls copy the component's ErrorMessage there whenever their
 * result looks like a failure, and GetErrorMessage returns it.
 */
using System;
using System.Reflection;
using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;




namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    internal class MessageContainerComInvoker : IMessageContainerLib
    {
        /// <summary>
        /// Only Initialize clears this. The other calls write it only on failure, so a success
        /// leaves an older message in place.
        /// </summary>
        string errorMessage = string.Empty;

        /// <summary>
        /// Null until an Initialize gets past lookup and creation. Calls made before that throw a
        /// null reference.
        /// </summary>
        Type typeMc;
        object activator;



        public string GetErrorMessage()
        {
            return errorMessage;
        }
        
        /// <summary>
        /// Loads an existing container passed as mc. Each call replaces any earlier instance and
        /// resets errorMessage first.
        /// </summary>
        public void Initialize(string mc)
        {
            try
            {
                errorMessage = string.Empty;
                typeMc = Type.GetTypeFromProgID("DSig.MessageContainer", true);
                activator = Activator.CreateInstance(typeMc);
                object[] args;
               

                args = new object[] { mc };
                typeMc.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, activator, args);

                if (!(bool)typeMc.InvokeMember("IsInitialized", BindingFlags.InvokeMethod, null, activator, null))
                {
                    // A tag ending in 1 means the component loaded but reports itself
                    // uninitialized, with its own message appended. The tag ending in 10 in the
                    // catch means an exception, including an unregistered ProgID, because lookup
                    // is told to throw.
                    errorMessage = "MessageContainerComInvoker.Initialize1 1: MessageContainer is not initialized: " + getErrorMessage();
                }  
            }
            catch
            {
                errorMessage = "MessageContainerComInvoker.Initialize1 10: MessageContainer is not available.";
            }
        } 

        /// <summary>
        /// Builds a new container from seven header values, passed positionally in this order to
        /// the COM Initialize. It reports failure with the same 1 and 10 tags as the other
        /// overload.
        /// </summary>
        public void Initialize(string messageId, string senderId, string recipientId, string messageType,
            string messageSubject, string senderBusinessReference, string recipientBusinessReference)
        {
            try
            {
                errorMessage = string.Empty;
                typeMc = Type.GetTypeFromProgID("DSig.MessageContainer", true);
                activator = Activator.CreateInstance(typeMc);
                object[] args;
                

                args = new object[] { messageId, senderId, recipientId, messageType, messageSubject, senderBusinessReference, recipientBusinessReference };
                typeMc.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, activator, args);
                
                if (!(bool)typeMc.InvokeMember("IsInitialized", BindingFlags.InvokeMethod, null, activator, null))
                {
                    errorMessage = "MessageContainerComInvoker.Initialize2 1: MessageContainer is not initialized: " + getErrorMessage();
                }
            }
            catch
            {
                errorMessage = "MessageContainerComInvoker.Initialize2 10: MessageContainer is not available.";
            }
        } 

        /// <summary>
        /// ErrorMessage is read as a property, hence GetProperty rather than InvokeMethod. It needs
        /// the fields set by Initialize.
        /// </summary>
        private string getErrorMessage()
        {
            return typeMc.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, activator, null).ToString();
        }

        public bool IsInitialized()
        {
            return (bool)typeMc.InvokeMember("IsInitialized", BindingFlags.InvokeMethod, null, activator, null);
        }

        public int AddXMLObject(string id, string name, string description, string classAttr,
            bool isSigned, string mimeType, string objectData)
        {
            // The COM method receives the signed flag as an int: 1 for true, 0 for false.
            int isSignedInt = isSigned ? 1 : 0;

            object[] args = new object[] { id, name, description, classAttr, isSignedInt, mimeType, objectData };
            // A nonzero result is a failure code, returned unchanged after the component's message
            // is copied.
            int result = (int)typeMc.InvokeMember("AddXMLObject", BindingFlags.InvokeMethod, null, activator, args);
            if (result != 0)
            {
                errorMessage = getErrorMessage();
            }
            return result;
        }

        public int AddBase64Object(string id, string name, string description, string classAttr,
            bool isSigned, string mimeType, string objectDataBase64)
        {
            int isSignedInt = isSigned ? 1 : 0;

            object[] args = new object[] { id, name, description, classAttr, isSignedInt, mimeType, objectDataBase64 };
            // Same flow as AddXMLObject; only the COM method name and the data argument differ.
            int result = (int)typeMc.InvokeMember("AddBase64Object", BindingFlags.InvokeMethod, null, activator, args);
            if (result != 0)
            {
                errorMessage = getErrorMessage();
            }
            return result;
        }


        public string GetMessageContainer()
        {
            // A non-string reply becomes null via `as`. Null, empty and whitespace all count as
            // failure, yet the value is still returned to the caller.
            string mc = typeMc.InvokeMember("GetMessageContainer", BindingFlags.InvokeMethod, null, activator, null) as string;

            if (String.IsNullOrWhiteSpace(mc))
            {
                errorMessage = getErrorMessage();
            }
            
            return mc;
        }

        public string GetMessageContainerInfo(int type)
        {
            object[] args = new object[] { type };
            string info = typeMc.InvokeMember("GetMessageContainerInfo", BindingFlags.InvokeMethod, null, activator, args) as string;

            if (String.IsNullOrWhiteSpace(info))
            {
                errorMessage = getErrorMessage();
            }

            return info;
        }

        public int GetObjectCount()
        {
            // Only a negative count is treated as failure. Zero is returned as a count and leaves
            // errorMessage alone.
            int count = (int)typeMc.InvokeMember("GetObjectCount", BindingFlags.InvokeMethod, null, activator, null);
            
            if (count < 0)
            {
                errorMessage = getErrorMessage();
            }
            
            return count;
        }

        public string GetObjectInfo(int i, int type)
        {
            // i selects the object and type the kind of info. Both are passed as given, with no
            // local range check against GetObjectCount.
            object[] args = new object[] { i, type };
            string info = typeMc.InvokeMember("GetObjectInfo", BindingFlags.InvokeMethod, null, activator, args) as string;

            if (String.IsNullOrWhiteSpace(info))
            {
                errorMessage = getErrorMessage();
            }
            
            return info;
        }

        public string GetObjectData(int i)
        {
            object[] args = new object[] { i };
            string data = typeMc.InvokeMember("GetObjectData", BindingFlags.InvokeMethod, null, activator, args) as string;

            if (String.IsNullOrWhiteSpace(data))
            {
                errorMessage = getErrorMessage();
            }

            return data;
        }


        public string GetVersion()
        {
            // Creates a separate instance in locals that shadow the fields, so it works before
            // Initialize and leaves the main instance alone. Lookup or creation errors are not
            // caught here.
            Type typeMc = Type.GetTypeFromProgID("DSig.MessageContainer", true);
            object activator = Activator.CreateInstance(typeMc);
            string version;


            version = typeMc.InvokeMember("GetVersion", BindingFlags.InvokeMethod, null, activator, null) as string;
            if (String.IsNullOrWhiteSpace(version))
            {
                errorMessage = typeMc.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, activator, null).ToString();
            }

            return version;
        }
    } 
}
