/*
 * Implements the XAdES signing interface in two ways: late-bound COM calls to the DSig.XadesBpSig
 * component and its per-format plugins, and calls forwarded by name to a DBridge client. In the
 * COM variant, Initialize must run first; it checks that each plugin ProgID is registered and
 * creates the signer object. Each Add*Object call creates a fresh plugin of the matching format,
 * has it build a document object and hands that object to the signer's AddObject; Sign and the
 * getters then act on the signer. The latest plugin stays in shared fields, where GetConvertedPDFA
 * reads it, and failed calls store their text in errorMessage.
 */
using Lorbenia.Zep.DBridge2Net;
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;
using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using System;
using System.Reflection;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    internal class XadesBpSigComInvoker : IXadesBpSig
    {
        /// <summary>
        /// Holds the text of the latest failure. Only Initialize clears it, so after a successful
        /// call it may still show an earlier error.
        /// </summary>
        private string errorMessage = string.Empty;

        /// <summary>
        /// Signer type and instance are set once by Initialize and used by most methods. The plugin
        /// pair below is replaced by every Add*Object, CheckPDFACompliance and ConvertToPDFA call.
        /// </summary>
        private Type typeXadesSig;
        private Type typePlugin;
        private object activatorSig;
        private object activatorPlug;

        public string GetErrorMessage()
        {
            return errorMessage;
        }

        #region IInvoker

        public int Initialize()
        {
            try
            {
                errorMessage = string.Empty;

                // Probes the PDF plugin for the type of the third parameter of
                // CheckPDFACompliance. An unregistered ProgID throws because of the true argument.
                // A missing method gives null and the next access throws, and so does a method
                // with fewer than three parameters. Each case lands in the catch below.
                var argType = Type.GetTypeFromProgID("DSig.PdfBpPlugin", true).GetMethod("CheckPDFACompliance").GetParameters()[2].ParameterType;

                // These plugins are only checked for registration here; their instances are
                // created later, one per call that needs them.
                Type.GetTypeFromProgID("DSig.XmlBpPlugin", true);
                Type.GetTypeFromProgID("DSig.TxtBpPlugin", true);
                Type.GetTypeFromProgID("DSig.PngBpPlugin", true);

                typeXadesSig = Type.GetTypeFromProgID("DSig.XadesBpSig", true);
                activatorSig = Activator.CreateInstance(typeXadesSig);

                // No plugin exists yet, so GetConvertedPDFA called before any plugin call
                // dereferences null.
                typePlugin = null;
                activatorPlug = null;

                return 0;
            }
            catch
            {
                errorMessage = "XadesBpSigComInvoker.Initialize: Some component is not available.";
                // Every failure collapses to -110; the exception itself is discarded.
                return -110;
            }
        }

        public int Sign(string signatureId, string digestAlgUri, string signaturePolicyIdentifier)
        {
            object[] parametersArray = new object[] { signatureId, digestAlgUri, signaturePolicyIdentifier };
            // The COM result is unboxed as int. When it differs from ECode.CodeOk, the signer's
            // ErrorMessage property is copied into errorMessage; the code itself is returned
            // either way.
            int returnCode = (int)typeXadesSig.InvokeMember("Sign", BindingFlags.InvokeMethod, null, activatorSig, parametersArray);

            if (returnCode != (int)ECode.CodeOk)
                errorMessage = getErrorMessage();

            return returnCode;
        }

        public int AddXmlObject(string objectId, string objectDescription, string objectFormatIdentifier, 
            string xdcXMLData, string xdcIdentifier, string xdcVersion, string xdcUsedXSD, 
            string xsdReferenceURI, string xdcUsedXSLT, string xslReferenceURI, 
            string xslMediaDestinationTypeDescription, string xslXSLTLanguage, string xslTargetEnvironment, 
            bool xdcIncludeRefs, string xdcNamespaceURI)
        {
            // Creates a new plugin instance on each call, replacing the previous one in the shared
            // fields.
            typePlugin = Type.GetTypeFromProgID("DSig.XmlBpPlugin", true);
            activatorPlug = Activator.CreateInstance(typePlugin);

            object[] parametersArray = new object[] {   objectId, objectDescription, objectFormatIdentifier,
                                                        xdcXMLData, xdcIdentifier, xdcVersion, xdcUsedXSD,
                                                        xsdReferenceURI, xdcUsedXSLT, xslReferenceURI,
                                                        xslMediaDestinationTypeDescription, xslXSLTLanguage, xslTargetEnvironment,
                                                        xdcIncludeRefs, xdcNamespaceURI
            };

            // CreateObject receives all fifteen values positionally, so the array order must match
            // the COM method's parameter order.
            object objectDoc = typePlugin.InvokeMember("CreateObject", BindingFlags.InvokeMethod, null, activatorPlug, parametersArray);

            // A null document stops here with -102 before AddObject is called. The stored message
            // is the method prefix followed by the signer's ErrorMessage text.
            if (objectDoc == null)
            {
                errorMessage = "XadesBpSigComInvoker.AddXmlObject.CreateObject: " + getErrorMessage();
                return -102;
            }

            parametersArray = new object[] { objectDoc };

            // Only reached with a non-null document; the signer's return code is passed back
            // unchanged, and its error text is copied when that code is not OK.
            int returnCode = (int)typeXadesSig.InvokeMember("AddObject", BindingFlags.InvokeMethod, null, activatorSig, parametersArray);
            
            if (returnCode != (int)ECode.CodeOk)
                errorMessage = getErrorMessage();
            
            return returnCode;
        }

        public int AddXmlObject2(string objectId, string objectDescription, string objectFormatIdentifier, string xdcXDCB64, string xdcUsedXSD, string xdcUsedXSLT)
        {
            typePlugin = Type.GetTypeFromProgID("DSig.XmlBpPlugin", true);
            activatorPlug = Activator.CreateInstance(typePlugin);

            object[] parametersArray = new object[] {   objectId, objectDescription, objectFormatIdentifier,
                                                        xdcXDCB64, xdcUsedXSD, xdcUsedXSLT
            };

            // CreateObject2 takes six values, where CreateObject in AddXmlObject takes fifteen,
            // but the same build-then-attach sequence follows.
            object objectDoc = typePlugin.InvokeMember("CreateObject2", BindingFlags.InvokeMethod, null, activatorPlug, parametersArray);

            if (objectDoc == null)
            {
                // Same null handling and code as AddXmlObject, with a different message prefix.
                errorMessage = "XadesBpSigComInvoker.AddXmlObject2.CreateObject2: " + getErrorMessage();
                return -102;
            }

            parametersArray = new object[] { objectDoc };

            int returnCode = (int)typeXadesSig.InvokeMember("AddObject", BindingFlags.InvokeMethod, null, activatorSig, parametersArray);

            if (returnCode != (int)ECode.CodeOk)
                errorMessage = getErrorMessage();

            return returnCode;
        }

        public int AddPdfObject(string objectId, string objectDescription, string sourcePdfBase64, string password,
            string objectFormatIdentifier, XadesBpSig.RequiredConformanceLevel reqLevel, bool convert)
        {
            typePlugin = Type.GetTypeFromProgID("DSig.PdfBpPlugin", true);
            activatorPlug = Activator.CreateInstance(typePlugin);

            string sReqLevel;
            // Maps the wrapper enum to a member name, and later to the COM enum by that name, so
            // the two enums need not share numeric values. For example, e_Level1B becomes the
            // string "e_Level1B", which Enum.Parse turns into the COM member of that name. Any
            // other value becomes "e_None".
            switch (reqLevel)
            {
                case XadesBpSig.RequiredConformanceLevel.e_Level1A: sReqLevel = "e_Level1A"; break;
                case XadesBpSig.RequiredConformanceLevel.e_Level1B: sReqLevel = "e_Level1B"; break;
                default: sReqLevel = "e_None"; break;
            }

            // The COM enum type is found through the third parameter of CheckPDFACompliance;
            // Enum.Parse throws if that type has no member with the chosen name.
            var argType = typePlugin.GetMethod("CheckPDFACompliance").GetParameters()[2].ParameterType;
            object eReqLevel = Enum.Parse(argType, sReqLevel);
            
            object[] parametersArray = new object[] { objectId, objectDescription, sourcePdfBase64, password, objectFormatIdentifier, eReqLevel, convert };
            // The PDF plugin gets seven arguments, ending with the parsed level and the convert
            // flag. It stays in activatorPlug afterwards, so GetConvertedPDFA reads from this
            // instance until another plugin call replaces it.
            object objectDoc = typePlugin.InvokeMember("CreateObject", BindingFlags.InvokeMethod, null, activatorPlug, parametersArray);

            if (objectDoc == null)
            {
                errorMessage = "XadesBpSigComInvoker.AddPdfObject.CreateObject: " + getErrorMessage();
                // A missing document gives -103 and skips AddObject.
                return -103;
            }

            parametersArray = new object[] { objectDoc };

            int returnCode = (int)typeXadesSig.InvokeMember("AddObject", BindingFlags.InvokeMethod, null, activatorSig, parametersArray);

            if (returnCode != (int)ECode.CodeOk)
                errorMessage = getErrorMessage();

            return returnCode;
        }

        public int AddTxtObject(string objectId, string objectDescription, string sourceTxt, string objectFormatIdentifier)
        {
            typePlugin = Type.GetTypeFromProgID("DSig.TxtBpPlugin", true);
            activatorPlug = Activator.CreateInstance(typePlugin);

            object[] parametersArray = new object[] { objectId, objectDescription, sourceTxt, objectFormatIdentifier };
            // Same build-then-attach sequence as the other Add calls, using the text plugin with
            // four arguments.
            object objectDoc = typePlugin.InvokeMember("CreateObject", BindingFlags.InvokeMethod, null, activatorPlug, parametersArray);

            if (objectDoc == null)
            {
                errorMessage = "XadesBpSigComInvoker.AddTxtObject.CreateObject: " + getErrorMessage();
                // A missing document gives -104 and skips AddObject.
                return -104;
            }

            parametersArray = new object[] { objectDoc };

            int returnCode = (int)typeXadesSig.InvokeMember("AddObject", BindingFlags.InvokeMethod, null, activatorSig, parametersArray);

            if (returnCode != (int)ECode.CodeOk)
                errorMessage = getErrorMessage();

            return returnCode;
        }

        public int AddPngObject(string objectId, string objectDescription, string sourcePngBase64, string objectFormatIdentifier)
        {
            typePlugin = Type.GetTypeFromProgID("DSig.PngBpPlugin", true);
            activatorPlug = Activator.CreateInstance(typePlugin);

            object[] parametersArray = new object[] { objectId, objectDescription, sourcePngBase64, objectFormatIdentifier };
            // Same sequence with the PNG plugin and the same four-argument shape as the text
            // plugin.
            object objectDoc = typePlugin.InvokeMember("CreateObject", BindingFlags.InvokeMethod, null, activatorPlug, parametersArray);

            if (objectDoc == null)
            {
                errorMessage = "XadesBpSigComInvoker.AddPngObject.CreateObject: " + getErrorMessage();
                // A missing document gives -103 and skips AddObject.
                return -103;
            }

            parametersArray = new object[] { objectDoc };

            int returnCode = (int)typeXadesSig.InvokeMember("AddObject", BindingFlags.InvokeMethod, null, activatorSig, parametersArray);

            if (returnCode != (int)ECode.CodeOk)
                errorMessage = getErrorMessage();

            return returnCode;
        }

        public void SetWindowSize(int width, int height)
        {
            typeXadesSig.InvokeMember("SetWindowSize", BindingFlags.InvokeMethod, null, activatorSig, null);
        }

        /// <summary>
        /// Uses only a fresh PDF plugin; no document object is built and nothing is added to the
        /// signer.
        /// </summary>
        public int CheckPDFACompliance(string sourcePdfBase64, string password, XadesBpSig.RequiredConformanceLevel reqLevel)
        {
            typePlugin = Type.GetTypeFromProgID("DSig.PdfBpPlugin", true);
            activatorPlug = Activator.CreateInstance(typePlugin);

            string sReqLevel;
            switch (reqLevel)
            {
                case XadesBpSig.RequiredConformanceLevel.e_Level1A: sReqLevel = "e_Level1A"; break;
                case XadesBpSig.RequiredConformanceLevel.e_Level1B: sReqLevel = "e_Level1B"; break;
                default: sReqLevel = "e_None"; break;
            }

            // Resolves the level the same way as AddPdfObject: wrapper enum, then member name,
            // then COM enum.
            var argType = typePlugin.GetMethod("CheckPDFACompliance").GetParameters()[2].ParameterType;
            object eReqLevel = Enum.Parse(argType, sReqLevel);

            object[] parametersArray = new object[] { sourcePdfBase64, password, eReqLevel };
            int returnCode = (int)typePlugin.InvokeMember("CheckPDFACompliance", BindingFlags.InvokeMethod, null, activatorPlug, parametersArray);

            // On a non-OK code, the text is read from the signer's ErrorMessage, as in the other
            // int-returning methods.
            if (returnCode != (int)ECode.CodeOk)
                errorMessage = getErrorMessage();

            return returnCode;
        }

        public int ConvertToPDFA(string sourcePdfBase64, string password, XadesBpSig.RequiredConformanceLevel reqLevel)
        {
            typePlugin = Type.GetTypeFromProgID("DSig.PdfBpPlugin", true);
            activatorPlug = Activator.CreateInstance(typePlugin);

            string sReqLevel;
            switch (reqLevel)
            {
                case XadesBpSig.RequiredConformanceLevel.e_Level1A: sReqLevel = "e_Level1A"; break;
                case XadesBpSig.RequiredConformanceLevel.e_Level1B: sReqLevel = "e_Level1B"; break;
                default: sReqLevel = "e_None"; break;
            }

            // The enum type is taken from the CheckPDFACompliance signature, even though the
            // method called below is ConvertToPDFA.
            var argType = typePlugin.GetMethod("CheckPDFACompliance").GetParameters()[2].ParameterType;
            object eReqLevel = Enum.Parse(argType, sReqLevel);

            object[] parametersArray = new object[] { sourcePdfBase64, password, eReqLevel };
            // Conversion runs on the plugin instance kept in activatorPlug, the same instance
            // GetConvertedPDFA reads afterwards.
            int returnCode = (int)typePlugin.InvokeMember("ConvertToPDFA", BindingFlags.InvokeMethod,null, activatorPlug, parametersArray);

            if (returnCode != (int)ECode.CodeOk)
                errorMessage = getErrorMessage();

            return returnCode;
        }

        public void SetCertificateFilter(string filterID)
        {
            object[] parametersArray = new object[] { filterID };
            // Acts on the signer and returns nothing, so no error text is recorded here.
            typeXadesSig.InvokeMember("SetCertificateFilter", BindingFlags.InvokeMethod, null, activatorSig, parametersArray);
        }

        public string SetLanguage(string langCode)
        {
            object[] parametersArray = new object[] { langCode };
            // The as cast yields null for a null or non-string result instead of throwing.
            return typeXadesSig.InvokeMember("SetLanguage", BindingFlags.InvokeMethod, null, activatorSig, parametersArray) as string;
        }

        public int LoadConfiguration(string configsZipBase64)
        {
            object[] parametersArray = new object[] { configsZipBase64 };
            // Non-OK codes copy the signer's ErrorMessage into errorMessage.
            int returnCode = (int)typeXadesSig.InvokeMember("LoadConfiguration", BindingFlags.InvokeMethod, null, activatorSig, parametersArray);

            if (returnCode != (int)ECode.CodeOk)
                errorMessage = getErrorMessage();

            return returnCode;
        }

        public string GetVersion()
        {
            string response = typeXadesSig.InvokeMember("GetVersion", BindingFlags.InvokeMethod, null, activatorSig, null) as string;
            // A missing response is the failure; its error text is read then.
            if (response == null)
                errorMessage = getErrorMessage();

            return response;
        }

        /// <summary>
        /// Reads the signer's ErrorMessage property and calls ToString on it. This needs a
        /// successful Initialize, and it throws if the property comes back null.
        /// </summary>
        public string getErrorMessage()
        {
            return typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, activatorSig, null).ToString();
        }

        /// <summary>
        /// Like the other property getters here, it reads a signer property by name and calls
        /// ToString, so a null value throws rather than returning null.
        /// </summary>
        public string GetSignatureWithASiCEnvelopeBase64()
        {
            return typeXadesSig.InvokeMember("SignatureWithASiCEnvelopeBase64", BindingFlags.GetProperty, null, activatorSig, null).ToString();
        }

        public string GetSignerIdentification()
        {
            return typeXadesSig.InvokeMember("SignerIdentification", BindingFlags.GetProperty, null, activatorSig, null).ToString();
        }

        /// <summary>
        /// The property value is unboxed straight to DateTime; any other type throws
        /// InvalidCastException.
        /// </summary>
        public DateTime GetSigningTimeUtc()
        {
            return (DateTime)typeXadesSig.InvokeMember("SigningTimeUtc", BindingFlags.GetProperty, null, activatorSig, null);
        }

        public string GetConvertedPDFA()
        {
            // Reads from the most recently created plugin, whatever its format; before any plugin
            // call, typePlugin is null and this throws.
            return typePlugin.InvokeMember("ConvertedPDFA", BindingFlags.GetProperty, null, activatorPlug, null).ToString();
        }

        public string GetSigningCertificate()
        {
            return typeXadesSig.InvokeMember("SigningCertificate", BindingFlags.GetProperty, null, activatorSig, null).ToString();
        }

        public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri, long nonce, bool certReq, string extensions)
        {
            object[] parametersArray = new object[] { reqPolicy, digestAlgUri, nonce, certReq, extensions };
            // As with GetVersion, a null response marks failure and the signer's error text is
            // stored. The result is returned either way, so callers must check for null.
            string response = typeXadesSig.InvokeMember("GetSignatureTimeStampRequestBase64", BindingFlags.InvokeMethod, null, activatorSig, parametersArray) as string;
            if (response == null)
                errorMessage = getErrorMessage();

            return response;
        }

        public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri)
        {
            object[] parametersArray = new object[] { reqPolicy, digestAlgUri };
            // The two-argument form of the same remote method, with the same null handling.
            string response = typeXadesSig.InvokeMember("GetSignatureTimeStampRequestBase64", BindingFlags.InvokeMethod, null, activatorSig, parametersArray) as string;
            if (response == null)
                errorMessage = getErrorMessage();

            return response;
        }

        public int CreateXAdESZepBpT(string tsResponseB64, string tsCertB64)
        {
            object[] parametersArray = new object[] { tsResponseB64, tsCertB64 };

            // Return code handled as in Sign: unboxed, compared with ECode.CodeOk, and error text
            // copied on failure.
            int returnCode = (int)typeXadesSig.InvokeMember("CreateXAdESZepBpT", BindingFlags.InvokeMethod, null, activatorSig, parametersArray);

            if (returnCode != (int)ECode.CodeOk)
                errorMessage = getErrorMessage();

            return returnCode;
        }

        public string GetSignatureAndTimeStampWithASiCEnvelopeBase64()
        {
            return typeXadesSig.InvokeMember("SignatureAndTimeStampWithASiCEnvelopeBase64", BindingFlags.GetProperty, null, activatorSig, null).ToString();
        }

        public string GetSignatureTimeStampCert()
        {
            return typeXadesSig.InvokeMember("SignatureTimeStampCert", BindingFlags.GetProperty, null, activatorSig, null).ToString();
        }

        public DateTime GetSignatureTimeStampTime()
        {
            // Reads the SignatureTimeStampTimeUtc property and unboxes it to DateTime, as
            // GetSigningTimeUtc does.
            return (DateTime)typeXadesSig.InvokeMember("SignatureTimeStampTimeUtc", BindingFlags.GetProperty, null, activatorSig, null);
        }

        public string GetTSAIdentification()
        {
            return typeXadesSig.InvokeMember("TSAIdentification", BindingFlags.GetProperty, null, activatorSig, null).ToString();
        }

        public string GetSignatureTimeStampTokenBase64()
        {
            return typeXadesSig.InvokeMember("SignatureTimeStampTokenBase64", BindingFlags.GetProperty, null, activatorSig, null).ToString();
        }

        #endregion
    }

    /// <summary>
    /// Forwards each interface call to the DBridge client through the base InvokeMethod helpers,
    /// using lower camel case remote names. No COM objects or error text are kept in this class.
    /// </summary>
    internal class XadesBpSigDLauncher2Invoker : DLauncher2InvokerBase,IXadesBpSig
    {
        private const string APP_ID = "sk.lorbenia.ep.products.dsignerbp";

        public XadesBpSigDLauncher2Invoker(DBridgeClient invoker)
            : base(invoker, APP_ID)
        {
        }

        public int Initialize()
        {
            // A null result from the bridge counts as success. Any other result is cast to int,
            // which throws if it is not a boxed int.
            object result = InvokeMethod<object>("initialize");
            if (result != null)
               return (int)result;

           return (int)ECode.CodeOk;
        }

        public int Sign(string signatureId, string digestAlgUri, string signaturePolicyIdentifier)
        {
            // The typed helper returns the remote result as int; no error text is recorded here.
            return InvokeMethod<int>("sign", new object[] { signatureId, digestAlgUri, signaturePolicyIdentifier });
        }

        public int AddXmlObject(string objectId, string objectDescription, string objectFormatIdentifier,
            string xdcXMLData, string xdcIdentifier, string xdcVersion, string xdcUsedXSD, string xsdReferenceURI,
            string xdcUsedXSLT, string xslReferenceURI, string xslMediaDestinationTypeDescription, string xslXSLTLanguage,
            string xslTargetEnvironment, bool xdcIncludeRefs, string xdcNamespaceURI)
        {
            // The fifteen values go in the same order as in the COM variant's CreateObject array.
            return InvokeMethod<int>("addXmlObject", new object[] {
                    objectId, objectDescription, objectFormatIdentifier, xdcXMLData, xdcIdentifier, xdcVersion, xdcUsedXSD,
                    xsdReferenceURI, xdcUsedXSLT, xslReferenceURI, xslMediaDestinationTypeDescription, xslXSLTLanguage,
                    xslTargetEnvironment, xdcIncludeRefs, xdcNamespaceURI
            });
        }

        public int AddXmlObject2(string objectId, string objectDescription, string objectFormatIdentifier, 
            string xdcXDCB64, string xdcUsedXSD, string xdcUsedXSLT)
        {
            return InvokeMethod<int>("addXmlObject2", new object[] {
                    objectId, objectDescription, objectFormatIdentifier, xdcXDCB64, xdcUsedXSD, xdcUsedXSLT
            });
        }

        public int AddPdfObject(string objectId, string objectDescription, string sourcePdfBase64, string password,
            string objectFormatIdentifier, XadesBpSig.RequiredConformanceLevel reqLevel, bool convert)
        {
            // The conformance level is sent as its numeric wrapper enum value, not mapped by name
            // as in the COM variant.
            return InvokeMethod<int>("addPdfObject", new object[] {
                    objectId, objectDescription, sourcePdfBase64, password, objectFormatIdentifier, (int)reqLevel, convert
            });
        }

        public int AddTxtObject(string objectId, string objectDescription, string sourceTxt, string objectFormatIdentifier)
        {
            return InvokeMethod<int>("addTxtObject", new object[] {  objectId, objectDescription, sourceTxt, objectFormatIdentifier });
        }

        public int AddPngObject(string objectId, string objectDescription, string sourcePngBase64, string objectFormatIdentifier)
        {
            return InvokeMethod<int>("addPngObject", new object[] { objectId, objectDescription, sourcePngBase64, objectFormatIdentifier });
        }

        public void SetWindowSize(int width, int height)
        {
            InvokeMethod("setWindowSize", new object[] { width, height });
        }

        public int CheckPDFACompliance(string sourcePdfBase64, string password, XadesBpSig.RequiredConformanceLevel reqLevel)
        {            
            // Sends the level as an int, as in addPdfObject.
            return InvokeMethod<int>("checkPDFACompliance", new object[] { sourcePdfBase64, password, (int)reqLevel });
        }
              
        public int ConvertToPDFA(string sourcePdfBase64, string password, XadesBpSig.RequiredConformanceLevel reqLevel)        
        {            
            return InvokeMethod<int>("convertToPDFA", new object[] { sourcePdfBase64, password, (int)reqLevel });
        }

        public void SetCertificateFilter(string filterID)
        {
            InvokeMethod("setCertificateFilter", new object[] { filterID });
        }

        public string SetLanguage(string langCode)
        {
            return InvokeMethod<string>("setLanguage", new object[] { langCode });
        }

        public string GetSignatureWithASiCEnvelopeBase64()
        {
            return InvokeMethod<string>("getSignatureWithASiCEnvelopeBase64");
        }
       
        public string GetSignerIdentification()
        {
            return InvokeMethod<string>("getSignerIdentification");
        }

        public DateTime GetSigningTimeUtc()
        {
            // The remote name is getSigningTime, while the interface method is GetSigningTimeUtc.
            return InvokeMethod<DateTime>("getSigningTime");
        }

        public string GetConvertedPDFA()
        {
            return InvokeMethod<string>("getConvertedPDFA");
        }

        public string GetSigningCertificate()
        {
            return InvokeMethod<string>("getSigningCertificate");
        }

        public string GetVersion()
        {
            return InvokeMethod<string>("getVersion");
        }

        public int LoadConfiguration(string configsZipBase64)
        {
            return InvokeMethod<int>("loadConfiguration", new object[] { configsZipBase64 });
        }

        public string GetSignatureAndTimeStampWithASiCEnvelopeBase64()
        {
            return InvokeMethod<string>("getSignatureAndTimeStampWithASiCEnvelopeBase64");
        }
        
        public string GetSignatureTimeStampTokenBase64()
        {
            return InvokeMethod<string>("getSignatureTimeStampTokenBase64");
        }

        public string GetSignatureTimeStampCert()
        {
            return InvokeMethod<string>("getSignatureTimeStampCert");
        }

        public DateTime GetSignatureTimeStampTime()
        {
            return InvokeMethod<DateTime>("getSignatureTimeStampTime");
        }

        public string GetTSAIdentification()
        {
            return InvokeMethod<string>("getTSAIdentification");
        }

        public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri)
        {
            // Both overloads share one remote name and differ only in argument count, two here
            // against five below.
            return InvokeMethod<string>("getSignatureTimeStampRequestBase64", new object[] { reqPolicy,  digestAlgUri } );
        }

        public string GetSignatureTimeStampRequestBase64(string reqPolicy, string digestAlgUri, long nonce, bool certReq, string extensions)
        {
            return InvokeMethod<string>("getSignatureTimeStampRequestBase64", new object[] { reqPolicy, digestAlgUri, nonce, certReq, extensions });
        }

        public int CreateXAdESZepBpT(string tsResponseB64, string tsCertB64)
        {
            // The two strings are forwarded in order, and the int result is returned as given.
            return InvokeMethod<int>("createXAdESZepBpT", new object[] { tsResponseB64, tsCertB64 });
        }
    }
}
