/*
 * Searches received consignments through the Communication service for one of three interfaces
 * (EKR, EKR2, eCommerce), in one of two modes (plain consignments or consignments with
 * attachments), and opens a chosen consignment in a detail window. The constructor fixes the
 * interface and mode, and the layout and column bindings follow from them. OnLoad fills the type
 * and read-state lookups. A search starts from the ribbon, from the pager, or from Zobraz; each
 * time, validate checks the criteria, the matching remote list call runs behind a splash screen,
 * and its page of results goes into bsZasielky and the pager. The grid selection then drives
 * openDetail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using Cep.Ekr.App.Properties;
using System.Linq;

namespace Cep.Ekr.App
{
    /// <summary>
    /// Formulár na vyhľadávanie zásielok pre typ podania (zásielka, zásielka s prílohami)
    /// </summary>
    public partial class frmZasielky : frmBase
    {
        /// <summary>
        /// Mode chosen by the caller; together with the inherited direction it picks the lookup
        /// filter, the remote list call and the detail loader.
        /// </summary>
        private TypPodaniaZasielky TypPodaniaZasielky;

        /// <summary>
        /// Direction is stored before InitializeComponent and before any handler can run, because
        /// the later switch and every search branch read it. Any value outside the three handled
        /// cases throws ArgumentException, so an instance always has a supported interface.
        /// </summary>
        public frmZasielky(TypPodaniaZasielky typ, Direction direction = Direction.Ekr)
        {
            this.direction = direction;
            InitializeComponent();

            TypPodaniaZasielky = typ;

            switch (direction)
            {
                // For EKR2 the delivery-structure criterion is shown and the record-number
                // criterion is hidden. The two description and identifier columns swap their
                // FieldName, so the column captioned "Evidenčné číslo ZOT" shows
                // ConsignmentDescription and the one captioned "Identifikátor biznis prípadu"
                // shows BusinessIdentifier.
                case Direction.Ekr2:
                    layoutControlGroup3.Text += " EKR2";
                    lciStrukturaDorucovania.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    lciEvidencneCislo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    colConsignmentDescription.FieldName = "BusinessIdentifier";
                    colBusinessIdentifier.FieldName = "ConsignmentDescription";
                    break;
                // eCommerce uses the same layout and field swap as EKR2, and it also hides the
                // column that now shows ConsignmentDescription.
                case Direction.eCommerce:
                    layoutControlGroup3.Text += " eCommerce";
                    lciStrukturaDorucovania.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    lciEvidencneCislo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    colConsignmentDescription.FieldName = "BusinessIdentifier";
                    colBusinessIdentifier.FieldName = "ConsignmentDescription";
                    colBusinessIdentifier.Visible = false;
                    break;
                // EKR sets the same field mapping that the designer gives, so each column shows
                // the field its caption names.
                case Direction.Ekr:
                    layoutControlGroup3.Text += " EKR";
                    lciStrukturaDorucovania.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    lciEvidencneCislo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    colConsignmentDescription.FieldName = "ConsignmentDescription";
                    colBusinessIdentifier.FieldName = "BusinessIdentifier";
                    break;
                default:
                    throw new ArgumentException($"Neznámy interface - podporované sú EKR, EKRe a eCommerce.");
            }
        }

        /// <summary>
        /// Metóda na zobrazenie formulára pre určený identifikátor podania. Je volaná z formulára frmZasielkyMenu.
        /// </summary>
        /// <param name="idPodania">Identifikátor podania</param>
        public void Zobraz(string idPodania, string ekrIdentifikator)
        {
            // Zobraz fills the criteria and searches at once. OnLoad also writes this.Text and the
            // from-date, so the title and empty from-date set here last only if Zobraz runs after
            // the form has loaded.
            try
            {
                //Uprav titulok formulára
                if (TypPodaniaZasielky == TypPodaniaZasielky.Zasielky)
                {
                    // The submission identifier is appended to the window title, for example "
                    // Prijaté zásielky pre " followed by that identifier.
                    this.Text = " Prijaté zásielky pre " + idPodania;
                }
                else if (TypPodaniaZasielky == TypPodaniaZasielky.ZasielkySPrilohami)
                {
                    this.Text = " Prijaté zásielky (prílohy) pre " + idPodania;
                }

                // The submission and EKR identifiers become the search criteria. The from-date is
                // cleared so the search is not limited to the default window that OnLoad sets.
                teIdentifikatorPodania.Text = idPodania;
                mruIdentifikator.Text = ekrIdentifikator;
                deDatumPodaniaOd.EditValue = null;

                // Vyhľadaj
                vyhladat();
            }
            catch (Exception ex)
            {
                // vyhladat is async void and catches its own errors. It returns to this method at
                // its first await, so this catch only sees failures that occur before then.
                Tools.ShowError(ex.Message, "Zobraz");
            }


        }

        /// <summary>
        /// base.OnLoad runs first. The title, the lookup data and the date defaults are set here,
        /// not in the constructor. The direction switches have no default case because the
        /// constructor already rejected any other value.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // zmena nazvu
                if (TypPodaniaZasielky == TypPodaniaZasielky.Zasielky)
                {
                    string title = " Prijaté zásielky";
                    switch (direction)
                    {
                        case Direction.Ekr:
                            this.Text = title;
                            break;
                        case Direction.Ekr2:
                            this.Text = $"{title} EKR2";
                            break;
                        case Direction.eCommerce:
                            this.Text = $"{title} eCommerce";
                            break;
                    }
                }
                else if (TypPodaniaZasielky == TypPodaniaZasielky.ZasielkySPrilohami)
                {
                    string title = " Prijaté zásielky (prílohy)";
                    switch (direction)
                    {
                        case Direction.Ekr:
                            this.Text = title;
                            break;
                        case Direction.Ekr2:
                            this.Text = $"{title} EKR2";
                            break;
                        case Direction.eCommerce:
                            this.Text = $"{title} eCommerce";
                            break;
                    }
                }

                // The lookup data sources must exist before SetLookUpEditButton configures those
                // editors.
                nacitajTypyZasielky();
                nacitajPrecitane();

                //Nastav vzhľad tlačidiel v looke
                Tools.SetLookUpEditButton(luePrecitana, "Description", "Description");
                Tools.SetLookUpEditButton(lueTypZasielky, "Nazov", "Nazov");
                //Nastav vzhľad tlačidiel v DateEdit na Date
                Tools.SetDefaultDateEditProperties(deDatumPodaniaOd, "dd.MM.yyyy HH:mm");
                Tools.SetDefaultDateEditProperties(deDatumPodaniaDo, "dd.MM.yyyy HH:mm");
                // The from-date defaults to midnight at the start of the previous day, so a first
                // search covers yesterday and today unless the user changes it.
                deDatumPodaniaOd.DateTime = DateTime.Today.AddDays(-1);
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "OnLoad");
            }
        }

        /// <summary>
        /// Builds the consignment-type lookup from the code tables in Dials. It filters by mode and
        /// picks the table by interface, and EKR2 and eCommerce share the same table.
        /// </summary>
        private void nacitajTypyZasielky()
        {
            try
            {
                // NacitajCiselniky is called before Dials is read, because the Select calls below
                // need its tables.
                NacitajCiselniky(false);

                // DataTable.Select returns rows, not a table. Merging them into a new DataSet
                // yields a detached table that can be bound to the lookup.
                DataSet dsTypyZasielky = new DataSet();

                if (TypPodaniaZasielky == TypPodaniaZasielky.Zasielky)
                {
                    switch (direction)
                    {
                        case Direction.Ekr:
                            // In plain mode, types whose ExternyKod starts with any of the three
                            // listed prefixes are excluded ('%' is a prefix wildcard in DataTable
                            // expressions), and only rows with SmerPohybu 2 or 3 are kept.
                            dsTypyZasielky.Merge(Dials.Tables["TypPodania"].Select("(ExternyKod not like 'Z_MF_OC_0906P%' and ExternyKod not like 'Z_MF_OC_0906_AES%' and ExternyKod not like 'Z_MF_OC_0999_%') and (SmerPohybu=2 or SmerPohybu=3)"));
                            break;
                        case Direction.Ekr2:
                        case Direction.eCommerce:
                            dsTypyZasielky.Merge(Dials.Tables["TypPodaniaEkr2"].Select("(ExternyKod not like 'Z_MF_OC_0906P%' and ExternyKod not like 'Z_MF_OC_0906_AES%' and ExternyKod not like 'Z_MF_OC_0999_%') and (SmerPohybu=2 or SmerPohybu=3)"));
                            break;
                    }
                }
                else if (TypPodaniaZasielky == TypPodaniaZasielky.ZasielkySPrilohami)
                {
                    switch (direction)
                    {
                        case Direction.Ekr:
                            // In attachments mode the filter is the complement of plain mode for
                            // the same three prefixes, plus two more included prefixes, with the
                            // same SmerPohybu restriction.
                            dsTypyZasielky.Merge(Dials.Tables["TypPodania"].Select("(ExternyKod like 'Z_MF_OC_0906P%'or ExternyKod like 'Z_MF_OC_0906_AES%' or ExternyKod like 'Z_MF_OC_0999_%' or ExternyKod like 'CEP_POPP_v%' or ExternyKod like 'CEP_IOOP_v%') and (SmerPohybu=2 or SmerPohybu=3)"));
                            break;
                        case Direction.Ekr2:
                        case Direction.eCommerce:
                            dsTypyZasielky.Merge(Dials.Tables["TypPodaniaEkr2"].Select("(ExternyKod like 'Z_MF_OC_0906P%'or ExternyKod like 'Z_MF_OC_0906_AES%' or ExternyKod like 'Z_MF_OC_0999_%' or ExternyKod like 'CEP_POPP_v%' or ExternyKod like 'CEP_IOOP_v%') and (SmerPohybu=2 or SmerPohybu=3)"));
                            break;
                    }
                }

                // When no row matches, Merge creates no table. This check then leaves the lookup
                // without a data source instead of failing on Tables[0].
                if (dsTypyZasielky.Tables.Count > 0)
                {
                    DataTable dtTypyZasielky = dsTypyZasielky.Tables[0];
                    dtTypyZasielky.Columns.Add("DisplayText");

                    // The lookup binds to the table's DefaultView, so this sort orders the
                    // dropdown by ExternyKod.
                    dtTypyZasielky.DefaultView.Sort = "ExternyKod ASC";

                    lueTypZasielky.Properties.DisplayMember = "Nazov";
                    // EditValue becomes the ExternyKod of the chosen type, and vyhladat passes it
                    // as the type filter. With nothing chosen the filter is null and the editor
                    // shows "--Všetky--".
                    lueTypZasielky.Properties.ValueMember = "ExternyKod";
                    lueTypZasielky.Properties.DataSource = dtTypyZasielky;
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "nacitajTypyZasielky");
            }
        }

        private void nacitajPrecitane()
        {
            try
            {

                // The codes are the strings "True" and "False", so vyhladat sends
                // luePrecitana.EditValue.ToString() as one of those two strings. When nothing is
                // selected it sends null, which the "--Všetky--" null text stands for.
                bsPrecitana.DataSource = new List<Precitane> { new Precitane { Code = "True", Description = "Len prečítané" }, new Precitane { Code = "False", Description = "Len neprečítané" } };
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "nacitajPrecitane");
            }
        }

        /// <summary>
        /// Shared ButtonClick handler for both lookups. The sender is cast back to the editor that
        /// raised the event.
        /// </summary>
        private void lue_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                //Ak zmazal hodnotu v zozname
                if (e.Button.Kind == ButtonPredefines.Delete)
                {
                    // A button of kind Delete resets the editor to null, so the next search sends
                    // null for that filter.
                    LookUpEdit lue = sender as LookUpEdit;

                    lue.EditValue = null;
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "lue_ButtonClick");
            }
        }

        private void bbiVyhladat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vyhladat();
        }

        private void bbiOtvorit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            openDetail();
        }

        private void bbiZatvorit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        private void frmZasielky_Leave(object sender, EventArgs e)
        {
            // The identifier history is always stored under Direction.Ekr, so all three interfaces
            // share one identifier list. The delivery-structure history is kept per direction and
            // only where that field is shown.
            Tools.SaveMRUList(mruIdentifikator, Direction.Ekr);
            if (direction == Direction.Ekr2 || direction == Direction.eCommerce) Tools.SaveMRUList(mruStrukturaDorucovania, direction);
        }

        private void frmZasielky_Activated(object sender, EventArgs e)
        {
            // Activated reloads the MRU lists, so entries saved by another window appear when this
            // one regains focus. The same keys are used as on save.
            Tools.LoadMRUList(mruIdentifikator, Direction.Ekr);
            if (direction == Direction.Ekr2 || direction == Direction.eCommerce) Tools.LoadMRUList(mruStrukturaDorucovania, direction);
        }

        private void bsZasielky_ListChanged(object sender, ListChangedEventArgs e)
        {
            try
            {
                // Setting bsZasielky.DataSource in vyhladat raises ListChanged. Open and the
                // hidden Zásielky button are therefore enabled only while at least one row is
                // bound, and an empty result disables them again.
                bbiOtvorit.Enabled = bbiZasielky.Enabled = (bsZasielky.Count > 0);
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "bsZasielky_ListChanged");
            }
        }

        /// <summary>
        /// Volá web service a vyhľadá zásielky pre zadané kritéria
        /// </summary>
        private async void vyhladat()
        {
            // The search path is: validate the criteria, call the list service for this mode and
            // interface on a worker task behind a splash screen, then bind the page to bsZasielky
            // and update the pager. A null result becomes an exception whose message includes
            // Communication.ErrorMessage, and the catch shows it.
            try
            {
                // If validation fails, nothing is sent and the grid keeps its previous page.
                if (!validate())
                    return;

                #region Načítaj zásielky
                //Ak je typ podania ZASIELKA         
                if (TypPodaniaZasielky == TypPodaniaZasielky.Zasielky)
                {
                    switch (direction)
                    {
                        #region EKR
                        // An empty date editor reports DateTime.MinValue, and in that case null is
                        // sent instead of a date. A filled date goes through GetUtcDateTimeValue
                        // and is sent as a string. The page size and page number come from the
                        // pager.
                        case Direction.Ekr:
                            //Načítaj zásielky
                            var consignmentList = await Tools.WithSplashScreen(Task.Run(() => Communication.ConsignmentList(
                                    mruIdentifikator.Text,
                                    0,
                                    2,
                                    teEvidencneCislo.Text,
                                    teIdentifikatorBiznisPripadu.Text,
                                    luePrecitana.EditValue?.ToString(),
                                    lueTypZasielky.EditValue?.ToString(),
                                    deDatumPodaniaOd.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaOd.DateTime).ToString() : null,
                                    deDatumPodaniaDo.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaDo.DateTime).ToString() : null,
                                    teIdentifikatorPodania.Text,
                                    ucPager1.RecordsPerPage,
                                    ucPager1.CurrentPage)), this);

                            if (consignmentList is null)
                            {
                                throw new Exception($"Nastala chyba pri načítaní zásielok.\n{Communication.ErrorMessage}");
                            }

                            // TotalCount defaults to 0 when the list is missing, so the pager
                            // shows no pages. This branch does not read the page number back from
                            // the response.
                            bsZasielky.DataSource = consignmentList?.ConsignmentList?.Detail;
                            ucPager1.TotalRecords = consignmentList.ConsignmentList?.TotalCount ?? 0;

                            break;
                        #endregion

                        #region EKR2
                        // The EKR2 call takes the business-case identifier before the record
                        // number, the reverse of the EKR call, and it also takes the
                        // delivery-structure URI.
                        case Direction.Ekr2:
                            //Načítaj zásielky
                            var consignmentListEkr2 = await Tools.WithSplashScreen(Task.Run(() => Communication.ConsignmentListEkr2(
                                mruIdentifikator.Text,
                                0,
                                2,
                                teIdentifikatorBiznisPripadu.Text,
                                teEvidencneCislo.Text,
                                luePrecitana.EditValue?.ToString(),
                                lueTypZasielky.EditValue?.ToString(),
                                deDatumPodaniaOd.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaOd.DateTime).ToString() : null,
                                deDatumPodaniaDo.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaDo.DateTime).ToString() : null,
                                teIdentifikatorPodania.Text,
                                mruStrukturaDorucovania.Text,
                                ucPager1.RecordsPerPage,
                                ucPager1.CurrentPage)), this);

                            if (consignmentListEkr2 is null)
                            {
                                throw new Exception($"Nastala chyba pri načítaní zásielok.\n{Communication.ErrorMessage}");
                            }

                            // Each item's CreatedDateTime is converted to local time before
                            // binding, so the grid's "dd.MM.yyyy HH:mm" format shows local times.
                            consignmentListEkr2?.ConsignmentList?.Detail?.ToList().ForEach(
                                (item) => item.CreatedDateTime = item.CreatedDateTime.ToLocalTime());

                            bsZasielky.DataSource = consignmentListEkr2?.ConsignmentList?.Detail;
                            ucPager1.TotalRecords = consignmentListEkr2.ConsignmentList?.TotalCount ?? 0;
                            // The pager takes the page number the service returns, or 1 when it is
                            // absent, so the shown page matches the data.
                            ucPager1.CurrentPage = consignmentListEkr2.ConsignmentList?.CurrentPage ?? 1;
                            break;
                        #endregion

                        // eCommerce follows the EKR2 sequence through its own service call, with
                        // the same argument order and local-time conversion.
                        case Direction.eCommerce:
                            //Načítaj zásielky
                            var consignmentListECommerce = await Tools.WithSplashScreen(Task.Run(() => Communication.ConsignmentListECommerce(
                                mruIdentifikator.Text,
                                0,
                                2,
                                teIdentifikatorBiznisPripadu.Text,
                                teEvidencneCislo.Text,
                                luePrecitana.EditValue?.ToString(),
                                lueTypZasielky.EditValue?.ToString(),
                                deDatumPodaniaOd.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaOd.DateTime).ToString() : null,
                                deDatumPodaniaDo.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaDo.DateTime).ToString() : null,
                                teIdentifikatorPodania.Text,
                                mruStrukturaDorucovania.Text,
                                ucPager1.RecordsPerPage,
                                ucPager1.CurrentPage)), this);

                            if (consignmentListECommerce is null)
                            {
                                throw new Exception($"Nastala chyba pri načítaní zásielok.\n{Communication.ErrorMessage}");
                            }

                            consignmentListECommerce?.ConsignmentList?.Detail?.ToList().ForEach(
                                (item) => item.CreatedDateTime = item.CreatedDateTime.ToLocalTime());

                            bsZasielky.DataSource = consignmentListECommerce?.ConsignmentList?.Detail;
                            ucPager1.TotalRecords = consignmentListECommerce.ConsignmentList?.TotalCount ?? 0;
                            ucPager1.CurrentPage = consignmentListECommerce.ConsignmentList?.CurrentPage ?? 1;
                            break;
                    }
                }

                //Ak je typ podania ZASIELKA S PRÍLOHAMI
                else if (TypPodaniaZasielky == TypPodaniaZasielky.ZasielkySPrilohami)
                {
                    switch (direction)
                    {
                        // In attachments mode for EKR, the attachment list call gets the same
                        // arguments as the plain EKR call.
                        case Direction.Ekr:
                            //Načítaj zásielky
                            var consignmentList = await Tools.WithSplashScreen(Task.Run(() => Communication.ConsignmentWithAttachmentsList(
                                    mruIdentifikator.Text,
                                    0,
                                    2,
                                    teEvidencneCislo.Text,
                                    teIdentifikatorBiznisPripadu.Text,
                                    luePrecitana.EditValue?.ToString(),
                                    lueTypZasielky.EditValue?.ToString(),
                                    deDatumPodaniaOd.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaOd.DateTime).ToString() : null,
                                    deDatumPodaniaDo.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaDo.DateTime).ToString() : null,
                                    teIdentifikatorPodania.Text,
                                    ucPager1.RecordsPerPage,
                                    ucPager1.CurrentPage)), this);

                            if (consignmentList is null)
                            {
                                throw new Exception($"Nastala chyba pri načítaní zásielok.\n{Communication.ErrorMessage}");
                            }

                            bsZasielky.DataSource = consignmentList?.ConsignmentList?.Detail;
                            ucPager1.TotalRecords = consignmentList.ConsignmentList?.TotalCount ?? 0;

                            break;
                        // In attachments mode for EKR2, the steps match the plain EKR2 branch but
                        // use the attachment list call.
                        case Direction.Ekr2:
                            //Načítaj zásielky
                            var consignmentListEkr2 = await Tools.WithSplashScreen(Task.Run(() => Communication.ConsignmentWithAttachmentsListEkr2(
                                mruIdentifikator.Text,
                                0,
                                2,
                                teIdentifikatorBiznisPripadu.Text,
                                teEvidencneCislo.Text,
                                luePrecitana.EditValue?.ToString(),
                                lueTypZasielky.EditValue?.ToString(),
                                deDatumPodaniaOd.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaOd.DateTime).ToString() : null,
                                deDatumPodaniaDo.DateTime != DateTime.MinValue ? Tools.GetUtcDateTimeValue(deDatumPodaniaDo.DateTime).ToString() : null,
                                teIdentifikatorPodania.Text,
                                mruStrukturaDorucovania.Text,
                                ucPager1.RecordsPerPage,
                                ucPager1.CurrentPage)), this);

                            if (consignmentListEkr2 is null)
                            {
                                throw new Exception($"Nastala chyba pri načítaní zásielok.\n{Communication.ErrorMessage}");
                            }

                            consignmentListEkr2?.ConsignmentList?.Detail?.ToList().ForEach(
                                (item) => item.CreatedDateTime = item.CreatedDateTime.ToLocalTime());

                            bsZasielky.DataSource = consignmentListEkr2?.ConsignmentList?.Detail;
                            ucPager1.TotalRecords = consignmentListEkr2.ConsignmentList?.TotalCount ?? 0;
                            ucPager1.CurrentPage = consignmentListEkr2.ConsignmentList?.CurrentPage ?? 1;
                            break;
                    }
                }
                #endregion
                
            }
            catch(Exception ex)
            {
                // Errors from validation, the remote call or binding all end here, and the grid
                // and pager keep their earlier state.
                Tools.ShowError(ex.Message, "vyhladat");
            }
        }

        /// <summary>
        /// Validuje kontrolné kritériá pre vyhľadávanie
        /// </summary>
        /// <returns></returns>
        private bool validate()
        {
            //Odstráň validačné pravidlá
            dxValidationProvider.RemoveControlError(mruStrukturaDorucovania);
            // Error icons from the previous search are cleared on the current provider before it
            // is replaced, because a new provider does not know about those marks.
            dxValidationProvider.RemoveControlError(mruIdentifikator);
            dxValidationProvider.RemoveControlError(teIdentifikatorPodania);

            //Vytvor nový objekt ValidationProvider
            dxValidationProvider = new DXValidationProvider();

            //Podmienkové validačné pravidlo - aspoň jedna z hodnôt je zadaná
            ConditionValidationRule SelectedRuleForMRU = new ConditionValidationRule();
            // Used only when both the EKR identifier and the delivery structure are empty. The
            // same rule is then set on both editors, so validation fails and both are marked.
            // Filling either field lets the search run.
            SelectedRuleForMRU.ConditionOperator = ConditionOperator.IsNotBlank;

            //Podmienkové validačné pravidlo - identifikátor podania musí byť validný
            ConditionValidationRule crGuidRule = new ConditionValidationRule();
            // This rule is attached only below, when the submission identifier is filled but
            // Guid.TryParse rejects it, so that text shows as the error.
            crGuidRule.ConditionOperator = ConditionOperator.Equals;
            crGuidRule.ErrorText = "Vyplnená hodnota musí obsahovať GUID hodnotu pre Externý identifikátor podania";

            //Nastav validačné pravidlo pre MRU
            if (string.IsNullOrEmpty(mruIdentifikator.Text) && string.IsNullOrEmpty(mruStrukturaDorucovania.Text))
            {
                // Only the message depends on direction: EKR asks for its single required field,
                // while EKR2 and eCommerce accept either the identifier or the structure URI.
                if (direction == Direction.Ekr) SelectedRuleForMRU.ErrorText = "Povinná položka";
                if (direction == Direction.Ekr2 || direction == Direction.eCommerce) SelectedRuleForMRU.ErrorText = "Aspoň jedna z hodnôt 'URI štruktúra subjektu pre doručovanie' alebo 'Identifikátor EKR' musí byť zadaná";

                dxValidationProvider.SetValidationRule(mruStrukturaDorucovania, SelectedRuleForMRU);
                dxValidationProvider.SetValidationRule(mruIdentifikator, SelectedRuleForMRU);
            }

            //Nastav validačné pravidlo pre identifikátor podania
            if (direction != Direction.Ekr
                && !string.IsNullOrEmpty(teIdentifikatorPodania.Text)
                && !Guid.TryParse(teIdentifikatorPodania.Text, out _))
                dxValidationProvider.SetValidationRule(teIdentifikatorPodania, crGuidRule);

            // Validate checks only the rules set on this new provider. With no rules set, for
            // example an identifier filled in and an empty or valid GUID, it returns true.
            return dxValidationProvider.Validate();
        }

        /// <summary>
        /// Moving to another page or changing the page size runs the whole search again with the
        /// current criteria and the pager's new values.
        /// </summary>
        private void ucPager1_PageChanged(long newPage, long pageSize)
        {
            vyhladat();
        }

        private void ucPager1_PageSizeChanged(long pageSize)
        {
            vyhladat();
        }

        private void gcMain_DoubleClick(object sender, EventArgs e)
        {
            openDetail();
        }

        /// <summary>
        /// Neprečítané zásielky sú zobrazené tučným písmom, kým ich detail nebol otvorený.
        /// </summary>
        private void gvMain_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // The pattern match applies bold only when IsRead is a bool equal to false. A null or
            // missing value keeps the normal style.
            if (gvMain.GetRowCellValue(e.RowHandle, colIsRead) is bool isRead && !isRead)
                e.Appearance.Font = new System.Drawing.Font(gcMain.Font, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// Otvorí detail pre zásielku(-y)
        /// </summary>
        private async void openDetail()
        {
            // frmNew is declared outside the try so the finally can dispose it whenever it was
            // created but never shown.
            frmDetailPodaniaZasielky frmNew = null;
            try
            {
                frmNew = new frmDetailPodaniaZasielky(direction);

                switch (TypPodaniaZasielky)
                {
                    //Ak je typ podania zásielka
                    case TypPodaniaZasielky.Zasielky:

                        switch (direction)
                        {
                            case Direction.Ekr:
                                // If the current row is not of the type this interface returns,
                                // for example when nothing is selected or the list is empty, the
                                // method returns without loading anything.
                                if (bsZasielky.Current is Lorbenia.Cep.Ekr.Interface.EkrHistComService.ConsignmentListDetail consignment)
                                {
                                    //Zisti identifikátor zásielky
                                    string idZasielky = consignment.ConsignmentIdentifier;

                                    string title = $" Zásielka {idZasielky}";
                                    // The title is the window key. If a window with the same title
                                    // is already open, no second copy is loaded.
                                    if (IsOpened(title)) return;

                                    //Načítaj detail zásielky
                                    var cons = await Tools.WithSplashScreen(Task.Run(() => Communication.ConsignmentGet(
                                        idZasielky)), this);

                                    // The service result goes to SetDetailZasielky unchanged. The
                                    // title passed in matches the one checked by IsOpened, so that
                                    // check finds the window later.
                                    frmNew.SetDetailZasielky(idZasielky, cons, $" Zásielka {idZasielky}");
                                }
                                else return;
                                break;
                            case Direction.Ekr2:
                                // EKR2 rows come from a different service type. The fetched detail
                                // is copied into an EKR ConsignmentObjectSimpleDetail by
                                // SetPropertiesOfClass1ByClass2, so the detail form gets the same
                                // type as on the EKR path.
                                if (bsZasielky.Current is Lorbenia.Cep.Ekr.Interface.Ekr2HistComService.ZasielkaExternySystem ekr2Consignment && ekr2Consignment != null)
                                {
                                    //Zisti identifikátor zásielky
                                    string idZasielky = ekr2Consignment.ConsignmentIdentifier;

                                    string title = $" Zásielka {idZasielky}";
                                    if (IsOpened(title)) return;

                                    //Načítaj detail zásielky
                                    var ekr2Cons = await Tools.WithSplashScreen(Task.Run(() => Communication.ConsignmentGetEkr2(
                                        idZasielky)), this);
                                    var cons = new Lorbenia.Cep.Ekr.Interface.EkrHistComService.ConsignmentObjectSimpleDetail();

                                    SetPropertiesOfClass1ByClass2(cons, ekr2Cons);

                                    frmNew.SetDetailZasielky(idZasielky, cons, $" Zásielka {idZasielky}");
                                }
                                else return;
                                break;
                            case Direction.eCommerce:
                                // eCommerce takes the same copying route as EKR2, with its own
                                // service type and fetch call.
                                if (bsZasielky.Current is Lorbenia.Cep.Ekr.Interface.ECommerceHistComService.ZasielkaExternySystem eCommerceConsignment && eCommerceConsignment != null)
                                {
                                    //Zisti identifikátor zásielky
                                    string idZasielky = eCommerceConsignment.ConsignmentIdentifier;

                                    string title = $" Zásielka {idZasielky}";
                                    if (IsOpened(title)) return;

                                    //Načítaj detail zásielky
                                    var eCommerceCons = await Tools.WithSplashScreen(Task.Run(() => Communication.ConsignmentGetECommerce(
                                        idZasielky)), this);
                                    var cons = new Lorbenia.Cep.Ekr.Interface.EkrHistComService.ConsignmentObjectSimpleDetail();

                                    SetPropertiesOfClass1ByClass2(cons, eCommerceCons);

                                    frmNew.SetDetailZasielky(idZasielky, cons, $" Zásielka {idZasielky}");
                                }
                                else return;
                                break;
                        }
                        break;
                    //Ak je typ podania zásielka s prílohami
                    case TypPodaniaZasielky.ZasielkySPrilohami:

                        switch (direction)
                        {
                            case Direction.Ekr:
                                // EKR with attachments uses SetDetailZasielkySPrilohami and passes
                                // the attachment service result as it is.
                                if (bsZasielky.Current is Lorbenia.Cep.Ekr.Interface.EkrAttachmentsHistComService.ConsignmentListDetail consignmentPrilohy)
                                {
                                    string idZasielkyPrilohy = consignmentPrilohy.ConsignmentIdentifier;

                                    string titlePrilohy = $" Zásielka {idZasielkyPrilohy}";
                                    if (IsOpened(titlePrilohy)) return;

                                    var consPrilohy = await Tools.WithSplashScreen(Task.Run(() => Communication.ConsignmentWithAttachmentsGet(
                                    idZasielkyPrilohy)), this);

                                    frmNew.SetDetailZasielkySPrilohami(idZasielkyPrilohy, consPrilohy, $" Zásielka {idZasielkyPrilohy}");
                                }
                                else return;
                                break;
                            case Direction.Ekr2:
                                // EKR2 with attachments copies the fetched object into the plain
                                // EKR detail type and calls SetDetailZasielky, the same as the
                                // plain EKR2 branch.
                                if (bsZasielky.Current is Lorbenia.Cep.Ekr.Interface.Ekr2AttachmentsHistComService.ZasielkaExternySystem ekr2Consignment && ekr2Consignment != null)
                                {
                                    //Zisti identifikátor zásielky
                                    string idZasielky = ekr2Consignment.ConsignmentIdentifier;

                                    string title = $" Zásielka {idZasielky}";
                                    if (IsOpened(title)) return;

                                    //Načítaj detail zásielky
                                    var ekr2Cons = await Tools.WithSplashScreen(Task.Run(() => Communication.ConsignmentWithAttachmentsGetEkr2(
                                        idZasielky)), this);
                                    var cons = new Lorbenia.Cep.Ekr.Interface.EkrHistComService.ConsignmentObjectSimpleDetail();

                                    SetPropertiesOfClass1ByClass2(cons, ekr2Cons);

                                    frmNew.SetDetailZasielky(idZasielky, cons, $" Zásielka {idZasielky}");
                                }
                                else return;
                                break;
                        }
                        break;
                    default:
                        // Any other mode shows an info message and returns, so the new form is
                        // never shown and the finally disposes it.
                        Tools.ShowInfo($"Nešpecifikovaný typ zásielky.");
                        return;
                }

                // The detail window is shown only after one of the branches has filled it. Every
                // path that returns early leaves frmNew unshown, and the finally disposes it.
                frmNew.MdiParent = MainDialog;
                frmNew.Show();
            }
            catch (Exception e)
            {
                // The service's stored error text is preferred when there is one. The exception
                // message is shown only when ErrorMessage is empty.
                if (!string.IsNullOrEmpty(Communication.ErrorMessage))
                {
                    Tools.ShowError(Communication.ErrorMessage, "openDetail");
                }
                else
                {
                    Tools.ShowError(e.Message, "openDetail");
                }
            }
            finally
            {
                // The null-conditional comparison is false when frmNew is null, so a failed
                // constructor skips Dispose. A form that was shown is left open.
                if (frmNew?.Visible == false)
                    frmNew.Dispose();
            }
        }
    }
}
