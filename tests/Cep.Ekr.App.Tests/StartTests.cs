/*
 * Tests the start of the program. Program.Main is run for real, and a timer captures the main
 * window's caption and item states, then closes it. A second test writes a version file, points
 * ActualVersionUri at it and checks the new-version notice. The notice appears when the file holds
 * a higher version and is gone once the file holds the current one.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Cep.Ekr.App.Tests
{
    /// <summary>Job 1: the main window as the program starts it.</summary>
    public class StartTests
    {
        [Fact]
        public void ProgramMainOpensTheMainWindowSignedOut()
        {
            Ui.Run(() =>
            {
                frmHlavny seen = null;
                string caption = null;
                bool[] enabled = null;
                // Program.Main runs its own message loop and returns only after the window closes.
                // The timer therefore reads the state and then closes the window, which lets
                // Invoke return.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f is frmHlavny m && m.Visible && m.bsCaption.Caption?.StartsWith("Cep.Ekr.App (") == true)
                        {
                            timer.Stop();
                            seen = m;
                            caption = m.bsCaption.Caption;
                            // The order of this array matches the expected values at the assertion
                            // below.
                            enabled = new[] { m.bbiMenoHeslo.Enabled, m.bbiCertifikat.Enabled, m.bbiOdhlasit.Enabled, m.bsiEKR.Enabled, m.bsiEKRe.Enabled, m.bsiECommerce.Enabled, m.bbiStiahnutCiselniky.Enabled, Ui.Get<DevExpress.XtraBars.BarItem>(m, "bbiNastavenia").Enabled };
                            m.Close();
                            return;
                        }
                };
                timer.Start();
                // Main is a non-public static method, so it is invoked by reflection.
                Ui.Program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                timer.Dispose();

                Assert.NotNull(seen);
                // Test is the environment Ui.Run wrote to Main.config, and no user has signed in
                // yet.
                Assert.Equal("Cep.Ekr.App (Lorbenia.Cep.Ekr.Interface: 1.0.11, Prostredie: Test, Užívateľ: neprihlásený)", caption);
                Assert.Equal(new[] { true, true, false, false, false, false, false, true }, enabled);
                // Under Mono the ProgID lookup finds nothing: only the version notice, no error.
                Assert.All(Ui.Messages, m => Assert.StartsWith("Nie je zaregistrovaná požadovaná", m));
            });
        }

        /// <summary>Versions compare part by part: 1.1.0.0 is higher than 1.0.11.0 (not 1100 &lt; 10110).</summary>
        [Fact]
        public void NewVersionNoticeWhenTheVersionFileHoldsAHigherVersion()
        {
            Ui.Run(() =>
            {
                // The version file's path becomes ActualVersionUri, so the main window reads the
                // available version from it.
                var file = Ui.File("version.txt", "1.1.0.0");
                Ui.WriteConfig("Test", file);
                var main = Ui.Main();
                Assert.Equal("K dispozícii je novšia verzia 1.1.0.0.", main.barNewVersion.Caption);

                Ui.File("version.txt", "1.0.11.0");
                main.NastavStavPrihlasenia();
                Assert.Null(main.barNewVersion.Caption);
            });
        }
    }
}
