/*
 * Gathers submission parameters and an ordered list of PDF attachments, then hands them to
 * Communication for sending. The constructor and OnLoad adapt the visible rows, the
 * submission-type list and the window title to the Direction passed in. Attachments are
 * AttachmentEx objects in bsPrilohy, which grid events, file dialogs and the up, down and delete
 * buttons edit. After each change, calculateSize recomputes the count and total size shown in the
 * status bar. Sending first runs validate, which combines field rules with validatePrilohy and its
 * size limit, then awaits a RunSTA call whose argument list includes the Base64 files from
 * getAttachments; MRU lists are loaded on Activated and saved on Leave.
 */
using Lorbenia.Cep.Ekr.Interface.OutputClass;
using OutputClass = Lorbenia.Cep.Ekr.Interface.OutputClass;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cep.Ekr.App.Properties;


namespace Cep.Ekr.App
{
    public partial class frmOdoslatPodanieSPrilohami : frmBase
    {
        /// <summary>
        /// Limit in MB for the summed attachment size. calculateSize compares it only when the
        /// scaled total is in MB, and validatePrilohy quotes it in the error tooltip.
        /// </summary>
        private const int maxSize = 14;

        public frmOdoslatPodanieSPrilohami(Direction direction = Direction.Ekr)
        {
            try
            {
                // Stored before InitializeComponent so that every later handler can branch on it.
                this.direction = direction;
                InitializeComponent();

                // Ekr shows only the EKR identifier row. Ekr2 and eCommerce hide it and show the
                // trader mark, sender, recipient and recipient reference rows instead.
                switch (direction)
                {
                    case Direction.Ekr:
                        lcZnackaObchodnika.Visibility = LayoutVisibility.Never;
                        lcSenderID.Visibility = LayoutVisibility.Never;
                        lcRecipientID.Visibility = LayoutVisibility.Never;
                        lcRecipientBusinessReference.Visibility = LayoutVisibility.Never;
                        lciIdentifikatorEkr.Visibility = LayoutVisibility.Always;
                        break;
                    case Direction.Ekr2:
                    case Direction.eCommerce:
                        lcZnackaObchodnika.Visibility = LayoutVisibility.Always;
                        lcSenderID.Visibility = LayoutVisibility.Always;
                        lcRecipientID.Visibility = LayoutVisibility.Always;
                        lcRecipientBusinessReference.Visibility = LayoutVisibility.Always;
                        lciIdentifikatorEkr.Visibility = LayoutVisibility.Never;
                        break;
                    default:
                        // Caught just below, so an unknown direction still yields a form that
                        // keeps the designer's row visibility.
                        throw new ArgumentException("Neznámy interface - podporované sú EKR, EKRe a eCommerce.");
                }
            }
            catch (Exception ex)
            {
                // Errors are reported here rather than thrown, so a caller constructing the form
                // does not see the exception.
                Tools.ShowError(ex.Message, ".ctor");
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // Must run before the lookup button and ItemIndex are set, because it assigns the
                // lookup's DataSource.
                nacitajTypyPodania();

                Tools.SetLookUpEditButton(lueExternyKodTypuPodania, "Nazov", "Nazov");
                // Selects the first row of the sorted view. For Ekr2 and eCommerce, the resulting
                // EditValueChanged lets lueExternyKodTypuPodania_EditValueChanged prefill the
                // recipient ID.
                lueExternyKodTypuPodania.ItemIndex = 0;

                //Typ prílohy 
                bsTypPrilohy.DataSource = Tools.GetTypeCodes().ToList();
                Tools.SetLookUpEditButton(rilueTypPrilohy, "Description", "DisplayText");

                // Called after both lookups are filled, so base loading already sees the bound
                // data.
                base.OnLoad(e);

                // An unknown direction matches no case and leaves the designer caption in place.
                string text = "Odoslať podanie s prílohami";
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
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "OnLoad");
            }
        }

        /// <summary>
        /// Loads the code lists through NacitajCiselniky, then copies the rows of the direction's
        /// submission-type table that pass a fixed filter into a new DataSet and binds them to the
        /// lookup. The filter keeps an ExternyKod starting with either of two prefixes and a
        /// SmerPohybu of 1 or 3.
        /// </summary>
        private void nacitajTypyPodania()
        {
            try
            {
                NacitajCiselniky(false);

                //filter na vstupné podania
                DataSet ds = new DataSet();
                // Ekr reads TypPodania, while Ekr2 and eCommerce both read TypPodaniaEkr2 with the
                // same filter.
                switch (direction)
                {
                    case Direction.Ekr:
                        ds.Merge(Dials.Tables["TypPodania"].Select("(ExternyKod like 'P_MF_OC_0412%' or ExternyKod like 'P_MF_OC_0512%') and (SmerPohybu=1 or SmerPohybu=3)"));
                        break;
                    case Direction.Ekr2:
                        ds.Merge(Dials.Tables["TypPodaniaEkr2"].Select("(ExternyKod like 'P_MF_OC_0412%' or ExternyKod like 'P_MF_OC_0512%') and (SmerPohybu=1 or SmerPohybu=3)"));
                        break;
                    case Direction.eCommerce:
                        ds.Merge(Dials.Tables["TypPodaniaEkr2"].Select("(ExternyKod like 'P_MF_OC_0412%' or ExternyKod like 'P_MF_OC_0512%') and (SmerPohybu=1 or SmerPohybu=3)"));
                        break;
                }
                // Merging an empty row array creates no table, so when the filter matches nothing
                // the lookup keeps its previous data source.
                if (ds.Tables.Count > 0)
                {
                    DataTable dtr = ds.Tables[0];
                    // The sort is set on DefaultView, the view through which a bound DataTable is
                    // listed, so rows appear by ExternyKod ascending and ItemIndex 0 picks the
                    // lowest code.
                    dtr.DefaultView.Sort = "ExternyKod ASC";

                    // The lookup shows Nazov, and its EditValue is ExternyKod, which
                    // bbiOdoslat_ItemClick sends as the submission type.
                    lueExternyKodTypuPodania.Properties.DisplayMember = "Nazov";
                    lueExternyKodTypuPodania.Properties.ValueMember = "ExternyKod";
                    lueExternyKodTypuPodania.Properties.DataSource = dtr;
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "nacitajTypyPodania");
            }
        }

        #region LookUpEdit Events
        /// <summary>
        /// Stlačenie tlačidla X v rámci LookUpEdit
        /// Vymazanie hodnoty z poľa
        /// </summary>
        private void lue_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // Only a Delete-kind button clears the value. Other kinds, such as the Combo
                // drop-down, fall through untouched.
                if (e.Button.Kind == ButtonPredefines.Delete)
                {
                    LookUpEdit item = sender as LookUpEdit;
                    // A null value shows the NullText prompt and fails the IsNotBlank rule that
                    // validate sets on this lookup.
                    item.EditValue = null;
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "lue_ButtonClick");
            }
        }
        #endregion

        #region gcMain
        /// <summary>
        /// Dialo sa len pri kliknutí na prázdny grid - nový záznam
        /// </summary>
        private void gvMain_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // The new-item row sits at the top of the grid. Focusing it appends a blank
                // AttachmentEx at the end of the list and moves focus onto that row, so the user
                // can pick its file next.
                if (gvMain.IsNewItemRow(gvMain.FocusedRowHandle))
                {
                    bsPrilohy.Insert(bsPrilohy.Count, new AttachmentEx());
                    // Data-row handles follow list positions, so Count - 1 is the row just
                    // appended.
                    gvMain.FocusedRowHandle = bsPrilohy.Count - 1;
                    // Refreshes the attachment count, which now includes the empty row.
                    calculateSize();
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "gvMain_FocusedRowChanged");
            }
        }

        /// <summary>
        /// Stlačenie tlačidla na vybranie súboru s prílohu
        /// </summary>
        private void ribeSubor_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                OpenFileDialog fd = new OpenFileDialog();
                fd.Multiselect = true;
                fd.Filter = "pdf súbory|*.pdf";
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The first chosen file fills the current row, and each further file is
                        // appended as a new row. For example, picking three files while on row 2
                        // of 4 fills row 2 and adds rows 5 and 6.
                        for (int i = 0; i < fd.FileNames.Length; i++)
                        {
                            if (i == 0)
                            {
                                (bsPrilohy.Current as AttachmentEx).FileName = fd.FileNames[i];
                                (bsPrilohy.Current as AttachmentEx).Size = getSize(File.ReadAllBytes(fd.FileNames[i]).Length);
                            }
                            else
                            {
                                // The whole file is read into memory just to take its byte length
                                // for the Size text.
                                bsPrilohy.Add(new AttachmentEx { FileName = fd.FileNames[i], ItemNumber = null, Size = getSize(File.ReadAllBytes(fd.FileNames[i]).Length) });
                            }
                        }
                    }
                    catch (IOException)
                    {
                        // An IOException ends the loop, and files already applied stay in the
                        // list.
                        Tools.ShowError("Súbor sa nedá otvoriť!", "ribeSubor_ButtonClick");
                    }
                }
                // Forces the grid to reread every row, so the new FileName and Size values appear
                // before the count and size are recomputed.
                bsPrilohy.ResetBindings(true);
                calculateSize();
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "ribeSubor_ButtonClick");
            }
        }
        #endregion

        private void layoutControl1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The hit item is null when the pointer is over no layout item, which
                // IsItemHyperlink treats as not a link.
                BaseLayoutItem item = layoutControl1.CalcHitInfo(e.Location).Item;

                if (IsItemHyperlink(item))
                    layoutControl1.Cursor = Cursors.Hand;
                else
                    layoutControl1.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "layoutControl1_MouseMove");
            }
        }

        private bool IsItemHyperlink(DevExpress.XtraLayout.BaseLayoutItem item)
        {
            // In the designer, only lciPrilohy carries the Hyperlink tag.
            if (item?.Tag == null) return false;

            return item.Tag.ToString() == "Hyperlink";
        }


        private void layoutControl1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DevExpress.XtraLayout.BaseLayoutItem item = layoutControl1.CalcHitInfo(e.Location).Item;

                // Clicking the attachments caption link opens the picker. Unlike the ribeSubor
                // handlers, every selected file is appended as a new row.
                if (IsItemHyperlink(item))
                {
                    try
                    {
                        OpenFileDialog fd = new OpenFileDialog();
                        fd.Multiselect = true;
                        fd.Filter = "pdf súbory|*.pdf";
                        if (fd.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                foreach (string file in fd.FileNames)
                                {
                                    bsPrilohy.Add(new AttachmentEx { FileName = file, ItemNumber = null, Size = getSize(File.ReadAllBytes(file).Length) });
                                }
                            }
                            catch (IOException)
                            {
                                Tools.ShowError("Súbor sa nedá otvoriť!", "layoutControl1_MouseClick");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Non-IO failures from the dialog land here, and the list is still
                        // refreshed afterwards.
                        MessageBox.Show(ex.Message, "Chyba aplikácie.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    bsPrilohy.ResetBindings(true);
                    calculateSize();
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "layoutControl1_MouseClick");
            }
        }

        /// <summary>
        /// Vrti veľkosť v kB pri rôzných dĺžkach
        /// </summary>
        private string getSize(int length)
        {
            try
            {
                // Scales a byte count by powers of 1024, taking the unit index as the floored
                // base-1024 logarithm.
                String[] sizes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
                // A zero or negative length skips the logarithm and returns the fixed zero text.
                if (length > 0)
                {
                    // For example, 1,536 bytes gives a logarithm of about 1.06, so order 1 and
                    // 1536 / 1024 = 1.5, and the text reads "1.5 KB". A length of 500 gives order
                    // 0 and "500 bytes". The number is formatted with the current culture.
                    int order = (int)Math.Max(0, Math.Log(length, 1024));
                    double result = Math.Round(length / Math.Pow(1024, order), 2);
                    return String.Format("{0} {1}", result, sizes[order]);
                }
                else
                    return "0 kb";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Prilohy
        /// <summary>
        /// Vypočíta veľkosť priloh a v prípade že presiahne 14 MB povráti false
        /// </summary>
        private bool calculateSize()
        {
            // Returns false only when the total exceeds the limit. The status bar captions are
            // updated on every call, and an exception is reported and still ends in a true result.
            try
            {
                //spocitat velkost a počet priloh
                bsiPocet.Caption = bsPrilohy.Count.ToString();

                String[] sizes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

                // Sizes are summed from the files on disk, not from each row's Size text, and rows
                // without a FileName add nothing.
                long size = 0;
                foreach (AttachmentEx a in bsPrilohy.List)
                {
                    if (a.FileName != null)
                    {
                        FileInfo f = new FileInfo(a.FileName);
                        size += f.Length;
                    }
                }

                if (size > 0)
                {
                    // Same scaling as getSize, applied to the long sum. For example, 15,728,640
                    // bytes is order 2 and exactly 15, which is above 14, so the check fails.
                    // 14,680,064 bytes is exactly 14 and still passes. Any size in GB or above fails.
                    int order = (int)Math.Max(0, Math.Log(size, 1024));
                    double result = Math.Round(size / Math.Pow(1024, order), 2);

                    // The caption uses the same rounding and unit text as getSize, but is built
                    // from the long total.
                    bsiVelkost.Caption = String.Format("{0} {1}", result, sizes[order]);

                    //kontrola veľkosti balíka príloh
                    if (order > 2 || order > 1 && result > maxSize)
                    {
                        //Validácia podania zlyhala !!!
                        return false;
                    }
                }
                else
                {
                    // Shown when the list is empty or holds only rows without a file.
                    bsiVelkost.Caption = "0 kb";
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "calculateSize");
            }

            return true;
        }

        private void ribeDelete_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // Removes the focused row, then refreshes the count and total size.
                bsPrilohy.RemoveCurrent();
                calculateSize();
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "ribeDelete_ButtonClick");
            }
        }

        private void ribeUp_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // Moves the current row one place up. For example, position 2 is removed and
                // reinserted at 1, and the selection follows it.
                int position = bsPrilohy.Position;
                // The first row cannot move up.
                if (position == 0) return;
                // List-change events are suspended during the remove and insert so the grid does
                // not redraw the half-finished move. ResetBindings then refreshes it once.
                bsPrilohy.RaiseListChangedEvents = false;
                object current = bsPrilohy.Current;
                bsPrilohy.Remove(current);
                position = position - 1;
                bsPrilohy.Insert(position, current);
                bsPrilohy.Position = position;
                bsPrilohy.RaiseListChangedEvents = true;
                bsPrilohy.ResetBindings(true);
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "ribeUp_ButtonClick");
            }
        }

        private void ribeDown_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                int position = bsPrilohy.Position;
                // The last row cannot move down.
                if (position == bsPrilohy.Count - 1) return;
                // The mirror of ribeUp: position 1 of 3, for example, is reinserted at 2. Events
                // stay off until the single ResetBindings.
                bsPrilohy.RaiseListChangedEvents = false;
                Object current = bsPrilohy.Current;
                bsPrilohy.Remove(current);
                position = position + 1;
                bsPrilohy.Insert(position, current);
                bsPrilohy.Position = position;
                bsPrilohy.RaiseListChangedEvents = true;
                bsPrilohy.ResetBindings(true);
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "ribeDown_ButtonClick");
            }
        }
        #endregion

        #region Ribbon Events

        private void bbiZatvorit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Closing the form raises Leave handling only if focus leaves, so MRU saving depends
            // on that event rather than on this button.
            Close();
        }

        /// <summary>
        /// As an async void handler, any exception must be caught here, because no caller can
        /// observe it.
        /// </summary>
        private async void bbiOdoslat_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmCakajte frm = null;
            try
            {
                // Moves focus to the lookup, so an editor still open in the grid or a field loses
                // focus before validate reads the values.
                lueExternyKodTypuPodania.Focus();

                if (validate())
                {
                    // Disabling the group blocks a second send while this one runs. The finally
                    // block always re-enables it.
                    ribbonPageGroup1.Enabled = false;
                    NastavStavPodpisovania(true);

                    // A failed initialisation is turned into an exception, which the catch below
                    // reports with Communication's message.
                    if (!Communication.Initialize(true))
                    {
                        throw new Exception(Communication.ErrorMessage);
                    }

                    // The wait form is created only after validation and initialisation succeed,
                    // so frm can still be null in the catch.
                    frm = new frmCakajte("Odosielam podanie.");
                    frm.Show(this);

                    bool result = false;

                    switch (direction)
                    {
                        case Direction.Ekr:
                            // The send runs through RunSTA and is awaited. getAttachments is
                            // called inside the lambda, so the file reading and Base64 encoding
                            // happen within that call.
                            result = await RunSTA(() => Communication.CreateAndSendWithAttachments(
                                lueExternyKodTypuPodania.EditValue?.ToString(),
                                mruIdentifikatorEkr.Text,
                                0,
                                2,
                                teMrn.Text,
                                teLrn.Text,
                                teMsgId.Text,
                                teEvidencneCisloZot.Text,
                                teIdentifikatorBiznisPripadu.Text,
                                getAttachments()));
                            break;
                        case Direction.Ekr2:
                            result = await RunSTA(() => Communication.CreateAndSendWithAttachmentsEkr2(
                                lueExternyKodTypuPodania.EditValue?.ToString(),
                                0,
                                2,
                                teEvidencneCisloZot.Text,
                                teIdentifikatorBiznisPripadu.Text,
                                teZnackaObchodnika.Text,
                                mruSenderID.Text,
                                teRecipientID.Text,
                                teRecipientBusinessReference.Text,
                                getAttachments(),
                                teMrn.Text,
                                teLrn.Text,
                                teMsgId.Text
                            ));
                            break;
                    }

                    // On the normal path the wait form is closed before any result message, so the
                    // message box is not hidden behind it.
                    frm.Close();

                    if (result)
                    {
                        SetStatusBar("Podanie bolo úspešne odoslané.", 3000);
                    }
                    else
                    {
                        // Communication's error text is appended and the whole message is cut to
                        // 500 characters.
                        Tools.ShowError(Tools.Truncate(string.Format("Podanie nebolo odoslané.\n{0}", Communication.ErrorMessage), 500), "bbiOdoslat_ItemClick");
                    }
                }
            }
            catch (Exception ex)
            {
                // Null-conditional, because the exception may come before the wait form exists.
                frm?.Close();
                Tools.ShowError(ex.Message, "bbiOdoslat_ItemClick");
            }
            finally
            {
                ribbonPageGroup1.Enabled = true;
                NastavStavPodpisovania(false);
            }
        }
        #endregion

        /// <summary>
        /// Zvaliduje formulár s prílohami
        /// </summary>
        /// <returns></returns>
        private bool validate()
        {
            //Zrusit validáciu danej položky
            if (lciPrilohy.Image != null)
            {
                // Removes the icon and the caption width added by a previous failed
                // validatePrilohy. Without this, the caption would widen on every send attempt.
                lciPrilohy.Image = null;
                lciPrilohy.TextSize = new Size(lciPrilohy.TextSize.Width - DXErrorProvider.GetErrorIconInternal(ErrorType.Critical).Width, lciPrilohy.TextSize.Height);
            }

            // One IsNotBlank rule object is shared by all required editors and is reassigned on
            // every validation.
            ConditionValidationRule conditionValidationRule1 = new ConditionValidationRule();
            conditionValidationRule1.ConditionOperator = ConditionOperator.IsNotBlank;
            conditionValidationRule1.ErrorText = "Povinná položka";
            dxValidationProvider.SetValidationRule(lueExternyKodTypuPodania, conditionValidationRule1);
            dxValidationProvider.SetValidationRule(teMrn, conditionValidationRule1);
            dxValidationProvider.SetValidationRule(teLrn, conditionValidationRule1);
            // The EKR identifier is required only for Ekr, matching the rows the constructor
            // shows.
            if (direction == Direction.Ekr)
                dxValidationProvider.SetValidationRule(mruIdentifikatorEkr, conditionValidationRule1);
            dxValidationProvider.SetValidationRule(teMsgId, conditionValidationRule1);
            dxValidationProvider.SetValidationRule(teIdentifikatorBiznisPripadu, conditionValidationRule1);
            // Sender and recipient are required only in the directions where their rows are
            // visible.
            if (direction == Direction.Ekr2 || direction == Direction.eCommerce)
            {
                dxValidationProvider.SetValidationRule(mruSenderID, conditionValidationRule1);
                dxValidationProvider.SetValidationRule(teRecipientID, conditionValidationRule1);
            }

            // Both checks run before they are combined, so field error icons appear even when the
            // attachments already fail.
            bool attachmentsValid = validatePrilohy();
            bool fieldsValid = dxValidationProvider.Validate();
            return (attachmentsValid && fieldsValid);
        }

        /// <summary>
        /// Zvaliduje údaje v liste príloh
        /// </summary>
        /// <returns></returns>
        private bool validatePrilohy()
        {
            //ak je príloh menej ako 1 doplníme validačnú chybu
            if (bsPrilohy.Count == 0)
            {
                // No rows at all: the caption gets the critical icon, its width grows by the
                // icon's width, and the tooltip explains the rule.
                lciPrilohy.Image = DXErrorProvider.GetErrorIconInternal(ErrorType.Critical);
                lciPrilohy.TextSize = new Size(lciPrilohy.TextSize.Width + lciPrilohy.Image.Width, lciPrilohy.TextSize.Height);
                lciPrilohy.OptionsToolTip.IconToolTip = "Musí byť vybraná aspoň jedna PDF príloha s definovaným typom prílohy.";
                return false;
            }
            else
            {
                //skontrolovať každý z prvkov či má vyznačený súbor a taktiež typ prílohy
                foreach (AttachmentEx item in bsPrilohy.List)
                {
                    // File.Exists returns false for a null or empty name, so a row with no file
                    // fails, as does a row whose TypeName was never set by
                    // rilueTypPrilohy_EditValueChanged.
                    if (!File.Exists(item.FileName) || String.IsNullOrEmpty(item.TypeName))
                    {
                        lciPrilohy.Image = DXErrorProvider.GetErrorIconInternal(ErrorType.Critical);
                        lciPrilohy.TextSize = new Size(lciPrilohy.TextSize.Width + lciPrilohy.Image.Width, lciPrilohy.TextSize.Height);
                        lciPrilohy.OptionsToolTip.IconToolTip = "Musí byť vybraná aspoň jedna PDF príloha s definovaným typom prílohy.";
                        return false;
                    }
                }
                //validácia veľkosti prílohy
                if (!calculateSize())
                {
                    // Reached when calculateSize reports the total above maxSize.
                    lciPrilohy.OptionsToolTip.IconToolTip = "Nesmie byť presiahnutý limit " + maxSize + " MB";

                    lciPrilohy.Image = DXErrorProvider.GetErrorIconInternal(ErrorType.Critical);
                    lciPrilohy.TextSize = new Size(lciPrilohy.TextSize.Width + lciPrilohy.Image.Width, lciPrilohy.TextSize.Height);
                    return false;
                }
                else
                {
                    if (lciPrilohy.Image != null)
                    {
                        // Keeps the caption width consistent with the icon removal done at the
                        // start of validate.
                        lciPrilohy.Image = null;
                        lciPrilohy.TextSize = new Size(lciPrilohy.TextSize.Width - DXErrorProvider.GetErrorIconInternal(ErrorType.Critical).Width, lciPrilohy.TextSize.Height);
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Povráti zoznam príloh
        /// </summary>
        private OutputClass.Attachment[] getAttachments()
        {
            try
            {
                List<OutputClass.Attachment> priloha = new List<OutputClass.Attachment>();
                // IDs follow list order, ObjectPdf_1, ObjectPdf_2 and so on, so reordering with
                // the up and down buttons changes the numbering sent.
                int id = 1;
                foreach (AttachmentEx item in bsPrilohy.List)
                {
                    // Each file is read again here and embedded whole as Base64, together with the
                    // type code, type name and item number from its row.
                    priloha.Add(new OutputClass.Attachment
                    {
                        ID = string.Format("ObjectPdf_{0}", id),
                        TypeCode = item.TypeCode,
                        TypeName = item.TypeName,
                        AttachmentInBase64 = Convert.ToBase64String(File.ReadAllBytes(item.FileName)),
                        ItemNumber = item.ItemNumber,
                    });
                    id++;
                }
                return priloha.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void rilueTypPrilohy_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender is the grid's in-place editor. Its Text is the shown Description and
                // its EditValue the Code, and both are copied to the current row, where
                // validatePrilohy checks TypeName.
                LookUpEdit lookup = sender as LookUpEdit;
                (bsPrilohy.Current as AttachmentEx).TypeName = lookup.Text;
                (bsPrilohy.Current as AttachmentEx).TypeCode = lookup.EditValue?.ToString();
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "rilueTypPrilohy_EditValueChanged");
            }
        }

        private void frmOdoslatPodanieSPrilohami_Activated(object sender, EventArgs e)
        {
            try
            {
                // Ekr loads its MRU list for the EKR identifier. Ekr2 and eCommerce load the
                // sender ID list keyed by their own direction.
                if (direction == Direction.Ekr)
                    Tools.LoadMRUList(mruIdentifikatorEkr, Direction.Ekr);
                else if (direction == Direction.Ekr2 || direction == Direction.eCommerce)
                    Tools.LoadMRUList(mruSenderID, direction);
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "frmOdoslatPodanieSPrilohami_Activated");
            }
        }

        private void frmOdoslatPodanieSPrilohami_Leave(object sender, EventArgs e)
        {
            try
            {
                // Saves the same MRU list that Activated loaded, keyed the same way.
                if (direction == Direction.Ekr)
                    Tools.SaveMRUList(mruIdentifikatorEkr, Direction.Ekr);
                else if (direction == Direction.Ekr2 || direction == Direction.eCommerce)
                    Tools.SaveMRUList(mruSenderID, direction);
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "frmOdoslatPodanieSPrilohami_Leave");
            }
        }

        private void lueExternyKodTypuPodania_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Only Ekr2 and eCommerce prefill the recipient. For Ekr its row is hidden and not
                // validated.
                if (direction == Direction.Ekr2 || direction == Direction.eCommerce)
                {
                    // The selected row is a DataRowView from the filtered table, and its
                    // IdentifikatorPrijimatela column becomes the recipient ID. With no selection,
                    // the field keeps its old value.
                    if (lueExternyKodTypuPodania.GetSelectedDataRow() != null)
                        teRecipientID.EditValue = (lueExternyKodTypuPodania.GetSelectedDataRow() as DataRowView).Row["IdentifikatorPrijimatela"];
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "lueExternyKodTypuPodania_EditValueChanged");
            }
        }

        private void ribeSubor_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter opens the picker, and it follows the same fill-current-then-append rule
            // as ribeSubor_ButtonClick.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    OpenFileDialog fd = new OpenFileDialog();
                    fd.Multiselect = true;
                    fd.Filter = "pdf súbory|*.pdf";
                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            for (int i = 0; i < fd.FileNames.Length; i++)
                            {
                                if (i == 0)
                                {
                                    (bsPrilohy.Current as AttachmentEx).FileName = fd.FileNames[i];
                                    (bsPrilohy.Current as AttachmentEx).Size = getSize(File.ReadAllBytes(fd.FileNames[i]).Length);
                                }
                                else
                                {
                                    bsPrilohy.Add(new AttachmentEx { FileName = fd.FileNames[i], ItemNumber = null, Size = getSize(File.ReadAllBytes(fd.FileNames[i]).Length) });
                                }
                            }
                        }
                        catch (IOException)
                        {
                            Tools.ShowError("Súbor sa nedá otvoriť!", "ribeSubor_KeyDown");
                        }
                    }
                    bsPrilohy.ResetBindings(true);
                    calculateSize();
                }
                catch (Exception ex)
                {
                    Tools.ShowError(ex.Message, "ribeSubor_KeyDown");
                }
            }
        }

        /// <summary>
        /// Double-clicking the file cell runs the same picker flow as the button and the Enter key.
        /// </summary>
        private void ribeSubor_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fd = new OpenFileDialog();
                fd.Multiselect = true;
                fd.Filter = "pdf súbory|*.pdf";
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        for (int i = 0; i < fd.FileNames.Length; i++)
                        {
                            if (i == 0)
                            {
                                (bsPrilohy.Current as AttachmentEx).FileName = fd.FileNames[i];
                                (bsPrilohy.Current as AttachmentEx).Size = getSize(File.ReadAllBytes(fd.FileNames[i]).Length);
                            }
                            else
                            {
                                bsPrilohy.Add(new AttachmentEx { FileName = fd.FileNames[i], ItemNumber = null, Size = getSize(File.ReadAllBytes(fd.FileNames[i]).Length) });
                            }
                        }
                    }
                    catch (IOException)
                    {
                        Tools.ShowError("Súbor sa nedá otvoriť!", "ribeSubor_DoubleClick");
                    }
                }
                bsPrilohy.ResetBindings(true);
                calculateSize();
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "ribeSubor_DoubleClick");
            }
        }
    }
}
