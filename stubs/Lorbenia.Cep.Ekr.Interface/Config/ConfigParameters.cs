// Stand-in for the e-filing client library: its settings, kept in Main.config beside the DLL.
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Lorbenia.Cep.Ekr.Interface.Config
{
    [XmlRoot("Config")]
    public class ConfigParameters
    {
        public string Environment { get; set; } = "Test";
        public string ActualVersionUri { get; set; } = "";
        /// <summary>Folder of the stand-in server's data; empty = ".cepekr" in the user's profile, relative = beside Main.config.</summary>
        public string DataPath { get; set; } = "";
    }

    internal static class ConfigStore
    {
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(ConfigParameters));
        static ConfigParameters current;

        internal static string Folder => Path.GetDirectoryName(typeof(ConfigStore).Assembly.Location);
        internal static string ConfigPath => Path.Combine(Folder, "Main.config");

        internal static ConfigParameters Current
        {
            get
            {
                if (current == null)
                {
                    try { Load(); }
                    catch { current = current ?? new ConfigParameters(); }
                }
                return current;
            }
        }

        internal static string DataFolder => string.IsNullOrEmpty(Current.DataPath)
            ? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".cepekr")
            : Path.GetFullPath(Path.Combine(Folder, Current.DataPath));

        /// <summary>Reloads Main.config into the one shared ConfigParameters object (a missing file gives the defaults).</summary>
        internal static void Load()
        {
            bool exists = File.Exists(ConfigPath);
            var read = exists ? Read(ConfigPath) : new ConfigParameters();
            current = current ?? new ConfigParameters();
            current.Environment = read.Environment;
            current.ActualVersionUri = read.ActualVersionUri;
            current.DataPath = read.DataPath;
            if (!exists)
                throw new Exception($"Konfiguračný súbor {ConfigPath} neexistuje.");
        }

        internal static void Save() => File.WriteAllText(ConfigPath, Serialize(Current));

        /// <summary>Reads and checks a config file; throws with the reason when it is not one.</summary>
        internal static ConfigParameters Read(string path)
        {
            ConfigParameters parameters;
            try
            {
                using (var reader = XmlReader.Create(path))
                    parameters = (ConfigParameters)serializer.Deserialize(reader);
            }
            catch (Exception ex)
            {
                throw new Exception($"Súbor {path} nie je platný konfiguračný súbor: {(ex.InnerException ?? ex).Message}");
            }
            if (string.IsNullOrWhiteSpace(parameters.Environment))
                throw new Exception($"Súbor {path} nie je platný konfiguračný súbor: chýba Environment.");
            return parameters;
        }

        internal static string Serialize(ConfigParameters parameters)
        {
            using (var writer = new Utf8StringWriter())
            {
                var ns = new XmlSerializerNamespaces();
                ns.Add("", "");
                serializer.Serialize(writer, parameters, ns);
                return writer.ToString();
            }
        }

        class Utf8StringWriter : StringWriter
        {
            public override System.Text.Encoding Encoding => System.Text.Encoding.UTF8;
        }
    }
}
