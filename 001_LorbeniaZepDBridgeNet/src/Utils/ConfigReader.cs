/*
 * Reads DBridgeNet.config from the executing assembly's directory once, in the static constructor.
 * It exposes the configured platform list and the Java app address for each component as static
 * fields. A missing file or element makes that constructor throw, and the error surfaces as a
 * TypeInitializationException where ConfigReader is used.
 */
using System;
using System.Reflection; 
using System.Xml;
using System.Xml.XPath;
using System.IO;

namespace Lorbenia.Zep.DBridgeNet.Utils {
internal static class ConfigReader {
const String dBridgeNetConfNS = "http://www.lorbenia.sk/ep/products/dbridgenet/configuration/v1.0";
public static String[] Platforms;
static ConfigReader() {
// CodeBase is a file URI. Path keeps its percent-escapes, so UnescapeDataString restores
// characters such as spaces before the directory is taken.
UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
String assemblyDir = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
XmlDocument xmlDoc = new XmlDocument();
// With no resolver, loading does not fetch external DTDs or entities.
xmlDoc.XmlResolver = null;
xmlDoc.Load(Path.Combine(assemblyDir, "DBridgeNet.config"));
XmlNamespaceManager namespaceMgr = new XmlNamespaceManager(xmlDoc.NameTable);
namespaceMgr.AddNamespace("bridge", dBridgeNetConfNS);
String platformsStr = xmlDoc.SelectSingleNode("/bridge:Lorbenia.Zep.DBridgeNet/bridge:Platforms", namespaceMgr).InnerText;
// Blank or whitespace-only text gives null, not an empty array. Otherwise the text is split on
// commas and empty pieces are dropped: "a,,b" gives two entries, and spaces around names are kept.
if (string.IsNullOrWhiteSpace(platformsStr)) {
	Platforms = null;
} else {
	Platforms = platformsStr.Split(new[]{','},  StringSplitOptions.RemoveEmptyEntries);
}
ConfigReader.JavaApps.DSigXades = xmlDoc.SelectSingleNode("/bridge:Lorbenia.Zep.DBridgeNet/bridge:JavaApps/bridge:DSigXades", namespaceMgr).InnerText;
ConfigReader.JavaApps.DSigXadesBp = xmlDoc.SelectSingleNode("/bridge:Lorbenia.Zep.DBridgeNet/bridge:JavaApps/bridge:DSigXadesBp", namespaceMgr).InnerText;
ConfigReader.JavaApps.DSigXadesExtender = xmlDoc.SelectSingleNode("/bridge:Lorbenia.Zep.DBridgeNet/bridge:JavaApps/bridge:DSigXadesExtender", namespaceMgr).InnerText;
ConfigReader.JavaApps.DViewer = xmlDoc.SelectSingleNode("/bridge:Lorbenia.Zep.DBridgeNet/bridge:JavaApps/bridge:DViewer", namespaceMgr).InnerText;
}
/// <summary>
/// The static constructor above fills these, one per JavaApps element of the config.
/// </summary>
public static class JavaApps {
public static String DSigXades;
public static String DSigXadesBp;
public static String DSigXadesExtender;
public static String DViewer;
}
}
}
