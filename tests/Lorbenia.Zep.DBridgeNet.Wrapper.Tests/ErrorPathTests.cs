/*
 * Exercises the failure paths: calls made out of order, a connection lost in the middle of a call,
 * and error codes returned by the launcher component. Deploy has to come before Initialize. After
 * Finalize, a later Initialize fails with the wrapper's own code. One test skips the wrappers and
 * drives DLauncherInvokerBase against a minimal WebSocket server on a free loopback port; that
 * server completes the handshake, reads one message and disconnects. The remaining tests check
 * that a component's negative code and its message reach the caller through GetErrorMessage.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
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
            // No Deploy means no connection, so Initialize returns -201 together with the
            // wrapper's fixed text rather than a component's answer.
            Assert.Equal(-201, signer.Initialize());
            Assert.Equal("Pred volanim metod je nutne zavolat metodu Deploy.", signer.GetErrorMessage());
        }

        [Fact]
        public void InitializeAfterFinalizeAnswersTheWrappersMessage()
        {
            // Finalize drops the launcher connection; Initialize then fails before an invoker answers.
            var signer = new XadesSig();
            var bpSigner = new XadesBpSig();
            // Both signer types are deployed and then finalized, because each must refuse
            // Initialize afterwards with the same -205.
            Assert.Equal(0, signer.Deploy(new[] { "dLauncherDotNet" }));
            Assert.Equal(0, bpSigner.Deploy(new[] { "dLauncherDotNet" }));
            signer.Finalize();
            bpSigner.Finalize();
            Assert.Equal(-205, signer.Initialize());
            Assert.Contains("DLauncher nebola správne inicializovaná", signer.GetErrorMessage());
            Assert.Equal(-205, bpSigner.Initialize());
            Assert.Contains("DLauncher nebola správne inicializovaná", bpSigner.GetErrorMessage());
        }

        [Fact]
        public void CallEndsWhenTheComponentClosesTheConnection()
        {
            // A component that takes the call and closes the connection without answering.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var buffer = new byte[8192];
                    // The whole upgrade request is taken from a single Read into the 8 KB buffer.
                    var request = Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
                    // "Sec-WebSocket-Key:" is 18 characters long, so Substring(18) followed by
                    // Trim leaves only the key.
                    var key = request.Split('\n').First(l => l.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase)).Substring(18).Trim();
                    // The accept value is the SHA-1 hash of the key joined with the handshake's
                    // fixed GUID, encoded in Base64. The client checks this value before it treats
                    // the connection as open.
                    var accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                    var response = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
                    stream.Write(response, 0, response.Length);
                    // This reads the client's first message, the call itself; leaving the using
                    // block then closes the socket without sending an answer.
                    stream.Read(buffer, 0, buffer.Length);
                }
                listener.Stop();
            });
            var invoker = new DLauncherInvokerBase("ws://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
            // The call runs on the thread pool so the test can stop waiting after a timeout
            // instead of blocking.
            var call = Task.Run(() => invoker.InvokeMethodInt("dsigner.sign"));
            // If the 10-second delay finishes first, the call is still waiting for an answer that
            // never comes, and the test fails with the message given.
            Assert.True(Task.WhenAny(call, Task.Delay(TimeSpan.FromSeconds(10))).Result == call, "the call still waits");
            // A faulted task wraps what was thrown in an AggregateException, and its
            // InnerException must be the DBridgeNetException raised by the invoker.
            Assert.IsType<DBridgeNetException>(call.Exception.InnerException);
        }

        [Fact]
        public void SigningWithoutObjectsAnswersTheComponentsCodeAndMessage()
        {
            var signer = new XadesSig();
            try
            {
                Assert.Equal(0, signer.Deploy(new[] { "dLauncherDotNet" }));
                Assert.Equal(0, signer.Initialize());
                // Sign is called with no objects added, so the component's -101 and its message
                // are passed through unchanged.
                Assert.Equal(-101, signer.Sign("signature1", XadesSig.SHA256, ""));
                Assert.Contains("Nie sú pridané žiadne objekty", signer.GetErrorMessage());
                // After the failed Sign, the signed XML comes back as an empty string.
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
                // Initialize2 takes its document in Base64. A bare form element is not an XDC, so
                // the dLauncher2 component answers -105.
                Assert.Equal(-105, xdc.Initialize2(Data.Base64("<form xmlns=\"urn:test:form\"/>")));
                Assert.Contains("Dokument nie je XML Data Container", xdc.GetErrorMessage());
            }
            finally
            {
                xdc.Finalize();
            }
        }
    }
}
