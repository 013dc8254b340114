/*
 * Tests for sign-in by name and password, refusal of an empty name, certificate sign-in to both
 * environments followed by sign-out, downloading the code lists again, and the settings form. The
 * signed-in users live in Program's static fields, read through Ui.User. The code lists are
 * checked through Communication's static data sets DsDialsEkr and DsDialsECommerce, and through
 * the files whose paths Admin returns.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorbenia.Cep.Ekr.Interface.Admin;
using Lorbenia.Cep.Ekr.Interface.Communication;
using Xunit;

namespace Cep.Ekr.App.Tests
{
    /// <summary>Jobs 2 and 3: sign-in, sign-out, code lists, settings.</summary>
    public class SessionTests
    {
        [Fact]
        public void SignInByNameAndPasswordDownloadsTheCodeLists()
        {
            Ui.Run(() =>
            {
                var admin = new Admin();
                // Both code list files are deleted first, so their reappearance proves that
                // sign-in downloaded them again.
                File.Delete(admin.DialsGetPath());
                File.Delete(admin.DialsEKR2GetPath());
                // The handler is registered before the click; the Ui timer runs it when a
                // frmMenoHeslo appears, filling the name and password and pressing the button.
                Ui.Dialogs[typeof(frmMenoHeslo)] = f =>
                {
                    Ui.Get<TextEdit>(f, "teMeno").Text = "jan.novak";
                    Ui.Get<TextEdit>(f, "teHeslo").Text = "heslo";
                    Ui.Get<Button>(f, "btnPrihlasit").PerformClick();
                };
                var main = Ui.Main();
                Ui.Click(main.bbiMenoHeslo);
                // The wait is for the EKR2 list file, the second of the two files deleted above.
                Ui.WaitFor(() => File.Exists(admin.DialsEKR2GetPath()));
                Ui.Settle();

                Assert.Equal("jan.novak", Ui.User("PrihlasenyUzivatel_CEP"));
                Assert.Contains("Užívateľ: jan.novak)", main.bsCaption.Caption);
                // A name sign-in turns on the EKR items, sign-out and code list download.
                Assert.True(main.bsiEKR.Enabled && main.bsiEKRe.Enabled && main.bbiOdhlasit.Enabled && main.bbiStiahnutCiselniky.Enabled);
                // Both sign-in items are disabled after a name sign-in, and bsiECommerce stays
                // off.
                Assert.False(main.bbiMenoHeslo.Enabled || main.bbiCertifikat.Enabled || main.bsiECommerce.Enabled);
                Assert.True(Communication.DsDialsEkr.Tables["TypPodania"].Rows.Count > 0);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void SignInByNameRefusesAnEmptyName()
        {
            Ui.Run(() =>
            {
                Form dialog = null;
                // The sign-in button is pressed with both fields left empty.
                Ui.Dialogs[typeof(frmMenoHeslo)] = f => { dialog = f; Ui.Get<Button>(f, "btnPrihlasit").PerformClick(); };
                var main = Ui.Main();
                // The timer closes the dialog once teMeno shows an error text; until then the
                // modal dialog keeps Ui.Click from returning.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) => { if (dialog != null && Ui.Get<TextEdit>(dialog, "teMeno").ErrorText != null) { timer.Stop(); dialog.Close(); } };
                timer.Start();
                Ui.Click(main.bbiMenoHeslo);
                timer.Dispose();

                Assert.Equal("Povinná položka", Ui.Get<TextEdit>(dialog, "teMeno").ErrorText);
                // A refused sign-in sets no CEP user, and name sign-in stays available.
                Assert.Null(Ui.User("PrihlasenyUzivatel_CEP"));
                Assert.True(main.bbiMenoHeslo.Enabled);
            });
        }

        [Fact]
        public void SignInByCertificateToBothEnvironmentsThenSignOut()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                // Ui.SignIn signs in by certificate and waits for the eCommerce user, which covers
                // both environments.
                Ui.SignIn(main);
                Assert.Equal("certifikát", Ui.User("PrihlasenyUzivatel_CEP"));
                Assert.Equal("certifikát", Ui.User("PrihlasenyUzivatel_eCommerce"));
                Assert.True(main.bsiEKR.Enabled && main.bsiEKRe.Enabled && main.bsiECommerce.Enabled);
                Assert.True(Communication.DsDialsECommerce.Tables["TypPodaniaEkr2"].Rows.Count > 0);

                Ui.Click(main.bbiOdhlasit);
                // Sign-out clears both user fields.
                Ui.WaitFor(() => Ui.User("PrihlasenyUzivatel_CEP") == null && Ui.User("PrihlasenyUzivatel_eCommerce") == null);
                Ui.Settle();
                Assert.EndsWith("Užívateľ: neprihlásený)", main.bsCaption.Caption);
                Assert.False(main.bsiEKR.Enabled || main.bsiECommerce.Enabled || main.bbiOdhlasit.Enabled);
                Assert.True(main.bbiCertifikat.Enabled);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void DownloadCodeListsAgain()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.SignIn(main);
                var admin = new Admin();
                // Only the EKR list file is deleted; its reappearance shows that
                // bbiStiahnutCiselniky downloaded it again.
                File.Delete(admin.DialsGetPath());
                Ui.Click(main.bbiStiahnutCiselniky);
                Ui.WaitFor(() => File.Exists(admin.DialsGetPath()));
                Ui.Settle();
                Assert.True(Communication.DsDialsEkr.Tables["TypPodania"].Rows.Count > 0);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void SettingsSaveTheConfigAndTheCaptionFollows()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.Click(main, "bbiNastavenia");
                var form = Ui.Child<frmNastavenia>(main);
                var grid = Ui.Get<PropertyGrid>(form, "pgNastavenia");
                // Environment is set through the TypeDescriptor of the grid's selected object,
                // which is the same path the PropertyGrid uses when a user edits the value.
                System.ComponentModel.TypeDescriptor.GetProperties(grid.SelectedObject)["Environment"].SetValue(grid.SelectedObject, "Produkcia");
                Ui.Click(form, "bbiUlozit");

                // Saving writes the value to Main.config and updates the main window caption at
                // once.
                Assert.Contains("<Environment>Produkcia</Environment>", File.ReadAllText(Ui.ConfigPath));
                Assert.Contains("Prostredie: Produkcia,", main.bsCaption.Caption);
                Assert.Empty(Ui.Messages);
            });
        }
    }
}
