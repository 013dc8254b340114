// Stand-in for the extender component that D.Launcher starts for DSigXadesExtender.Extender ("extender.ext"):
// data signatures, unauthorized documents and registrations as XML of the stand-in's own namespace.
using System.Text;
using System.Text.Json.Nodes;
using System.Xml;
using static DLauncher.ExtenderCommon;

namespace DLauncher
{
    /// <summary>
    /// DataSignatures: the data envelopes (signed XML, each with its SHA-256 digest), sealed by the installation's
    /// certificate. DocumentUnauthorized: one object with its digest. Registration: identifiers plus inserted
    /// DataSignatures. Navigation (GetDocumentCount/MoveToDocument) runs over the DocumentUnauthorized and
    /// Registration documents found in the envelopes of the data signatures held.
    /// </summary>
    class ExtenderComponent : IComponent
    {
        public string Prefix => "extender.ext";

        bool initialized;
        XmlElement dataSignatures;
        /// <summary>The current document: the one last created or moved to (a copy of its own).</summary>
        XmlElement document;

        public JsonNode Call(string method, JsonArray args)
        {
            if (method == "getVersion") return "1.0 (D.Launcher stand-in extender)";
            if (method == "initialize")
            {
                initialized = true;
                dataSignatures = document = null;
                return null;
            }
            if (!initialized) throw Error(method == "getDocumentType" ? NoDocument : NotInitialized, "Call initialize first.");
            switch (method)
            {
                case "createNewDataSignatures": return CreateDataSignatures(Str(args, 0), Str(args, 1), Str(args, 2), Str(args, 3), "1.0");
                case "createNewDataSignatures2": return CreateDataSignatures(Str(args, 0), Str(args, 1), Str(args, 2), Str(args, 3), Str(args, 4));
                case "addDataEnvelopeToExistingDataSignatures": return AddEnvelope(Str(args, 0), Str(args, 1));
                case "insertDataSignatures": return Insert(Str(args, 0));
                case "verifyDataSignatures": return Verify(LoadOwn(Str(args, 0), "DataSignatures"));
                case "getDataSignatures": return Held(dataSignatures, "DataSignatures");
                case "getDocumentUnauthorized": return Held(document?.LocalName == "DocumentUnauthorized" ? document : null, "DocumentUnauthorized");
                case "getRegistration": return Held(document?.LocalName == "Registration" ? document : null, "Registration");
                case "getRegistrationBase64":
                    return Convert.ToBase64String(Encoding.UTF8.GetBytes(Held(document?.LocalName == "Registration" ? document : null, "Registration"))) + "\0\n";
                case "getDocumentCount": return Documents().Count;
                case "moveToDocument": return MoveTo(Int(args, 0));
                case "getDocumentType":
                    if (document == null) throw Error(NoDocument, "No current document.");
                    return document.LocalName == "DocumentUnauthorized" ? 0 : 1;
                case "createNewDocumentUnauthorized":
                    return CreateDocumentUnauthorized(Str(args, 0), Str(args, 1), Str(args, 2), Str(args, 3), Str(args, 4), Str(args, 5), Str(args, 6), Str(args, 7));
                case "createNewRegistration": return CreateRegistration(Str(args, 0), Str(args, 1), Str(args, 2), Str(args, 3), Str(args, 4));
                case "getDataSignaturesInfo": return DataSignaturesInfo(LoadOwn(Str(args, 0), "DataSignatures"), Int(args, 1));
                case "getDocumentUnauthorizedInfo": return DocumentUnauthorizedInfo(LoadOwn(Str(args, 0), "DocumentUnauthorized"), Int(args, 1));
                case "getRegistrationInfo": return RegistrationInfo(LoadOwn(Str(args, 0), "Registration"), Int(args, 1));
                case "getDataEnvelopeInfo": return DataEnvelopeInfo(LoadXml(Str(args, 0), "DataEnvelope").DocumentElement, Int(args, 1));
                case "openFile": return OpenFile(Str(args, 0), Str(args, 1), Int(args, 2));
                default: throw Error(-32601, "Method not found: " + Prefix + "." + method);
            }
        }

        static string Held(XmlElement e, string what) => e?.OuterXml ?? throw Error(NotInitialized, "No " + what + " is held.");

        static XmlElement NewRoot(string name, string uri, string id, string description)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            XmlElement root = doc.CreateElement(name, Ns);
            doc.AppendChild(root);
            root.SetAttribute("Id", id);
            root.SetAttribute("URI", uri);
            Add(root, "Description", description);
            return root;
        }

        static void AppendEnvelope(XmlElement dataSignatures, string envelopeXml)
        {
            XmlElement envelope = LoadXml(envelopeXml, "The data envelope").DocumentElement;
            XmlElement holder = Add(dataSignatures, "DataEnvelope");
            holder.AppendChild(dataSignatures.OwnerDocument.ImportNode(envelope, true));
            holder.SetAttribute("DigestValue", Digest((XmlElement)holder.FirstChild));
        }

        int CreateDataSignatures(string envelope, string uri, string id, string description, string version)
        {
            XmlElement root = NewRoot("DataSignatures", uri, id, description);
            root.SetAttribute("Version", string.IsNullOrEmpty(version) ? "1.0" : version);
            AppendEnvelope(root, envelope);
            Seal(root);
            dataSignatures = root;
            return 0;
        }

        int AddEnvelope(string dataSignaturesXml, string envelope)
        {
            XmlElement root = LoadOwn(dataSignaturesXml, "DataSignatures");
            Verify(root);
            root.RemoveChild(root["Seal", Ns]);
            AppendEnvelope(root, envelope);
            Seal(root);
            dataSignatures = root;
            return 0;
        }

        /// <summary>Verifies the data signatures and puts them into the current document.</summary>
        int Insert(string dataSignaturesXml)
        {
            XmlElement root = LoadOwn(dataSignaturesXml, "DataSignatures");
            if (document == null) throw Error(NotInitialized, "No current document to insert into: create one or move to one.");
            Verify(root);
            document.AppendChild(document.OwnerDocument.ImportNode(root, true));
            return 0;
        }

        /// <summary>0 when every envelope matches its digest and the seal is valid; otherwise throws the reason.</summary>
        static int Verify(XmlElement dataSignatures)
        {
            foreach (XmlElement holder in dataSignatures.SelectNodes("*[local-name()='DataEnvelope']"))
            {
                if (holder.NamespaceURI != Ns) continue;
                if (!(holder.SelectSingleNode("*") is XmlElement envelope) || Digest(envelope) != holder.GetAttribute("DigestValue"))
                    throw Error(InvalidSignature, "Data envelope " + holder.GetAttribute("DigestValue") + " does not match its digest.");
            }
            (int code, string message) = VerifySeal(dataSignatures);
            if (code != 0) throw Error(code, message);
            return 0;
        }

        /// <summary>The DocumentUnauthorized and Registration documents in the envelopes held (not nested ones).</summary>
        List<XmlElement> Documents()
        {
            var found = new List<XmlElement>();
            if (dataSignatures == null) return found;
            foreach (XmlElement e in dataSignatures.SelectNodes("//*[local-name()='DocumentUnauthorized' or local-name()='Registration']"))
            {
                if (e.NamespaceURI != Ns) continue;
                bool nested = false;
                for (XmlNode p = e.ParentNode; p is XmlElement pe && pe != dataSignatures; p = p.ParentNode)
                    nested |= pe.NamespaceURI == Ns && (pe.LocalName == "DocumentUnauthorized" || pe.LocalName == "Registration");
                if (!nested) found.Add(e);
            }
            return found;
        }

        int MoveTo(int index)
        {
            List<XmlElement> documents = Documents();
            if (index < 0 || index >= documents.Count) throw Error(OutOfRange, "Document index " + index + " is out of range (count " + documents.Count + ").");
            var doc = new XmlDocument { PreserveWhitespace = true };
            document = (XmlElement)doc.AppendChild(doc.ImportNode(documents[index], true));
            return 0;
        }

        int CreateDocumentUnauthorized(string uri, string id, string description, string objectData, string objectId,
            string mimeType, string encoding, string identifier)
        {
            if (encoding.Contains("base64", StringComparison.OrdinalIgnoreCase)) FromBase64(objectData, "The object data");
            else if (mimeType.Contains("xml", StringComparison.OrdinalIgnoreCase)) LoadXml(objectData, "The object data");
            XmlElement root = NewRoot("DocumentUnauthorized", uri, id, description);
            XmlElement obj = Add(root, "Object", objectData);
            obj.SetAttribute("Id", objectId);
            obj.SetAttribute("MimeType", mimeType);
            obj.SetAttribute("Encoding", encoding);
            obj.SetAttribute("Identifier", identifier);
            obj.SetAttribute("DigestValue", Digest(objectData));
            document = root;
            return 0;
        }

        int CreateRegistration(string uri, string id, string description, string externalIdentifier, string businessIdentifier)
        {
            XmlElement root = NewRoot("Registration", uri, id, description);
            Add(root, "ExternalIdentifier", externalIdentifier);
            Add(root, "BusinessIdentifier", businessIdentifier);
            document = root;
            return 0;
        }

        /// <summary>0 Id, 1 URI, 2 Description, 3 Version, 4 number of data envelopes, 5 signer, 6 signing time.</summary>
        static string DataSignaturesInfo(XmlElement e, int type) => Info(type,
            () => e.GetAttribute("Id"), () => e.GetAttribute("URI"), () => Child(e, "Description"), () => e.GetAttribute("Version"),
            () => e.SelectNodes("*[local-name()='DataEnvelope']").Count.ToString(),
            () => Subject(e["Seal", Ns] is XmlElement s ? Child(s, "Certificate") : ""), () => e.GetAttribute("SigningTime"));

        /// <summary>0 Id, 1 URI, 2 Description, 3 object Id, 4 MimeType, 5 Encoding, 6 Identifier, 7 object data, 8 its digest.</summary>
        static string DocumentUnauthorizedInfo(XmlElement e, int type)
        {
            XmlElement obj = e["Object", Ns] ?? throw Error(InvalidInput, "DocumentUnauthorized has no Object.");
            return Info(type, () => e.GetAttribute("Id"), () => e.GetAttribute("URI"), () => Child(e, "Description"),
                () => obj.GetAttribute("Id"), () => obj.GetAttribute("MimeType"), () => obj.GetAttribute("Encoding"),
                () => obj.GetAttribute("Identifier"), () => obj.InnerText, () => obj.GetAttribute("DigestValue"));
        }

        /// <summary>0 Id, 1 URI, 2 Description, 3 ExternalIdentifier, 4 BusinessIdentifier, 5 number of inserted data signatures.</summary>
        static string RegistrationInfo(XmlElement e, int type) => Info(type,
            () => e.GetAttribute("Id"), () => e.GetAttribute("URI"), () => Child(e, "Description"),
            () => Child(e, "ExternalIdentifier"), () => Child(e, "BusinessIdentifier"),
            () => e.SelectNodes("*[local-name()='DataSignatures']").Count.ToString());

        /// <summary>0 root element name, 1 its Id, 2 number of signatures, 3 first signer (X509Certificate subject),
        /// 4 first signing time, 5 number of unauthorized documents and registrations inside.</summary>
        static string DataEnvelopeInfo(XmlElement e, int type) => Info(type,
            () => e.Name, () => e.GetAttribute("Id"),
            () => e.SelectNodes("//*[local-name()='Signature']").Count.ToString(),
            () => Subject(e.SelectSingleNode("//*[local-name()='X509Certificate']")?.InnerText ?? ""),
            () => e.SelectSingleNode("//*[local-name()='SigningTime']")?.InnerText ?? "",
            () => e.SelectNodes("//*[local-name()='DocumentUnauthorized' or local-name()='Registration']").Count.ToString());

        /// <summary>The stand-in has no dialog: it prints the dialog it would show and "chooses" the file named by
        /// DLAUNCHER_OPEN_FILE (a file the filter accepts); without one the dialog counts as cancelled.
        /// The file comes back in Base64: its bytes (readBinary 1) or its text as UTF-8.</summary>
        static string OpenFile(string title, string filter, int readBinary)
        {
            Console.WriteLine("extender.ext.openFile: dialog \"" + title + "\", filter \"" + filter + "\"");
            string path = Environment.GetEnvironmentVariable("DLAUNCHER_OPEN_FILE");
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) throw Error(Cancelled, "The file dialog was cancelled.");
            string[] parts = filter.Split('|');
            var patterns = (parts.Length > 1 ? parts.Where((_, i) => i % 2 == 1) : parts).SelectMany(p => p.Split(';')).Select(p => p.Trim()).Where(p => p != "");
            if (patterns.Any() && !patterns.Any(p => p == "*.*" || p == "*" || Path.GetFileName(path).EndsWith(p.TrimStart('*'), StringComparison.OrdinalIgnoreCase)))
                throw Error(Cancelled, "The file " + path + " does not match the filter " + filter + ".");
            byte[] data = readBinary != 0 ? File.ReadAllBytes(path) : Encoding.UTF8.GetBytes(File.ReadAllText(path));
            return Convert.ToBase64String(data);
        }
    }
}
