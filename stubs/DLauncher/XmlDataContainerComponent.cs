// Stand-in for the dsignerBp.xdc component (XmlDataContainer): reads the parts of an XML data container
// (namespaces .../xmldatacontainer+xml/1.0 and 1.1); Xdc also builds one for dsignerBp.addXmlObject.
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml;

namespace DLauncher
{
    class XmlDataContainerComponent : IComponent
    {
        public string Prefix => "dsignerBp.xdc";

        XmlElement root;

        public JsonNode Call(string method, JsonArray a) => method switch
        {
            "initialize" => Done(root = Xdc.Parse(a.Str(0))),
            "initialize2" => Done(root = Xdc.Parse(Encoding.UTF8.GetString(Rpc.Base64(a.Str(0), "XDC")))),
            "getXdcXMLData" => Base64(Part("XMLData")),
            "getXdcUsedXSD" => Base64(Part("UsedSchemasEmbedded", "UsedXMLSchema")),
            "getXdcUsedXSLT" => Base64(Part("UsedSchemasEmbedded", "UsedPresentationSchema")),
            "getXdcIdentifier" => Attribute(Part("XMLData"), "Identifier"),
            "getXdcVersion" => Attribute(Part("XMLData"), "Version"),
            "getXsdReferenceURI" => Part("UsedSchemasReferenced", "UsedXSDReference")?.InnerText.Trim() ?? "",
            "getXsdReferenceTransformAlg" => Attribute(Part("UsedSchemasReferenced", "UsedXSDReference"), "TransformAlgorithm"),
            "getXsdReferenceDigestMethod" => Attribute(Part("UsedSchemasReferenced", "UsedXSDReference"), "DigestMethod"),
            "getXsdReferenceDigestValue" => Attribute(Part("UsedSchemasReferenced", "UsedXSDReference"), "DigestValue"),
            "getXslReferenceURI" => Part("UsedSchemasReferenced", "UsedPresentationSchemaReference")?.InnerText.Trim() ?? "",
            "getXslReferenceTransformAlg" => Attribute(Part("UsedSchemasReferenced", "UsedPresentationSchemaReference"), "TransformAlgorithm"),
            "getXslReferenceDigestMethod" => Attribute(Part("UsedSchemasReferenced", "UsedPresentationSchemaReference"), "DigestMethod"),
            "getXslReferenceDigestValue" => Attribute(Part("UsedSchemasReferenced", "UsedPresentationSchemaReference"), "DigestValue"),
            "getXslMediaDestinationTypeDescription" => Attribute(Presentation(), "MediaDestinationTypeDescription"),
            "getXslXSLTLanguage" => Attribute(Presentation(), "Language"),
            "getXslTargetEnvironment" => Attribute(Presentation(), "TargetEnvironment"),
            "getXdcIncludeRefs" => Part("UsedSchemasEmbedded") != null,
            "getXdcNamespaceURI" => Loaded().NamespaceURI,
            _ => throw Rpc.UnknownMethod($"{Prefix}.{method}")
        };

        static JsonNode Done(object work) => 0;

        XmlElement Loaded() => root ?? throw new ComponentException(Rpc.NotReady, "XDC nebol načítaný (initialize).");

        XmlElement Part(params string[] path) =>
            path.Aggregate(Loaded(), (e, name) => e?.ChildNodes.OfType<XmlElement>().FirstOrDefault(c => c.LocalName == name && c.NamespaceURI == root.NamespaceURI));

        XmlElement Presentation() => Part("UsedSchemasReferenced", "UsedPresentationSchemaReference") ?? Part("UsedSchemasEmbedded", "UsedPresentationSchema");

        static string Attribute(XmlElement e, string name) => e?.GetAttribute(name) ?? "";

        /// <summary>The part's content (its element, else its text) as UTF-8 in Base64; "" when the part is missing.</summary>
        static string Base64(XmlElement part) => part == null ? "" :
            Convert.ToBase64String(Encoding.UTF8.GetBytes(part.ChildNodes.OfType<XmlElement>().FirstOrDefault()?.OuterXml ?? part.InnerText.Trim()));
    }

    static class Xdc
    {
        public const string V10 = "http://data.gov.sk/def/container/xmldatacontainer+xml/1.0",
            V11 = "http://data.gov.sk/def/container/xmldatacontainer+xml/1.1", MimeType = "application/vnd.gov.sk.xmldatacontainer+xml";

        /// <summary>The root of a container: XMLDataContainer in namespace 1.0 or 1.1 with an XMLData part, else BadContainer.</summary>
        public static XmlElement Parse(string xml)
        {
            var root = XmlSignature.Load(xml, Rpc.BadContainer, "XDC").DocumentElement;
            if (root.LocalName != "XMLDataContainer" || root.NamespaceURI != V10 && root.NamespaceURI != V11)
                throw new ComponentException(Rpc.BadContainer, $"Dokument nie je XML Data Container: {{{root.NamespaceURI}}}{root.LocalName}");
            if (root.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "XMLData") == null)
                throw new ComponentException(Rpc.BadContainer, "XDC nemá časť XMLData.");
            return root;
        }

        /// <summary>Builds a container from its parts: the schemas embedded (includeRefs) or referenced by URI with the
        /// SHA-256 digest of their canonical form (when their text is given).</summary>
        public static string Build(string ns, string xml, string identifier, string version, string xsd, string xsdUri,
            string xslt, string xslUri, string media, string language, string target, bool includeRefs)
        {
            ns = string.IsNullOrWhiteSpace(ns) ? V11 : ns;
            if (ns != V10 && ns != V11)
                throw new ComponentException(Rpc.BadObject, $"Neznámy menný priestor XDC: '{ns}'");
            var data = XmlSignature.Load(xml, Rpc.BadObject, "XMLData");
            XmlSignature.Validate(data, xsd);
            var doc = new XmlDocument();
            XmlElement Add(XmlNode parent, string name, params (string Name, string Value)[] attributes)
            {
                var e = (XmlElement)parent.AppendChild(doc.CreateElement("xdc", name, ns));
                foreach (var (n, v) in attributes.Where(p => !string.IsNullOrWhiteSpace(p.Value)))
                    e.SetAttribute(n, v);
                return e;
            }
            void Content(XmlElement e, string text, string what)
            {
                if (!string.IsNullOrWhiteSpace(text))
                    e.AppendChild(doc.ImportNode(XmlSignature.Load(text, Rpc.BadObject, what).DocumentElement, true));
            }
            var root = Add(doc, "XMLDataContainer");
            Content(Add(root, "XMLData", ("ContentType", "application/xml; charset=UTF-8"), ("Identifier", identifier), ("Version", version)), xml, "XMLData");
            var presentation = new[] { ("ContentType", "application/xslt+xml"), ("MediaDestinationTypeDescription", media), ("Language", language), ("TargetEnvironment", target) };
            if (includeRefs)
            {
                var embedded = Add(root, "UsedSchemasEmbedded");
                Content(Add(embedded, "UsedXMLSchema"), xsd, "XSD");
                Content(Add(embedded, "UsedPresentationSchema", presentation), xslt, "XSLT");
            }
            else
            {
                var referenced = Add(root, "UsedSchemasReferenced");
                Add(referenced, "UsedXSDReference", Digest(xsd, "XSD")).InnerText = xsdUri ?? "";
                Add(referenced, "UsedPresentationSchemaReference", Digest(xslt, "XSLT").Concat(presentation).ToArray()).InnerText = xslUri ?? "";
            }
            return doc.OuterXml;
        }

        static (string, string)[] Digest(string text, string what)
        {
            if (string.IsNullOrWhiteSpace(text))
                return Array.Empty<(string, string)>();
            var c14n = new XmlDsigC14NTransform();
            c14n.LoadInput(XmlSignature.Load(text, Rpc.BadObject, what));
            var digest = SHA256.HashData((Stream)c14n.GetOutput(typeof(Stream)));
            return new[] { ("TransformAlgorithm", SignedXml.XmlDsigC14NTransformUrl), ("DigestMethod", "urn:oid:2.16.840.1.101.3.4.2.1"),
                ("DigestValue", Convert.ToBase64String(digest)) };
        }
    }
}
