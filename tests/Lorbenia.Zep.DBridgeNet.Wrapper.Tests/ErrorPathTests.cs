using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;
using Xunit;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Tests
{
    /// <summary>Error paths the signing jobs rest on: the order of calls and the component's codes passed on.</summary>
    [Collection("DLauncher")]
    public class ErrorPathTests
    {
        [Fact]
        public void InitializeBeforeDeployAnswersMinus201()
        {
            var signer = new XadesSig();
            Assert.Equal(-201, signer.Initialize());
            Assert.Equal("Pred volanim metod je nutne zavolat metodu Deploy.", signer.GetErrorMessage());
        }

        [Fact]
        public void SigningWithoutObjectsAnswersTheComponentsCodeAndMessage()
        {
            var signer = new XadesSig();
            try
            {
                Assert.Equal(0, signer.Deploy(new[] { "dLauncherDotNet" }));
                Assert.Equal(0, signer.Initialize());
                Assert.Equal(-101, signer.Sign("signature1", XadesSig.SHA256, ""));
                Assert.Contains("Nie sú pridané žiadne objekty", signer.GetErrorMessage());
                Assert.Equal("", signer.GetSignedXmlWithEnvelope());
            }
            finally
            {
                signer.Finalize();
            }
        }

        [Fact]
        public void MalformedXdcOverDLauncher2AnswersTheComponentsCode()
        {
            var xdc = new XmlDataContainer();
            try
            {
                Assert.Equal(0, xdc.Deploy(new[] { "dLauncher2" }));
                Assert.Equal(-105, xdc.Initialize2(Data.Base64("<form xmlns=\"urn:test:form\"/>")));
            }
            finally
            {
                xdc.Finalize();
            }
        }
    }
}
