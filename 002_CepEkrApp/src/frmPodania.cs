/*
 * Lists submissions already sent through one of three service interfaces (Ekr, Ekr2 or eCommerce),
 * either plain or with attachments. Both choices come from the constructor and do not change
 * afterwards. The constructor adapts the search panel and the grid column bindings to the
 * interface, and OnLoad sets the title and fills the status and type lookups. A search, started
 * from the ribbon or from the pager, validates the required inputs, then runs the matching
 * Communication call off the UI thread behind a splash screen, turns status codes into text and
 * binds the rows and page totals. Row actions open shipment or detail forms for the current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Cep.Ekr.App
{
    public partial class frmPodania : frmBase
    {
        /// <summary>
        /// Kind of list chosen by the caller. OnLoad, vyhladat, openDetail and
        /// bbiZasielky_ItemClick only act on Podanie and PodanieSPrilohami, while
        /// nacitajTypyPodania treats every value other than Podanie as the attachment kind.
        /// </summary>
        private TypPodaniaZasielky TypPodaniaZasielky;
        /// <summary>
        /// Optional ribbon item passed by the caller. frmPodania_Activated disables it and
        /// frmPodania_Leave enables it again; when it is null, neither handler touches anything.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem reference = null;

        /// <summary>
        /// The layout changes below work on controls created by InitializeComponent, so they must
        /// run after it. A direction outside the three handled cases throws ArgumentException, and
        /// the constructor then produces no form.
        /// </summary>
        public frmPodania(TypPodaniaZasielky typ, Direction direction = Direction.Ekr, DevExpress.XtraBars.BarSubItem referenceButton = null)
        {
            this.direction = direction;
            this.reference = referenceButton;
            InitializeComponent();

            this.TypPodaniaZasielky = typ;

            // The designer binds colRegistrationDescription to BusinessIdentifier and
            // colBusinessIdentifier to RegistrationDescription. The Ekr case keeps that crossed
            // pairing, while Ekr2 and eCommerce bind each column to the field of its own name and
            // relabel the first column. Ekr2 and eCommerce also show the delivery-structure field
            // and hide the ZOT number field; Ekr does the reverse.
            switch (direction)
            {
                case Direction.Ekr2:
                    layoutControlGroup2.Text += " EKR2";
                    lciStrukturaDorucovania.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    lciEvidencneCislo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    colRegistrationDescription.FieldName = "RegistrationDescription";
                    colRegistrationDescription.Caption = "Značka obchodníka";
                    colBusinessIdentifier.FieldName = "BusinessIdentifier";
                    break;
                case Direction.eCommerce:
                    layoutControlGroup2.Text += " eCommerce";
                    lciStrukturaDorucovania.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    lciEvidencneCislo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    colRegistrationDescription.FieldName = "RegistrationDescription";
                    colRegistrationDescription.Caption = "Značka obchodníka";
                    colBusinessIdentifier.FieldName = "BusinessIdentifier";
                    break;
                case Direction.Ekr:
                    layoutControlGroup2.Text += " EKR";
                    lciStrukturaDorucovania.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    lciEvidencneCislo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    colRegistrationDescription.FieldName = "BusinessIdentifier";
                    colBusinessIdentifier.FieldName = "RegistrationDescription";
                    colRegistrationDescription.Caption = "Evidenčné číslo ZOT";
                    break;
                default:
                    throw new ArgumentException("Neznámy interface - podporované sú EKR, EKRe a eCommerce.");
            }
        }

        /// <summary>
        /// All steps share one try block, so an exception from base.OnLoad or from one of the Tools
        /// calls skips every step after it, such as the date defaults, and only shows an error
        /// message. The two loaders catch their own errors and so do not stop the remaining steps.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // The title is built from the kind and the direction, including its leading space;
                // Ekr adds no suffix. Kinds other than the two handled here leave Text as it
                // already is.
                if (TypPodaniaZasielky == TypPodaniaZasielky.Podanie)
                {
                    string text = " Odoslané podania";
                    switch (direction)
                    {
                        case Direction.Ekr:
                            Text = text;
                            break;
                        case Direction.Ekr2:
                            Text = text + " EKR2";
                            break;
                        case Direction.eCommerce:
                            Text = text + " eCommerce";
                            break;
                    }
                }
                else if (TypPodaniaZasielky == TypPodaniaZasielky.PodanieSPrilohami)
                {
                    string text = " Odoslané podania (prílohy)";
                    switch (direction)
                    {
                        case Direction.Ekr:
                            Text = text;
                            break;
                        case Direction.Ekr2:
                            Text = text + " EKR2";
                            break;
                        case Direction.eCommerce:
                            Text = text + " eCommerce";
                            break;
                    }
                }

                // Each lookup is filled before Tools.SetLookUpEditButton configures it, and each
                // call gets the column its data source displays: Description for statuses and
                // Nazov for types.
                nacitajStavyPodania();
                Tools.SetLookUpEditButton(lueStavPodania, "Description", "Description");
                nacitajTypyPodania();
                Tools.SetLookUpEditButton(lueTypPodania, "Nazov", "Nazov");
                Tools.SetDefaultDateEditProperties(deDatumPodaniaOd, "dd.MM.yyyy HH:mm");
                Tools.SetDefaultDateEditProperties(deDatumPodaniaDo, "dd.MM.yyyy HH:mm");
                // Only the lower date bound gets a default: midnight at the start of yesterday, so
                // on the 10th of a month it becomes the 9th at 00:00. The upper bound stays empty;
                // vyhladat sends null for any bound whose DateTime is DateTime.MinValue.
                deDatumPodaniaOd.DateTime = DateTime.Today.AddDays(-1);
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "OnLoad");
            }
        }

        /// <summary>
        /// Fills the type lookup from a copy of the rows in the Dials tables. Errors are shown here
        /// and do not reach OnLoad.
        /// </summary>
        private void nacitajTypyPodania()
        {
            try
            {
                // Dials is read right after NacitajCiselniky. Its TypPodania table serves Ekr, and
                // TypPodaniaEkr2 serves both Ekr2 and eCommerce.
                NacitajCiselniky();
                DataSet dsTypyPodania = new DataSet();

                // Plain submissions exclude types whose ExternyKod starts with the P_MF_OC_0412 or
                // P_MF_OC_0512 prefixes, while the attachment kind keeps only codes matching those
                // patterns. Both filters also keep only rows with SmerPohybu 1 or 3.
                if (this.TypPodaniaZasielky == TypPodaniaZasielky.Podanie)
                {
                    switch (direction)
                    {
                        case Direction.Ekr:
                            // Select returns the matching rows and Merge copies them into the
                            // local DataSet. The lookup therefore works on its own table, and
                            // adding DisplayText below leaves the Dials table unchanged.
                            dsTypyPodania.Merge(Dials.Tables["TypPodania"].Select("(ExternyKod not like 'P_MF_OC_0412%' and ExternyKod not like 'P_MF_OC_0512%') and (SmerPohybu=1 or SmerPohybu=3)"));
                            break;
                        case Direction.Ekr2:
                        case Direction.eCommerce:
                            dsTypyPodania.Merge(Dials.Tables["TypPodaniaEkr2"].Select("(ExternyKod not like 'P_MF_OC_0412%' and ExternyKod not like 'P_MF_OC_0512%') and (SmerPohybu=1 or SmerPohybu=3)"));
                            break;
                    }
                }
                else
                {
                    switch (direction)
                    {
                        case Direction.Ekr:
                            dsTypyPodania.Merge(Dials.Tables["TypPodania"].Select("(ExternyKod like 'P_MF_OC_0412_%' or ExternyKod like 'P_MF_OC_0512_%') and (SmerPohybu=1 or SmerPohybu=3)"));
                            break;
                        case Direction.Ekr2:
                        case Direction.eCommerce:
                            dsTypyPodania.Merge(Dials.Tables["TypPodaniaEkr2"].Select("(ExternyKod like 'P_MF_OC_0412_%' or ExternyKod like 'P_MF_OC_0512_%') and (SmerPohybu=1 or SmerPohybu=3)"));
                            break;
                    }
                }

                // Guards the case where Merge added no table; the lookup then keeps whatever data
                // source it had before.
                if (dsTypyPodania.Tables.Count > 0)
                {
                    DataTable typyPodania = dsTypyPodania.Tables[0];
                    typyPodania.Columns.Add("DisplayText");
                    // The sort applies to the table's DefaultView. The lookup displays Nazov, and
                    // its EditValue becomes ExternyKod, which vyhladat sends as the type filter.
                    typyPodania.DefaultView.Sort = "ExternyKod ASC";

                    lueTypPodania.Properties.DisplayMember = "Nazov";
                    lueTypPodania.Properties.ValueMember = "ExternyKod";
                    lueTypPodania.Properties.DataSource = typyPodania;
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "nacitajTypyPodania");
            }
        }

        /// <summary>
        /// Supplies the three fixed statuses for lueStavPodania through bsStavPodania.
        /// </summary>
        private void nacitajStavyPodania()
        {
            try
            {
                // Because lueStavPodania's ValueMember is Code, these codes are what vyhladat
                // sends as the status filter. setStateDescription hard-codes the same codes and
                // texts, so both lists must change together.
                bsStavPodania.DataSource = new System.Collections.Generic.List<StavPodania>
                {
                    new StavPodania { Code = "1", Description = "Prijaté" },
                    new StavPodania { Code = "2", Description = "Neprijaté" },
                    new StavPodania { Code = "3", Description = "Spracovávané" }
                };
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "nacitajStavyPodania");
            }
        }

        /// <summary>
        /// Shared by both lookups; sender identifies which one was clicked.
        /// </summary>
        private void lue_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // Only a Delete-kind button clears the value, and other buttons such as the Combo
                // dropdown fall through. A null EditValue shows the NullText "--Všetky--", and
                // vyhladat then passes null for that filter.
                if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                {
                    DevExpress.XtraEditors.LookUpEdit lue = sender as DevExpress.XtraEditors.LookUpEdit;
                    lue.EditValue = null;
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "lue_ButtonClick");
            }
        }

        private void bbiZatvorit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void bbiVyhladat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vyhladat();
        }

        /// <summary>
        /// Both pager handlers ignore their arguments, because vyhladat reads RecordsPerPage and
        /// CurrentPage directly from ucPager1.
        /// </summary>
        private void ucPager1_PageChanged(long newPage, long pageSize)
        {
            // prepínanie stránok dopredu a dozadu
            vyhladat();
        }

        private void ucPager1_PageSizeChanged(long pageSize)
        {
            // zmena načítaného množstva
            vyhladat();
        }
        /// <summary>
        /// Maps a status code from the service to the text shown in the grid, using the same pairs
        /// as nacitajStavyPodania. For example, "2" becomes "Neprijaté". Any other code, including
        /// null, falls to default and returns null, so the cell is blank.
        /// </summary>
        private string setStateDescription(string state)
        {
            switch (state)
            {
                case "1":
                    return "Prijaté";
                case "2":
                    return "Neprijaté";
                case "3":
                    return "Spracovávané";
                default:
                    return null;
            }
        }
        /// <summary>
        /// Does the same as double-clicking the grid: opens the detail for bsPodania.Current.
        /// </summary>
        private void bbiOtvorit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            openDetail();
        }

        /// <summary>
        /// Opens a shipments form for the selected row with the same direction as this form. Plain
        /// submissions open the Zasielky kind and attachment submissions the ZasielkySPrilohami
        /// kind.
        /// </summary>
        private void bbiZasielky_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (TypPodaniaZasielky == TypPodaniaZasielky.Podanie)
                {
                    switch (direction)
                    {
                        case Direction.Ekr:
                            frmZasielky frmZ = new frmZasielky(TypPodaniaZasielky.Zasielky, Direction.Ekr);
                            // Setting MdiParent to this form's ParentForm makes the new form a
                            // sibling MDI child. Zobraz is called only after Show, with the row's
                            // RegistrationIdentifier and the current EKR identifier text.
                            frmZ.MdiParent = this.ParentForm;
                            frmZ.Show();
                    
                            // The cast uses as, so if Current is null or of another service's
                            // type, reading RegistrationIdentifier throws NullReferenceException,
                            // and the catch below shows it. By then the new form is already shown.
                            frmZ.Zobraz((bsPodania.Current as Lorbenia.Cep.Ekr.Interface.EkrHistComService.RegistrationListDetail).RegistrationIdentifier, mruIdentifikator.Text);

                            break;
                        case Direction.Ekr2:
                            frmZasielky frmZ2 = new frmZasielky(TypPodaniaZasielky.Zasielky, Direction.Ekr2);
                            frmZ2.MdiParent = this.ParentForm;
                            frmZ2.Show();

                            frmZ2.Zobraz((bsPodania.Current as Lorbenia.Cep.Ekr.Interface.Ekr2HistComService.PodanieExternySystem).RegistrationIdentifier, mruIdentifikator.Text);

                            break;
                        case Direction.eCommerce:
                            frmZasielky frmZeC = new frmZasielky(TypPodaniaZasielky.Zasielky, Direction.eCommerce);
                            frmZeC.MdiParent = this.ParentForm;
                            frmZeC.Show();

                            frmZeC.Zobraz((bsPodania.Current as Lorbenia.Cep.Ekr.Interface.ECommerceHistComService.PodanieExternySystem).RegistrationIdentifier, mruIdentifikator.Text);

                            break;
                    }
                }
                else if (TypPodaniaZasielky == TypPodaniaZasielky.PodanieSPrilohami)
                {
                    switch (direction)
                    {
                        case Direction.Ekr:
                            frmZasielky frmZS = new frmZasielky(TypPodaniaZasielky.ZasielkySPrilohami, Direction.Ekr);
                            frmZS.MdiParent = this.ParentForm;
                            frmZS.Show();

                            frmZS.Zobraz((bsPodania.Current as Lorbenia.Cep.Ekr.Interface.EkrAttachmentsHistComService.RegistrationListDetail).RegistrationIdentifier, mruIdentifikator.Text);

                            break;
                        case Direction.Ekr2:
                            frmZasielky frmZSe2 = new frmZasielky(TypPodaniaZasielky.ZasielkySPrilohami, Direction.Ekr2);
                            frmZSe2.MdiParent = this.ParentForm;
                            frmZSe2.Show();

                            frmZSe2.Zobraz((bsPodania.Current as Lorbenia.Cep.Ekr.Interface.Ekr2AttachmentsHistComService.PodanieExternySystem).RegistrationIdentifier, mruIdentifikator.Text);

                            break;
                        case Direction.eCommerce:
                            frmZasielky frmZSeC = new frmZasielky(TypPodaniaZasielky.ZasielkySPrilohami, Direction.eCommerce);
                            frmZSeC.MdiParent = this.ParentForm;
                            frmZSeC.Show();

                            frmZSeC.Zobraz((bsPodania.Current as Lorbenia.Cep.Ekr.Interface.ECommerceAttachmentsHistComService.PodanieExternySystem).RegistrationIdentifier, mruIdentifikator.Text);
                      
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "bbiZasielky_ItemClick");
            }
        }

        /// <summary>
        /// The identifier MRU list is always loaded under the Ekr key, so all three interfaces
        /// share one identifier history. The delivery-structure list is loaded only for Ekr2 and
        /// eCommerce, each under its own key.
        /// </summary>
        private void frmPodania_Activated(object sender, EventArgs e)
        {
            Tools.LoadMRUList(mruIdentifikator, Direction.Ekr);
            // len pre EKR2 a eCommerce
            if (direction == Direction.Ekr2 || direction == Direction.eCommerce) Tools.LoadMRUList(mruStrukturaDorucovania, direction);

            // záložka Podania cez Zasielky
            if (reference != null) reference.Enabled = false;
        }

        /// <summary>
        /// Mirrors frmPodania_Activated: saves the same lists under the same keys and enables the
        /// reference item again.
        /// </summary>
        private void frmPodania_Leave(object sender, EventArgs e)
        {
            Tools.SaveMRUList(mruIdentifikator, Direction.Ekr);
            // len pre EKR2 a eCommerce
            if (direction == Direction.Ekr2 || direction == Direction.eCommerce) Tools.SaveMRUList(mruStrukturaDorucovania, direction);

            // záložka Podania cez Zasielky
            if (reference != null) reference.Enabled = true;
        }

        /// <summary>
        /// Being async void, this cannot be awaited by the ribbon or pager handlers. The outer try
        /// must therefore catch everything, including exceptions raised after an await resumes.
        /// </summary>
        private async void vyhladat()
        {
            try
            {
                // When validation fails, nothing is fetched, the grid keeps its previous rows and
                // the provider marks the empty editors.
                if (validate())
                {
                    // Only the kinds and directions handled below start a call; any other
                    // combination leaves the grid unchanged.
                    if (TypPodaniaZasielky == TypPodaniaZasielky.Podanie)
                    {
                        switch (direction)
                        {
                            case Direction.Ekr:
                                // The call runs on a worker through Task.Run inside
                                // Tools.WithSplashScreen, and execution resumes here with its
                                // result. Ekr passes the Text of its inputs and sends the ZOT
                                // number before the business-case identifier. The Ekr2 and
                                // eCommerce calls pass EditValue and put those two values in the
                                // opposite order.
                                Lorbenia.Cep.Ekr.Interface.EkrHistComService.RegistrationListResult result = await Tools.WithSplashScreen(Task.Run(() =>
                                    Communication.RegistrationList(
                                   mruIdentifikator.Text,
                                   0,
                                   2,
                                   teEvidencneCislo.Text,
                                   teIdentifikatorBiznisPripadu.Text,
                                   lueTypPodania.EditValue?.ToString(),
                                   deDatumPodaniaOd.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaOd.DateTime).ToString() : null,
                                   deDatumPodaniaDo.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaDo.DateTime).ToString() : null,
                                   null,
                                   ucPager1.RecordsPerPage,
                                   ucPager1.CurrentPage,
                                   lueStavPodania.EditValue?.ToString()
                                   )), this);

                                // A null result counts as a failed call. The thrown message
                                // appends Communication.ErrorMessage, and the outer catch shows it
                                // under "vyhladat".
                                if (result == null)
                                {
                                    throw new Exception(string.Format("Nastala chyba pri načítaní podaní.\n{0}", Communication.ErrorMessage));
                                }

                                // Status codes are replaced with texts on the returned objects
                                // before binding. Ekr rows keep ReceivedDateTime exactly as
                                // received, unlike the Ekr2 and eCommerce branches.
                                if (result.RegistrationList != null && result.RegistrationList.Detail != null)
                                {
                                    foreach (Lorbenia.Cep.Ekr.Interface.EkrHistComService.RegistrationListDetail spis in result.RegistrationList.Detail)
                                    {
                                        spis.RegistrationState = setStateDescription(spis.RegistrationState);
                                    }
                                }
                                // Assigning DataSource raises bsPodania.ListChanged, which updates
                                // the open and shipments buttons. A missing list empties the grid
                                // and sets TotalRecords to 0.
                                bsPodania.DataSource = result?.RegistrationList?.Detail;
                                // For Ekr only the total is taken from the response; the pager
                                // keeps its own CurrentPage.
                                ucPager1.TotalRecords = result.RegistrationList?.TotalCount ?? 0;

                                break;
                            case Direction.Ekr2:
                                // Unlike Ekr, this call also passes the delivery structure from
                                // mruStrukturaDorucovania.
                                Lorbenia.Cep.Ekr.Interface.Ekr2HistComService.PodanieExternySystemVystup resultEkr2 = await Tools.WithSplashScreen(Task.Run(() =>
                                    Communication.RegistrationListEkr2(
                                    mruIdentifikator.EditValue?.ToString(),
                                    0,
                                    2,
                                    teIdentifikatorBiznisPripadu.EditValue?.ToString(),
                                    teEvidencneCislo.EditValue?.ToString(),
                                    lueTypPodania.EditValue?.ToString(),
                                    deDatumPodaniaOd.DateTime != DateTime.MinValue ? (Tools.GetUtcDateTimeValue(deDatumPodaniaOd.DateTime).ToString()) : null,
                                    deDatumPodaniaDo.DateTime != DateTime.MinValue ? (Tools.GetUtcDateTimeValue(deDatumPodaniaDo.DateTime).ToString()) : null,
                                    null,
                                    ucPager1.RecordsPerPage,
                                    ucPager1.CurrentPage,
                                    lueStavPodania.EditValue?.ToString(),
                                    mruStrukturaDorucovania.EditValue?.ToString()
                                    )), this);

                                if (resultEkr2 == null)
                                {
                                    throw new Exception(string.Format("Nastala chyba pri načítaní podaní.\n{0}", Communication.ErrorMessage));
                                }

                                if (resultEkr2.RegistrationList != null && resultEkr2.RegistrationList.Detail != null)
                                {
                                    foreach (Lorbenia.Cep.Ekr.Interface.Ekr2HistComService.PodanieExternySystem spis in resultEkr2.RegistrationList.Detail)
                                    {
                                        spis.RegistrationState = setStateDescription(spis.RegistrationState);
                                        // ToLocalTime treats a value whose Kind is Utc or
                                        // Unspecified as UTC. In a UTC+1 zone, for example, 12:00
                                        // becomes 13:00.
                                        spis.ReceivedDateTime = spis.ReceivedDateTime.ToLocalTime();
                                    }
                                }
                                bsPodania.DataSource = resultEkr2?.RegistrationList?.Detail;
                                ucPager1.TotalRecords = resultEkr2.RegistrationList?.TotalCount ?? 0;
                                // The page number is taken back from the response, with 1 used
                                // when the list is missing.
                                ucPager1.CurrentPage = resultEkr2.RegistrationList?.CurrentPage ?? 1;

                                break;
                            case Direction.eCommerce:
                                // Same flow as Ekr2, but through the ECommerceHistComService types
                                // and RegistrationListECommerce.
                                Lorbenia.Cep.Ekr.Interface.ECommerceHistComService.PodanieExternySystemVystup resultECommerce = await Tools.WithSplashScreen(Task.Run(() =>
                                    Communication.RegistrationListECommerce(
                                    mruIdentifikator.EditValue?.ToString(),
                                    0,
                                    2,
                                    teIdentifikatorBiznisPripadu.EditValue?.ToString(),
                                    teEvidencneCislo.EditValue?.ToString(),
                                    lueTypPodania.EditValue?.ToString(),
                                    deDatumPodaniaOd.DateTime != DateTime.MinValue ? (Tools.GetUtcDateTimeValue(deDatumPodaniaOd.DateTime).ToString()) : null,
                                    deDatumPodaniaDo.DateTime != DateTime.MinValue ? (Tools.GetUtcDateTimeValue(deDatumPodaniaDo.DateTime).ToString()) : null,
                                    null,
                                    ucPager1.RecordsPerPage,
                                    ucPager1.CurrentPage,
                                    lueStavPodania.EditValue?.ToString(),
                                    mruStrukturaDorucovania.EditValue?.ToString()
                                    )), this);

                                if (resultECommerce == null)
                                {
                                    throw new Exception(string.Format("Nastala chyba pri načítaní podaní.\n{0}", Communication.ErrorMessage));
                                }

                                if (resultECommerce.RegistrationList != null && resultECommerce.RegistrationList.Detail != null)
                                {
                                    foreach (Lorbenia.Cep.Ekr.Interface.ECommerceHistComService.PodanieExternySystem spis in resultECommerce.RegistrationList.Detail)
                                    {
                                        spis.RegistrationState = setStateDescription(spis.RegistrationState);
                                        spis.ReceivedDateTime = spis.ReceivedDateTime.ToLocalTime();
                                    }
                                }
                                bsPodania.DataSource = resultECommerce?.RegistrationList?.Detail;
                                ucPager1.TotalRecords = resultECommerce.RegistrationList?.TotalCount ?? 0;
                                ucPager1.CurrentPage = resultECommerce.RegistrationList?.CurrentPage ?? 1;

                                break;
                        }
                    }
                    else if (TypPodaniaZasielky == TypPodaniaZasielky.PodanieSPrilohami)
                    {
                        switch (direction)
                        {
                            case Direction.Ekr:
                                // Attachment variant for Ekr. It uses the same argument order and
                                // the same result handling as the plain Ekr branch, only with the
                                // attachments service types.
                                Lorbenia.Cep.Ekr.Interface.EkrAttachmentsHistComService.RegistrationListResult resultPrilohy = await Tools.WithSplashScreen(Task.Run(() =>
                                    Communication.RegistrationWithAttachmentsList(
                                    mruIdentifikator.Text,
                                    0,
                                    2,
                                    teEvidencneCislo.Text,
                                    teIdentifikatorBiznisPripadu.Text,
                                    lueTypPodania.EditValue?.ToString(),
                                    deDatumPodaniaOd.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaOd.DateTime).ToString() : null,
                                    deDatumPodaniaDo.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaDo.DateTime).ToString() : null,
                                    null,
                                    ucPager1.RecordsPerPage,
                                    ucPager1.CurrentPage,
                                    lueStavPodania.EditValue?.ToString()
                                    )), this);

                                if (resultPrilohy == null)
                                {
                                    throw new Exception(string.Format("Nastala chyba pri načítaní podaní.\n{0}", Communication.ErrorMessage));
                                }
                                if (resultPrilohy.RegistrationList != null && resultPrilohy.RegistrationList.Detail != null)
                                {
                                    foreach (Lorbenia.Cep.Ekr.Interface.EkrAttachmentsHistComService.RegistrationListDetail spis in resultPrilohy.RegistrationList.Detail)
                                    {
                                        spis.RegistrationState = setStateDescription(spis.RegistrationState);
                                    }
                                }
                                bsPodania.DataSource = resultPrilohy?.RegistrationList?.Detail;
                                ucPager1.TotalRecords = resultPrilohy.RegistrationList?.TotalCount ?? 0;

                                break;
                            case Direction.Ekr2:
                                // Attachment variant for Ekr2, mirroring the plain Ekr2 branch,
                                // including local-time conversion and taking the page number from
                                // the response.
                                Lorbenia.Cep.Ekr.Interface.Ekr2AttachmentsHistComService.PodanieExternySystemVystup resultPrilohyEkr2 = await Tools.WithSplashScreen(Task.Run(() =>
                                    Communication.RegistrationWithAttachmentsListEkr2(
                                    mruIdentifikator.EditValue?.ToString(),
                                    0,
                                    2,
                                    teIdentifikatorBiznisPripadu.EditValue?.ToString(),
                                    teEvidencneCislo.EditValue?.ToString(),
                                    lueTypPodania.EditValue?.ToString(),
                                    deDatumPodaniaOd.DateTime != DateTime.MinValue ? (Tools.GetUtcDateTimeValue(deDatumPodaniaOd.DateTime).ToString()) : null,
                                    deDatumPodaniaDo.DateTime != DateTime.MinValue ? (Tools.GetUtcDateTimeValue(deDatumPodaniaDo.DateTime).ToString()) : null,
                                    null,
                                    ucPager1.RecordsPerPage,
                                    ucPager1.CurrentPage,
                                    lueStavPodania.EditValue?.ToString(),
                                    mruStrukturaDorucovania.EditValue?.ToString()
                                    )), this);

                                if (resultPrilohyEkr2 == null)
                                {
                                    throw new Exception(string.Format("Nastala chyba pri načítaní podaní.\n{0}", Communication.ErrorMessage));
                                }

                                if (resultPrilohyEkr2.RegistrationList != null && resultPrilohyEkr2.RegistrationList.Detail != null)
                                {
                                    foreach (Lorbenia.Cep.Ekr.Interface.Ekr2AttachmentsHistComService.PodanieExternySystem spis in resultPrilohyEkr2.RegistrationList.Detail)
                                    {
                                        spis.RegistrationState = setStateDescription(spis.RegistrationState);
                                        spis.ReceivedDateTime = spis.ReceivedDateTime.ToLocalTime();
                                    }
                                }
                                bsPodania.DataSource = resultPrilohyEkr2?.RegistrationList?.Detail;
                                ucPager1.TotalRecords = resultPrilohyEkr2.RegistrationList?.TotalCount ?? 0;
                                ucPager1.CurrentPage = resultPrilohyEkr2.RegistrationList?.CurrentPage ?? 1;

                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "vyhladat");
            }
        }

        /// <summary>
        /// Rebuilds its rule on each call. First it removes the error marks left by the previous
        /// provider, then a new provider replaces the field, so the designer-created provider is
        /// used only for the first removal.
        /// </summary>
        private bool validate()
        {
            dxValidationProvider.RemoveControlError(mruStrukturaDorucovania);
            dxValidationProvider.RemoveControlError(mruIdentifikator);

            dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule dxV = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            dxV.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            // The rule is attached to both editors only when both are empty. If either has text,
            // no rule is set and Validate returns true: identifier "A" with an empty structure
            // passes, while two empty fields fail on both with the direction's message.
            if (String.IsNullOrEmpty(mruIdentifikator.Text) && String.IsNullOrEmpty(mruStrukturaDorucovania.Text))
            {
                // For Ekr the structure field is hidden, yet the rule is still set on both
                // editors; only the message differs by direction.
                if (direction == Direction.Ekr) dxV.ErrorText = "Povinná položka";
                if (direction == Direction.Ekr2 || direction == Direction.eCommerce) dxV.ErrorText = "Aspoň jedna z hodnôt 'URI štruktúra subjektu pre doručovanie' alebo 'Identifikátor EKR' musí byť zadaná";

                dxValidationProvider.SetValidationRule(mruStrukturaDorucovania, dxV);
                dxValidationProvider.SetValidationRule(mruIdentifikator, dxV);
            }

            return dxValidationProvider.Validate();
        }

        private void bsPodania_ListChanged(object sender, ListChangedEventArgs e)
        {
            try
            {
                // Both row actions need a current row, so they are enabled only while bsPodania
                // holds at least one item. This runs on every list change, including the reset
                // that a new DataSource causes.
                bbiOtvorit.Enabled = bbiZasielky.Enabled = (bsPodania.Count > 0);
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "bsPodania_ListChanged");
            }
        }
        /// <summary>
        /// Double-clicking anywhere on the grid opens the detail for bsPodania.Current.
        /// </summary>
        private void gcMain_DoubleClick(object sender, EventArgs e)
        {
            openDetail();
        }

        /// <summary>
        /// Being async void, errors both before and after each await reach the catch below. Each
        /// branch reads RegistrationIdentifier from the current row and builds the title " Podanie
        /// {id}". When IsOpened reports that title, the method returns before any service call.
        /// </summary>
        private async void openDetail()
        {
            frmDetailPodaniaZasielky frmPod = null;
            try
            {
                // The detail form is created before any check, but it is shown only when a branch
                // completes without returning early; otherwise the finally disposes it.
                frmPod = new frmDetailPodaniaZasielky(direction);

                switch (this.TypPodaniaZasielky)
                {
                    case TypPodaniaZasielky.Podanie:
                        if (direction == Direction.Ekr)
                        {
                            string idPodania = (bsPodania.Current as Lorbenia.Cep.Ekr.Interface.EkrHistComService.RegistrationListDetail).RegistrationIdentifier;

                            string title = string.Format(" Podanie {0}", idPodania);

                            // Returning here leaves frmPod hidden, so the finally block disposes
                            // it.
                            if (IsOpened(title)) return;

                            Lorbenia.Cep.Ekr.Interface.EkrHistComService.RegistrationObjectDetailSimple registration = await Tools.WithSplashScreen(Task.Run(() => Communication.RegistrationGet(idPodania)), this);

                            frmPod.SetDetailPodania(idPodania, registration, title);
                        }
                        else if (direction == Direction.Ekr2)
                        {
                            string idPodania = (bsPodania.Current as Lorbenia.Cep.Ekr.Interface.Ekr2HistComService.PodanieExternySystem).RegistrationIdentifier;

                            string title = string.Format(" Podanie {0}", idPodania);

                            if (IsOpened(title)) return;

                            Lorbenia.Cep.Ekr.Interface.Ekr2HistComService.DetailPodanieExternySystem reg = await Tools.WithSplashScreen(Task.Run(() => Communication.RegistrationGetEkr2(idPodania)), this);

                            // The Ekr2 result is copied into the Ekr service's
                            // RegistrationObjectDetailSimple by SetPropertiesOfClass1ByClass2, so
                            // SetDetailPodania receives the same type as in the Ekr branch.
                            Lorbenia.Cep.Ekr.Interface.EkrHistComService.RegistrationObjectDetailSimple registration = new Lorbenia.Cep.Ekr.Interface.EkrHistComService.RegistrationObjectDetailSimple();
                            SetPropertiesOfClass1ByClass2(registration, reg);

                            frmPod.SetDetailPodania(idPodania, registration, title);
                        }
                        else if (direction == Direction.eCommerce)
                        {
                            string idPodania = (bsPodania.Current as Lorbenia.Cep.Ekr.Interface.ECommerceHistComService.PodanieExternySystem).RegistrationIdentifier;

                            string title = string.Format(" Podanie {0}", idPodania);

                            if (IsOpened(title)) return;
                            Lorbenia.Cep.Ekr.Interface.ECommerceHistComService.DetailPodanieExternySystem reg = await Tools.WithSplashScreen(Task.Run(() => Communication.RegistrationGetECommerce(idPodania)), this);

                            Lorbenia.Cep.Ekr.Interface.EkrHistComService.RegistrationObjectDetailSimple registration = new Lorbenia.Cep.Ekr.Interface.EkrHistComService.RegistrationObjectDetailSimple();
                            // The eCommerce detail is copied the same way into the Ekr detail type
                            // before SetDetailPodania.
                            SetPropertiesOfClass1ByClass2(registration, reg);

                            frmPod.SetDetailPodania(idPodania, registration, title);
                        }
                        break;
                    case TypPodaniaZasielky.PodanieSPrilohami:
                        if (direction == Direction.Ekr)
                        {
                            string idPodaniaPrilohy = (bsPodania.Current as Lorbenia.Cep.Ekr.Interface.EkrAttachmentsHistComService.RegistrationListDetail).RegistrationIdentifier;

                            string titlePrilohy = string.Format(" Podanie {0}", idPodaniaPrilohy);

                            if (IsOpened(titlePrilohy)) return;

                            Lorbenia.Cep.Ekr.Interface.EkrAttachmentsHistComService.RegistrationObjectDetailSimple registrationPrilohy = await Tools.WithSplashScreen(Task.Run(() => Communication.RegistrationWithAttachmentsGet(idPodaniaPrilohy)), this);

                            // Only the Ekr attachment branch uses SetDetailPodaniaSPrilohami with
                            // the attachments service type. The Ekr2 attachment branch below
                            // converts its result and uses the plain SetDetailPodania instead.
                            frmPod.SetDetailPodaniaSPrilohami(idPodaniaPrilohy, registrationPrilohy, titlePrilohy);
                        }
                        else if (direction == Direction.Ekr2)
                        {
                            string idPodaniaPrilohy = (bsPodania.Current as Lorbenia.Cep.Ekr.Interface.Ekr2AttachmentsHistComService.PodanieExternySystem).RegistrationIdentifier;

                            string title = string.Format(" Podanie {0}", idPodaniaPrilohy);

                            if (IsOpened(title)) return;

                            Lorbenia.Cep.Ekr.Interface.Ekr2AttachmentsHistComService.DetailPodanieExternySystem reg = await Tools.WithSplashScreen(Task.Run(() => Communication.RegistrationWithAttachmentsGetEkr2(idPodaniaPrilohy)), this);

                            Lorbenia.Cep.Ekr.Interface.EkrHistComService.RegistrationObjectDetailSimple registration = new Lorbenia.Cep.Ekr.Interface.EkrHistComService.RegistrationObjectDetailSimple();
                            SetPropertiesOfClass1ByClass2(registration, reg);

                            frmPod.SetDetailPodania(idPodaniaPrilohy, registration, title);
                        }
                        // A direction without a branch in this kind leaves the form unfilled, yet
                        // execution still reaches Show below.
                        break;
                    default:
                        // An unexpected kind shows an info message and returns, and the finally
                        // block disposes the unused form.
                        Tools.ShowInfo("Nešpecifikovaný typ podania.");
                        return;
                }

                // Unlike the shipment forms, which take ParentForm, the detail form's MDI parent
                // is MainDialog.
                frmPod.MdiParent = MainDialog;
                frmPod.Show();
            }
            catch (Exception ex)
            {
                // When Communication.ErrorMessage is non-empty, it is shown instead of the
                // exception text.
                if (!String.IsNullOrEmpty(Communication.ErrorMessage))
                {
                    Tools.ShowError(Communication.ErrorMessage, "openDetail");
                }
                else
                {
                    Tools.ShowError(ex.Message, "openDetail");
                }
            }
            finally
            {
                // A form that was never shown has Visible false and is disposed here; a shown form
                // stays open. If the constructor threw, frmPod is null, so frmPod?.Visible yields
                // null, null == false is false and nothing is disposed.
                if (frmPod?.Visible == false)
                    frmPod.Dispose();
            }
        }
    }
}
