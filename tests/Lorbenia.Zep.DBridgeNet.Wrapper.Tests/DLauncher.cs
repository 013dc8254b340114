// Shared by the tests: the D.Launcher stand-in installed once (one collection, because the library keeps static
// state: DCommon.DLauncherUri, PlatformsOrder), its time-stamp authority and small test documents made in code.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using Xunit;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Tests
{
    [CollectionDefinition("DLauncher")]
    public class DLauncherCollection : ICollectionFixture<DLauncherFixture>
    {
    }

    public class DLauncherFixture
    {
        public DLauncherFixture()
        {
            DLauncherInstall.Run();
        }
    }

    static class Data
    {
        public const string Xdc11 = "http://data.gov.sk/def/container/xmldatacontainer+xml/1.1";
        public const string FormXml = "<f:Form xmlns:f=\"urn:test:form\"><f:Name>Ján</f:Name></f:Form>";
        public static readonly string PdfBase64 = Convert.ToBase64String(Encoding.ASCII.GetBytes(
            "%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n2 0 obj<</Type/Pages/Kids[]/Count 0>>endobj\ntrailer<</Root 1 0 R>>\n%%EOF\n"));
        public const string PngBase64 = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==";

        /// <summary>An XML data container with the form and its schemas referenced.</summary>
        public static readonly string Xdc =
            "<xdc:XMLDataContainer xmlns:xdc=\"" + Xdc11 + "\">" +
            "<xdc:XMLData ContentType=\"application/xml; charset=UTF-8\" Identifier=\"http://example.sk/form/1.0\" Version=\"1.0\">" + FormXml + "</xdc:XMLData>" +
            "<xdc:UsedSchemasReferenced>" +
            "<xdc:UsedXSDReference TransformAlgorithm=\"http://www.w3.org/TR/2001/REC-xml-c14n-20010315\" DigestMethod=\"urn:oid:2.16.840.1.101.3.4.2.1\" DigestValue=\"qJ0=\">http://example.sk/form.xsd</xdc:UsedXSDReference>" +
            "<xdc:UsedPresentationSchemaReference ContentType=\"application/xslt+xml\" MediaDestinationTypeDescription=\"TXT\" Language=\"sk\">http://example.sk/form.xslt</xdc:UsedPresentationSchemaReference>" +
            "</xdc:UsedSchemasReferenced></xdc:XMLDataContainer>";

        public static string Base64(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        public static string Text(string base64) => Encoding.UTF8.GetString(Convert.FromBase64String(base64));

        /// <summary>The stand-in's time-stamp token for a request (POST to /tsa, port from config.ini).</summary>
        public static string TimeStampToken(string requestBase64)
        {
            var ini = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lorbenia", "dlauncher", "config.ini");
            var port = File.ReadAllLines(ini).Select(l => l.Split('=')).First(p => p[0].Trim() == "dlauncher.lorbenia.sk_port")[1].Trim();
            using (var client = new WebClient())
                return client.UploadString("http://127.0.0.1:" + port + "/tsa", requestBase64).Trim();
        }

        /// <summary>The entries of a zip container given in Base64, with their text.</summary>
        public static (string Name, string Text)[] Unzip(string base64)
        {
            using (var zip = new ZipArchive(new MemoryStream(Convert.FromBase64String(base64))))
                return zip.Entries.Select(e =>
                {
                    using (var reader = new StreamReader(e.Open()))
                        return (e.FullName, reader.ReadToEnd());
                }).ToArray();
        }
    }
}
