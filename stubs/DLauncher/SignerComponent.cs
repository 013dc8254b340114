// Stand-in for what the two signing components (dsigner, dsignerBp) have in common: the added objects,
// settings, PDF/A checks, the signature and its time stamp.
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Xml;

namespace DLauncher
{
    abstract class SignerComponent : IComponent
    {
        public abstract string Prefix { get; }

        protected readonly List<SignedObject> objects = new();
        /// <summary>The signed document, and the same with the time stamp once createXAdESZep*T succeeded.</summary>
        protected XmlDocument signed, stamped;
        DateTime signingTime, timeStampTime;
        X509Certificate2 tsaCertificate;
        string timeStampToken, language = "SK";
        byte[] convertedPdf;
        /// <summary>Kept settings: they change nothing in a stand-in without a window or certificate choice.</summary>
        protected int windowWidth, windowHeight;
        protected string certificateFilter;
        protected string[] configurationFiles = Array.Empty<string>();

        public virtual JsonNode Call(string method, JsonArray a) => method switch
        {
            "initialize" => Initialize(),
            "addPdfObject" => Add(a.Str(0), a.Str(1), "application/pdf", "pdf", a.Str(4), PdfA(Pdf(a.Str(2)), a.Int(5), a.Bool(6))),
            "addTxtObject" => a.Str(2) == null ? throw new ComponentException(Rpc.BadObject, "Chýba text.") :
                Add(a.Str(0), a.Str(1), "text/plain", "txt", a.Str(3), Encoding.UTF8.GetBytes(a.Str(2)), text: true),
            "addPngObject" => Add(a.Str(0), a.Str(1), "image/png", "png", a.Str(3), Png(a.Str(2))),
            "setWindowSize" => Void(() => (windowWidth, windowHeight) = (a.Int(0), a.Int(1))),
            "setCertificateFilter" => Void(() => certificateFilter = a.Str(0)),
            "setLanguage" => SetLanguage(a.Str(0)),
            "checkPDFACompliance" => Done(PdfA(Pdf(a.Str(0)), a.Int(2), false)),
            "convertToPDFA" => Done(convertedPdf = PdfA(Pdf(a.Str(0)), a.Int(2), true)),
            "getConvertedPDFA" => Convert.ToBase64String(convertedPdf ?? throw new ComponentException(Rpc.NotReady, "Žiadne PDF/A nebolo pripravené.")),
            "getSignerIdentification" => XmlSignature.Signer(Signed()).Subject,
            "getSigningTime" => Signed() is { } ? Rpc.Date(signingTime) : null,
            "getSigningCertificate" => Convert.ToBase64String(XmlSignature.Signer(Signed()).RawData),
            "getVersion" => Rpc.Version,
            "loadConfiguration" => LoadConfiguration(a.Str(0)),
            "getSignatureTimeStampRequestBase64" => TimeStamp.Request(XmlSignature.SignatureValue(Signed()), a.Str(1), a.Str(0),
                a.Count > 2 ? a.Long(2) : null, a.Count <= 2 || a.Bool(3)),
            "getSignatureTimeStampTokenBase64" => Stamped(timeStampToken),
            "getSignatureTimeStampCert" => Stamped(Convert.ToBase64String(tsaCertificate?.RawData ?? Array.Empty<byte>())),
            "getSignatureTimeStampTime" => Stamped(Rpc.Date(timeStampTime)),
            "getTSAIdentification" => Stamped(tsaCertificate?.Subject),
            _ => throw Rpc.UnknownMethod($"{Prefix}.{method}")
        };

        /// <summary>0 (success) once the given work is done.</summary>
        protected static JsonNode Done(object work) => 0;

        protected static JsonNode Void(Action action)
        {
            action();
            return null;
        }

        JsonNode Initialize()
        {
            objects.Clear();
            (signed, stamped, convertedPdf, timeStampToken, tsaCertificate) = (null, null, null, null, null);
            return 0;
        }

        /// <summary>Adds an object under its id (generated when blank; it must be a valid XML id and unique).</summary>
        protected JsonNode Add(string id, string description, string mimeType, string extension, string format, byte[] content,
            bool xml = false, bool text = false)
        {
            id = string.IsNullOrWhiteSpace(id) ? $"Object{objects.Count + 1}" : id;
            try
            {
                XmlConvert.VerifyNCName(id);
            }
            catch (XmlException)
            {
                throw new ComponentException(Rpc.BadObject, $"Nesprávny identifikátor objektu: '{id}'");
            }
            if (objects.Any(o => o.Id == id))
                throw new ComponentException(Rpc.BadObject, $"Objekt '{id}' už bol pridaný.");
            objects.Add(new SignedObject { Id = id, Description = description, MimeType = mimeType, Format = format,
                FileName = $"{id}.{extension}", Content = content, IsXml = xml, IsText = text });
            return 0;
        }

        /// <summary>Signs every added object; the document is built by the component (enveloping or ASiC).</summary>
        protected JsonNode Sign(Func<DateTime, XmlDocument> build)
        {
            signingTime = DateTime.UtcNow;
            signed = build(signingTime);
            (stamped, timeStampToken, tsaCertificate) = (null, null, null);
            return 0;
        }

        protected XmlDocument Signed() => signed ?? throw new ComponentException(Rpc.NotReady, "Dokument ešte nebol podpísaný.");

        /// <summary>createXAdESZep(Bp)T: checks the token against the signature and adds it to a copy of the document.</summary>
        protected JsonNode CreateT(string tokenBase64, string certBase64)
        {
            (timeStampTime, tsaCertificate) = TimeStamp.Check(tokenBase64, certBase64, XmlSignature.SignatureValue(Signed()));
            timeStampToken = tokenBase64;
            stamped = (XmlDocument)signed.Clone();
            XmlSignature.AddTimeStamp(stamped, tokenBase64, Convert.ToBase64String(tsaCertificate.RawData));
            return 0;
        }

        protected T Stamped<T>(T value) => stamped != null ? value : throw new ComponentException(Rpc.NotReady, "Podpis nemá časovú pečiatku.");

        JsonNode SetLanguage(string code)
        {
            code = code?.Trim().ToUpperInvariant();
            if (code == "SK" || code == "EN" || code == "DE")
                language = code;
            return language;
        }

        JsonNode LoadConfiguration(string zipBase64)
        {
            try
            {
                using var zip = new ZipArchive(new MemoryStream(Rpc.Base64(zipBase64, "Konfigurácia")));
                configurationFiles = zip.Entries.Select(e => e.FullName).ToArray();
                return 0;
            }
            catch (InvalidDataException e)
            {
                throw new ComponentException(Rpc.BadObject, $"Konfigurácia nie je ZIP: {e.Message}");
            }
        }

        static byte[] Pdf(string base64)
        {
            var pdf = Rpc.Base64(base64, "PDF");
            return pdf.Length > 5 && Encoding.ASCII.GetString(pdf, 0, 5) == "%PDF-" ? pdf : throw new ComponentException(Rpc.BadObject, "Objekt nie je PDF.");
        }

        static byte[] Png(string base64)
        {
            var png = Rpc.Base64(base64, "PNG");
            return png.Length > 8 && png[0] == 0x89 && Encoding.ASCII.GetString(png, 1, 3) == "PNG" ? png : throw new ComponentException(Rpc.BadObject, "Objekt nie je PNG.");
        }

        /// <summary>Checks the PDF/A level the PDF declares in its XMP metadata (pdfaid:part 1, conformance A or B)
        /// against the required one (0 = 1A, 1 = 1B, 2 = none). The stand-in cannot convert: a PDF below the level
        /// is NotPdfA whether or not conversion was asked for; one that complies is its own conversion.</summary>
        static byte[] PdfA(byte[] pdf, int requiredLevel, bool convert)
        {
            if (requiredLevel >= 2)
                return pdf;
            var text = Encoding.Latin1.GetString(pdf);
            var part = Regex.Match(text, "pdfaid:part(?:=[\"']|>)\\s*(\\d)").Groups[1].Value;
            var conformance = Regex.Match(text, "pdfaid:conformance(?:=[\"']|>)\\s*([ABUabu])").Groups[1].Value.ToUpperInvariant();
            if (part == "1" && (conformance == "A" || conformance == "B" && requiredLevel == 1))
                return pdf;
            throw new ComponentException(Rpc.NotPdfA, $"PDF nespĺňa PDF/A-1{(requiredLevel == 0 ? "a" : "b")} (deklarované: " +
                (part == "" ? "žiadne" : $"PDF/A-{part}{conformance.ToLowerInvariant()}") + ")" + (convert ? "; konverziu stand-in nevie urobiť." : "."));
        }
    }
}
