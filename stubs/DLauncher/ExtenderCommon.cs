// Stand-in for the signing tools that D.Launcher starts: what the extender.ext/.mc/.asic components share
// (error codes, reading the positional params, XML loading, the seal made with the installation's certificate).
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml;

namespace DLauncher
{
    static class ExtenderCommon
    {
        /// <summary>Error codes of the extender components (the library passes them on as the int result).</summary>
        public const int NotInitialized = -201, NotSupported = -202, InvalidInput = -203, OutOfRange = -204,
            Cancelled = -206, InvalidSignature = -207, NoDocument = -99;

        /// <summary>Namespace of the stand-in's own elements (data signatures, unauthorized documents, registrations).</summary>
        public const string Ns = "urn:dlauncher-stand-in:extender:1.0";

        public static ComponentException Error(int code, string message) => new ComponentException(code, message);

        public static string Str(JsonArray args, int i)
        {
            if (args == null || args.Count <= i) throw Error(InvalidInput, "Missing parameter " + (i + 1) + ".");
            JsonNode n = args[i];
            return n == null ? "" : n is JsonValue v && v.TryGetValue(out string s) ? s : n.ToJsonString();
        }

        public static int Int(JsonArray args, int i)
        {
            string s = Str(args, i);
            if (!int.TryParse(s, out int value)) throw Error(InvalidInput, "Parameter " + (i + 1) + " is not an integer: " + s);
            return value;
        }

        public static bool Bool(JsonArray args, int i)
        {
            string s = Str(args, i);
            if (!bool.TryParse(s, out bool value)) throw Error(InvalidInput, "Parameter " + (i + 1) + " is not a boolean: " + s);
            return value;
        }

        public static XmlDocument LoadXml(string xml, string what)
        {
            var doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            try
            {
                doc.LoadXml(xml ?? "");
            }
            catch (XmlException e)
            {
                throw Error(InvalidInput, what + " is not well-formed XML: " + e.Message);
            }
            return doc;
        }

        /// <summary>Loads XML whose root must be the stand-in's element of that name.</summary>
        public static XmlElement LoadOwn(string xml, string rootName)
        {
            XmlElement root = LoadXml(xml, rootName).DocumentElement;
            if (root.LocalName != rootName || root.NamespaceURI != Ns)
                throw Error(InvalidInput, "Expected " + rootName + " in " + Ns + ", found " + root.Name + ".");
            return root;
        }

        public static byte[] FromBase64(string text, string what)
        {
            try
            {
                return Convert.FromBase64String(text ?? "");
            }
            catch (FormatException)
            {
                throw Error(InvalidInput, what + " is not valid Base64.");
            }
        }

        public static string Digest(string text) => Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(text)));

        public static string Digest(XmlElement e) => Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(Canonical(e))));

        /// <summary>The element as text that does not depend on where it stands (namespace declarations left out,
        /// names qualified by their namespace, attributes sorted), so its digest survives moving it between documents.</summary>
        static string Canonical(XmlNode node, StringBuilder sb = null)
        {
            sb ??= new StringBuilder();
            if (node is XmlElement e)
            {
                sb.Append("<{").Append(e.NamespaceURI).Append('}').Append(e.LocalName);
                foreach (XmlAttribute a in e.Attributes.Cast<XmlAttribute>().Where(a => a.NamespaceURI != "http://www.w3.org/2000/xmlns/")
                    .OrderBy(a => a.NamespaceURI, StringComparer.Ordinal).ThenBy(a => a.LocalName, StringComparer.Ordinal))
                    sb.Append(" {").Append(a.NamespaceURI).Append('}').Append(a.LocalName).Append("=\"").Append(SecurityElement.Escape(a.Value)).Append('"');
                sb.Append('>');
                foreach (XmlNode child in e.ChildNodes) Canonical(child, sb);
                sb.Append("</>");
            }
            else if (node is XmlCharacterData && !(node is XmlComment)) sb.Append(SecurityElement.Escape(node.Value));
            return sb.ToString();
        }

        public static string Now() => DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");

        /// <summary>Child element text of the stand-in's namespace, "" when absent.</summary>
        public static string Child(XmlElement e, string name) => e[name, Ns]?.InnerText ?? "";

        public static XmlElement Add(XmlElement parent, string name, string text = null)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(name, Ns);
            if (text != null) e.InnerText = text;
            parent.AppendChild(e);
            return e;
        }

        /// <summary>Signs the element: SHA-256 over its XML without the Seal, RSA signature value by the
        /// installation's certificate, which is put in the Seal too.</summary>
        public static void Seal(XmlElement e)
        {
            e[nameof(Seal), Ns]?.ParentNode.RemoveChild(e[nameof(Seal), Ns]);
            e.SetAttribute("SigningTime", Now());
            byte[] digest = Convert.FromBase64String(Digest(e));
            using RSA key = Installation.Certificate.GetRSAPrivateKey();
            XmlElement seal = Add(e, nameof(Seal));
            Add(seal, "DigestValue", Convert.ToBase64String(digest));
            Add(seal, "SignatureValue", Convert.ToBase64String(key.SignHash(digest, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)));
            Add(seal, "Certificate", Convert.ToBase64String(Installation.Certificate.RawData));
        }

        /// <summary>Checks the Seal made by <see cref="Seal"/>: 0, or the error code with its reason.</summary>
        public static (int Code, string Message) VerifySeal(XmlElement e)
        {
            XmlElement copy = (XmlElement)e.CloneNode(true), seal = copy[nameof(Seal), Ns];
            if (seal == null) return (InvalidSignature, e.LocalName + " has no Seal.");
            copy.RemoveChild(seal);
            byte[] digest = Convert.FromBase64String(Digest(copy));
            if (Convert.ToBase64String(digest) != Child(seal, "DigestValue"))
                return (InvalidSignature, e.LocalName + ": the digest does not match the content.");
            try
            {
                using var cert = X509CertificateLoader.LoadCertificate(Convert.FromBase64String(Child(seal, "Certificate")));
                using RSA key = cert.GetRSAPublicKey();
                if (key == null || !key.VerifyHash(digest, Convert.FromBase64String(Child(seal, "SignatureValue")), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                    return (InvalidSignature, e.LocalName + ": the signature value does not match.");
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                return (InvalidSignature, e.LocalName + ": unreadable seal: " + ex.Message);
            }
            return (0, "");
        }

        /// <summary>Subject of a certificate given in Base64 DER (as in Seal/Certificate or ds:X509Certificate).</summary>
        public static string Subject(string base64)
        {
            try
            {
                using var cert = X509CertificateLoader.LoadCertificate(Convert.FromBase64String(base64.Trim()));
                return cert.Subject;
            }
            catch (Exception e) when (e is FormatException || e is CryptographicException)
            {
                return "";
            }
        }

        /// <summary>Answers an *Info call from a table of readers; an unknown type is not supported.</summary>
        public static string Info(int type, params Func<string>[] readers)
        {
            if (type < 0 || type >= readers.Length) throw Error(NotSupported, "Unknown info type " + type + " (0.." + (readers.Length - 1) + ").");
            return readers[type]();
        }
    }
}
