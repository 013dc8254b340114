/*
 * Checks how the wrapper objects pick a launcher platform and connect to it through Deploy. Each
 * test creates a signer or a container and calls Deploy, either with a list of platform names or
 * with none so the configured list is used. It then checks the return code, CurrentPlatform and
 * the error message that gathers every attempt. Tests that connect end with Finalize in a finally
 * block. The collection attribute groups this class with the other suites that share the one-time
 * launcher install and the library's static state.
 */
using Lorbenia.Zep.DBridgeNet.Wrapper.DSigXades;
using Xunit;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Tests
{
    [Collection("DLauncher")]
    public class DeployTests
    {
        [Theory]
        [InlineData("dLauncherDotNet")]
        [InlineData("dLauncherJava")]
        [InlineData("dLauncher2")]
        public void DeployConnectsOnEachLauncherPlatform(string platform)
        {
            var signer = new XadesSig();
            try
            {
                // Deploy returns 0 once it connects on the single platform given, and
                // CurrentPlatform must name that same platform.
                Assert.Equal(0, signer.Deploy(new[] { platform }));
                Assert.Equal(platform, signer.CurrentPlatform.ToString());
                // Initialize works only after a successful Deploy; without one it answers -201, as
                // ErrorPathTests shows.
                Assert.Equal(0, signer.Initialize());
                Assert.Contains("D.Launcher stand-in", signer.GetVersion());
            }
            finally
            {
                // The finally block makes Finalize run even when an assertion above fails.
                signer.Finalize();
            }
        }

        [Fact]
        public void DeployOnNothingUsableAnswersMinus7WithTheReasons()
        {
            var signer = new XadesSig();
            // Both platforms are tried with an unknown JNLP URL and an unknown launcher URL, so
            // neither connects and Deploy gives -7.
            Assert.Equal(-7, signer.Deploy(new[] { "dLauncherJava", "dLauncher2" }, "https://example.sk/Unknown.jnlp", new[] { "https://example.sk/Unknown" }));
            var message = signer.GetErrorMessage();
            // The message holds one "CurrentPlatform:" section for each platform tried, followed
            // by the closing summary that no platform worked.
            Assert.Contains("CurrentPlatform: dLauncherJava", message);
            Assert.Contains("CurrentPlatform: dLauncher2", message);
            Assert.Contains("Nepodarilo sa vytvoriť spojenie s D.Launcher2", message);
            Assert.Contains("https://example.sk/Unknown", message);
            Assert.Contains("Nepodarilo sa inicializovat spojenie na ziadnej z dostupnych platforiem", message);
        }

        // Rules of DCommon.Deploy.

        [Fact]
        public void DeployWithoutArgumentsUsesTheConfiguredPlatformsAndUrls()
        {
            var xdc = new XmlDataContainer();
            try
            {
                // With no arguments, the platforms and URLs come from configuration, and with this
                // install dLauncher2 is the one that connects.
                Assert.Equal(0, xdc.Deploy());
                Assert.Equal(DCommon.Platforms.dLauncher2, xdc.CurrentPlatform);
            }
            finally
            {
                xdc.Finalize();
            }
        }

        [Fact]
        public void DeploySkipsUnknownNamesAndFallsBackInOrder()
        {
            // "1" is no platform name (Enum.TryParse alone would take it for dLauncherJava); dLauncher2 is refused.
            var xdc = new XmlDataContainer();
            try
            {
                // Traced: "1" is skipped as no name, dLauncher2 fails on the unknown URL, and
                // dLauncherDotNet connects, so dLauncherJava is never tried.
                Assert.Equal(0, xdc.Deploy(new[] { "1", "dLauncher2", "dLauncherDotNet", "dLauncherJava" }, null, new[] { "https://example.sk/Unknown" }));
                Assert.Equal(DCommon.Platforms.dLauncherDotNet, xdc.CurrentPlatform);
                var message = xdc.GetErrorMessage();
                // The failed attempt is recorded first, then the attempt that succeeded.
                Assert.StartsWith("CurrentPlatform: dLauncher2", message);
                Assert.Contains("CurrentPlatform: dLauncherDotNet", message);
                Assert.DoesNotContain("dLauncherJava", message);
                // Initialize succeeds on the fallback platform, which shows that the chosen
                // connection is usable.
                Assert.Equal(0, xdc.Initialize(Data.Xdc));
            }
            finally
            {
                xdc.Finalize();
            }
        }

        [Fact]
        public void DeployOnComWithoutComComponentsAnswersMinus7()
        {
            // Mono has no COM: no component of the list can be created.
            var xdc = new XmlDataContainer();
            // Only comDotNet is listed, so its failure to create a component ends Deploy with -7
            // and the COM message.
            Assert.Equal(-7, xdc.Deploy(new[] { "comDotNet" }));
            Assert.Contains("Požadovaný COM komponent nebol nájdený", xdc.GetErrorMessage());
        }
    }
}
