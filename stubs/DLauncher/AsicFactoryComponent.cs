// Stand-in for the ASiC factory component that D.Launcher starts for DSigXadesExtender.AsicFactory ("extender.asic"):
// ASiC-E/ASiC-S zip containers checked, typed, described and joined.
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml;
using static DLauncher.ExtenderCommon;

namespace DLauncher
{
    class AsicFactoryComponent : IComponent
    {
        const string MimeE = "application/vnd.etsi.asic-e+zip", MimeS = "application/vnd.etsi.asic-s+zip",
            OdfManifest = "META-INF/manifest.xml", OdfNs = "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0";

        /// <summary>A container's entries in zip order.</summary>
        class Asic : List<(string Name, byte[] Data)>
        {
            public byte[] this[string name] => this.FirstOrDefault(e => e.Name == name).Data;
            public string Mimetype => this["mimetype"] is byte[] m ? Encoding.ASCII.GetString(m).Trim() : "";
            public IEnumerable<string> DataObjects => this.Where(e => e.Name != "mimetype" && !e.Name.StartsWith("META-INF/") && !e.Name.EndsWith("/")).Select(e => e.Name);
            public IEnumerable<string> XadesFiles => MetaInf(n => n.Contains("signatures", StringComparison.OrdinalIgnoreCase) && n.EndsWith(".xml", StringComparison.OrdinalIgnoreCase));
            public IEnumerable<string> CmsFiles => MetaInf(n => n.Contains("signature", StringComparison.OrdinalIgnoreCase) && n.EndsWith(".p7s", StringComparison.OrdinalIgnoreCase));
            public IEnumerable<string> AsicManifests => MetaInf(n => n.StartsWith("ASiCManifest", StringComparison.OrdinalIgnoreCase) && n.EndsWith(".xml", StringComparison.OrdinalIgnoreCase));
            IEnumerable<string> MetaInf(Func<string, bool> match) =>
                this.Select(e => e.Name).Where(n => n.StartsWith("META-INF/") && n.IndexOf('/', 9) < 0 && match(n.Substring(9)));
        }

        public string Prefix => "extender.asic";

        bool initialized;
        string appIdentification, fileName = "";
        byte[] asicBytes;
        Asic asic;
        string joined;

        public JsonNode Call(string method, JsonArray args)
        {
            switch (method)
            {
                case "getVersion": return "1.0 (D.Launcher stand-in ASiC factory)";
                case "isInitialized": return initialized;
                case "initialize": return Initialize(Str(args, 0), null, "");
                case "initialize2": return Initialize(Str(args, 0), Str(args, 1), "");
                case "initialize3": return Initialize(Str(args, 0), Str(args, 1), Str(args, 2));
            }
            if (!initialized) throw Error(NotInitialized, "The ASiC factory is not initialized.");
            switch (method)
            {
                case "checkContainer": return Check(Loaded(), asicBytes);
                case "getType": return asic == null ? 0 : TypeOf(asic, fileName);
                case "getInfo":
                    Asic a = Loaded();
                    return Info(Int(args, 0), () => a.Mimetype, () => fileName, () => string.Join("\n", a.DataObjects),
                        () => string.Join("\n", a.XadesFiles.Concat(a.CmsFiles)), () => string.Join("\n", Signers(a)), () => appIdentification);
                case "joinContainers":
                    // Success has no result: the D.Launcher 2 invoker takes any result as the failure code.
                    Join(Str(args, 0), Str(args, 1));
                    return null;
                case "getJoinedAsicB64": return joined ?? throw Error(NotInitialized, "No containers were joined.");
                default: throw Error(-32601, "Method not found: " + Prefix + "." + method);
            }
        }

        JsonNode Initialize(string app, string asicB64, string name)
        {
            initialized = false;
            asic = null;
            asicBytes = null;
            joined = null;
            if (asicB64 != null)
            {
                asicBytes = FromBase64(asicB64, "The container");
                asic = ReadZip(asicBytes);
            }
            appIdentification = app;
            fileName = name;
            initialized = true;
            return null;
        }

        Asic Loaded() => asic ?? throw Error(NotInitialized, "No container was given to initialize.");

        static Asic ReadZip(byte[] data)
        {
            try
            {
                using var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read);
                var result = new Asic();
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    using var content = new MemoryStream();
                    using (Stream s = entry.Open()) s.CopyTo(content);
                    result.Add((entry.FullName, content.ToArray()));
                }
                return result;
            }
            catch (InvalidDataException e)
            {
                throw Error(InvalidInput, "The container is not a readable zip: " + e.Message);
            }
        }

        static byte[] WriteZip(Asic entries)
        {
            var stream = new MemoryStream();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                foreach ((string name, byte[] data) in entries)
                {
                    using Stream s = zip.CreateEntry(name, name == "mimetype" ? CompressionLevel.NoCompression : CompressionLevel.Optimal).Open();
                    s.Write(data);
                }
            return stream.ToArray();
        }

        /// <summary>ASiC rules: "mimetype" first and stored, an ASiC type, data objects (one for ASiC-S), a signature,
        /// for ASiC-E CMS an ASiCManifest; every file reference in the signatures/manifests matches the file's digest.</summary>
        static int Check(Asic a, byte[] raw)
        {
            if (raw.Length < 38 || BitConverter.ToUInt32(raw, 0) != 0x04034b50 || BitConverter.ToUInt16(raw, 8) != 0
                || BitConverter.ToUInt16(raw, 26) != 8 || Encoding.ASCII.GetString(raw, 30, 8) != "mimetype")
                throw Error(InvalidInput, "The first zip entry must be an uncompressed \"mimetype\".");
            bool e = a.Mimetype == MimeE;
            if (!e && a.Mimetype != MimeS) throw Error(InvalidInput, "Unknown mimetype: " + a.Mimetype);
            int objects = a.DataObjects.Count();
            if (objects == 0 || !e && objects != 1) throw Error(InvalidInput, (e ? "ASiC-E needs data objects" : "ASiC-S needs exactly one data object") + ", found " + objects + ".");
            if (!a.XadesFiles.Any() && !a.CmsFiles.Any()) throw Error(InvalidInput, "The container has no signature in META-INF.");
            if (e && a.CmsFiles.Any() && !a.AsicManifests.Any()) throw Error(InvalidInput, "ASiC-E with CMS signatures needs META-INF/ASiCManifest*.xml.");
            foreach (string file in a.XadesFiles.Concat(a.AsicManifests))
            {
                XmlDocument doc = LoadXml(Encoding.UTF8.GetString(a[file]), file);
                foreach (XmlElement reference in doc.SelectNodes("//*[local-name()='Reference' or local-name()='DataObjectReference']"))
                {
                    string uri = Uri.UnescapeDataString(reference.GetAttribute("URI"));
                    if (uri == "" || uri.StartsWith("#") || uri.Contains(':')) continue;
                    byte[] data = a[uri] ?? throw Error(InvalidInput, file + " refers to " + uri + ", which the container lacks.");
                    string algorithm = (reference.SelectSingleNode("*[local-name()='DigestMethod']") as XmlElement)?.GetAttribute("Algorithm") ?? "";
                    string value = reference.SelectSingleNode("*[local-name()='DigestValue']")?.InnerText.Trim() ?? "";
                    byte[] digest = algorithm.EndsWith("sha512") ? SHA512.HashData(data) : algorithm.EndsWith("sha384") ? SHA384.HashData(data)
                        : algorithm.EndsWith("sha1") ? SHA1.HashData(data) : SHA256.HashData(data);
                    if (Convert.ToBase64String(digest) != value) throw Error(InvalidSignature, file + ": the digest of " + uri + " does not match.");
                }
            }
            return 0;
        }

        /// <summary>AsicType: 0 Unknown, 1 ASiC_S_CMS, 2 ASiC_E_CMS, 3 ASiC_S_XAdES, 4 ASiC_E_XAdES.</summary>
        static int TypeOf(Asic a, string name)
        {
            string ext = Path.GetExtension(name).ToLowerInvariant();
            bool e = a.Mimetype == MimeE || a.Mimetype == "" && (ext == ".asice" || ext == ".sce");
            bool s = a.Mimetype == MimeS || a.Mimetype == "" && (ext == ".asics" || ext == ".scs");
            if (!e && !s) return 0;
            return a.CmsFiles.Any() ? (e ? 2 : 1) : a.XadesFiles.Any() ? (e ? 4 : 3) : 0;
        }

        static IEnumerable<string> Signers(Asic a) => a.XadesFiles
            .SelectMany(f => LoadXml(Encoding.UTF8.GetString(a[f]), f).SelectNodes("//*[local-name()='X509Certificate']").Cast<XmlNode>())
            .Select(n => Subject(n.InnerText)).Where(s => s != "").Distinct();

        /// <summary>Joins two valid containers of one type: their data objects (the same names must hold the same
        /// data; ASiC-S must hold the same object) and all their signature files, renamed where the names clash.</summary>
        void Join(string aB64, string bB64)
        {
            joined = null;
            byte[] rawA = FromBase64(aB64, "Container A"), rawB = FromBase64(bB64, "Container B");
            Asic a = ReadZip(rawA), b = ReadZip(rawB);
            Check(a, rawA);
            Check(b, rawB);
            if (a.Mimetype != b.Mimetype) throw Error(InvalidInput, "The containers are of different types: " + a.Mimetype + ", " + b.Mimetype);
            if (a.Mimetype == MimeS && !a.DataObjects.SequenceEqual(b.DataObjects))
                throw Error(InvalidInput, "ASiC-S containers can be joined only over the same data object.");
            var result = new Asic();
            result.AddRange(a);
            var taken = a.Concat(b).Select(e => e.Name).ToHashSet();
            var renames = new Dictionary<string, string>();
            foreach ((string name, byte[] data) in b.Where(e => e.Name.StartsWith("META-INF/") && e.Name != OdfManifest && a[e.Name] != null && !a[e.Name].SequenceEqual(e.Data)))
            {
                string stem = name.Substring(0, name.Length - Path.GetExtension(name).Length), newName = name;
                for (int i = 1; taken.Contains(newName); i++) newName = stem + i.ToString("000") + Path.GetExtension(name);
                taken.Add(newName);
                renames[name] = newName;
            }
            foreach ((string name, byte[] data) in b.Where(e => e.Name != "mimetype" && e.Name != OdfManifest))
            {
                byte[] content = data;
                if (renames.Count > 0 && name.StartsWith("META-INF/") && name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    content = Encoding.UTF8.GetBytes(renames.Aggregate(Encoding.UTF8.GetString(data), (text, r) => text.Replace("\"" + r.Key + "\"", "\"" + r.Value + "\"")));
                string target = renames.GetValueOrDefault(name, name);
                if (result[target] == null) result.Add((target, content));
                else if (!result[target].SequenceEqual(content)) throw Error(InvalidInput, "Both containers hold " + name + " with different content.");
            }
            if (a[OdfManifest] != null && b[OdfManifest] != null)
                result[result.FindIndex(e => e.Name == OdfManifest)] = (OdfManifest, MergeManifests(a[OdfManifest], b[OdfManifest]));
            else if (b[OdfManifest] != null) result.Add((OdfManifest, b[OdfManifest]));
            byte[] zip = WriteZip(result);
            Check(ReadZip(zip), zip);
            joined = Convert.ToBase64String(zip);
        }

        static byte[] MergeManifests(byte[] a, byte[] b)
        {
            XmlDocument doc = LoadXml(Encoding.UTF8.GetString(a), OdfManifest);
            var paths = doc.GetElementsByTagName("file-entry", OdfNs).Cast<XmlElement>().Select(e => e.GetAttribute("full-path", OdfNs)).ToHashSet();
            foreach (XmlElement entry in LoadXml(Encoding.UTF8.GetString(b), OdfManifest).GetElementsByTagName("file-entry", OdfNs))
                if (paths.Add(entry.GetAttribute("full-path", OdfNs))) doc.DocumentElement.AppendChild(doc.ImportNode(entry, true));
            return Encoding.UTF8.GetBytes(doc.OuterXml);
        }
    }
}
