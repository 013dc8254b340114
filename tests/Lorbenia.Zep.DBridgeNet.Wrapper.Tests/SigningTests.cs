/*
 * Runs the full signing flows from start to finish against the installed launcher. XadesSig
 * collects XML, PDF, text and PNG objects and signs them into an enveloped XML. That XML is
 * reloaded and verified with SignedXml. A time stamp is then requested from the launcher's TSA
 * endpoint and added with CreateXAdESZepT. XadesBpSig signs XDC objects over dLauncher2 into an
 * ASiC-E zip, which is unzipped to check the order and text of its entries. Each test goes through
 * Deploy, Initialize, the work, then Finalize in a finally block.
 */
using System;
using System.Linq;
using System.Security.Cryptography.Xml;
using System.Xml;
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;
using Xunit;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Tests
{
    [Collection("DLauncher")]
    public class SigningTests
    {
        [Fact]
        public void XadesSigSignsXmlPdfTxtPngAndTimeStamps()
        {
            var signer = new XadesSig();
            try
            {
                Assert.Equal(0, signer.Deploy(new[] { "dLauncherDotNet" }));
                Assert.Equal(0, signer.Initialize());
                // The empty strings leave the optional arguments unset. The Id "form" is what the
                // signature later references as "#form".
                Assert.Equal(0, signer.AddXmlObject("form", "Formulár", Data.FormXml, "", "urn:test:form", "", "", ""));
                // The PDF is passed in Base64 and is added with no conformance level required.
                Assert.Equal(0, signer.AddPdfObject("pdf", "Príloha", Data.PdfBase64, "", "http://www.iana.org/assignments/media-types/application/pdf",
                    XadesSig.RequiredConformanceLevel.e_None, false));
                Assert.Equal(0, signer.AddTxtObject("txt", "Text", "Dobrý deň", "http://www.iana.org/assignments/media-types/text/plain"));
                Assert.Equal(0, signer.AddPngObject("png", "Obrázok", Data.PngBase64, "http://www.iana.org/assignments/media-types/image/png"));
                Assert.Equal(0, signer.Sign("signature1", XadesSig.SHA256, ""));

                var signed = signer.GetSignedXmlWithEnvelope();
                Assert.Contains("Id=\"signature1\"", signed);
                // Every object Id must appear in the signed XML as a "#id" reference.
                foreach (var id in new[] { "form", "pdf", "txt", "png" })
                    Assert.Contains("\"#" + id + "\"", signed);
                // The signed object holds the form itself, and the signature verifies.
                var document = new XmlDocument { PreserveWhitespace = true };
                // PreserveWhitespace keeps the signed text exactly as it was, so the later
                // CheckSignature digests the same content that was signed.
                document.LoadXml(signed);
                var ns = new XmlNamespaceManager(document.NameTable);
                ns.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
                // The ds:Object with Id "form" must contain exactly the original form element,
                // compared through its OuterXml.
                Assert.Equal(Data.FormXml, document.SelectSingleNode("//ds:Object[@Id='form']/*", ns).OuterXml);
                var check = new SignedXml(document);
                check.LoadXml((XmlElement)document.SelectSingleNode("//ds:Signature", ns));
                // Called without a key, CheckSignature uses the key information carried inside the
                // signature itself.
                Assert.True(check.CheckSignature());
                // The Base64 getter must decode to the same text as the plain getter.
                Assert.Equal(signed, Data.Text(signer.GetSignedXmlWithEnvelopeBase64()));
                Assert.Contains("CN=D.Launcher stand-in root", signer.GetSignerIdentification());
                // The signing time must fall within five minutes of the current UTC time, which
                // allows for clock drift and slow runs.
                Assert.InRange(signer.GetSigningTime().ToUniversalTime(), DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow.AddMinutes(5));

                // A SHA-256 time-stamp request for the signature is posted to the launcher's /tsa
                // endpoint, and the returned token is fed back into the signer.
                var token = Data.TimeStampToken(signer.GetSignatureTimeStampRequestBase64("", XadesSig.SHA256));
                Assert.Equal(0, signer.CreateXAdESZepT(token, ""));
                Assert.Contains("SignatureTimeStamp", signer.GetSignedXmlWithEnvelopeAndTimeStamp());
                // The signer must return exactly the token it was given.
                Assert.Equal(token, signer.GetSignatureTimeStampTokenBase64());
                Assert.Contains("CN=D.Launcher stand-in", signer.GetTSAIdentification());
            }
            finally
            {
                signer.Finalize();
            }
        }

        [Fact]
        public void XadesBpSigSignsXdcIntoAsicAndTimeStamps()
        {
            var signer = new XadesBpSig();
            try
            {
                Assert.Equal(0, signer.Deploy(new[] { "dLauncher2" }));
                Assert.Equal(0, signer.Initialize());
                // Here the XDC is built from its parts: the form data, identifier, version, XSD
                // and XSLT references, media destination, language and the v1.1 namespace.
                Assert.Equal(0, signer.AddXmlObject("form1", "Formulár", "http://data.gov.sk/def/container/xmldatacontainer+xml/1.1",
                    Data.FormXml, "http://example.sk/form/1.0", "1.0", "", "http://example.sk/form.xsd", "", "http://example.sk/form.xslt",
                    "TXT", "sk", "", false, XadesBpSig.XML_XDC_NAMESPACE_URI_V1_1));
                // AddXmlObject2 takes a complete XDC, already in Base64, built from Data.Xdc.
                Assert.Equal(0, signer.AddXmlObject2("form2", "Formulár 2", "http://data.gov.sk/def/container/xmldatacontainer+xml/1.1",
                    Data.Base64(Data.Xdc), "", ""));
                Assert.Equal(0, signer.Sign("signature1", XadesBpSig.SHA256, ""));

                var asic = Data.Unzip(signer.GetSignatureWithASiCEnvelopeBase64());
                // Expected entry order: the mimetype entry first, then each object as "<Id>.xml"
                // in the order the objects were added, then the signature file.
                Assert.Equal(new[] { "mimetype", "form1.xml", "form2.xml", "META-INF/signatures.xml" }, asic.Select(e => e.Name));
                // The mimetype entry holds the ASiC-E media type as its text.
                Assert.Equal("application/vnd.etsi.asic-e+zip", asic[0].Text);
                Assert.Contains("<f:Name>Ján</f:Name>", asic[1].Text);
                // The signature refers to the second object by its file name inside the container.
                Assert.Contains("URI=\"form2.xml\"", asic[3].Text);
                Assert.Contains("CN=D.Launcher stand-in root", signer.GetSignerIdentification());

                var token = Data.TimeStampToken(signer.GetSignatureTimeStampRequestBase64("", XadesBpSig.SHA256));
                // This is the BP counterpart of CreateXAdESZepT. The stamped container is zipped
                // again, and its signature file must now contain the time stamp.
                Assert.Equal(0, signer.CreateXAdESZepBpT(token, ""));
                var stamped = Data.Unzip(signer.GetSignatureAndTimeStampWithASiCEnvelopeBase64());
                Assert.Contains("SignatureTimeStamp", stamped.Single(e => e.Name == "META-INF/signatures.xml").Text);
            }
            finally
            {
                signer.Finalize();
            }
        }

        [Fact]
        public void XmlDataContainerReadsItsParts()
        {
            var xdc = new XmlDataContainer();
            try
            {
                Assert.Equal(0, xdc.Deploy(new[] { "dLauncherDotNet" }));
                // This Initialize takes the XDC as plain text, whereas Initialize2 takes Base64.
                Assert.Equal(0, xdc.Initialize(Data.Xdc));
                Assert.Equal(Data.Xdc11, xdc.GetXdcNamespaceURI());
                Assert.Equal("http://example.sk/form/1.0", xdc.GetXdcIdentifier());
                Assert.Equal("1.0", xdc.GetXdcVersion());
                // GetXdcXMLData returns the form held in XMLData, encoded in Base64.
                Assert.Equal(Data.FormXml, Data.Text(xdc.GetXdcXMLData()));
                // Data.Xdc lists its schemas under UsedSchemasReferenced, and for it the getter
                // reports false.
                Assert.False(xdc.GetXdcIncludeRefs());
                Assert.Equal("http://example.sk/form.xsd", xdc.GetXsdReferenceURI());
                // The digest value is returned exactly as written in the DigestValue attribute.
                Assert.Equal("qJ0=", xdc.GetXsdReferenceDigestValue());
                Assert.Equal("http://example.sk/form.xslt", xdc.GetXslReferenceURI());
                Assert.Equal("TXT", xdc.GetXslMediaDestinationTypeDescription());
                Assert.Equal("sk", xdc.GetXslXSLTLanguage());
            }
            finally
            {
                xdc.Finalize();
            }
        }
    }
}
