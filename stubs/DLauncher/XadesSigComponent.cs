// Stand-in for the dsigner component (XadesSig): XML, PDF, TXT and PNG objects signed into one enveloping
// XAdES document (ds:Signature with the objects in ds:Object elements).
using System.IO.Compression;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml;

namespace DLauncher
{
    class XadesSigComponent : SignerComponent
    {
        public override string Prefix => "dsigner";

        /// <summary>
        /// Both flags are only stored and nothing here reads them. So sign opens no window, unlike
        /// the real dsigner, which asks the signer in a window. Envelope also passes the signing
        /// time to XmlSignature.Sign whatever includeSigningTime says.
        /// </summary>
        bool displayGui = true, includeSigningTime = true;

        public override JsonNode Call(string method, JsonArray a) => method switch
        {
            "sign" => Sign(time => Envelope(time, a.Str(0), a.Str(1), a.Str(2), null, null, null)),
            "sign11" or "sign20" => Sign(time => Envelope(time, a.Str(0), a.Str(1), a.Str(2), a.Str(3), a.Str(4), a.Str(5))),
            "addXmlObject" => AddXml(a, null),
            "addXmlObject2" => AddXml(a, a.Str(8)),
            "setSigningTimeProcessing" => Void(() => (displayGui, includeSigningTime) = (a.Bool(0), a.Bool(1))),
            "getSignedXmlWithEnvelope" => Signed().OuterXml,
            "getSignedXmlWithEnvelopeBase64" => Base64(Signed(), false),
            "getSignedXmlWithEnvelopeGZipBase64" => Base64(Signed(), true),
            "getSignedXmlWithEnvelopeAndTimeStamp" => Stamped(stamped)?.OuterXml,
            "getSignedXmlWithEnvelopeAndTimeStampBase64" => Base64(Stamped(stamped), false),
            "getSignedXmlWithEnvelopeAndTimeStampGZipBase64" => Base64(Stamped(stamped), true),
            "createXAdESZepT" => CreateT(a.Str(0), a.Str(1)),
            _ => base.Call(method, a)
        };

        /// <summary>addXmlObject(id, description, xml, xsd, namespaceUri, xsdReference, xsl, xslReference[, visualTransformType]):
        /// the XML must be well formed, in namespaceUri when one is given and valid against the XSD when one is given.</summary>
        JsonNode AddXml(JsonArray a, string visualTransformType)
        {
            var doc = XmlSignature.Load(a.Str(2), Rpc.BadObject, "XML objekt");
            var ns = a.Str(4);
            if (!string.IsNullOrWhiteSpace(ns) && doc.DocumentElement.NamespaceURI != ns)
                throw new ComponentException(Rpc.BadObject, $"XML objekt nie je v mennom priestore '{ns}'.");
            XmlSignature.Validate(doc, a.Str(3));
            if (visualTransformType != null && visualTransformType != "TXT" && visualTransformType != "HTML")
                throw new ComponentException(Rpc.BadObject, $"Neznámy typ vizualizácie: '{visualTransformType}'");
            return Add(a.Str(0), a.Str(1), "application/xml", "xml", null, Encoding.UTF8.GetBytes(doc.OuterXml), xml: true);
        }

        /// <summary>The signature; Sign11/Sign20 with an envelope id put it in a DataEnvelope element.</summary>
        XmlDocument Envelope(DateTime time, string signatureId, string digestUri, string policy, string envelopeId, string envelopeUri, string envelopeDescription)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            var signature = XmlSignature.Sign(objects, signatureId, digestUri, policy, time, false, doc);
            if (string.IsNullOrWhiteSpace(envelopeId))
                doc.AppendChild(doc.ImportNode(signature, true));
            else
            {
                var envelope = (XmlElement)doc.AppendChild(doc.CreateElement("DataEnvelope"));
                envelope.SetAttribute("Id", envelopeId);
                if (!string.IsNullOrWhiteSpace(envelopeUri))
                    envelope.SetAttribute("URI", envelopeUri);
                if (!string.IsNullOrWhiteSpace(envelopeDescription))
                    envelope.SetAttribute("Description", envelopeDescription);
                envelope.AppendChild(doc.ImportNode(signature, true));
            }
            return doc;
        }

        static string Base64(XmlDocument doc, bool gzip)
        {
            var bytes = Encoding.UTF8.GetBytes(doc.OuterXml);
            if (gzip)
            {
                var packed = new MemoryStream();
                using (var zip = new GZipStream(packed, CompressionLevel.Optimal))
                    zip.Write(bytes);
                bytes = packed.ToArray();
            }
            return Convert.ToBase64String(bytes);
        }
    }
}
