/*
 * Lets the user send a single submission built from an XML file, in one of three directions (Ekr,
 * Ekr2, eCommerce) fixed at construction. The constructor shows or hides input rows for the
 * direction, and OnLoad fills the submission-type lookup from the direction's table. Clicking the
 * send button runs validate, saves the MRU lists and then calls the Communication method for the
 * direction with the file's XML. Activated and Leave load and save the MRU lists and disable or
 * re-enable the caller's ribbon item, so the main form's button stays off while this form is
 * active.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace Cep.Ekr.App
{
    /// <summary>
    /// Formulár na odosielanie jednoduchého podania
    /// </summary>
    public partial class frmOdoslatJednoduchePodanie : frmBase
    {
        /// <summary>
        /// Ribbon item from the calling form, disabled in Activated and re-enabled in Leave; when
        /// null, nothing is toggled.
        /// </summary>
        private BarSubItem reference = null;   // referečný prvok, ktorý zavolal formulár

        /// <summary>
        /// Konštruktor
        /// </summary>
        public frmOdoslatJednoduchePodanie(Direction direction = Direction.Ekr,
            BarSubItem referenceButton = null)
        {
            // Stored before InitializeComponent because OnLoad, validate and every handler branch
            // on this value.
            this.direction = direction;
            this.reference = referenceButton;
            InitializeComponent();
            // This runs after InitializeComponent because the layout items do not exist before it.
            // The designer hides the merchant tag, sender, recipient and reference rows by
            // default.
            switch (direction)
            {
                case Direction.Ekr2:
                    this.lcZnackaObchodnika.Visibility = LayoutVisibility.Always;
                    this.lcSenderID.Visibility = LayoutVisibility.Always;
                    this.lcRecipientID.Visibility = LayoutVisibility.Always;
                    this.lcRecipientBusinessReference.Visibility = LayoutVisibility.Always;
                    this.lciIdentifikatorEkr.Visibility = LayoutVisibility.Never;
                    break;
                // eCommerce matches Ekr2 except that the ZOT registration number row is also
                // hidden.
                case Direction.eCommerce:
                    this.lcZnackaObchodnika.Visibility = LayoutVisibility.Always;
                    this.lcSenderID.Visibility = LayoutVisibility.Always;
                    this.lcRecipientID.Visibility = LayoutVisibility.Always;
                    this.lcRecipientBusinessReference.Visibility = LayoutVisibility.Always;
                    this.lciIdentifikatorEkr.Visibility = LayoutVisibility.Never;
                    this.lcEvidencneCisloZOT.Visibility = LayoutVisibility.Never;
                    break;
                // Ekr shows only the EKR identifier among these rows; the assignments repeat the
                // designer defaults.
                case Direction.Ekr:
                    this.lcZnackaObchodnika.Visibility = LayoutVisibility.Never;
                    this.lcSenderID.Visibility = LayoutVisibility.Never;
                    this.lcRecipientID.Visibility = LayoutVisibility.Never;
                    this.lcRecipientBusinessReference.Visibility = LayoutVisibility.Never;
                    this.lciIdentifikatorEkr.Visibility = LayoutVisibility.Always;
                    break;
                // Any other Direction value stops construction, so the form only exists for the
                // three handled directions.
                default:
                    throw new ArgumentException("Neznámy interface" +
                        " - podporované sú EKR, EKRe a eCommerce.");
            }
        }

        /// <summary>
        /// OnLoad
        /// </summary>        
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // base.OnLoad runs first; any exception here or below is shown in a message box
                // and the form still opens.
                base.OnLoad(e);
                const string caption = "Odoslať jednoduché podanie";
                switch (direction)
                {
                    case Direction.Ekr:
                        this.Text = caption;
                        break;
                    case Direction.Ekr2:
                        this.Text = caption + " EKR2";
                        break;
                    case Direction.eCommerce:
                        this.Text = caption + " eCommerce";
                        break;
                }
                // The lookup must be filled here, before the user can pick a type, because the
                // send step reads its EditValue.
                nacitajTypyPodania();
                Tools.SetLookUpEditButton(lueExternyKodTypuPodania, "Nazov", "Nazov");
            }
            catch (Exception ex) { Tools.ShowError(ex.Message, "OnLoad"); }
        }

        /// <summary>
        /// Načíta typy podania
        /// </summary>
        private void nacitajTypyPodania()
        {
            try
            {
                // The Dials tables are read just after this call.
                NacitajCiselniky(false);
                DataSet ds = new DataSet();
                // Ekr reads TypPodania, while Ekr2 and eCommerce share TypPodaniaEkr2. All three
                // use the same filter: codes starting with either listed prefix are dropped, and
                // only rows with SmerPohybu 1 or 3 are kept.
                switch (direction)
                {
                    case Direction.Ekr:
                        ds.Merge(Dials.Tables["TypPodania"].Select(
                            "(ExternyKod not like 'P_MF_OC_0412%' " +
                            "and ExternyKod not like 'P_MF_OC_0512%') " +
                            "and (SmerPohybu=1 or SmerPohybu=3)"));
                        break;
                    case Direction.Ekr2:
                        ds.Merge(Dials.Tables["TypPodaniaEkr2"].Select(
                            "(ExternyKod not like 'P_MF_OC_0412%' " +
                            "and ExternyKod not like 'P_MF_OC_0512%') " +
                            "and (SmerPohybu=1 or SmerPohybu=3)"));
                        break;
                    case Direction.eCommerce:
                        ds.Merge(Dials.Tables["TypPodaniaEkr2"].Select(
                            "(ExternyKod not like 'P_MF_OC_0412%' " +
                            "and ExternyKod not like 'P_MF_OC_0512%') " +
                            "and (SmerPohybu=1 or SmerPohybu=3)"));
                        break;
                }                
                // Merging an empty row array adds no table, so when nothing matches the filter the
                // lookup is not bound and keeps whatever source it had.
                if (ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    // The lookup lists rows through the table's DefaultView, so setting the sort
                    // here orders the dropdown by external code.
                    dt.DefaultView.Sort = "ExternyKod ASC";
                    // The dropdown shows Nazov, while EditValue holds ExternyKod, which is the
                    // value sent and validated.
                    lueExternyKodTypuPodania.Properties.DisplayMember = "Nazov";
                    lueExternyKodTypuPodania.Properties.ValueMember = "ExternyKod";
                    lueExternyKodTypuPodania.Properties.DataSource = dt;
                }
                Tools.SetLookUpEditButton(lueExternyKodTypuPodania, "Nazov", "Nazov");
            }
            catch (Exception ex) { Tools.ShowError(ex.Message, "nacitajTypyPodania"); }
        }

        /// <summary>
        /// Pri kliknutí na button zmaže vybranú hodnotu
        /// </summary>
        private void lue_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // Only a Delete-kind button clears the selection; other buttons, such as the Combo
                // dropdown, are left to the editor.
                if (e.Button.Kind == ButtonPredefines.Delete)
                {
                    LookUpEdit lue = sender as LookUpEdit;
                    lue.EditValue = null;
                }
            }
            catch (Exception ex) { Tools.ShowError(ex.Message, "lue_ButtonClick"); }
        }

        /// <summary>
        /// Generuje požadovaný typ správy a odošle podanie.
        /// </summary>
        private async void bbiOdoslat_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Nothing is saved or locked when validation fails, so the form stays fully
                // editable.
                if (!validate())
                    return;

                SaveMRUListValues();
                // The ribbon group is disabled to block a second send while this one is awaited;
                // finally re-enables it even when Initialize throws.
                ribbonPageGroup1.Enabled = false;
                NastavStavPodpisovania(true);
                // Initialize failing turns its ErrorMessage into an exception, which the catch
                // below shows.
                if (!Communication.Initialize(true))
                {
                    throw new Exception(Communication.ErrorMessage);
                }


                bool result = false;


                // Each branch wraps its Communication call in RunSTA and awaits it behind
                // Tools.WithSplashScreen. The XML is read from the file at call time, and the
                // numbers 0 and 2 are passed the same way in all three branches.
                switch (direction)
                {
                    // Ekr passes the EKR identifier and no sender, recipient or merchant fields.
                    case Direction.Ekr:
                        result = await Tools.WithSplashScreen(
                            RunSTA(() =>
                                Communication.CreateAndSend(
                                    this.lueExternyKodTypuPodania.EditValue?.ToString(),
                                    this.mruIdentifikatorEkr.Text, 0,
                                    getXmlFromFileWithEncoding(this.beXmlSubor.Text), 2,
                                    this.teEvidencneCislo.Text, teIdentifikatorBiznisPripadu.Text)
                                ), this);
                        break;
                    // Ekr2 and eCommerce take the same arguments but call different Communication
                    // methods.
                    case Direction.Ekr2:
                        result = await Tools.WithSplashScreen(
                            RunSTA(() =>
                                Communication.CreateAndSendEkr2(
                                    this.lueExternyKodTypuPodania.EditValue?.ToString(), 0,
                                    getXmlFromFileWithEncoding(this.beXmlSubor.Text), 2,
                                    this.teEvidencneCislo.Text, teIdentifikatorBiznisPripadu.Text,
                                    teZnackaObchodnika.Text, mruSenderID.Text, teRecipientID.Text,
                                    teRecipientBusinessReference.Text)
                                ), this);
                        break;
                    case Direction.eCommerce:
                        result = await Tools.WithSplashScreen(
                            RunSTA(() =>
                                Communication.CreateAndSendECommerce(
                                    this.lueExternyKodTypuPodania.EditValue?.ToString(), 0,
                                    getXmlFromFileWithEncoding(this.beXmlSubor.Text), 2,
                                    this.teEvidencneCislo.Text,
                                    teIdentifikatorBiznisPripadu.Text, teZnackaObchodnika.Text,
                                    mruSenderID.Text, teRecipientID.Text,
                                    teRecipientBusinessReference.Text)
                                ), this);
                        break;
                }
                // A false result leaves the reason in Communication.ErrorMessage.
                if (result)
                {
                    SetStatusBar("Podanie bolo úspešne odoslané.", 3000);
                }
                else
                {
                    // The message is limited with Tools.Truncate to 500 and then "..." is added.
                    Tools.ShowError(Tools.Truncate(
                        $"Podanie nebolo odoslané." +
                        $"\n{Communication.ErrorMessage}", 500) + "...",
                            "bbiOdoslat_ItemClick");
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "bbiOdoslat_ItemClick");
            }
            finally
            {
                ribbonPageGroup1.Enabled = true;
                NastavStavPodpisovania(false);
            }
        }

        /// <summary>
        /// Validácia povinných položiek
        /// </summary>
        bool validate()
        {
            // One rule object is shared by all required editors. The rules are set again on each
            // call, so the set of required fields always follows the current direction.
            ConditionValidationRule notEmptyRule = new ConditionValidationRule
            {
                ConditionOperator = ConditionOperator.IsNotBlank,
                ErrorText = "Povinná položka"
            };
            this.dxValidationProvider.SetValidationRule(lueExternyKodTypuPodania,
                notEmptyRule);
            // The EKR identifier is required only for Ekr, because the other directions hide that
            // row.
            if(direction == Direction.Ekr)
            this.dxValidationProvider.SetValidationRule(mruIdentifikatorEkr, notEmptyRule);
            this.dxValidationProvider.SetValidationRule(beXmlSubor, notEmptyRule);
            this.dxValidationProvider.SetValidationRule(teIdentifikatorBiznisPripadu, notEmptyRule);
            // Ekr2 and eCommerce require sender and recipient IDs; the merchant tag and the
            // recipient reference stay optional.
            if(direction == Direction.Ekr2||direction==Direction.eCommerce)
            {
                this.dxValidationProvider.SetValidationRule(mruSenderID, notEmptyRule);
                this.dxValidationProvider.SetValidationRule(teRecipientID, notEmptyRule);
            }
            bool valid = this.dxValidationProvider.Validate();
            // The file-existence check runs only after every blank check passes. It sets the error
            // on the path editor so the user can see which field failed.
            if (valid && !System.IO.File.Exists(beXmlSubor.Text))
            {
                beXmlSubor.ErrorText = "Na zadanej ceste neexistuje súbor!";
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Načíta správu zo súboru bez deklarácie kódovania.
        /// </summary>
        private string getXmlFromFileWithEncoding(string path)
        {
            try
            {
                // The method returns the root element's OuterXml, which leaves out the XML
                // declaration and anything before the root. For example, a file that starts with
                // an XML declaration followed by <a>x</a> yields only "<a>x</a>".
                XmlDocument doc = new XmlDocument();
                // A null resolver stops the load from fetching external DTDs or entities.
                doc.XmlResolver = null;
                // Whitespace inside the document is kept as it is in the file instead of being
                // normalized.
                doc.PreserveWhitespace = true;
                doc.Load(path);
                return doc.DocumentElement.OuterXml;
            }
            catch
            {
                // If loading fails for any reason, such as malformed XML, the raw file text is
                // sent unchanged; an exception raised while reading the file here goes to the
                // caller.
                return System.IO.File.ReadAllText(path);
            }
        }

        /// <summary>
        /// Vyberie XML súbor
        /// </summary>
        private void beXmlSubor_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            OpenFileDialog od = new OpenFileDialog();
            od.Filter = "xml súbory|*.xml";
            if (od.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A file name with exactly one underscore fills the business-case identifier.
                    // For example, "podanie_12345.xml" splits into ["podanie", "12345"] and sets
                    // "12345"; "a_b_c.xml" or "abc.xml" leave the field unchanged.
                    string[] filenameSplit = System.IO.Path.GetFileNameWithoutExtension(od.FileName)
                        .Split('_');
                    if (filenameSplit.Length == 2)
                    {
                        teIdentifikatorBiznisPripadu.Text = filenameSplit[1];
                    }
                    // The contents are discarded; reading the file only makes an unreadable file
                    // raise IOException before its path is stored.
                    System.IO.File.ReadAllText(od.FileName);
                    this.beXmlSubor.Text = od.FileName;
                    // Clears any earlier "file not found" error set by validate.
                    this.beXmlSubor.ErrorText = null;
                }
                catch (IOException)
                {
                    MessageBox.Show("Súbor sa nedá otvoriť!", "Chyba",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            od.Dispose();
        }

        private void beXmlSubor_KeyDown(object sender, KeyEventArgs e)
        {
            // The path editor is read-only, so Enter opens the file dialog through the first
            // button instead.
            if (e.KeyCode == Keys.Return)
            {
                ButtonEdit edit = sender as ButtonEdit;
                if (edit != null && edit.Properties.Buttons.Count > 0)
                {
                    edit.PerformClick(edit.Properties.Buttons[0]);
                }
            }
        }

        /// <summary>
        /// A double click on the read-only path also opens the file dialog.
        /// </summary>
        private void beXmlSubor_DoubleClick(object sender, EventArgs e)
        {
            ButtonEdit edit = sender as ButtonEdit;
            if (edit != null && edit.Properties.Buttons.Count > 0)
            {
                edit.PerformClick(edit.Properties.Buttons[0]);
            }
        }

        /// <summary>
        /// Zavrie okno
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e) { this.Close(); }

        /// <summary>
        /// Povolenie buttonu na otvorenie nového okna
        /// v hlavnom formulári a uloženie hodnôt MRU zoznamov
        /// </summary>
        private void frmOdoslatJednoduchePodanie_Leave(object sender, EventArgs e)
        {
            // The MRU list is saved before the caller's button is re-enabled.
            SaveMRUListValues();
            if (reference != null) reference.Enabled = true;
        }

        /// <summary>
        /// Zneplatnenie buttonu na otvorenie nového okna
        /// v hlavnom formulári a načítanie hodnôt MRU zoznamov
        /// </summary>
        private void frmOdoslatJednoduchePodanie_Activated(object sender, EventArgs e)
        {
            // Activated fires on each return to this form, so the MRU list is reloaded and the
            // caller's button disabled again every time.
            LoadMRUListValues();
            if (reference != null) reference.Enabled = false;
        }

        /// <summary>
        /// Nastaví vyplňovanie identifikátora prijímateľa
        /// </summary>
        private void lueExternyKodTypuPodania_EditValueChanged(object sender, EventArgs e)
        {
            // Only Ekr2 and eCommerce fill the recipient ID, from the IdentifikatorPrijimatela
            // column of the chosen type row. Clearing the selection leaves the last recipient ID
            // in place.
            if ((direction == Direction.Ekr2 || direction == Direction.eCommerce)
                && ((LookUpEdit)sender).GetSelectedDataRow() != null)
            {
                teRecipientID.EditValue = (((LookUpEdit)sender).GetSelectedDataRow() as DataRowView)
                    .Row["IdentifikatorPrijimatela"];
            }
        }


        /// <summary>
        /// Uloží mru zoznamy
        /// </summary>
        void SaveMRUListValues()
        {
            // Ekr keeps the EKR identifier list; Ekr2 and eCommerce keep the sender ID list,
            // passing the current direction to Tools.
            if (direction == Direction.Ekr)
                Tools.SaveMRUList(mruIdentifikatorEkr, Direction.Ekr);
            else if (direction == Direction.Ekr2 || direction == Direction.eCommerce)
                Tools.SaveMRUList(mruSenderID, direction);            
        }

        /// <summary>
        /// Načíta mru zoznamy
        /// </summary>
        void LoadMRUListValues()
        {
            // Loads the same editor that SaveMRUListValues saves for the current direction.
            if (direction == Direction.Ekr)
                Tools.LoadMRUList(mruIdentifikatorEkr, Direction.Ekr);
            else if (direction == Direction.Ekr2 || direction == Direction.eCommerce)
                Tools.LoadMRUList(mruSenderID, direction);            
        }
    }
}
