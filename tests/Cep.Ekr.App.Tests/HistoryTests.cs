/*
 * UI tests for the submission history, received consignment and MRU forms, driving the running
 * application through the Ui helper. Most tests run inside Ui.Run, open the main form and sign in,
 * and create their own server data through Communication under a fresh Guid identifier. They then
 * open a child form from the ribbon, fill its filters, search through Search, and assert on the
 * bound rows, the grid cells and the detail form. The MRU tests run two sessions with Ui.Restart
 * between them, so a value passes only if it outlives the restart. DetailCopyKeepsAGuid alone
 * calls a static copy method and opens no form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Lorbenia.Cep.Ekr.Interface.Communication;
using EkrHist = Lorbenia.Cep.Ekr.Interface.EkrHistComService;
using Ekr2Hist = Lorbenia.Cep.Ekr.Interface.Ekr2HistComService;
using Xunit;

namespace Cep.Ekr.App.Tests
{
    /// <summary>Jobs 7, 8 and 9: sent submissions, received consignments, the MRU lists.</summary>
    public class HistoryTests
    {
        /// <summary>
        /// Wraps the marker in a minimal Podanie document, so the marker can later be found with
        /// Assert.Contains in a detail's document box.
        /// </summary>
        static string Xml(string marker) => $"<Podanie><Hodnota>{marker}</Hodnota></Podanie>";

        /// <summary>A submission accepted by the server (which delivers its unread receipt).</summary>
        static void Submit(string id, string businessId)
        {
            // The id is the identifier that the search forms filter by, and the business id is put
            // both into the document and into the business id argument; c.ErrorMessage is the
            // assertion text, so a failed send reports its reason.
            var c = new Communication();
            c.Initialize(true);
            Assert.True(c.CreateAndSend("P_MF_OC_0101_v1", id, 0, Xml(businessId), 2, null, businessId), c.ErrorMessage);
        }

        /// <summary>
        /// The BindingSource is looked up before the click and the wait asks for exactly count
        /// rows, so the caller states how many rows the filters must give; with count 0, Current is
        /// null, which is why such callers pass object as T.
        /// </summary>
        static T Search<T>(Form form, string list, int count)
        {
            var rows = Ui.Get<BindingSource>(form, list);
            Ui.Click(form, "bbiVyhladat");
            Ui.WaitFor(() => rows.Count == count);
            Ui.Settle();
            return (T)rows.Current;
        }

        [Fact]
        public void SentSubmissionsSearchOpenTheDetailAndItsConsignments()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.SignIn(main);
                // A fresh identifier per test keeps rows of other runs out of the search, which is
                // what lets exact row counts be asserted.
                string id = Guid.NewGuid().ToString("N");
                // Two submissions share one identifier, so the business id filter below must
                // narrow them to the second, BP-2.
                Submit(id, "BP-1-" + id);
                Submit(id, "BP-2-" + id);
                Ui.Click(main, "bbiOdoslanePodania");
                var form = Ui.Child<frmPodania>(main);
                Ui.Get<MRUEdit>(form, "mruIdentifikator").Text = id;
                Ui.Get<TextEdit>(form, "teIdentifikatorBiznisPripadu").Text = "BP-2-" + id;
                var row = Search<EkrHist.RegistrationListDetail>(form, "bsPodania", 1);
                Assert.Equal(row.RegistrationIdentifier, Ui.Cell(form, "RegistrationIdentifier").text);
                // A submission sent through Submit shows the accepted state text in the state
                // column.
                Assert.Equal("Prijaté", Ui.Cell(form, "RegistrationState").text);

                Ui.Click(form, "bbiOtvorit");
                var detail = Ui.Child<frmDetailPodaniaZasielky>(main);
                // The detail title is the registration identifier after " Podanie ", with a
                // leading space.
                Assert.Equal(" Podanie " + row.RegistrationIdentifier, detail.Text);
                Assert.Contains("BP-2-" + id, Ui.Get<TextBox>(detail, "teDokument").Text);

                // The detail child took over as the active form, so the search form is activated
                // again before its consignments command is used.
                form.Activate();
                Ui.Click(form, "bbiZasielky");
                var consignments = Ui.Child<frmZasielky>(main);
                var rows = Ui.Get<BindingSource>(consignments, "bsZasielky");
                Ui.WaitFor(() => rows.Count == 1);
                // The consignment found from the selected submission is fetched separately, and
                // its registration identifier must be that submission's, which ties the list to
                // the row.
                Assert.Equal(row.RegistrationIdentifier, new Communication().ConsignmentGet(((EkrHist.ConsignmentListDetail)rows.Current).ConsignmentIdentifier).RegistrationIdentifier);
                Ui.NoErrors();
            });
        }

        [Fact]
        public void SentSubmissionsArePaged()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.SignIn(main);
                string id = Guid.NewGuid().ToString("N");
                // 21 submissions are one more than the 20 rows of the first page, so the second
                // page must hold exactly 1.
                for (int i = 0; i < 21; i++) Submit(id, $"BP-{i}-{id}");
                Ui.Click(main, "bbiOdoslanePodania");
                var form = Ui.Child<frmPodania>(main);
                Ui.Get<MRUEdit>(form, "mruIdentifikator").Text = id;
                Search<object>(form, "bsPodania", 20);
                var pager = Ui.Get<ucPager>(form, "ucPager1");
                Assert.Equal(21, pager.TotalRecords);
                Ui.Get<Button>(pager, "btnNext").PerformClick();
                // The binding source is fetched afresh and must drop to the single row of page 2.
                Ui.WaitFor(() => Ui.Get<BindingSource>(form, "bsPodania").Count == 1);
                Assert.Equal(2, pager.CurrentPage);
            });
        }

        [Fact]
        public void SentSubmissionWithAttachmentsDetailShowsThePdf()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.SignIn(main);
                string id = Guid.NewGuid().ToString("N");
                // A small PDF body, Base64-encoded as the attachment field expects.
                var pdf = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("%PDF-1.4\n1 0 obj <</Type /Page>> endobj\n%%EOF\n"));
                var c = new Communication();
                c.Initialize(true);
                Assert.True(c.CreateAndSendWithAttachments("P_MF_OC_0412_v1", id, 0, 2, "MRN1", "LRN1", "MSG1", null, "BP-" + id,
                    new[] { new Lorbenia.Cep.Ekr.Interface.OutputClass.Attachment { ID = "ObjectPdf_1", TypeCode = "Invoice", TypeName = "Faktúra", AttachmentInBase64 = pdf } }), c.ErrorMessage);
                Ui.Click(main, "bbiOdoslanePodaniaPrilohy");
                var form = Ui.Child<frmPodania>(main);
                Ui.Get<MRUEdit>(form, "mruIdentifikator").Text = id;
                Search<object>(form, "bsPodania", 1);
                Ui.Click(form, "bbiOtvorit");
                var detail = Ui.Child<frmDetailPodaniaZasielky>(main);
                var documents = Ui.Get<ListBox>(detail, "lbDokumenty");
                // The list shows the main document first, then each attachment as its ID and type
                // name joined by " - ".
                Assert.Equal(new[] { "Dokument", "ObjectPdf_1 - Faktúra" }, documents.Items.Cast<string>());
                documents.SelectedIndex = 1;
                // Selecting the attachment shows the PDF viewer item and hides the text document
                // item.
                Assert.Equal(LayoutVisibility.Always, Ui.Get<LayoutControlItem>(detail, "lciPdfViewer").Visibility);
                Assert.Equal(LayoutVisibility.Never, Ui.Get<LayoutControlItem>(detail, "lciDokument").Visibility);
                Ui.NoErrors();
            });
        }

        public class WithGuid { public Guid Id { get; set; } }

        /// <summary>The detail copies an EKR2/eCommerce detail into the EKR type; a Guid goes into a Guid as it is.</summary>
        [Fact]
        public void DetailCopyKeepsAGuid()
        {
            var id = Guid.NewGuid();
            var copy = new WithGuid();
            // The first argument is the target, as the check on copy.Id shows; both sides are
            // WithGuid, so a Guid property is copied onto a Guid property.
            frmBase.SetPropertiesOfClass1ByClass2(copy, new WithGuid { Id = id });
            Assert.Equal(id, copy.Id);
        }

        /// <summary>EKR2 needs the Identifikátor EKR or the delivery URI, and filters by the URI.</summary>
        [Fact]
        public void SentSubmissionsEkr2AreFoundByTheDeliveryUri()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.SignIn(main);
                // The delivery URI is unique per run, so filtering by it alone finds only this
                // test's submission.
                string id = Guid.NewGuid().ToString("N"), sender = "uri://test/" + id;
                var c = new Communication();
                c.Initialize(true);
                Assert.True(c.CreateAndSendEkr2("P_MF_OC_0101_v2", 0, Xml(id), 2, null, "BP-" + id, null, sender, "uri://sk/fs/colny-urad", null));
                Ui.Click(main, "bbiOdoslanePodaniaEkr2");
                var form = Ui.Child<frmPodania>(main);
                // A search with neither the identifier nor the delivery URI filled must fail with
                // the validation text on the identifier edit; Settle lets the error text be set
                // before it is read.
                Ui.Click(form, "bbiVyhladat");
                Ui.Settle();
                Assert.Equal("Aspoň jedna z hodnôt 'URI štruktúra subjektu pre doručovanie' alebo 'Identifikátor EKR' musí byť zadaná", Ui.Get<MRUEdit>(form, "mruIdentifikator").ErrorText);

                // Only the delivery URI is filled this time, which the validation accepts.
                Ui.Get<MRUEdit>(form, "mruStrukturaDorucovania").Text = sender;
                Assert.Equal("BP-" + id, Search<Ekr2Hist.PodanieExternySystem>(form, "bsPodania", 1).BusinessIdentifier);
                Ui.NoErrors();
            });
        }

        [Fact]
        public void ReceivedConsignmentsByReadStateOpeningMarksRead()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.SignIn(main);
                string id = Guid.NewGuid().ToString("N");
                Submit(id, "BP-" + id);
                Ui.Click(main, "bbiPrijateZasielky");
                var form = Ui.Child<frmZasielky>(main);
                Ui.Get<MRUEdit>(form, "mruIdentifikator").Text = id;
                var read = Ui.Get<LookUpEdit>(form, "luePrecitana");
                // The lookup takes the string "False" to mean unread consignments, and Submit's
                // receipt is still unread.
                read.EditValue = "False";
                var row = Search<EkrHist.ConsignmentListDetail>(form, "bsZasielky", 1);
                Assert.Equal(row.ConsignmentIdentifier, Ui.Cell(form, "ConsignmentIdentifier").text);
                // Unread rows are drawn in bold.
                Assert.True(Ui.Cell(form, "ConsignmentIdentifier").font.Bold);

                // Opening the consignment marks it read, and its detail title starts with "
                // Zásielka ".
                Ui.Click(form, "bbiOtvorit");
                var detail = Ui.Child<frmDetailPodaniaZasielky>(main);
                Assert.Equal(" Zásielka " + row.ConsignmentIdentifier, detail.Text);
                Assert.Contains("BP-" + id, Ui.Get<TextBox>(detail, "teDokument").Text);

                form.Activate();
                // After opening, the unread filter finds 0 rows, and with "True" the same
                // consignment comes back, no longer bold.
                Search<object>(form, "bsZasielky", 0);
                read.EditValue = "True";
                Search<object>(form, "bsZasielky", 1);
                Assert.Equal(row.ConsignmentIdentifier, Ui.Cell(form, "ConsignmentIdentifier").text);
                Assert.False(Ui.Cell(form, "ConsignmentIdentifier").font.Bold);
                Ui.NoErrors();
            });
        }

        [Fact]
        public void MruListRemembersTheIdentifierSentAcrossRestarts()
        {
            // The id is made outside both sessions, so the second session can look for it after
            // the restart.
            string id = Guid.NewGuid().ToString("N");
            Ui.Run(() =>
            {
                var main = Ui.Main();
                var form = SendTests.OpenSimple(main, "bbiJednoduchePodanie", "P_MF_OC_0101_v1", id, out _);
                // The record number box is passed as the control TypeInto moves on to, so the
                // identifier edit is left, which the saving on Leave needs.
                Ui.TypeInto(Ui.Get<MRUEdit>(form, "mruIdentifikatorEkr"), id, Ui.Get<TextEdit>(form, "teEvidencneCislo"));
                Ui.Click(form, "bbiOdoslat");
                // Waiting for the success status and then settling lets the send and the list
                // saving finish before the session ends.
                Ui.WaitFor(() => Ui.Statuses.Contains("Podanie bolo úspešne odoslané."));
                Ui.Settle();
            });
            // After the restart, the list can only come from what was saved, not from the forms of
            // the first session.
            Ui.Restart();
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.SignIn(main);
                Ui.Click(main, "bbiJednoduchePodanie");
                var form = Ui.Child<frmOdoslatJednoduchePodanie>(main);
                Assert.Contains(id, Ui.Get<MRUEdit>(form, "mruIdentifikatorEkr").Properties.Items.Cast<object>());
            });
        }

        /// <summary>Each form loads the shared list on Activated and saves it on Leave: a value typed in the send form and
        /// one typed in a search form both survive switching forms and a restart.</summary>
        [Fact]
        public void MruListKeepsValuesTypedInSeveralForms()
        {
            string sent = Guid.NewGuid().ToString("N"), searched = Guid.NewGuid().ToString("N");
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.SignIn(main);
                Ui.Click(main, "bbiJednoduchePodanie");
                var send = Ui.Child<frmOdoslatJednoduchePodanie>(main);
                Ui.TypeInto(Ui.Get<MRUEdit>(send, "mruIdentifikatorEkr"), sent, Ui.Get<TextEdit>(send, "teEvidencneCislo"));
                Ui.Get<Control>(main, "ribbon").Focus(); // as a click on the ribbon does
                Ui.Click(main, "bbiOdoslanePodania");
                var form = Ui.Child<frmPodania>(main);
                Ui.TypeInto(Ui.Get<MRUEdit>(form, "mruIdentifikator"), searched, Ui.Get<TextEdit>(form, "teIdentifikatorBiznisPripadu"));
                // Opening a third form takes focus from the search form, so the value typed there
                // is saved as well before the session ends.
                Ui.Click(main, "bbiPrijateZasielky");
                Ui.Child<frmZasielky>(main);
            });
            Ui.Restart();
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Ui.SignIn(main);
                Ui.Click(main, "bbiOdoslanePodania");
                // One list must hold both values, the one typed in the send form and the one typed
                // in the search form, since the forms share it.
                var items = Ui.Get<MRUEdit>(Ui.Child<frmPodania>(main), "mruIdentifikator").Properties.Items.Cast<object>().ToList();
                Assert.Contains(sent, items);
                Assert.Contains(searched, items);
            });
        }
    }
}
