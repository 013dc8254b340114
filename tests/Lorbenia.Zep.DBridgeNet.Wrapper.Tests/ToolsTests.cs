/*
 * Tests the helper components reached through DSigXadesExtender (Extender, MessageContainer and
 * AsicFactory) and also DViewer. The first test builds an unauthorized document with data
 * signatures, then a message container, then two ASiC-E containers of the same XDC signed as sigA
 * and sigB, which it joins. The viewer test checks Show by reading the launcher's log file, using
 * a per-run namespace so that only this run's entry can match.
 */
using System;
using System.IO;
using System.Linq;
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;
using Xunit;
using AsicType = Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender.AsicFactoryLib.AsicType;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Tests
{
    [Collection("DLauncher")]
    public class ToolsTests
    {
        /// <summary>Two ASiC-E containers of the same XDC, signed by XadesBpSig as signature "sigA" and "sigB".</summary>
        static string[] SignedContainers()
        {
            // A single signer with a single added object produces both signatures. Each container
            // is read out right after its Sign call, before the next Sign.
            var signer = new XadesBpSig();
            try
            {
                Assert.Equal(0, signer.Deploy(new[] { "dLauncherDotNet" }));
                Assert.Equal(0, signer.Initialize());
                // The namespace argument is empty here, whereas SigningTests passes the XDC
                // namespace.
                Assert.Equal(0, signer.AddXmlObject2("form", "Formulár", "", Data.Base64(Data.Xdc), "", ""));
                // ToArray runs the Select inside the try block. A lazily evaluated sequence would
                // only sign after Finalize had already run.
                return new[] { "sigA", "sigB" }.Select(id =>
                {
                    Assert.Equal(0, signer.Sign(id, XadesBpSig.SHA256, ""));
                    return signer.GetSignatureWithASiCEnvelopeBase64();
                }).ToArray();
            }
            finally
            {
                signer.Finalize();
            }
        }

        [Fact]
        public void ExtenderMessageContainerAndAsicFactoryBuildReadVerifyAndJoin()
        {
            var tools = new DSigXadesExtender();
            try
            {
                // Only the composite object is deployed; Extender, MessageContainer and
                // AsicFactory are then reached through its properties.
                Assert.Equal(0, tools.Deploy(new[] { "dLauncher2" }));

                var extender = tools.Extender;
                extender.Initialize();
                Assert.Equal(0, extender.CreateNewDocumentUnauthorized("http://example.sk/doc", "doc1", "Dokument", Data.FormXml, "obj1",
                    "application/xml", "XML", "http://example.sk/form/1.0"));
                // The data signatures wrap the unauthorized document created just above.
                Assert.Equal(0, extender.CreateNewDataSignatures(extender.GetDocumentUnauthorized(), "http://example.sk/ds", "ds1", "Podpisy"));
                var dataSignatures = extender.GetDataSignatures();
                Assert.Equal(0, extender.VerifyDataSignatures(dataSignatures));
                // Info index 0 returns the Id given when the data signatures were created, "ds1".
                Assert.Equal("ds1", extender.GetDataSignaturesInfo(dataSignatures, 0));
                Assert.Equal(1, extender.GetDocumentCount());
                Assert.Equal(0, extender.MoveToDocument(0));
                Assert.Equal("obj1", extender.GetDocumentUnauthorizedInfo(extender.GetDocumentUnauthorized(), 3));
                // Replacing "Dokument" with "Podvrh" changes the signed content, so verification
                // must return a non-zero code.
                Assert.NotEqual(0, extender.VerifyDataSignatures(dataSignatures.Replace("Dokument", "Podvrh")));

                var mc = tools.MessageContainer;
                mc.Initialize("msg1", "sender", "recipient", "type", "Predmet", "", "");
                Assert.Equal(0, mc.AddXMLObject("o1", "form.xml", "Formulár", "FORM", true, "application/xml", Data.FormXml));
                Assert.Equal(0, mc.AddBase64Object("o2", "a.png", "Obrázok", "ATTACHMENT", false, "image/png", Data.PngBase64));
                // The container is reinitialized from its own serialized output, so the reads that
                // follow test parsing rather than state held in memory.
                mc.Initialize(mc.GetMessageContainer());
                Assert.True(mc.IsInitialized());
                // Index 4 returns the value given as the fifth argument of the first Initialize.
                Assert.Equal("Predmet", mc.GetMessageContainerInfo(4));
                Assert.Equal(2, mc.GetObjectCount());
                // GetObjectInfo(1, 1) gives the file name of the second object, "a.png".
                Assert.Equal("a.png", mc.GetObjectInfo(1, 1));
                // Object data comes back in Base64, which is why it is decoded before comparing.
                Assert.Equal(Data.FormXml, Data.Text(mc.GetObjectData(0)));

                var asic = tools.AsicFactory;
                var containers = SignedContainers();
                string a = containers[0], b = containers[1];
                // The factory is opened on container a under the file name "a.asice".
                asic.Initialize("tests", a, "a.asice");
                Assert.Equal(0, asic.CheckContainer());
                Assert.Equal(AsicType.ASiC_E_XAdES, asic.GetType());
                // JoinContainers produces the joined container through its out argument. That
                // container must hold both signatures and only one form.xml.
                Assert.Equal(0, asic.JoinContainers(a, b, out var joined));
                var entries = Data.Unzip(joined);
                Assert.Contains(entries, e => e.Text.Contains("Id=\"sigA\""));
                Assert.Contains(entries, e => e.Text.Contains("Id=\"sigB\""));
                Assert.Single(entries, e => e.Name == "form.xml");
                // Info index 4 includes the signer's certificate subject.
                Assert.Contains("CN=D.Launcher stand-in root", asic.GetInfo(4));
            }
            finally
            {
                tools.Finalize();
            }
        }

        [Fact]
        public void DViewerShowsSetsLanguageAndReadsVersion()
        {
            var viewer = new DViewer();
            try
            {
                Assert.Equal(0, viewer.Deploy(new[] { "dLauncherDotNet" }));
                // SetLanguage returns the language that is now set.
                Assert.Equal("EN", viewer.SetLanguage("EN"));
                Assert.Contains("D.Launcher stand-in", viewer.GetVersion());
                var marker = "urn:test:" + Guid.NewGuid().ToString("N");
                // A new GUID in the namespace on each run keeps entries written by earlier runs
                // from matching.
                viewer.Show(Data.Base64("<d xmlns=\"" + marker + "\"/>"), true, false);
                // The stand-in "shows" into its log.
                var log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lorbenia", "dlauncher", "dlauncher.log");
                string text;
                // FileShare.ReadWrite lets the log be opened while the launcher still holds it
                // open for writing.
                using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    text = reader.ReadToEnd();
                // The expected entry is the method, then the language and the two flags as given
                // to Show, then the document's root written as {namespace}name.
                Assert.Contains("dviewer.show [EN, certificate: True, expand: False]\nXML document {" + marker + "}d", text);
                // A successful Show leaves the error message empty.
                Assert.Equal("", viewer.GetErrorMessage());
            }
            finally
            {
                viewer.Finalize();
            }
        }
    }
}
