// Stand-in for D.Launcher's installation: the files written by the first run and the signing certificate.
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;

namespace DLauncher
{
    /// <summary>~/.lorbenia/dlauncher: installation.xml, config.ini and the stand-in's self-signed root certificate
    /// (DER in dlauncher-root.cer, with its private key in dlauncher-root.pfx), which signs and time-stamps.</summary>
    static class Installation
    {
        public const string Namespace = "http://www.lorbenia.sk/ep/products/dlauncher/configuration/installation/v1.0";

        public static string Folder { get; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lorbenia", "dlauncher");

        public static string InstallationXml => Path.Combine(Folder, "installation.xml");
        public static string ConfigIni => Path.Combine(Folder, "config.ini");
        public static string CertificatePath => Path.Combine(Folder, "dlauncher-root.cer");
        static string PfxPath => Path.Combine(Folder, "dlauncher-root.pfx");

        static X509Certificate2 certificate;

        /// <summary>The root certificate with its RSA private key.</summary>
        public static X509Certificate2 Certificate =>
            certificate ??= X509CertificateLoader.LoadPkcs12FromFile(PfxPath, null, X509KeyStorageFlags.Exportable);

        /// <summary>This program's own executable (the apphost beside the assembly, also when started through "dotnet").</summary>
        public static string Executable => Path.Combine(AppContext.BaseDirectory, OperatingSystem.IsWindows() ? "dlauncher.exe" : "dlauncher");

        /// <summary>The executable named by installation.xml.</summary>
        public static string InstalledExecutable => XDocument.Load(InstallationXml).Root.Element(XName.Get("Path", Namespace)).Value;

        public static bool IsInstalled => File.Exists(InstallationXml) && File.Exists(ConfigIni) && File.Exists(PfxPath);

        /// <summary>The port from config.ini.</summary>
        public static int Port => int.Parse(File.ReadAllLines(ConfigIni)
            .Select(l => l.Split('=', 2)).First(p => p[0].Trim() == "dlauncher.lorbenia.sk_port")[1].Trim());

        /// <summary>Writes installation.xml (this executable's path) and, once, config.ini and the certificate.</summary>
        public static void Install()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(InstallationXml, $"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<Installation xmlns=\"{Namespace}\">\r\n" +
                $"  <Path>{System.Security.SecurityElement.Escape(Executable)}</Path>\r\n</Installation>\r\n", new UTF8Encoding(false));
            if (!File.Exists(ConfigIni))
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                var port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                File.WriteAllText(ConfigIni, $"[server]\r\ntoken = {Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant()}\r\n" +
                    $"dlauncher.lorbenia.sk_port = {port}\r\n");
            }
            if (!File.Exists(PfxPath) || !File.Exists(CertificatePath))
            {
                using var rsa = RSA.Create(2048);
                var request = new CertificateRequest("CN=D.Launcher stand-in root, O=D.Launcher stand-in, C=SK", rsa,
                    HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
                request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign |
                    X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.NonRepudiation, true));
                using var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(10));
                File.WriteAllBytes(PfxPath, cert.Export(X509ContentType.Pkcs12));
                File.WriteAllBytes(CertificatePath, cert.Export(X509ContentType.Cert));
            }
        }
    }
}
