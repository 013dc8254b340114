// Stand-in for the dsignerBp component (XadesBpSig): XDC, PDF, TXT and PNG objects signed into an ASiC-E
// container (mimetype, the objects, META-INF/signatures.xml with a detached XAdES signature).
using System.IO.Compression;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml;

namespace DLauncher
{
    class XadesBpSigComponent : SignerComponent
    {
        public override string Prefix => "dsignerBp";

        public override JsonNode Call(string method, JsonArray a) => method switch
        {
            "sign" => Sign(time => Signatures(time, a.Str(0), a.Str(1), a.Str(2))),
            // (id, description, format, xmlData, identifier, version, xsd, xsdUri, xslt, xslUri, media, xsltLanguage, target, includeRefs, namespace)
            "addXmlObject" => AddXdc(a.Str(0), a.Str(1), a.Str(2), Xdc.Build(a.Str(14), a.Str(3), a.Str(4), a.Str(5), a.Str(6), a.Str(7),
                a.Str(8), a.Str(9), a.Str(10), a.Str(11), a.Str(12), a.Bool(13)), null),
            // (id, description, format, xdcBase64, xsd, xslt)
            "addXmlObject2" => AddXdc(a.Str(0), a.Str(1), a.Str(2), Encoding.UTF8.GetString(Rpc.Base64(a.Str(3), "XDC")), a.Str(4)),
            "getSignatureWithASiCEnvelopeBase64" => Asic(Signed()),
            "getSignatureAndTimeStampWithASiCEnvelopeBase64" => Asic(Stamped(stamped)),
            "createXAdESZepBpT" => CreateT(a.Str(0), a.Str(1)),
            _ => base.Call(method, a)
        };

        /// <summary>Adds a container (checked; its XMLData validated against the XSD when one is given).</summary>
        JsonNode AddXdc(string id, string description, string format, string xdc, string xsd)
        {
            var root = Xdc.Parse(xdc);
            var data = root.ChildNodes.OfType<XmlElement>().First(e => e.LocalName == "XMLData").ChildNodes.OfType<XmlElement>().FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(xsd))
                XmlSignature.Validate(XmlSignature.Load(data?.OuterXml, Rpc.BadContainer, "XMLData"), xsd);
            return Add(id, description, Xdc.MimeType, "xml", format, Encoding.UTF8.GetBytes(root.OwnerDocument.OuterXml), xml: true);
        }

        /// <summary>META-INF/signatures.xml: the detached signature of the objects, referenced by their file names.</summary>
        XmlDocument Signatures(DateTime time, string signatureId, string digestUri, string policy)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            var root = doc.AppendChild(doc.CreateElement("asic", "XAdESSignatures", "http://uri.etsi.org/02918/v1.2.1#"));
            root.AppendChild(doc.ImportNode(XmlSignature.Sign(objects, signatureId, digestUri, policy, time, true, doc), true));
            return doc;
        }

        string Asic(XmlDocument signatures)
        {
            var packed = new MemoryStream();
            using (var zip = new ZipArchive(packed, ZipArchiveMode.Create))
            {
                void Entry(string name, byte[] content, CompressionLevel level = CompressionLevel.Optimal)
                {
                    using var stream = zip.CreateEntry(name, level).Open();
                    stream.Write(content);
                }
                Entry("mimetype", Encoding.ASCII.GetBytes("application/vnd.etsi.asic-e+zip"), CompressionLevel.NoCompression);
                foreach (var o in objects)
                    Entry(o.FileName, o.Content);
                Entry("META-INF/signatures.xml", Encoding.UTF8.GetBytes(signatures.OuterXml));
            }
            return Convert.ToBase64String(packed.ToArray());
        }
    }
}
