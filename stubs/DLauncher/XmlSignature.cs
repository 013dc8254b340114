// Stand-in for the signing components' XAdES and time-stamp work: XML signatures made with
// System.Security.Cryptography.Xml and the stand-in's certificate (Installation.Certificate).
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace DLauncher
{
    /// <summary>One object to sign: XML text, plain text or binary content, with its description.</summary>
    class SignedObject
    {
        public string Id, Description, MimeType, Format, FileName;
        public byte[] Content;
        public bool IsXml, IsText;
    }

    static class XmlSignature
    {
        public const string DsNs = SignedXml.XmlDsigNamespaceUrl, XadesNs = "http://uri.etsi.org/01903/v1.3.2#";

        /// <summary>Maps a digest method URI (blank: SHA-256) to its hash; unknown ones are BadObject.</summary>
        public static (string Uri, HashAlgorithmName Name) Digest(string uri) => string.IsNullOrWhiteSpace(uri) ? (SignedXml.XmlDsigSHA256Url, HashAlgorithmName.SHA256) : uri switch
        {
            SignedXml.XmlDsigSHA1Url => (uri, HashAlgorithmName.SHA1),
            SignedXml.XmlDsigSHA256Url => (uri, HashAlgorithmName.SHA256),
            SignedXml.XmlDsigSHA384Url => (uri, HashAlgorithmName.SHA384),
            SignedXml.XmlDsigSHA512Url => (uri, HashAlgorithmName.SHA512),
            _ => throw new ComponentException(Rpc.BadObject, $"Nepodporovaný algoritmus: {uri}")
        };

        public static byte[] Hash(string digestUri, byte[] data) => Digest(digestUri).Name.Name switch
        {
            "SHA1" => SHA1.HashData(data),
            "SHA384" => SHA384.HashData(data),
            "SHA512" => SHA512.HashData(data),
            _ => SHA256.HashData(data)
        };

        public static XmlDocument Load(string xml, int errorCode, string what)
        {
            try
            {
                var doc = new XmlDocument { PreserveWhitespace = true };
                doc.LoadXml(xml ?? "");
                return doc;
            }
            catch (XmlException e)
            {
                throw new ComponentException(errorCode, $"{what}: {e.Message}");
            }
        }

        /// <summary>Validates a document against an XSD given as text (nothing when blank).</summary>
        public static void Validate(XmlDocument doc, string xsd)
        {
            if (string.IsNullOrWhiteSpace(xsd))
                return;
            try
            {
                var schemas = new XmlSchemaSet();
                schemas.Add(null, XmlReader.Create(new StringReader(xsd)));
                var copy = new XmlDocument { Schemas = schemas };
                copy.LoadXml(doc.OuterXml);
                copy.Validate(null);
            }
            catch (Exception e) when (e is XmlException || e is XmlSchemaException)
            {
                throw new ComponentException(Rpc.BadObject, $"XML nezodpovedá XSD: {e.Message}");
            }
        }

        /// <summary>Builds a XAdES signature of the objects signed with Installation.Certificate: one reference per
        /// object (enveloping: the objects in ds:Object elements; detached: by file name, for ASiC) plus one to the
        /// signed properties (signing time, certificate digest, policy, each object's description and MIME type).</summary>
        public static XmlElement Sign(IList<SignedObject> objects, string signatureId, string digestUri, string policy,
            DateTime signingTime, bool detached, XmlDocument owner)
        {
            if (objects.Count == 0)
                throw new ComponentException(Rpc.NoObjects, "Nie sú pridané žiadne objekty na podpis.");
            var cert = Installation.Certificate;
            var digest = Digest(digestUri);
            signatureId = string.IsNullOrWhiteSpace(signatureId) ? "Signature-" + Guid.NewGuid().ToString("N") : signatureId;
            var signed = new XadesSignedXml(owner) { SigningKey = cert.GetRSAPrivateKey() };
            signed.Signature.Id = signatureId;
            signed.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            signed.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;
            foreach (var o in objects)
            {
                Reference reference;
                if (detached)
                    reference = new Reference(new MemoryStream(o.Content)) { Uri = o.FileName };
                else
                {
                    var holder = owner.CreateElement("holder");
                    if (o.IsXml)
                        holder.AppendChild(owner.ImportNode(Load(Encoding.UTF8.GetString(o.Content), Rpc.BadObject, o.Id).DocumentElement, true));
                    else
                        holder.InnerText = o.IsText ? Encoding.UTF8.GetString(o.Content) : Convert.ToBase64String(o.Content);
                    signed.AddObject(new DataObject { Id = o.Id, MimeType = o.MimeType, Encoding = o.IsXml || o.IsText ? null : SignedXml.XmlDsigBase64TransformUrl, Data = holder.ChildNodes });
                    reference = new Reference("#" + o.Id);
                    reference.AddTransform(new XmlDsigExcC14NTransform());
                }
                reference.Id = "Reference-" + o.Id;
                reference.DigestMethod = digest.Uri;
                signed.AddReference(reference);
            }

            var certDigest = Convert.ToBase64String(SHA256.HashData(cert.RawData));
            var policyXml = string.IsNullOrWhiteSpace(policy) ? "<xades:SignaturePolicyImplied/>" :
                $"<xades:SignaturePolicyId><xades:SigPolicyId><xades:Identifier>{Esc(policy)}</xades:Identifier></xades:SigPolicyId></xades:SignaturePolicyId>";
            var formats = string.Concat(objects.Select(o => $"<xades:DataObjectFormat ObjectReference=\"#Reference-{Esc(o.Id)}\">" +
                $"<xades:Description>{Esc(o.Description)}</xades:Description>" + (string.IsNullOrWhiteSpace(o.Format) ? "" :
                $"<xades:ObjectIdentifier><xades:Identifier>{Esc(o.Format)}</xades:Identifier></xades:ObjectIdentifier>") + $"<xades:MimeType>{Esc(o.MimeType)}</xades:MimeType></xades:DataObjectFormat>"));
            var properties = new XmlDocument { PreserveWhitespace = true };
            properties.LoadXml($"<xades:QualifyingProperties xmlns:xades=\"{XadesNs}\" xmlns:ds=\"{DsNs}\" Target=\"#{Esc(signatureId)}\">" +
                $"<xades:SignedProperties Id=\"{Esc(signatureId)}-SignedProperties\"><xades:SignedSignatureProperties>" +
                $"<xades:SigningTime>{signingTime.ToUniversalTime():yyyy-MM-dd'T'HH:mm:ss.fff'Z'}</xades:SigningTime>" +
                "<xades:SigningCertificate><xades:Cert><xades:CertDigest>" +
                $"<ds:DigestMethod Algorithm=\"{SignedXml.XmlDsigSHA256Url}\"/><ds:DigestValue>{certDigest}</ds:DigestValue></xades:CertDigest>" +
                $"<xades:IssuerSerial><ds:X509IssuerName>{Esc(cert.Issuer)}</ds:X509IssuerName>" +
                $"<ds:X509SerialNumber>{new System.Numerics.BigInteger(cert.GetSerialNumber(), true)}</ds:X509SerialNumber></xades:IssuerSerial></xades:Cert></xades:SigningCertificate>" +
                $"<xades:SignaturePolicyIdentifier>{policyXml}</xades:SignaturePolicyIdentifier></xades:SignedSignatureProperties>" +
                $"<xades:SignedDataObjectProperties>{formats}</xades:SignedDataObjectProperties></xades:SignedProperties></xades:QualifyingProperties>");
            var qualifying = (XmlElement)owner.ImportNode(properties.DocumentElement, true);
            signed.Properties = (XmlElement)qualifying.FirstChild;
            var holderOfProperties = owner.CreateElement("holder");
            holderOfProperties.AppendChild(qualifying);
            signed.AddObject(new DataObject { Data = holderOfProperties.ChildNodes });
            var propertiesReference = new Reference($"#{signatureId}-SignedProperties") { Type = "http://uri.etsi.org/01903#SignedProperties", DigestMethod = digest.Uri };
            propertiesReference.AddTransform(new XmlDsigExcC14NTransform());
            signed.AddReference(propertiesReference);

            signed.KeyInfo = new KeyInfo();
            signed.KeyInfo.AddClause(new KeyInfoX509Data(cert));
            signed.ComputeSignature();
            return signed.GetXml();
        }

        /// <summary>Checks an enveloping signature: its references and its value.</summary>
        public static bool Verify(XmlElement signature)
        {
            var signed = new XadesSignedXml(signature.OwnerDocument);
            signed.LoadXml(signature);
            return signed.CheckSignature();
        }

        public static XmlElement Find(XmlNode root, string ns, string name) =>
            root.SelectSingleNode($"descendant-or-self::*[local-name()='{name}' and namespace-uri()='{ns}']") as XmlElement;

        public static byte[] SignatureValue(XmlNode root) => Convert.FromBase64String(Find(root, DsNs, "SignatureValue").InnerText);

        public static X509Certificate2 Signer(XmlNode root) =>
            X509CertificateLoader.LoadCertificate(Convert.FromBase64String(Find(root, DsNs, "X509Certificate").InnerText));

        /// <summary>Adds the time-stamp token (xades:SignatureTimeStamp) and the TSA certificate to the unsigned properties.</summary>
        public static void AddTimeStamp(XmlNode root, string tokenBase64, string certBase64)
        {
            var qualifying = Find(root, XadesNs, "QualifyingProperties");
            var doc = qualifying.OwnerDocument;
            XmlElement Add(XmlElement parent, string name, string text = null)
            {
                var e = (XmlElement)parent.AppendChild(doc.CreateElement("xades", name, XadesNs));
                if (text != null)
                    e.InnerText = text;
                return e;
            }
            var unsigned = Add(Add(qualifying, "UnsignedProperties"), "UnsignedSignatureProperties");
            // EncapsulatedTimeStamp receives the token exactly as given. With tokens from
            // CreateToken this is Base64 XML, whereas XAdES expects a Base64 DER-encoded RFC 3161
            // time-stamp token here.
            Add(Add(unsigned, "SignatureTimeStamp"), "EncapsulatedTimeStamp", tokenBase64);
            Add(Add(unsigned, "CertificateValues"), "EncapsulatedX509Certificate", certBase64);
        }

        public static string Esc(string text) => System.Security.SecurityElement.Escape(text ?? "");

        /// <summary>Also finds the signed properties while they are not yet in a document.</summary>
        class XadesSignedXml : SignedXml
        {
            public XmlElement Properties;
            public XadesSignedXml(XmlDocument doc) : base(doc)
            {
            }

            public override XmlElement GetIdElement(XmlDocument document, string idValue) =>
                base.GetIdElement(document, idValue) ?? (Properties?.GetAttribute("Id") == idValue ? Properties : null);
        }
    }

    /// <summary>The stand-in's time-stamp authority: a request holds the digest of a signature value; the token is
    /// that digest with the time, signed (enveloped XML signature) with Installation.Certificate.</summary>
    static class TimeStamp
    {
        /// <summary>
        /// The request built here is UTF-8 XML in Base64, not the DER-encoded TimeStampReq of RFC
        /// 3161 that a real time-stamp authority accepts. Only CreateToken below can read it.
        /// </summary>
        public static string Request(byte[] signatureValue, string digestUri, string policy, long? nonce, bool certReq)
        {
            var digest = XmlSignature.Digest(digestUri);
            var xml = $"<TimeStampReq><MessageImprint Algorithm=\"{digest.Uri}\">{Convert.ToBase64String(XmlSignature.Hash(digest.Uri, signatureValue))}</MessageImprint>" +
                (string.IsNullOrWhiteSpace(policy) ? "" : $"<ReqPolicy>{XmlSignature.Esc(policy)}</ReqPolicy>") +
                (nonce.HasValue ? $"<Nonce>{nonce}</Nonce>" : "") + $"<CertReq>{(certReq ? "true" : "false")}</CertReq></TimeStampReq>";
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(xml));
        }

        /// <summary>
        /// The token is an XML document carrying an enveloped XML signature, where an RFC 3161
        /// token is a DER-encoded CMS SignedData. The request's CertReq element is never read, so
        /// the token carries the certificate in KeyInfo whether or not it was asked for.
        /// </summary>
        public static string CreateToken(string requestBase64)
        {
            var request = XmlSignature.Load(Encoding.UTF8.GetString(Convert.FromBase64String(requestBase64)), Rpc.BadTimeStamp, "TimeStampReq");
            var imprint = (XmlElement)request.SelectSingleNode("/TimeStampReq/MessageImprint") ?? throw new FormatException("no MessageImprint");
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml($"<TimeStampToken><TSTInfo><Policy>{XmlSignature.Esc(request.SelectSingleNode("/TimeStampReq/ReqPolicy")?.InnerText)}</Policy>" +
                $"<MessageImprint Algorithm=\"{XmlSignature.Esc(imprint.GetAttribute("Algorithm"))}\">{XmlSignature.Esc(imprint.InnerText)}</MessageImprint>" +
                $"<SerialNumber>{Guid.NewGuid():N}</SerialNumber><GenTime>{Rpc.Date(DateTime.UtcNow)}</GenTime>" +
                $"<Nonce>{XmlSignature.Esc(request.SelectSingleNode("/TimeStampReq/Nonce")?.InnerText)}</Nonce></TSTInfo></TimeStampToken>");
            var cert = Installation.Certificate;
            var signed = new SignedXml(doc) { SigningKey = cert.GetRSAPrivateKey() };
            signed.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;
            var reference = new Reference("") { DigestMethod = SignedXml.XmlDsigSHA256Url };
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signed.AddReference(reference);
            signed.KeyInfo = new KeyInfo();
            signed.KeyInfo.AddClause(new KeyInfoX509Data(cert));
            signed.ComputeSignature();
            doc.DocumentElement.AppendChild(signed.GetXml());
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(doc.OuterXml));
        }

        /// <summary>A token checked against the signature value: its own signature (by the given TSA certificate, or
        /// the one it carries when none is given) and its digest. Anything else is BadTimeStamp.</summary>
        public static (DateTime Time, X509Certificate2 Cert) Check(string tokenBase64, string certBase64, byte[] signatureValue)
        {
            try
            {
                var doc = new XmlDocument { PreserveWhitespace = true };
                // Only the XML tokens of CreateToken load here; a DER-encoded RFC 3161 token fails
                // at LoadXml and is reported as BadTimeStamp by the catch below.
                doc.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(tokenBase64 ?? "")));
                var cert = string.IsNullOrWhiteSpace(certBase64) ? XmlSignature.Signer(doc) :
                    X509CertificateLoader.LoadCertificate(Convert.FromBase64String(certBase64));
                var signed = new SignedXml(doc);
                signed.LoadXml(XmlSignature.Find(doc, XmlSignature.DsNs, "Signature"));
                if (!signed.CheckSignature(cert, true))
                    throw new ComponentException(Rpc.BadTimeStamp, "Podpis časovej pečiatky nie je platný.");
                var imprint = (XmlElement)doc.SelectSingleNode("/TimeStampToken/TSTInfo/MessageImprint");
                var expected = Convert.ToBase64String(XmlSignature.Hash(imprint.GetAttribute("Algorithm"), signatureValue));
                if (imprint.InnerText != expected)
                    throw new ComponentException(Rpc.BadTimeStamp, "Časová pečiatka nepatrí k tomuto podpisu.");
                var time = DateTime.Parse(doc.SelectSingleNode("/TimeStampToken/TSTInfo/GenTime").InnerText,
                    System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
                return (time, cert);
            }
            catch (Exception e) when (e is not ComponentException)
            {
                throw new ComponentException(Rpc.BadTimeStamp, $"Nesprávna časová pečiatka: {e.Message}");
            }
        }
    }
}
