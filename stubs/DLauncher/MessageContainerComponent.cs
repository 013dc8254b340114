// Stand-in for the message container component that D.Launcher starts for DSigXadesExtender.MessageContainer
// ("extender.mc"): a MessageContainer (http://schemas.gov.sk/core/MessageContainer/1.0) built or read, objects added and read.
using System.Text;
using System.Text.Json.Nodes;
using System.Xml;
using static DLauncher.ExtenderCommon;

namespace DLauncher
{
    class MessageContainerComponent : IComponent
    {
        const string McNs = "http://schemas.gov.sk/core/MessageContainer/1.0";
        static readonly string[] Header = { "MessageId", "SenderId", "RecipientId", "MessageType", "MessageSubject",
            "SenderBusinessReference", "RecipientBusinessReference" };
        static readonly string[] ObjectInfo = { "Id", "Name", "Description", "Class", "IsSigned", "MimeType", "Encoding" };

        public string Prefix => "extender.mc";

        XmlDocument container;

        public JsonNode Call(string method, JsonArray args)
        {
            switch (method)
            {
                case "getVersion": return "1.0 (D.Launcher stand-in message container)";
                case "isInitialized": return container != null;
                case "initialize":
                    container = null;
                    container = Build(Enumerable.Range(0, Header.Length).Select(i => Str(args, i)).ToArray());
                    return null;
                case "initialize2":
                    container = null;
                    container = Read(Str(args, 0));
                    return null;
            }
            if (container == null) throw Error(NotInitialized, "The message container is not initialized.");
            switch (method)
            {
                case "addXMLObject": return AddObject(args, "XML");
                case "addBase64Object": return AddObject(args, "Base64");
                case "getMessageContainer": return container.OuterXml;
                case "getMessageContainerInfo": return Info(Int(args, 0), Header.Select(n => (Func<string>)(() => container.DocumentElement[n, McNs]?.InnerText ?? "")).ToArray());
                case "getObjectCount": return Objects().Count;
                case "getObjectInfo":
                    XmlElement obj = ObjectAt(Int(args, 0));
                    return Info(Int(args, 1), ObjectInfo.Select(n => (Func<string>)(() => obj.GetAttribute(n))).ToArray());
                case "getObjectData": return Data(ObjectAt(Int(args, 0)));
                default: throw Error(-32601, "Method not found: " + Prefix + "." + method);
            }
        }

        static XmlDocument Build(string[] header)
        {
            for (int i = 0; i < 5; i++)
                if (string.IsNullOrWhiteSpace(header[i])) throw Error(InvalidInput, Header[i] + " must not be empty.");
            var doc = new XmlDocument { PreserveWhitespace = true };
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("MessageContainer", McNs));
            for (int i = 0; i < Header.Length; i++)
                if (!string.IsNullOrEmpty(header[i])) root.AppendChild(doc.CreateElement(Header[i], McNs)).InnerText = header[i];
            return doc;
        }

        /// <summary>An existing container: its header is checked as when building one, its objects as when adding them.</summary>
        static XmlDocument Read(string xml)
        {
            XmlElement root = LoadXml(xml, "The message container").DocumentElement;
            if (root.LocalName != "MessageContainer" || root.NamespaceURI != McNs)
                throw Error(InvalidInput, "Expected MessageContainer in " + McNs + ", found " + root.Name + ".");
            Build(Header.Select(n => root[n, McNs]?.InnerText ?? "").ToArray());
            foreach (XmlElement obj in root.GetElementsByTagName("Object", McNs))
                Check(obj.GetAttribute("Encoding"), obj.GetAttribute("Encoding") == "XML" ? obj.InnerXml : obj.InnerText);
            return root.OwnerDocument;
        }

        static void Check(string encoding, string data)
        {
            if (encoding == "XML") LoadXml(data, "The object data");
            else if (encoding == "Base64") FromBase64(data, "The object data");
            else throw Error(InvalidInput, "Unknown object encoding: " + encoding);
        }

        /// <summary>Params: id, name, description, class, isSigned, mimeType, data (XML text or Base64).</summary>
        int AddObject(JsonArray args, string encoding)
        {
            string id = Str(args, 0), data = Str(args, 6);
            if (string.IsNullOrWhiteSpace(id)) throw Error(InvalidInput, "The object Id must not be empty.");
            if (Objects().Any(o => o.GetAttribute("Id") == id)) throw Error(InvalidInput, "An object with Id " + id + " is already in the container.");
            Check(encoding, data);
            XmlElement obj = container.CreateElement("Object", McNs);
            string[] values = { id, Str(args, 1), Str(args, 2), Str(args, 3), Bool(args, 4) ? "true" : "false", Str(args, 5), encoding };
            for (int i = 0; i < values.Length; i++)
                if (values[i] != "") obj.SetAttribute(ObjectInfo[i], values[i]);
            if (encoding == "XML") obj.AppendChild(container.ImportNode(LoadXml(data, "The object data").DocumentElement, true));
            else obj.InnerText = data.Trim();
            container.DocumentElement.AppendChild(obj);
            return 0;
        }

        List<XmlElement> Objects() => container.DocumentElement.GetElementsByTagName("Object", McNs).Cast<XmlElement>().ToList();

        XmlElement ObjectAt(int i)
        {
            List<XmlElement> objects = Objects();
            if (i < 0 || i >= objects.Count) throw Error(OutOfRange, "Object index " + i + " is out of range (count " + objects.Count + ").");
            return objects[i];
        }

        /// <summary>The object in Base64: an XML object as its UTF-8 text, a Base64 object as it is.</summary>
        static string Data(XmlElement obj) => obj.GetAttribute("Encoding") == "XML"
            ? Convert.ToBase64String(Encoding.UTF8.GetBytes(obj.InnerXml)) : obj.InnerText.Trim();
    }
}
