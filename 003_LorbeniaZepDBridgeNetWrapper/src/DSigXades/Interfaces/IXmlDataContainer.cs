using System;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades.Interfaces
{
    /// <summary>
    /// Read access to one loaded XML data container; call Initialize or Initialize2 before any
    /// getter.
    /// </summary>
    public interface IXmlDataContainer
    {
        String GetErrorMessage();

        /// <summary>
        /// Vrati identifikator xdc dokumentu.
        /// </summary>
        String GetXdcIdentifier();

        /// <summary>
        /// Includes refs or not, as stored in the container.
        /// </summary>
        Boolean GetXdcIncludeRefs();

        String GetXdcNamespaceURI();

        /// <summary>
        /// Vrati XSD schemu dokumentu.
        /// </summary>
        String GetXdcUsedXSD();

        /// <summary>
        /// Vrati XSLT transformaciu dokumentu.
        /// </summary>
        String GetXdcUsedXSLT();

        String GetXdcVersion();

        /// <summary>
        /// Vrati dokument.
        /// </summary>
        String GetXdcXMLData();

        String GetXsdReferenceDigestMethod();

        String GetXsdReferenceDigestValue();

        String GetXsdReferenceTransformAlg();

        String GetXsdReferenceURI();

        String GetXslMediaDestinationTypeDescription();

        String GetXslReferenceDigestMethod();

        String GetXslReferenceDigestValue();

        String GetXslReferenceTransformAlg();

        String GetXslReferenceURI();

        String GetXslTargetEnvironment();

        String GetXslXSLTLanguage();

        /// <summary>
        /// Inicializuje objekt so zadanim dokumentom.
        /// </summary>
        int Initialize(String xdcDoc);

        /// <summary>
        /// Inicializuje objekt s dokumentom zadabym v Base64 kodovani.
        /// </summary>
        int Initialize2(String xdcDocB64);
    }
}
