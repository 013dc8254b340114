// Stand-in for the dviewer component (DViewer): "shows" a data message by printing what it contains
// (the server's output goes to its log).
using System.IO.Compression;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml;

namespace DLauncher
{
    class DViewerComponent : IComponent
    {
        public string Prefix => "dviewer";

        string language = "SK";

        public JsonNode Call(string method, JsonArray a) => method switch
        {
            "show" => Show(Rpc.Base64(a.Str(0), "Dátová správa"), a.Bool(1), a.Bool(2)),
            "setLanguage" => SetLanguage(a.Str(0)),
            "getVersion" => Rpc.Version,
            _ => throw Rpc.UnknownMethod($"{Prefix}.{method}")
        };

        JsonNode SetLanguage(string code)
        {
            code = code?.Trim().ToUpperInvariant();
            if (code == "SK" || code == "EN" || code == "DE")
                language = code;
            return language;
        }

        JsonNode Show(byte[] data, bool showCertificate, bool expandTree)
        {
            Server.Log($"dviewer.show [{language}, certificate: {showCertificate}, expand: {expandTree}]\n{Describe(data, showCertificate, expandTree)}");
            return null;
        }

        /// <summary>An ASiC/zip container (its files, then its signatures), a signed XML document (signer, signing time,
        /// objects, whether the signature holds), other XML (its root) or binary data (its size).</summary>
        static string Describe(byte[] data, bool showCertificate, bool expandTree)
        {
            if (data.Length > 4 && data[0] == 'P' && data[1] == 'K')
            {
                using var zip = new ZipArchive(new MemoryStream(data));
                var text = new StringBuilder($"ZIP container, {zip.Entries.Count} files\n");
                foreach (var entry in zip.Entries)
                {
                    text.Append($"  {entry.FullName} ({entry.Length} B)\n");
                    if (entry.FullName.StartsWith("META-INF/") && entry.FullName.EndsWith(".xml"))
                    {
                        using var reader = new StreamReader(entry.Open());
                        text.Append(Describe(Encoding.UTF8.GetBytes(reader.ReadToEnd()), showCertificate, expandTree));
                    }
                }
                return text.ToString();
            }
            var doc = new XmlDocument { PreserveWhitespace = true };
            try
            {
                doc.LoadXml(Encoding.UTF8.GetString(data).TrimStart('\uFEFF'));
            }
            catch (XmlException)
            {
                return $"binary data, {data.Length} B\n";
            }
            var signature = XmlSignature.Find(doc, XmlSignature.DsNs, "Signature");
            if (signature == null)
                return $"XML document {{{doc.DocumentElement.NamespaceURI}}}{doc.DocumentElement.LocalName}\n" + (expandTree ? doc.OuterXml + "\n" : "");
            var signer = XmlSignature.Signer(signature);
            var shown = new StringBuilder($"signature {signature.GetAttribute("Id")}: signer {signer.Subject}, " +
                $"signing time {XmlSignature.Find(signature, XmlSignature.XadesNs, "SigningTime")?.InnerText}, " +
                $"time stamp: {(XmlSignature.Find(signature, XmlSignature.XadesNs, "SignatureTimeStamp") != null ? "yes" : "no")}\n");
            if (showCertificate)
                shown.Append($"  certificate: {signer.Subject}, issuer {signer.Issuer}, valid {signer.NotBefore:d} - {signer.NotAfter:d}\n");
            foreach (XmlElement reference in signature.GetElementsByTagName("Reference", XmlSignature.DsNs))
                shown.Append($"  object {reference.GetAttribute("URI")}\n");
            if (signature.GetElementsByTagName("Object", XmlSignature.DsNs).OfType<XmlElement>().Any(o => o.HasAttribute("Id")))
                shown.Append($"  signature valid: {XmlSignature.Verify(signature)}\n");
            return shown.ToString();
        }
    }
}
