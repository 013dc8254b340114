using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades.Interfaces;
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;
using System;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    /// <summary>
    /// Invoker implementation for controlling via DBridge1
    /// </summary>
    internal class XmlDataContainerDLauncherInvoker : IXmlDataContainer
    {
        /// <summary>
        /// underlying invoker (dlauncher)
        /// </summary>
        private DLauncherInvokerBase invoker;

        /// <summary>
        /// Cleared in Finalize but never read; errors come from the invoker.
        /// </summary>
        private String errorMessage = String.Empty;

        public XmlDataContainerDLauncherInvoker(DLauncherInvokerBase invoker)
        {
            // Source tags calls with the XmlDataContainer type name and has to be set before any
            // call.
            this.invoker = invoker;
            this.invoker.Source = typeof(DSigXades.XmlDataContainer).FullName;
        }

        /// <summary>
        /// Ends DLauncherClient work
        /// </summary>
        public void Finalize()
        {
            // Finalizes the shared invoker; every later call on this object throws because the
            // reference is nulled next.
            invoker.Finalize();
            invoker = null;
            errorMessage = String.Empty;
        }


        public String GetErrorMessage()
        {
            // Reflects the last error recorded by the shared invoker.
            return invoker.GetErrorMessage();
        }

        /// <summary>
        /// Function for initialization of the XML Data Container using
        /// the loaded XML document.
        /// </summary>
        /// <param name="xdcDoc">XML document in string</param>
        /// <returns>Result of function </returns>
        public int Initialize(String xdcDoc)
        {
            // Version 1 method names carry the "dsignerBp.xdc." prefix.
            return invoker.InvokeMethodInt("dsignerBp.xdc.initialize", new object[] { xdcDoc });
        }

        /// <summary>
        /// Function for initialization of the Data Container using the loaded XML document
        /// that is Base64 encoded.
        /// </summary>
        /// <param name="xdcDocB64">Structure document in base 64</param>
        /// <returns>Result of function </returns>
        public int Initialize2(String xdcDocB64)
        {
            // The Base64 document is forwarded unchanged.
            return invoker.InvokeMethodInt("dsignerBp.xdc.initialize2", new object[] { xdcDocB64 });
        }

        /// <summary>
        /// Function for loading of the content document of the current XDC container.
        /// </summary>
        /// <returns>Base64 encoded UTF-8 encoded XML document</returns>
        public String GetXdcXMLData()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXdcXMLData");
        }

        /// <summary>
        /// Function for getting of the XSD schema of the data within the
        /// XML Data Container.
        /// </summary>
        /// <returns>Base 64 encoded XML schema</returns>
        public String GetXdcUsedXSD()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXdcUsedXSD");
        }

        /// <summary>
        /// Function for loading of the XSLT used for visualizing of the
        /// Base64 encoded XSLT stylesheet
        /// for visualizing of the content document.
        /// </summary>
        /// <returns>Base 64 encoded XSLT stylesheet</returns>
        public String GetXdcUsedXSLT()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXdcUsedXSLT");
        }

        /// <summary>
        /// Function for loading the identifier of the headline part of the 
        /// XML classical email form.
        /// </summary>
        /// <returns>Base 64 encoded UTF-8 encoded XML</returns>
        public String GetXdcIdentifier()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXdcIdentifier");
        }

        /// <summary>
        /// Function for loading of the XDC Structure version.
        /// </summary>
        /// <returns>XML Data Container version</returns>
        public String GetXdcVersion()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXdcVersion");
        }

        /// <summary>
        /// Function for loading the reference to the XSD schema in
        /// the XDC Structure Part. Mostly reference has form of URL
        /// path.
        /// </summary>
        /// <returns>XSD reference URI</returns>
        public String GetXsdReferenceURI()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXsdReferenceURI");
        }

        /// <summary>
        /// Function for getting the transform algorithm in the reference
        /// URL to XSD of the data within the XML Data Container.
        /// </summary>
        /// <returns>XSD reference transformation URI algorithm in JSON envelope</returns>
        public String GetXsdReferenceTransformAlg()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXsdReferenceTransformAlg");
        }

        /// <summary>
        /// Function for getting the digest algorithm in the reference
        /// URL to referenced XSD of the data within the XML Data
        /// Container.
        /// </summary>
        /// <returns>Digest method URI</returns>
        public String GetXsdReferenceDigestMethod()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXsdReferenceDigestMethod");
        }

        /// <summary>
        /// This function is used for loading of the digest generated
        /// always from the referenced XSD document, which has been
        /// defined by XSD reference URI parameter.
        /// </summary>
        /// <returns>Base 64 coded digest value</returns>
        public String GetXsdReferenceDigestValue()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXsdReferenceDigestValue");
        }

        /// <summary>
        /// Function for loading of the reference to the XSLT stylesheet in
        /// the XMLDC Structure Part.
        /// </summary>
        /// <returns>XSLT stylesheet reference URI</returns>
        public String GetXslReferenceURI()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXslReferenceURI");
        }

        /// <summary>
        /// Function for getting the transform algorithm in the XSLT stylesheet
        /// reference URI.
        /// </summary>
        /// <returns>XLS reference tranform URI</returns>
        public String GetXslReferenceTransformAlg()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXslReferenceTransformAlg");
        }

        /// <summary>
        /// Function for getting the digest algorithm in the XSLT stylesheet
        /// reference URI.
        /// </summary>
        /// <returns>Digest method URI</returns>
        public String GetXslReferenceDigestMethod()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXslReferenceDigestMethod");
        }

        /// <summary>
        /// Function for loading the digest generated always from the
        /// referenced XSLT stylesheet of the XML Data Container Structure Part
        /// </summary>
        /// <returns>XSLT reference digest value</returns>
        public String GetXslReferenceDigestValue()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXslReferenceDigestValue");
        }

        /// <summary>
        /// Function for loading of the XSLT media destination.
        /// Media destination type is not part of the W3C XSLT standard, it is the
        /// LORBENIA implementation issue. At present following media types
        /// are supported: "screen", "printer", "pdf", "html", "xdc",
        /// "sidebyside"
        /// </summary>
        /// <returns>Media destination type description</returns>
        public String GetXslMediaDestinationTypeDescription()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXslMediaDestinationTypeDescription");
        }

        /// <summary>
        /// Function for loading of the XSLT transformation language.
        /// Transformation language is not part of the W3C XSLT standard.
        /// It is the LORBENIA implementation issue to fix non-standard syntax
        /// </summary>
        /// <returns>XSL transformation language</returns>
        public String GetXslXSLTLanguage()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXslXSLTLanguage");
        }

        /// <summary>
        /// Function for loading of the transformation language tmported ID.
        /// </summary>
        /// <returns>XML XSLT target environment ID</returns>
        public String GetXslTargetEnvironment()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXslTargetEnvironment");
        }

        /// <summary>
        /// Property for indication, that XDC XML document includes the references.
        /// </summary>
        public bool GetXdcIncludeRefs()
        {
            // The conversion to bool is done by the invoker's InvokeMethodBool.
            return invoker.InvokeMethodBool("dsignerBp.xdc.getXdcIncludeRefs");
        }

        /// <summary>
        /// Function for getting the XdcNamespaceURI
        /// </summary>
        public String GetXdcNamespaceURI()
        {
            return invoker.InvokeMethodString("dsignerBp.xdc.getXdcNamespaceURI");
        }
    }
}
