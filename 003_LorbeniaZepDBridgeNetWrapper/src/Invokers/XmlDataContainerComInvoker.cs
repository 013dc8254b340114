/*
 * Wraps a COM component, looked up by the ProgID "DSig.XmlDataContainer", and calls it by late
 * binding through reflection. Initialize or Initialize2 creates the COM instance, runs its
 * matching initializer and stores the type and instance in two fields. Every getter then reads a
 * COM property or method through those fields. Failures are reported in two ways: a nonzero result
 * copies the component's own message, while any exception is turned into a fixed message and the
 * code -110.
 */
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades.Interfaces;
using System;
using System.Reflection;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    /// <summary>
    /// Invokes ActiveX wrapper
    /// </summary>
    internal class XmlDataContainerComInvoker : IXmlDataContainer
    {
        /// <summary>
        /// Returns only what the last Initialize or Initialize2 stored; getErrorMessage below
        /// queries the live COM object instead.
        /// </summary>
        public String GetErrorMessage()
        {
            return errorMessage;
        }

        /// <summary>
        /// Replaced on every Initialize call; each getter dereferences it, so a getter called
        /// before an Initialize that got past GetTypeFromProgID throws NullReferenceException.
        /// </summary>
        private Type typeXdc;

        /// <summary>
        /// The COM instance that every InvokeMember call targets; each Initialize call creates a
        /// new one in place of the previous instance.
        /// </summary>
        private Object activatorXdc;

        /// <summary>
        /// Loads the container from XDC XML
        /// </summary>
        public int Initialize(String xdcDoc)
        {
            try
            {
                // With throwOnError set to true, an unregistered ProgID throws instead of
                // returning null, which lands in the catch and yields -110.
                typeXdc = System.Type.GetTypeFromProgID("DSig.XmlDataContainer", true);
                activatorXdc = System.Activator.CreateInstance(typeXdc);

                Object[] args = new Object[1] { xdcDoc };

                // The unboxing cast requires the COM method to return an int; any other type
                // throws InvalidCastException, which is also reported as -110.
                int res = (int)typeXdc.InvokeMember("Initialize",
                    BindingFlags.InvokeMethod, null, activatorXdc, args);
                // Zero is success; only a nonzero code fetches the component's message, and an
                // exception inside that fetch is still caught below.
                if (res != 0)
                {
                    errorMessage = getErrorMessage();
                }

                return res;
            }
            catch
            {
                // A bare catch covers registration, creation, invocation and message-fetch
                // failures alike, so the caller cannot tell them apart from the code or the text.
                errorMessage = "XmlDataContainerInvoker.methodInitialize2: XmlPlugin is not available.";
                return -110;
            }
        }

        /// <summary>
        /// Loads the container from XDC XML passed in base64 encoded UTF-8 format
        /// </summary>
        public int Initialize2(String xdcDocB64)
        {
            try
            {
                typeXdc = System.Type.GetTypeFromProgID("DSig.XmlDataContainer", true);
                activatorXdc = System.Activator.CreateInstance(typeXdc);

                Object[] args = new Object[1] { xdcDocB64 };

                // Calls the same-named COM method, so the base64 decoding happens inside the
                // component.
                int res = (int)typeXdc.InvokeMember("Initialize2",
                    BindingFlags.InvokeMethod, null, activatorXdc, args);

                if (res != 0)
                {
                    errorMessage = getErrorMessage();
                }

                return res;
            }
            catch
            {
                errorMessage = "XmlDataContainerInvoker.methodInitialize2: XmlPlugin is not available.";
                return -110;
            }
        }

        public String getErrorMessage()
        {
            // This call is not guarded by a try, so a COM failure propagates to the caller; if the
            // component returns null, ToString throws NullReferenceException.
            return typeXdc.InvokeMember("GetErrorMessage", BindingFlags.InvokeMethod, null,
                    activatorXdc, null).ToString();
        }

        public String GetXdcIdentifier()
        {
            // BindingFlags.GetProperty reads a COM property rather than calling a method; the same
            // pattern and the same null-result behaviour apply to each string getter below.
            return typeXdc.InvokeMember("XdcIdentifier", BindingFlags.GetProperty, null,
                activatorXdc, null).ToString();
        }

        public bool GetXdcIncludeRefs()
        {
            // Unboxed directly, so a non-bool property value throws InvalidCastException.
            return (bool)typeXdc.InvokeMember("XdcIncludeRefs", BindingFlags.GetProperty,
			     null, activatorXdc, null);
        }

        public String GetXdcUsedXSD()
        {
            return typeXdc.InvokeMember("XdcUsedXSD", BindingFlags.GetProperty, null,
                activatorXdc, null).ToString();
        }

        public String GetXdcUsedXSLT()
        {
            return typeXdc.InvokeMember("XdcUsedXSLT", BindingFlags.GetProperty, null,
                activatorXdc, null).ToString();
        }

        public String GetXdcVersion()
        {
            return typeXdc.InvokeMember("XdcVersion", BindingFlags.GetProperty, null,
                activatorXdc, null).ToString();
        }

        public String GetXdcXMLData()
        {
            return typeXdc.InvokeMember("XdcXMLData", BindingFlags.GetProperty, null,
                activatorXdc, null).ToString();
        }

        public String GetXsdReferenceURI()
        {
            return typeXdc.InvokeMember("XsdReferenceURI", BindingFlags.GetProperty, null,
                activatorXdc, null).ToString();
        }

        public String GetXsdReferenceTransformAlg()
        {
            return typeXdc.InvokeMember("XsdReferenceTransformAlg", BindingFlags.GetProperty, 
                null, activatorXdc, null).ToString();
        }

        public String GetXsdReferenceDigestMethod()
        {
            return typeXdc.InvokeMember("XsdReferenceDigestMethod", BindingFlags.GetProperty,
                null, activatorXdc, null).ToString();
        }

        public String GetXsdReferenceDigestValue()
        {
            return typeXdc.InvokeMember("XsdReferenceDigestValue", BindingFlags.GetProperty,
                null, activatorXdc, null).ToString();
        }

        public String GetXslMediaDestinationTypeDescription()
        {
            return typeXdc.InvokeMember("XslMediaDestinationTypeDescription", 
                BindingFlags.GetProperty, null, activatorXdc, null).ToString();
        }

        public String GetXslReferenceURI()
        {
            return typeXdc.InvokeMember("XslReferenceURI", BindingFlags.GetProperty, null,
                activatorXdc, null).ToString();
        }

        public String GetXslReferenceTransformAlg()
        {
            return typeXdc.InvokeMember("XslReferenceTransformAlg", BindingFlags.GetProperty,
                null, activatorXdc, null).ToString();
        }

        public String GetXslReferenceDigestMethod()
        {
            return typeXdc.InvokeMember("XslReferenceDigestMethod", BindingFlags.GetProperty,
                null, activatorXdc, null).ToString();
        }

        public String GetXslReferenceDigestValue()
        {
            return typeXdc.InvokeMember("XslReferenceDigestValue", BindingFlags.GetProperty,
                null, activatorXdc, null).ToString();
        }

        public String GetXslTargetEnvironment()
        {
            return typeXdc.InvokeMember("XslTargetEnvironment", BindingFlags.GetProperty, null,
                activatorXdc, null).ToString();
        }

        public String GetXslXSLTLanguage()
        {
            return typeXdc.InvokeMember("XslXSLTLanguage", BindingFlags.GetProperty, null,
                activatorXdc, null).ToString();
        }

        /// <summary>
        /// Function for getting the XdcNamespaceURI
        /// </summary>
        public String GetXdcNamespaceURI()
        {
            return typeXdc.InvokeMember("XdcNamespaceURI", BindingFlags.GetProperty, null,
                activatorXdc, null).ToString();
        }

        /// <summary>
        /// Starts empty, so GetErrorMessage returns an empty string until an Initialize call fails.
        /// </summary>
        private String errorMessage = String.Empty;

    }
}
