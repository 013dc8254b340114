// Stand-in for the vendor's websocket-sharp fork: the TLS settings a client WebSocket keeps.
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace Lorbenia.Zep.WebSocketSharp.Net
{
    public class ClientSslConfiguration
    {
        /// <summary>
        /// Offered to the server on wss connections.
        /// </summary>
        public X509CertificateCollection ClientCertificates { get; set; }

        public SslProtocols EnabledSslProtocols { get; set; }
    }
}
