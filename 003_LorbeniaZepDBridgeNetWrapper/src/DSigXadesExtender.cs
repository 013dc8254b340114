/*
 * Wraps three signing-related libraries (an extender, a message container and an ASiC container
 * factory) behind one deployable object. Deploy first runs the base deployment and then builds one
 * wrapper per library. Each wrapper picks a backend at construction: a dLauncher invoker, else a
 * dLauncher2 invoker, else a COM invoker. Its methods then forward every call to that backend.
 * Finalize releases the launcher-backed invokers and clears all three, so the wrappers are usable
 * only between Deploy and Finalize. getAppUrls supplies the per-platform identifiers the base
 * class works with.
 */
using System;
using System.Collections.Generic;

using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;
using Lorbenia.Zep.DBridgeNet.Wrapper.Invokers;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using Lorbenia.Zep.DBridge2Net;

namespace Lorbenia.Zep.DBridgeNet.Wrapper
{
    /// <summary>
    /// Holds the three library wrappers as fields that stay null until Deploy runs, and exposes
    /// them through read-only properties.
    /// </summary>
    public class DSigXadesExtender : DCommon
    {
        /// <summary>
        /// Forwards every IExtenderLib member to the backend chosen in the constructor, without
        /// changing arguments or results.
        /// </summary>
        public class ExtenderLib : IExtenderLib
        {
            /// <summary>
            /// Back-reference to the owner, used only to read its error message once the invoker
            /// has been cleared.
            /// </summary>
            DSigXadesExtender extToolsClass;
            /// <summary>
            /// Set by the constructor and reset to null by the owner's Finalize; every member
            /// except GetErrorMessage dereferences it directly.
            /// </summary>
            internal IExtenderLib invoker = null;

            /// <summary>
            /// The backend is fixed once, from whichever owner invoker field is non-null at this
            /// moment, with dLauncher taking precedence over dLauncher2. If both are null it falls
            /// back to a COM invoker, so invoker is never null after construction.
            /// </summary>
            public ExtenderLib(DSigXadesExtender extToolsClass)
            {
                this.extToolsClass = extToolsClass;

                if (extToolsClass.dLauncherInvoker != null)
                    invoker = new ExtenderDLauncherInvoker(extToolsClass.dLauncherInvoker);
                else if (extToolsClass.dLauncher2Invoker != null)
                    invoker = new ExtenderDLauncher2Invoker(extToolsClass.dLauncher2Invoker);
                else
                    invoker = new ExtenderComInvoker();
            }

            /// <summary>
            /// After Finalize has nulled the invoker, this still works by returning the owner's
            /// stored errorMessage instead of asking the backend.
            /// </summary>
            public string GetErrorMessage()
            {
                if (invoker == null) return extToolsClass.errorMessage;
                else return invoker.GetErrorMessage();
            }

            public string GetDataSignatures()
            {
                return invoker.GetDataSignatures();
            }

            public string GetDocumentUnauthorized()
            {
                return invoker.GetDocumentUnauthorized();
            }

            public string GetRegistration()
            {
                return invoker.GetRegistration();
            }
            public string GetRegistrationBase64()
            {
                return invoker.GetRegistrationBase64();
            }

            public int GetDocumentCount()
            {
                return invoker.GetDocumentCount();
            }

            /// <summary>
            /// The index is passed through unchecked, so any range rule and the meaning of the
            /// returned int come from the backend.
            /// </summary>
            public int MoveToDocument(int index)
            {
                return invoker.MoveToDocument(index);
            }

            public int GetDocumentType()
            {
                return invoker.GetDocumentType();
            }

            public void Initialize()
            {
                invoker.Initialize();
            }

            public string OpenFile(string title, string filter, int readBinary, int type)
            {
                return invoker.OpenFile(title, filter, readBinary, type);
            }

            /// <summary>
            /// Two overloads exist so that callers can omit dataSignaturesVersion; each maps to the
            /// matching invoker overload rather than supplying a default here.
            /// </summary>
            public int CreateNewDataSignatures(string inDataEnvelope, string inURI, string inID, string inDescription, string dataSignaturesVersion)
            {
                return invoker.CreateNewDataSignatures(inDataEnvelope, inURI, inID, inDescription, dataSignaturesVersion);
            }

            public int CreateNewDataSignatures(string inDataEnvelope, string inURI, string inID, string inDescription)
            {
                return invoker.CreateNewDataSignatures(inDataEnvelope, inURI, inID, inDescription);
            }

            public int AddDataEnvelopeToExistingDataSignatures(string inDataSignatures, string inDataEnvelope)
            {
                return invoker.AddDataEnvelopeToExistingDataSignatures(inDataSignatures, inDataEnvelope);
            }

            public int InsertDataSignatures(string inDataSignatures)
            {
                return invoker.InsertDataSignatures(inDataSignatures);
            }

            public string GetDataSignaturesInfo(string inDataSignatures, int type)
            {
                return invoker.GetDataSignaturesInfo(inDataSignatures, type);
            }

            public int VerifyDataSignatures(string inDataSignatures)
            {
                return invoker.VerifyDataSignatures(inDataSignatures);
            }

            public int CreateNewDocumentUnauthorized(string inURI, string inID, string inDescription, string objectData, string inObjectID, string inObjectMimeType,
                string inObjectEncoding, string inObjectIdentifier)
            {
                return invoker.CreateNewDocumentUnauthorized(inURI, inID, inDescription, objectData, inObjectID, inObjectMimeType, inObjectEncoding, inObjectIdentifier);
            }

            public string GetDocumentUnauthorizedInfo(string inDocumentUnauthorized, int type)
            {
                return invoker.GetDocumentUnauthorizedInfo(inDocumentUnauthorized, type);
            }

            public int CreateNewRegistration(string inURI, string inID, string inDescription, string inExternalIdentifier, string inBusinessIdentifier)
            {
                return invoker.CreateNewRegistration(inURI, inID, inDescription, inExternalIdentifier, inBusinessIdentifier);
            }

            public string GetRegistrationInfo(string inRegistration, int type)
            {
                return invoker.GetRegistrationInfo(inRegistration, type);
            }

            public string GetDataEnvelopeInfo(string inDataEnvelope, int type)
            {
                return invoker.GetDataEnvelopeInfo(inDataEnvelope, type);
            }

            public string GetVersion()
            {
                return invoker.GetVersion();
            }
        }

        /// <summary>
        /// Same forwarding pattern as ExtenderLib, with the backend chosen by the same precedence
        /// over the owner's invoker fields.
        /// </summary>
        public class MessageContainerLib : IMessageContainerLib
        {
            DSigXadesExtender extToolsClass;
            internal IMessageContainerLib invoker = null;

            public MessageContainerLib(DSigXadesExtender extToolsClass)
            {
                // Construction reads the owner's dLauncherInvoker and dLauncher2Invoker, so this
                // object must be created after those fields hold their final values.
                this.extToolsClass = extToolsClass;

                if (extToolsClass.dLauncherInvoker != null)
                    invoker = new MessageContainerDLauncherInvoker(extToolsClass.dLauncherInvoker);
                else if (extToolsClass.dLauncher2Invoker != null)
                    invoker = new MessageContainerDLauncher2Invoker(extToolsClass.dLauncher2Invoker);
                else
                    invoker = new MessageContainerComInvoker();
            }

            public string GetErrorMessage()
            {
                if (invoker == null) return extToolsClass.errorMessage;
                else return invoker.GetErrorMessage();
            }

            public void Initialize(string messageId, string senderId, string recipientId, string messageType, string messageSubject, string senderBusinessReference, string recipientBusinessReference)
            {
                invoker.Initialize(messageId, senderId, recipientId, messageType, messageSubject, senderBusinessReference, recipientBusinessReference);
            }

            /// <summary>
            /// Passes a single string to the invoker in place of the seven separate fields taken by
            /// the other overload.
            /// </summary>
            public void Initialize(string mc)
            {
                invoker.Initialize(mc);
            }

            /// <summary>
            /// The XML and Base64 variants differ only in how objectData is supplied, and isSigned
            /// is forwarded as given.
            /// </summary>
            public int AddXMLObject(string id, string name, string description, string classAttr, bool isSigned, string mimeType, string objectData)
            {
                return invoker.AddXMLObject(id, name, description, classAttr, isSigned, mimeType, objectData);
            }

            public int AddBase64Object(string id, string name, string description, string classAttr, bool isSigned, string mimeType, string objectDataBase64)
            {
                return invoker.AddBase64Object(id, name, description, classAttr, isSigned, mimeType, objectDataBase64);
            }

            public string GetMessageContainer()
            {
                return invoker.GetMessageContainer();
            }

            public string GetMessageContainerInfo(int type)
            {
                return invoker.GetMessageContainerInfo(type);
            }

            public int GetObjectCount()
            {
                return invoker.GetObjectCount();
            }

            public string GetObjectInfo(int i, int type)
            {
                return invoker.GetObjectInfo(i, type);
            }

            public string GetObjectData(int i)
            {
                return invoker.GetObjectData(i);
            }

            public bool IsInitialized()
            {
                return invoker.IsInitialized();
            }

            public string GetVersion()
            {
                return invoker.GetVersion();
            }
        }

        /// <summary>
        /// Wraps the ASiC container factory, using the same backend selection and forwarding as the
        /// other two wrappers.
        /// </summary>
        public class AsicFactoryLib : IAsicFactoryLib
        {
            /// <summary>
            /// Unknown is the first member and therefore has value 0. The others combine the ASiC
            /// simple (S) or extended (E) form with a CMS or XAdES signature.
            /// </summary>
            public enum AsicType
            {
                Unknown,
                ASiC_S_CMS,
                ASiC_E_CMS,
                ASiC_S_XAdES,
                ASiC_E_XAdES
            }

            DSigXadesExtender extToolsClass;
            internal IAsicFactoryLib invoker = null;

            public AsicFactoryLib(DSigXadesExtender extToolsClass)
            {
                this.extToolsClass = extToolsClass;

                if (extToolsClass.dLauncherInvoker != null)
                    invoker = new AsicFactoryDLauncherInvoker(extToolsClass.dLauncherInvoker);
                else if (extToolsClass.dLauncher2Invoker != null)
                    invoker = new AsicFactoryDLauncher2Invoker(extToolsClass.dLauncher2Invoker);
                else
                    invoker = new AsicFactoryComInvoker();
            }

            public string GetErrorMessage()
            {
                if (invoker == null) return extToolsClass.errorMessage;
                else return invoker.GetErrorMessage();
            }

            public void Initialize(string appIdentification)
            {
                invoker.Initialize(appIdentification);
            }

            /// <summary>
            /// The Initialize overloads add, in turn, a Base64 container and then a file name, each
            /// going to the matching invoker overload.
            /// </summary>
            public void Initialize(string appIdentification, string asicB64)
            {
                invoker.Initialize(appIdentification, asicB64);
            }

            public void Initialize(string appIdentification, string asicB64, string fileName)
            {
                invoker.Initialize(appIdentification, asicB64, fileName);
            }

            public int CheckContainer()
            {
                return invoker.CheckContainer();
            }

            /// <summary>
            /// The joined container comes back through the out parameter, while the int result is
            /// whatever the backend returns.
            /// </summary>
            public int JoinContainers(string asicAB64, string asicBB64, out string joinedAsicB64)
            {
                return invoker.JoinContainers(asicAB64, asicBB64, out joinedAsicB64);
            }

            public AsicType GetType()
            {
                return invoker.GetType();
            }

            public string GetInfo(int type)
            {
                return invoker.GetInfo(type);
            }

            public bool IsInitialized()
            {
                return invoker.IsInitialized();
            }

            public string GetVersion()
            {
                return invoker.GetVersion();
            }
        }

        /// <summary>
        /// All three stay null until Deploy assigns them, so the public properties return null
        /// before that.
        /// </summary>
        private ExtenderLib extender;
        private MessageContainerLib messageContainer;
        private AsicFactoryLib asicFactory;

        public ExtenderLib Extender { get { return extender; } }
        public MessageContainerLib MessageContainer { get { return messageContainer; } }
        public AsicFactoryLib AsicFactory { get { return asicFactory; } }

        /// <summary>
        /// base.Deploy runs first and its return value is kept. The wrappers are built only
        /// afterwards, because their constructors read the invoker fields at that moment. The base
        /// result is returned unchanged whatever the wrappers pick.
        /// </summary>
        public int Deploy(string[] platforms = null, string dlauncherJnlpUrl = null, string[] dlauncher2UrlList = null)
        {
            int retVal = base.Deploy(platforms, dlauncherJnlpUrl, dlauncher2UrlList);

            // Each call to Deploy replaces all three wrappers with new instances that may select a
            // different backend.
            extender = new ExtenderLib(this);
            messageContainer = new MessageContainerLib(this);
            asicFactory = new AsicFactoryLib(this);

            return retVal;
        }

        /// <summary>
        /// Reads all three properties, so it expects Deploy to have run. Launcher-backed invokers
        /// are finalized before the references are dropped and before base.Finalize runs.
        /// </summary>
        public override void Finalize()
        {
            if (Extender.invoker != null)
            {
                // Only the dLauncher and dLauncher2 invoker types are finalized here; a COM-backed
                // invoker matches neither branch and is simply released.
                if (Extender.invoker is ExtenderDLauncherInvoker) ((ExtenderDLauncherInvoker)Extender.invoker).Finalize();
                else if (Extender.invoker is ExtenderDLauncher2Invoker) ((ExtenderDLauncher2Invoker)Extender.invoker).Finalize();
            }
            if (MessageContainer.invoker != null)
            {
                if (MessageContainer.invoker is MessageContainerDLauncherInvoker) ((MessageContainerDLauncherInvoker)MessageContainer.invoker).Finalize();
                else if (MessageContainer.invoker is MessageContainerDLauncher2Invoker) ((MessageContainerDLauncher2Invoker)MessageContainer.invoker).Finalize();
            }
            if (AsicFactory.invoker != null)
            {
                if (AsicFactory.invoker is AsicFactoryDLauncherInvoker) ((AsicFactoryDLauncherInvoker)AsicFactory.invoker).Finalize();
                else if (AsicFactory.invoker is AsicFactoryDLauncher2Invoker) ((AsicFactoryDLauncher2Invoker)AsicFactory.invoker).Finalize();
            }

            // Clearing the invokers routes each wrapper's GetErrorMessage to the owner's message.
            // Their other members would then dereference null.
            Extender.invoker = null;
            MessageContainer.invoker = null;
            AsicFactory.invoker = null;
            base.Finalize();
        }

        /// <summary>
        /// Returns the base class's errorMessage field directly, independent of any wrapper's
        /// invoker.
        /// </summary>
        public String GetErrorMessage()
        {
            return errorMessage;
        }

        #region Abstract methods implementation

        /// <summary>
        /// Maps each platform to the identifiers the base class uses for it, whether a launcher
        /// URL, configured URL list or COM names.
        /// </summary>
        protected override List<string> getAppUrls(Platforms platform)
        {
            switch (platform)
            {
                case Platforms.dLauncherDotNet: return new List<string> { "dlauncher://DSigXadesExtender" };
                // Java wraps the single configured JNLP URL in a new list, while dLauncher2
                // returns the configured list itself.
                case Platforms.dLauncherJava: return new List<string> {ConfigReader.DSigXadesExtender.DLauncher_JnlpUrl};
                case Platforms.dLauncher2: return ConfigReader.DSigXadesExtender.DLauncher2_UrlList;
                // Lists three COM names, one for each wrapper type, for the COM platform.
                case Platforms.comDotNet: return new List<string> { "DTC.AsicFactory", "DSig.Extender", "DSig.MessageContainer" };
                // Any platform without a case yields null rather than an empty list.
                default: return null;
            }
        }

        #endregion
    }
}
