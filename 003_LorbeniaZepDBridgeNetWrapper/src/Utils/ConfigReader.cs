/*
 * Loads DBridgeNet.config from the directory of the running assembly once, in the static
 * constructor, and exposes it as static fields. These are the allowed platform names plus one App
 * per component section, each holding a single JNLP URL and a list of URLs. The root element must
 * be in the expected namespace. Any exception here surfaces as TypeInitializationException on
 * first use of ConfigReader. A component section that is absent leaves its field null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Utils
{
    internal static class ConfigReader
    {
        /// <summary>
        /// This value is compared with the root element's namespace and is bound to the "bridge"
        /// prefix used by every XPath query.
        /// </summary>
        private const string dBridgeNetConfNS = "http://www.lorbenia.sk/ep/products/dbridgenet/configuration/v1.2";

        /// <summary>
        /// Zoznam povolených platforiem na komunikáciu. Ak bola použitá platforma, ktorá nie je tu uvedená, knižnica sa ukončí s chybou.
        /// </summary>
        public static string[] Platforms;
        /// <summary>
        /// Konfigurácia pre DSigXades
        /// </summary>
        public static App DSigXades;
        /// <summary>
        /// Konfigurácia pre DSigXadesBp
        /// </summary>
        public static App DSigXadesBp;
        /// <summary>
        /// Konfigurácia pre DSigXadesExtender
        /// </summary>
        public static App DSigXadesExtender;
        /// <summary>
        /// Konfigurácia pre DViewer
        /// </summary>
        public static App DViewer;
        
        static ConfigReader()
        {
            // Assembly location
            UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            // CodeBase is a file URI whose Path keeps percent escapes, so unescaping turns %20
            // back into a space before the directory is taken.
            string wrapperDirPath = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            
            // Config file content
            XmlDocument xdoc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the file are not fetched.
            xdoc.XmlResolver = null;
            xdoc.Load(Path.Combine(wrapperDirPath, "DBridgeNet.config"));

            // Config file namespace check
            if (0 != Uri.Compare(new Uri(xdoc.DocumentElement.NamespaceURI), new Uri(dBridgeNetConfNS), UriComponents.AbsoluteUri, UriFormat.Unescaped, StringComparison.InvariantCultureIgnoreCase))
            {
                // The check compares absolute URIs without regard to case, so a namespace
                // differing only in letter case still passes.
                throw new Exception("Incompatible config namespace.");
            }

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xdoc.NameTable);
            nsmgr.AddNamespace("bridge", dBridgeNetConfNS);

            // Allowed platforms
            string platforms = xdoc.SelectSingleNode("/bridge:Lorbenia.Zep.DBridgeNet/bridge:Platforms", nsmgr).InnerText;
            if (string.IsNullOrWhiteSpace(platforms))
            {
                Platforms = null;
            }
            // Splits on commas and drops empty entries, so "a,,b" gives two entries. Entries are
            // not trimmed, so "a, b" yields " b". A missing Platforms element makes InnerText
            // throw.
            Platforms = platforms.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);


            // DSIG===========================================
            XmlNode node = xdoc.SelectSingleNode("/bridge:Lorbenia.Zep.DBridgeNet/bridge:DSigXades", nsmgr);
            if (null != node)
            {
                // Reads the single JNLP URL and every url child under dlauncher2.urlList for this
                // section.
                DSigXades = new App(node.SelectSingleNode("bridge:dlauncher.jnlpUrl", nsmgr),
                                    node.SelectNodes("bridge:dlauncher2.urlList/bridge:url", nsmgr));
            }

            // DSIG_BP========================================
            node = xdoc.SelectSingleNode("/bridge:Lorbenia.Zep.DBridgeNet/bridge:DSigXadesBp", nsmgr);
            if (null != node)
            {
                DSigXadesBp = new App(node.SelectSingleNode("bridge:dlauncher.jnlpUrl", nsmgr),
                                    node.SelectNodes("bridge:dlauncher2.urlList/bridge:url", nsmgr));
            }

            // DViewer========================================
            node = xdoc.SelectSingleNode("/bridge:Lorbenia.Zep.DBridgeNet/bridge:DViewer", nsmgr);
            if (null != node)
            {
                DViewer = new App(node.SelectSingleNode("bridge:dlauncher.jnlpUrl", nsmgr),
                                    node.SelectNodes("bridge:dlauncher2.urlList/bridge:url", nsmgr));
            }

            // Extender=======================================
            node = xdoc.SelectSingleNode("/bridge:Lorbenia.Zep.DBridgeNet/bridge:DSigXadesExtender", nsmgr);
            if (null != node)
            {
                DSigXadesExtender = new App(node.SelectSingleNode("bridge:dlauncher.jnlpUrl", nsmgr),
                                    node.SelectNodes("bridge:dlauncher2.urlList/bridge:url", nsmgr));
            }


        }


    }

    /// <summary>
    /// Holds the launch addresses for one component.
    /// </summary>
    internal class App
    {
        public string DLauncher_JnlpUrl;
        public List<string> DLauncher2_UrlList;

        public App(XmlNode dlauncher_JnlpUrl, XmlNodeList dlauncher2_UrlListNodes)
        {
            // The section must contain dlauncher.jnlpUrl, otherwise InnerText on a null node
            // throws and aborts the whole static constructor.
            this.DLauncher_JnlpUrl = dlauncher_JnlpUrl.InnerText;
            this.DLauncher2_UrlList = new List<string>();

            // Keeps document order, and an empty urlList yields an empty list rather than null.
            foreach (XmlNode item in dlauncher2_UrlListNodes)
            {
                this.DLauncher2_UrlList.Add(item.InnerText);
            }
        }
    }
}
