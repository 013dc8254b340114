/*
 * Tests for the rpgOstatne ribbon group. They check that the group sits on ribbonPage and links
 * bsiExport, bsiImport and bbiUkoncit. They export the config and the code lists to paths handed
 * to the file dialogs through Ui.Files, import a good config and a bad one, and quit. Each body
 * runs through Ui.Run, which rewrites Main.config with environment Test before the body starts, so
 * every check against Test relies on that reset.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Cep.Ekr.App.Tests
{
    /// <summary>Job 4: the group "Ostatné" on the main ribbon page and its jobs (file dialogs answered by Ui).</summary>
    public class OstatneTests
    {
        [Fact]
        public void OstatneGroupIsOnTheMainPage()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                var page = Ui.Get<DevExpress.XtraBars.Ribbon.RibbonPage>(main, "ribbonPage");
                var group = Ui.Get<DevExpress.XtraBars.Ribbon.RibbonPageGroup>(main, "rpgOstatne");
                Assert.Contains(group, page.Groups);
                // ItemLinks yields link objects, not bar items, so each link's non-public Item
                // field is read through LinkPersistInfo by reflection; only then can Contains
                // compare them with the items taken from the form's fields.
                var items = group.ItemLinks.Select(l => typeof(DevExpress.XtraBars.LinkPersistInfo).GetField("Item", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(l)).ToList();
                Assert.Contains(Ui.Get<object>(main, "bsiExport"), items);
                Assert.Contains(Ui.Get<object>(main, "bsiImport"), items);
                Assert.Contains(Ui.Get<object>(main, "bbiUkoncit"), items);
            });
        }

        [Fact]
        public void ExportConfigAndCodeLists()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.SignIn(main);
                // Neither path is written ahead, so File.Exists turns true only once the export
                // itself has written the file.
                string config = Path.Combine(Ui.Root, "files", "export.config"), dials = Path.Combine(Ui.Root, "files", "export-dials.xml");
                Directory.CreateDirectory(Path.GetDirectoryName(config));
                // Each queue entry answers one file dialog, so an entry must be queued before the
                // click that opens its dialog.
                Ui.Files.Enqueue(new[] { config });
                Ui.Click(main, "bbiExportKonfiguracnehoSuboru");
                Ui.WaitFor(() => File.Exists(config));
                Ui.Files.Enqueue(new[] { dials });
                Ui.Click(main, "bbiExportCiselnikov");
                Ui.WaitFor(() => File.Exists(dials));
                // Settle pumps messages until no frmCakajte window has been open for over 30
                // checks in a row, so work that is still finishing cannot show a message after the
                // assertions.
                Ui.Settle();

                // The exported config carries the Test environment that Ui.Run wrote just before
                // the body.
                Assert.Contains("<Environment>Test</Environment>", File.ReadAllText(config));
                Assert.Contains("P_MF_OC_0412_v1", File.ReadAllText(dials));
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void ImportConfigChangesTheEnvironment()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                // The imported config keeps this run's DataPath, so only the environment changes
                // from what Ui.Run wrote.
                Ui.Files.Enqueue(new[] { Ui.File("import.config", $"<Config><Environment>Import</Environment><ActualVersionUri></ActualVersionUri><DataPath>{Ui.DataPath}</DataPath></Config>") });
                Ui.Click(main, "bbiImportKonfiguracnehoSuboru");
                // The caption has the form "Prostredie: X, Užívateľ: ..." (see StartTests), so the
                // trailing comma keeps a longer environment name from matching.
                Ui.WaitFor(() => main.bsCaption.Caption.Contains("Prostredie: Import,"));
                Ui.Settle();
                Assert.Contains("<Environment>Import</Environment>", File.ReadAllText(Ui.ConfigPath));
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void ImportRefusesAFileThatIsNotAConfig()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.Files.Enqueue(new[] { Ui.File("bad.config", "<Nieco/>") });
                Ui.Click(main, "bbiImportKonfiguracnehoSuboru");
                // The refusal comes as a message box, which the Ui timer records in Ui.Messages
                // and closes.
                Ui.WaitFor(() => Ui.Messages.Count > 0);
                Assert.Contains("nie je platný konfiguračný súbor", Ui.Messages[0]);
                // A refused import leaves Main.config as Ui.Run wrote it.
                Assert.Contains("<Environment>Test</Environment>", File.ReadAllText(Ui.ConfigPath));
            });
        }

        [Fact]
        public void QuitAfterConfirmation()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.Click(main, "bbiUkoncit");
                // Ui.Answer is Yes unless a test changes it, so the confirmation is accepted; a
                // window that is disposed or merely hidden both count as closed.
                Ui.WaitFor(() => main.IsDisposed || !main.Visible);
                // Exactly one message box was shown, and it was the question, so quitting raised
                // no error box.
                Assert.Equal(new[] { "Naozaj chcete ukončiť aplikáciu?" }, Ui.Messages);
            });
        }
    }
}
