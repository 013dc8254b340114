/*
 * Tests for the three send forms: a simple EKR submission, a simple EKR2 submission and a
 * submission with PDF attachments. Each test signs in, fills the MDI child form, presses
 * bbiOdoslat and waits for the success caption in Ui.Statuses. It then asks the server through
 * Communication what was stored, or checks that nothing was stored when validation refuses the
 * form. OpenSimple and OpenWithAttachments are the shared setup. A fresh GUID per test is used as
 * the identifier or marker, and the server lookups filter by it, so records from other tests or
 * earlier runs are not counted.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using Lorbenia.Cep.Ekr.Interface.Communication;
using Xunit;

namespace Cep.Ekr.App.Tests
{
    /// <summary>Jobs 5 and 6: sending a simple submission and one with PDF attachments; what the server stored.</summary>
    public class SendTests
    {
        /// <summary>
        /// The status caption after a successful send. Ui.Statuses records every caption bsStatus
        /// shows, so a test still sees it after a timer has cleared it.
        /// </summary>
        const string Sent = "Podanie bolo úspešne odoslané.";

        /// <summary>
        /// Signs in, opens the form from the ribbon item, picks the submission type and loads an
        /// XML file holding the marker through beXmlSubor's first button. The file name carries
        /// "BP-" + marker, and that value is returned as businessId;
        /// SimpleSubmissionEkrIsSentAndStored expects the form to show it in
        /// teIdentifikatorBiznisPripadu.
        /// </summary>
        internal static frmOdoslatJednoduchePodanie OpenSimple(frmHlavny main, string item, string type, string marker, out string businessId)
        {
            Ui.SignIn(main);
            Ui.Click(main, item);
            var form = Ui.Child<frmOdoslatJednoduchePodanie>(main);
            Ui.Get<LookUpEdit>(form, "lueExternyKodTypuPodania").EditValue = type;
            businessId = "BP-" + marker;
            // The file is queued before the button is pressed, because pressing it opens the file
            // dialog that the Ui timer answers from the queue.
            Ui.Files.Enqueue(new[] { Ui.File($"podanie_{businessId}.xml", $"<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Podanie>\n  <Hodnota>{marker}</Hodnota>\n</Podanie>") });
            var file = Ui.Get<ButtonEdit>(form, "beXmlSubor");
            file.PerformClick(file.Properties.Buttons[0]);
            return form;
        }

        [Fact]
        public void SimpleSubmissionEkrIsSentAndStored()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                // Format "N" gives 32 hex digits with no dashes. The same value is the EKR
                // identifier and the marker inside the submitted XML.
                string id = Guid.NewGuid().ToString("N");
                var form = OpenSimple(main, "bbiJednoduchePodanie", "P_MF_OC_0101_v1", id, out var businessId);
                Assert.Equal(businessId, Ui.Get<TextEdit>(form, "teIdentifikatorBiznisPripadu").Text);
                Ui.Get<MRUEdit>(form, "mruIdentifikatorEkr").Text = id;
                Ui.Click(form, "bbiOdoslat");
                Ui.WaitFor(() => Ui.Statuses.Contains(Sent));
                Ui.Settle();

                var c = new Communication();
                // The server is queried by the EKR identifier and the business id; Assert.Single
                // then requires exactly one stored record.
                var list = c.RegistrationList(id, 0, 2, null, businessId, null, null, null, null, 20, 1, null).RegistrationList;
                var stored = Assert.Single(list.Detail);
                Assert.Equal("P_MF_OC_0101_v1", stored.RegistrationExternalCode);
                var document = c.RegistrationGet(stored.RegistrationIdentifier).Document;
                // Holds looks for the marker as plain text and also inside Base64 content.
                Assert.True(Ui.Holds(document, id));
                // What is stored is the signed document (XML signature enveloping the submission).
                Assert.Contains("http://www.w3.org/2000/09/xmldsig#", document);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void SimpleSubmissionWithoutIdentifierIsRefusedByValidation()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                string id = Guid.NewGuid().ToString("N");
                var form = OpenSimple(main, "bbiJednoduchePodanie", "P_MF_OC_0101_v1", id, out var businessId);
                // No EKR identifier is typed, so pressing send should stop at validation.
                Ui.Click(form, "bbiOdoslat");
                // Settle replaces WaitFor here because no success caption is expected to appear.
                Ui.Settle();

                Assert.Equal("Povinná položka", Ui.Get<MRUEdit>(form, "mruIdentifikatorEkr").ErrorText);
                Assert.DoesNotContain(Sent, Ui.Statuses);
                // Nothing was stored on the server under this business id.
                Assert.Empty(new Communication().RegistrationList(null, 0, 2, null, businessId, null, null, null, null, 20, 1, null).RegistrationList.Detail);
            });
        }

        /// <summary>EKR2: the recipient comes from the chosen type, the sender is the delivery URI.</summary>
        [Fact]
        public void SimpleSubmissionEkr2TakesTheRecipientFromTheType()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                // The sender URI is unique to the test, so the EKR2 lookup below can filter by it.
                string id = Guid.NewGuid().ToString("N"), sender = "uri://test/" + id;
                var form = OpenSimple(main, "bbiJednoduchePodanieEkr2", "P_MF_OC_0101_v2", id, out var businessId);
                // The recipient was filled as soon as the type P_MF_OC_0101_v2 was chosen in
                // OpenSimple, before any send.
                Assert.Equal("uri://sk/fs/colny-urad", Ui.Get<TextEdit>(form, "teRecipientID").Text);
                Ui.Get<MRUEdit>(form, "mruSenderID").Text = sender;
                Ui.Click(form, "bbiOdoslat");
                Ui.WaitFor(() => Ui.Statuses.Contains(Sent));
                Ui.Settle();

                var c = new Communication();
                // The stored record is found by business id and sender; the recipient is then read
                // back from the full record.
                var stored = Assert.Single(c.RegistrationListEkr2(null, 0, 2, businessId, null, null, null, null, null, 20, 1, null, sender).RegistrationList.Detail);
                Assert.Equal("uri://sk/fs/colny-urad", c.RegistrationGetEkr2(stored.RegistrationIdentifier).RecipientId);
                Assert.Empty(Ui.Messages);
            });
        }

        /// <summary>
        /// Writes a minimal PDF-like text file with the marker on a comment line. When size is
        /// positive, the file is grown to exactly that many bytes; for example, 15L * 1024 * 1024
        /// gives 15728640 bytes.
        /// </summary>
        static string Pdf(string name, string marker, long size = 0)
        {
            var path = Ui.File(name, $"%PDF-1.4\n1 0 obj <</Type /Page>> endobj\n% {marker}\n%%EOF\n");
            // File.OpenWrite does not truncate, and SetLength pads the small text out to the
            // requested size.
            if (size > 0) using (var s = File.OpenWrite(path)) s.SetLength(size);
            return path;
        }

        /// <summary>
        /// Signs in, opens the attachments form, fills the EKR id, MRN, LRN, message id and
        /// business id, adds every PDF through one file dialog and sets the type Invoice on each
        /// resulting row.
        /// </summary>
        static frmOdoslatPodanieSPrilohami OpenWithAttachments(frmHlavny main, string id, params string[] pdfs)
        {
            Ui.SignIn(main);
            Ui.Click(main, "bbiPodanieSPrilohami");
            var form = Ui.Child<frmOdoslatPodanieSPrilohami>(main);
            Ui.Get<MRUEdit>(form, "mruIdentifikatorEkr").Text = id;
            // The MRN is "MRN" plus the first 10 characters of the id; with a 32-character GUID
            // id, that is 13 characters.
            foreach (var (name, value) in new[] { ("teMrn", "MRN" + id.Substring(0, 10)), ("teLrn", "LRN-1"), ("teMsgId", "MSG-1"), ("teIdentifikatorBiznisPripadu", "BP-" + id) })
                Ui.Get<TextEdit>(form, name).Text = value;
            // The new-item row, then its file button: the first chosen file fills the row, the others are appended.
            Ui.Get<GridView>(form, "gvMain").FocusedRowHandle = int.MinValue + 1;
            // All PDFs go into one queue entry, so one dialog receives them; with more than one
            // path, Ui types them quoted and separated by spaces.
            Ui.Files.Enqueue(pdfs);
            // The button handler is invoked directly by reflection with null sender and arguments.
            Ui.Call(form, "ribeSubor_ButtonClick", null, null);
            var attachments = Ui.Get<BindingSource>(form, "bsPrilohy");
            var type = Ui.Get<RepositoryItemLookUpEdit>(form, "rilueTypPrilohy");
            for (int i = 0; i < attachments.Count; i++)
            {
                // What the grid's in-place type editor raises when a type is chosen in row i.
                attachments.Position = i;
                // A standalone LookUpEdit gets the repository item's data source, display member
                // and value member, so the value "Invoice" resolves against the same list the grid
                // uses.
                var cell = new LookUpEdit();
                cell.Properties.DataSource = type.DataSource;
                cell.Properties.DisplayMember = type.DisplayMember;
                cell.Properties.ValueMember = type.ValueMember;
                cell.EditValue = "Invoice";
                Ui.Call(form, "rilueTypPrilohy_EditValueChanged", cell, EventArgs.Empty);
            }
            return form;
        }

        [Fact]
        public void SubmissionWithAttachmentsIsSentWithThemInTheirOrder()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                string id = Guid.NewGuid().ToString("N");
                var form = OpenWithAttachments(main, id, Pdf("a.pdf", "prva-" + id), Pdf("b.pdf", "druha-" + id));
                // bsiPocet shows the number of attachments, here the two PDFs.
                Assert.Equal("2", Ui.Get<DevExpress.XtraBars.BarStaticItem>(form, "bsiPocet").Caption);
                // Row 1 (b.pdf) is selected and moved up, so the order becomes b.pdf, then a.pdf.
                Ui.Get<BindingSource>(form, "bsPrilohy").Position = 1;
                Ui.Call(form, "ribeUp_ButtonClick", null, null);
                Ui.Click(form, "bbiOdoslat");
                Ui.WaitFor(() => Ui.Statuses.Contains(Sent));
                Ui.Settle();

                var c = new Communication();
                var stored = Assert.Single(c.RegistrationWithAttachmentsList(id, 0, 2, null, null, null, null, null, null, 20, 1, null).RegistrationList.Detail);
                var attachments = c.RegistrationWithAttachmentsGet(stored.RegistrationIdentifier).Attachments;
                // The IDs follow the order after the move, so ObjectPdf_1 is b.pdf (marker
                // "druha-") and ObjectPdf_2 is a.pdf (marker "prva-").
                Assert.Equal(new[] { "ObjectPdf_1", "ObjectPdf_2" }, attachments.Select(a => a.ID));
                Assert.True(Ui.Holds(attachments[0].AttachmentInBase64, "druha-" + id));
                Assert.True(Ui.Holds(attachments[1].AttachmentInBase64, "prva-" + id));
                Assert.All(attachments, a => Assert.Equal("Invoice", a.TypeCode));
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void AttachmentsOver14MbAreRefused()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                string id = Guid.NewGuid().ToString("N");
                // 15728640 bytes is more than 14 MB (14 × 1048576 = 14680064 bytes), so the limit
                // check must refuse it.
                var form = OpenWithAttachments(main, id, Pdf("big.pdf", id, 15L * 1024 * 1024));
                Ui.Click(form, "bbiOdoslat");
                Ui.Settle();

                // The refusal is shown as the icon tooltip on lciPrilohy, not in a message box.
                Assert.Equal("Nesmie byť presiahnutý limit 14 MB", Ui.Get<LayoutControlItem>(form, "lciPrilohy").OptionsToolTip.IconToolTip);
                Assert.DoesNotContain(Sent, Ui.Statuses);
                // Nothing was stored on the server under this EKR identifier.
                Assert.Empty(new Communication().RegistrationWithAttachmentsList(id, 0, 2, null, null, null, null, null, null, 20, 1, null).RegistrationList.Detail);
            });
        }
    }
}
