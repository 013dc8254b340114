using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades.Interfaces;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using System;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    /// <summary>
    /// DLauncher2 app invoker for XmlDataContainer
    /// </summary>
    internal class XmlDataContainerDLauncher2Invoker : DLauncher2InvokerBase, IXmlDataContainer
    {
        /// <summary>
        /// XmlDataContainer application ID in DLauncher2
        /// </summary>
        public const String APP_ID = "sk.lorbenia.ep.products.dsignerbp.xdc";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="invoker">DBridge2Net client</param>
        public XmlDataContainerDLauncher2Invoker(Lorbenia.Zep.DBridge2Net.DBridgeClient invoker)
             : base(invoker, APP_ID)
        { }

        /// <summary>
        /// Function for initialization of the XML Data Container using the loaded XML document.
        /// </summary>
        /// <param name="xdcDoc">XML document in string</param>
        /// <returns>
        /// AppError object in JSON format
        /// </returns>
        public int Initialize(String xdcDoc)
        {
            // A null response counts as success (0); a non-null value must be an int, or the cast
            // throws.
            var response = InvokeMethod<Object>("initialize", new object[]{xdcDoc});
            if(response != null)
                return (int)response;
            else
                return 0;
        }

        /// <summary>
        /// Function for initialization of the Data Container using the loaded XML document
        /// Base64 encoded.
        /// </summary>
        /// <param name="xdcDocB64">Structure document in base 64</param>
        /// <returns>
        /// AppError object in JSON format
        /// </returns>
        public int Initialize2(String xdcDocB64)
        {
            // Same null-as-success mapping as Initialize.
            var response = InvokeMethod<Object>("initialize2", new object[] { xdcDocB64 });
            if(response != null)
                return (int)response;
            else
                return 0;
        }

        /// <summary>
        /// Function for loading of the content document.
        /// </summary>
        /// <returns>The XML content of the current XDC container in JSON envelope</returns>
        public String GetXdcXMLData()
        {
            return InvokeMethod<string>("getXdcXMLData");
        }

        /// <summary>
        /// Function for getting of the XSD schema of the data within the
        /// XML Data Container.
        /// </summary>
        /// <returns>Base 64 encoded XML schema in JSON envelope</returns>
        public String GetXdcUsedXSD()
        {
            return InvokeMethod<string>("getXdcUsedXSD");
        }

        /// <summary>
        /// Function for loading of the XSLT used for visualizing of the
        /// NOTE: The XSLT stylesheet is the same as is mentioned as UsedXSLT property,
        /// but does not contain the transformations that are linked on the target environment.
        /// </summary>
        /// <returns>Base 64 encoded XSLT stylesheet in JSON envelope</returns>
        public String GetXdcUsedXSLT()
        {
            return InvokeMethod<string>("getXdcUsedXSLT");
        }

        /// <summary>
        /// Function for loading the identifier of the headline part of
        /// the XML classical email form.
        /// </summary>
        /// <returns>Base 64 encoded UTF-8 encoded XML in JSON envelope</returns>
        public String GetXdcIdentifier()
        {
            return InvokeMethod<string>("getXdcIdentifier");
        }

        /// <summary>
        /// Function for loading of the XDC Structure version.
        /// </summary>
        /// <returns>XML Data Container version</returns>
        public String GetXdcVersion()
        {
            return InvokeMethod<string>("getXdcVersion");
        }

        /// <summary>
        /// Function for loading the reference to the XSD schema in
        /// the XDC Structure Part. Mostly reference has form of URL
        /// path.
        /// </summary>
        /// <returns>XSD reference URI</returns>
        public String GetXsdReferenceURI()
        {
            return InvokeMethod<string>("getXsdReferenceURI");
        }

        /// <summary>
        /// Function for getting the transform algorithm in the reference
        /// URL to XSD of the data within the XML Data Container.
        /// </summary>
        /// <returns>Transform algorithm URI</returns>
        public String GetXsdReferenceTransformAlg()
        {
            return InvokeMethod<string>("getXsdReferenceTransformAlg");
        }

        /// <summary>
        /// Function for getting the digest algorithm in the reference
        /// URL to referenced XSD of the data within the XML Data
        /// Container.
        /// </summary>
        /// <returns>Digest method URI</returns>
        public String GetXsdReferenceDigestMethod()
        {
            return InvokeMethod<string>("getXsdReferenceDigestMethod");
        }

        /// <summary>
        /// This function is used for loading of the digest generated always
        /// from XSD document, which has been defined by XSD reference URI
        /// parameter.
        /// </summary>
        /// <returns>Base 64 coded digest value in JSON envelope</returns>
        public String GetXsdReferenceDigestValue()
        {
            return InvokeMethod<string>("getXsdReferenceDigestValue");
        }

        /// <summary>
        /// Function for loading of the reference to the XSLT stylesheet in
        /// the XMLDC Structure Part.
        /// </summary>
        /// <returns>XSLT stylesheet reference URI</returns>
        public String GetXslReferenceURI()
        {
            return InvokeMethod<string>("getXslReferenceURI");
        }

        /// <summary>
        /// Function for getting the transform algorithm in the XSLT stylesheet
        /// reference URI.
        /// </summary>
        /// <returns>XLS reference tranform URI</returns>
        public String GetXslReferenceTransformAlg()
        {
            return InvokeMethod<string>("getXslReferenceTransformAlg");
        }

        /// <summary>
        /// Function for getting the digest algorithm in the XSLT stylesheet
        /// reference URI.
        /// </summary>
        /// <returns>Digest method URI</returns>
        public String GetXslReferenceDigestMethod()
        {
            return InvokeMethod<string>("getXslReferenceDigestMethod");
        }

        /// <summary>
        /// Function for loading the digest generated always from the
        /// referenced XSLT stylesheet of the XML Data Container Structure Part
        /// </summary>
        /// <returns>Base 64 coded digest value in JSON envelope</returns>
        public String GetXslReferenceDigestValue()
        {
            return InvokeMethod<string>("getXslReferenceDigestValue");
        }

        /// <summary>
        /// Function for loading of the XSLT media destination.
        /// Media destination type is not part of the W3C XSLT standard, it is the
        /// LORBENIA implementation issue. At present following media types
        /// are supported: "screen", "printer", "pdf", "html", "xdc",
        /// "sidebyside"
        /// </summary>
        /// <returns>Media reference URI in JSON envelope</returns>
        public String GetXslMediaDestinationTypeDescription()
        {
            return InvokeMethod<string>("getXslMediaDestinationTypeDescription");
        }

        /// <summary>
        /// Function for loading of the XSLT transformation language.
        /// Transformation language is not part of the W3C XSLT standard.
        /// It is the LORBENIA implementation issue to fix non-standard syntax
        /// </summary>
        /// <returns>Transformation language</returns>
        public String GetXslXSLTLanguage()
        {
            return InvokeMethod<string>("getXslXSLTLanguage");
        }

        /// <summary>
        /// Function for loading of the transformation language tmported ID.
        /// </summary>
        /// <returns>Target environment reference URI in JSON envelope</returns>
        public String GetXslTargetEnvironment()
        {
            return InvokeMethod<string>("getXslTargetEnvironment");
        }

        /// <summary>
        /// Property for indication, that XDC XML document includes the references.
        /// </summary>
        public bool GetXdcIncludeRefs()
        {
            // Converted to bool by the generic InvokeMethod in the base class.
            return InvokeMethod<bool>("getXdcIncludeRefs");
        }

        /// <summary>
        /// Function for getting the XdcNamespaceURI
        /// </summary>
        public String GetXdcNamespaceURI()
        {
            return InvokeMethod<string>("getXdcNamespaceURI");
        }
    }
}
