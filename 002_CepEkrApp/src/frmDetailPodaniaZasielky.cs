/*
 * Shows the details of a submission or consignment: its data fields, its document and its
 * attachments. Each of the four public Set methods takes a different service detail type, and all
 * of them pass to zobraz. zobraz stores the document text and the attachments, puts the detail
 * object into the property grid, and fills the list with "Dokument" followed by one entry per
 * attachment. Selecting a list entry picks the matching content and passes it to Tools.DisplayXml,
 * which shows it in the text box or the PDF viewer.
 */
using System;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;
using Lorbenia.Cep.Ekr.Interface.OutputClass;

namespace Cep.Ekr.App
{
    /// <summary>
    /// Detail podania alebo zásielky: jeho údaje, dokument (XML) a prílohy (PDF).
    /// </summary>
    public partial class frmDetailPodaniaZasielky : frmBase
    {
        private string dokument;
        /// <summary>
        /// After zobraz this is never null. List index i+1 maps to prilohy[i], because list index 0
        /// is the document.
        /// </summary>
        private Attachment[] prilohy;

        public frmDetailPodaniaZasielky(Direction direction)
        {
            this.direction = direction;
            InitializeComponent();
        }

        public void SetDetailPodania(string id, Lorbenia.Cep.Ekr.Interface.EkrHistComService.RegistrationObjectDetailSimple detail, string title)
        {
            zobraz(detail, detail.Document, detail.Attachments, title);
        }

        public void SetDetailPodaniaSPrilohami(string id, Lorbenia.Cep.Ekr.Interface.EkrAttachmentsHistComService.RegistrationObjectDetailSimple detail, string title)
        {
            zobraz(detail, detail.Document, detail.Attachments, title);
        }

        public void SetDetailZasielky(string id, Lorbenia.Cep.Ekr.Interface.EkrHistComService.ConsignmentObjectSimpleDetail detail, string title)
        {
            zobraz(detail, detail.Document, detail.Attachments, title);
        }

        public void SetDetailZasielkySPrilohami(string id, Lorbenia.Cep.Ekr.Interface.EkrAttachmentsHistComService.ConsignmentObjectSimpleDetail detail, string title)
        {
            zobraz(detail, detail.Document, detail.Attachments, title);
        }

        /// <summary>
        /// Titulok okna slúži IsOpened ako kľúč, preto sa nastavuje presne podľa volajúceho.
        /// </summary>
        private void zobraz(object detail, string dokument, Attachment[] prilohy, string title)
        {
            this.Text = title;
            this.dokument = dokument;
            // A null attachment list becomes an empty array, so the Select below and the later
            // indexing still work, and the list then holds only "Dokument".
            this.prilohy = prilohy ?? new Attachment[0];

            pgUdaje.SelectedObject = detail;
            // "Dokument" must be added first so that index 0 means the document. For example, with
            // two attachments, list index 2 reads prilohy[1].
            lbDokumenty.Items.Add("Dokument");
            lbDokumenty.Items.AddRange(this.prilohy.Select(p => string.Format("{0} - {1}", p.ID, p.TypeName)).ToArray());
            // Moving the selection from -1 to 0 raises SelectedIndexChanged, so the document is
            // shown at once without a separate call.
            lbDokumenty.SelectedIndex = 0;
        }

        private void lbDokumenty_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 when nothing is selected, and there is no content to show then.
            if (lbDokumenty.SelectedIndex < 0) return;

            // DisplayXml skryje to z oboch zobrazení, ktoré sa pre daný obsah nepoužije.
            lciDokument.Visibility = LayoutVisibility.Always;
            // Both layout items are made visible again because the previous selection may have
            // hidden one of them.
            lciPdfViewer.Visibility = LayoutVisibility.Always;
            string data = lbDokumenty.SelectedIndex == 0 ? dokument : prilohy[lbDokumenty.SelectedIndex - 1].AttachmentInBase64;
            Tools.DisplayXml(data, teDokument, lciDokument, pdfViewer, lciPdfViewer);
        }

        private void bbiZatvorit_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }
    }
}
