/*
 * Wraps a COM object that is looked up by ProgID and created at runtime, and calls it through
 * late-bound reflection behind IExtenderLib. Initialize must run first, because it fills typeExt
 * and activator, and every other member except GetVersion calls through them. Methods that return
 * int treat any nonzero result as failure; GetDocumentType instead treats -99 as failure. Methods
 * that return a string treat a null, empty or whitespace result as failure. On failure each
 * wrapper copies the COM object's ErrorMessage property into errorMessage, and GetErrorMessage
 * hands that copy back.
 */
using System;

using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    internal class ExtenderComInvoker : IExtenderLib
    {
        /// <summary>
        /// Holds the last failure text. Initialize resets it to empty and failing calls overwrite
        /// it, but a successful call leaves an older message in place.
        /// </summary>
        private string errorMessage = string.Empty;

        /// <summary>
        /// Holds the type resolved from the ProgID. It stays null until Initialize gets past
        /// GetTypeFromProgID.
        /// </summary>
        Type typeExt;
        /// <summary>
        /// Holds the COM instance that every InvokeMember call below targets. It stays null if
        /// creation in Initialize fails.
        /// </summary>
        object activator;

        #region Interface

        /// <summary>
        /// Returns the cached copy, not the COM object's live ErrorMessage property;
        /// getErrorMessage reads that property.
        /// </summary>
        public string GetErrorMessage()
        {
            return this.errorMessage;
        }

        public void Initialize()
        {


            try
            {
                this.errorMessage = string.Empty;

                // Passing true makes a missing registration throw into the catch below, so no null
                // type is kept.
                this.typeExt = Type.GetTypeFromProgID("DSig.Extender", true);

                this.activator = Activator.CreateInstance(this.typeExt);

                // Runs the COM object's own Initialize with no arguments, and its return value is
                // discarded.
                this.typeExt.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, null);
            }
            catch
            {
                // Failure at any of the three steps ends here with a fixed text, and the exception
                // detail is dropped. The method still returns normally, so callers learn of the
                // failure only through GetErrorMessage.
                this.errorMessage = "ExtenderComInvoker.Initialize: Extender is not available.";
            }
        }

        /// <summary>
        /// Reads ErrorMessage straight from the COM instance on every call. The wrappers below use
        /// it to refresh errorMessage after a failed call.
        /// </summary>
        public string getErrorMessage()
        {
            return this.typeExt.InvokeMember("ErrorMessage", System.Reflection.BindingFlags.GetProperty, null, this.activator, null).ToString();
        }

        public string GetDataSignatures()
        {
            // The property value goes through ToString, so it must be non-null; the same holds for
            // the three getters below.
            return this.typeExt.InvokeMember("DataSignatures", System.Reflection.BindingFlags.GetProperty, null, this.activator, null).ToString();
        }

        public string GetDocumentUnauthorized()
        {
            return this.typeExt.InvokeMember("DocumentUnauthorized", System.Reflection.BindingFlags.GetProperty, null, this.activator, null).ToString();
        }       
 
        public string GetRegistration()
        {
            return this.typeExt.InvokeMember("Registration", System.Reflection.BindingFlags.GetProperty, null, this.activator, null).ToString();
        }
 
        public string GetRegistrationBase64()
        {
            return this.typeExt.InvokeMember("RegistrationBase64", System.Reflection.BindingFlags.GetProperty, null, this.activator, null).ToString();
        }
 
        public int CreateNewDataSignatures(string inDataEnvelope, string inURI, string inID, string inDescription)
        {
            // Arguments are passed by position in this array order, and the boxed COM result is
            // unboxed as int.
            object[] parameters = { inDataEnvelope, inURI, inID, inDescription };

            int res = (int)this.typeExt.InvokeMember("CreateNewDataSignatures", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters);

            if (res != 0)
            {
                this.errorMessage = this.getErrorMessage();
            }
            return res;
        }
 
        public int CreateNewDataSignatures(string inDataEnvelope, string inURI, string inID, string inDescription, string dataSignaturesVersion)
        {
            // Works like the four-argument overload with dataSignaturesVersion added as a fifth
            // positional argument. The late binder picks the COM member by argument count.
            object[] parameters = { inDataEnvelope, inURI, inID, inDescription, dataSignaturesVersion };

            int res = (int)this.typeExt.InvokeMember("CreateNewDataSignatures", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters);

            if (res != 0)
            {
                this.errorMessage = this.getErrorMessage();
            }
            return res;
        }

        public int AddDataEnvelopeToExistingDataSignatures(string inDataSignatures, string inDataEnvelope)
        {
            // The existing signatures go first and the envelope to add goes second.
            object[] parameters = { inDataSignatures, inDataEnvelope };

            int res = (int)this.typeExt.InvokeMember("AddDataEnvelopeToExistingDataSignatures", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters);

            if (res != 0)
            {
                this.errorMessage = this.getErrorMessage();
            }
            return res;
        }
 
        public string GetDataSignaturesInfo(string inDataSignatures, int type)
        {
            object[] parameters = { inDataSignatures, type };

            // The "as string" cast turns a non-string result into null, which is then handled as a
            // failure just like an empty or whitespace string.
            string res = this.typeExt.InvokeMember("GetDataSignaturesInfo", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters) as string;

            if(string.IsNullOrWhiteSpace(res))
            {
                this.errorMessage = this.getErrorMessage();
            }

            return res;
        }

        public int VerifyDataSignatures(string inDataSignatures)
        {
            object[] parameters = { inDataSignatures };

            int res = (int)this.typeExt.InvokeMember("VerifyDataSignatures", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters);

            if (res != 0)
            {
                this.errorMessage = this.getErrorMessage();
            }
            return res;
        }
 
        public int GetDocumentCount()
        {
            // Has no failure check; the count is returned as it comes.
            return (int)this.typeExt.InvokeMember("GetDocumentCount", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, null);
        }

        public int MoveToDocument(int index)
        {
            object[] parameters = { index };

            // Passes index unchanged with no range check here, and a nonzero result counts as
            // failure.
            int res = (int)this.typeExt.InvokeMember("MoveToDocument", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters);
            
            if (res != 0)
            {
                this.errorMessage = this.getErrorMessage();
            }
            return res;
        }

        public int GetDocumentType()
        {
            int res = (int)this.typeExt.InvokeMember("GetDocumentType", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, null);
            // Only the sentinel -99 counts as failure here; any other value, including 0, is
            // returned without touching errorMessage.
            if (res == -99)
            {
                this.errorMessage = this.getErrorMessage();
            }

            return res;
        }
 
        public int CreateNewDocumentUnauthorized(string inURI, string inID, string inDescription, string objectData, string inObjectID, string inObjectMimeType, string inObjectEncoding, string inObjectIdentifier)
        {
            // Eight string arguments go to the COM method in exactly this order.
            object[] parameters = { inURI, inID, inDescription, objectData, inObjectID, inObjectMimeType, inObjectEncoding, inObjectIdentifier };

            int res = (int)this.typeExt.InvokeMember("CreateNewDocumentUnauthorized", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters);

            if (res != 0)
            {
                this.errorMessage = this.getErrorMessage();
            }
            return res;
        }

        public string GetDocumentUnauthorizedInfo(string inDocumentUnauthorized, int type)
        {
            object[] parameters = { inDocumentUnauthorized, type };

            string res = this.typeExt.InvokeMember("GetDocumentUnauthorizedInfo", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters) as string;

            if (string.IsNullOrWhiteSpace(res))
            {
                this.errorMessage = this.getErrorMessage();
            }

            return res;
        }
 
        public int CreateNewRegistration(string inURI, string inID, string inDescription, string inExternalIdentifier, string inBusinessIdentifier)
        {
            // Five string arguments go to the COM method in this order.
            object[] parameters = { inURI, inID, inDescription, inExternalIdentifier, inBusinessIdentifier };

            int res = (int)this.typeExt.InvokeMember("CreateNewRegistration", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters);

            if (res != 0)
            {
                this.errorMessage = this.getErrorMessage();
            }
            return res;
        }
 
        public string GetRegistrationInfo(string inRegistration, int type)
        {
            object[] parameters = { inRegistration, type };

            string res = this.typeExt.InvokeMember("GetRegistrationInfo", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters) as string;

            if (string.IsNullOrWhiteSpace(res))
            {
                this.errorMessage = this.getErrorMessage();
            }

            return res;
        }

        public string OpenFile(string title, string filter, int readBinary, int type)
        {
            // readBinary is passed as an int, not a bool.
            object[] parameters = { title, filter, readBinary, type };

            string res = this.typeExt.InvokeMember("OpenFile", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters) as string;

            if (string.IsNullOrWhiteSpace(res))
            {
                this.errorMessage = this.getErrorMessage();
            }

            return res;
        }
 
        public int InsertDataSignatures(string inDataSignatures)
        {
            object[] parameters = { inDataSignatures };

            // A nonzero result counts as failure, as with the other int wrappers.
            int res = (int)this.typeExt.InvokeMember("InsertDataSignatures", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters);

            if (res != 0)
            {
                this.errorMessage = this.getErrorMessage();
            }
            return res;
        }

        public string GetDataEnvelopeInfo(string inDataEnvelope, int type)
        {
            object[] parameters = { inDataEnvelope, type };

            // A null, empty or whitespace result counts as failure and refreshes errorMessage.
            string res = this.typeExt.InvokeMember("GetDataEnvelopeInfo", System.Reflection.BindingFlags.InvokeMethod, null, this.activator, parameters) as string;

            if (string.IsNullOrWhiteSpace(res))
            {
                this.errorMessage = this.getErrorMessage();
            }

            return res;
        }
        
        public string GetVersion()
        {
            // Creates a fresh instance instead of using typeExt and activator, so this works
            // without Initialize, and that instance's own Initialize is never called. A missing
            // registration throws straight to the caller.
            Type type = Type.GetTypeFromProgID("DSig.Extender", true);
            object obj = Activator.CreateInstance(type);
            string version = type.InvokeMember("GetVersion", System.Reflection.BindingFlags.InvokeMethod, null, obj, null) as string;

            if (string.IsNullOrWhiteSpace(version))
            {
                // The error text comes from the fresh instance, not from the one Initialize
                // created.
                this.errorMessage = type.InvokeMember("ErrorMessage", System.Reflection.BindingFlags.GetProperty, null, obj, null).ToString();
            }

            return version;
        }
        #endregion
    }
}
