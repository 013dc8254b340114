/*
 * Shared static helpers for the WinForms client: message boxes, a waiting form around background
 * tasks, a per-user store of recent values for MRUEdit editors, XML serialization, DevExpress
 * editor setup, local-to-UTC date conversion, XML or PDF preview, and validation rules. The
 * recent-value store is one ClientValues object held in a static field. LoadMRUList fills it from
 * an XML file under the user's Personal folder, and SaveMRUList replaces one of its lists and
 * writes the whole object back through Serialize, so all editors share that state. The
 * WithSplashScreen extensions must be called on the UI thread, because they capture its
 * synchronization context for the continuation that closes the waiting form. The validation rules
 * call ControlIsEditable on their first run to decide whether they apply at all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPdfViewer;

namespace Cep.Ekr.App
{
    /// <summary>
    /// Besides the helpers, holds the process-wide MRU state and a settable reference to the main
    /// form.
    /// </summary>
    public static class Tools
    {
        #region Private Declarations

        /// <summary>
        /// Resolves to Personal\&lt;ProductName&gt;\CepEkrApp.xml. It is computed once, when the
        /// class is first used.
        /// </summary>
        private static string MruFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Path.Combine(Application.ProductName, "CepEkrApp.xml"));
        /// <summary>
        /// Null until LoadMRUList or SaveMRUList creates it. Afterwards it keeps every list,
        /// including those of editors not loaded or saved in the current call.
        /// </summary>
        private static ClientValues clientValues;
        #endregion

        #region Public Properties

        public static frmHlavny frmHlavny { get; set; }

        /// <summary>
        /// Method shows error message box.
        /// </summary>
        /// <param name="error"></param>
        public static void ShowError(string error, [CallerMemberName] string callerMethodName = "")
        {
            MessageBox.Show(error, "Nastala chyba.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Method shows error message box.
        /// </summary>
        /// <param name="error"></param>
        public static void ShowError(Exception error, [CallerMemberName] string callerMethodName = "")
        {
            // Shows the message, the stack trace and the calling member's name, which the compiler
            // fills in through CallerMemberName unless the caller passes one.
            MessageBox.Show(error.Message + Environment.NewLine + error.StackTrace + Environment.NewLine + callerMethodName, "Nastala chyba.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Method shows information message box.
        /// </summary>
        /// <param name="info"></param>
        public static void ShowInfo(string info)
        {
            MessageBox.Show(info, "Informácia.", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Method shows information message box with yes/no option.
        /// </summary>
        /// <param name="info"></param>
        public static DialogResult ShowQuestion(string question)
        {
            // Callers compare the result with DialogResult.Yes or DialogResult.No.
            return MessageBox.Show(question, "Otázka.", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Method shortens passed value to input value length.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string Truncate(string input, int maxLength)
        {
            // The result can be up to three characters longer than maxLength. For example,
            // "abcdef" with 3 gives "abc...", while "abc" with 3 comes back unchanged. Input must
            // not be null.
            if (input.Length > maxLength)
                return input.Substring(0, maxLength) + "...";

            return input;
        }

        #endregion

        #region Long Running Tasks

        /// <remarks>
        /// Do not update UI in the task implementation because of cross threading exception. If that happens, update UI in ContinueWith part of the method.
        /// </remarks>
        public static Task<TResult> WithSplashScreen<TResult>(this Task<TResult> task, Form parent, string description = null)
        {
            // The waiting form is modeless and owned by parent, so the UI thread stays free while
            // the task runs.
            var frm = new frmCakajte(description);
            frm.Show(parent);

            // The continuation runs on the calling (UI) thread's context, where the form was shown.
            return task.ContinueWith(t =>
            {
                // The form is closed in every branch, including when ShowError itself throws.
                try
                {
                    // A cancelled task falls through to the interruption message below.
                    if(!t.IsFaulted && !t.IsCanceled)
                        return t.Result;

                    // The returned task completes with default(TResult), for example null or 0,
                    // rather than faulting. Callers must treat that value as "no result".
                    if (t.IsFaulted)
                    {
                        // t.Exception is an AggregateException, so its text includes the inner
                        // exceptions and their stack traces.
                        ShowError(t.Exception.ToString());
                        return default(TResult);
                    }

                    ShowError("Operácia bola prerušená.");
                    return default(TResult);
                }
                finally
                {
                    // Closing happens on the UI thread because the continuation is scheduled
                    // there.
                    frm?.Close();
                }
            }, System.Threading.CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.FromCurrentSynchronizationContext());
        }


        /// <remarks>
        /// Do not update UI in the task implementation because of cross threading exception. If that happens, update UI in ContinueWith part of the method.
        /// </remarks>
        public static Task WithSplashScreen(this Task task, Form parent, string description = null)
        {
            frmCakajte frm = null;
            // If creating or showing the form, or scheduling the continuation, throws, the form is
            // closed before rethrowing. Scheduling fails, for example, when there is no current
            // synchronization context.
            try
            {
                frm = new frmCakajte(description);
                frm.Show(parent);

                // A cancelled task shows the interruption message; the continuation runs on the
                // calling (UI) thread's context.
                return task.ContinueWith(t =>
                {
                    // Like the generic overload, the returned task completes normally after a
                    // fault or a cancellation has been reported, so awaiting it does not rethrow.
                    try
                    {
                        if(!t.IsFaulted && !t.IsCanceled)
                            return;

                        if (t.IsFaulted)
                        {
                            ShowError(t.Exception.ToString());
                            return;
                        }

                        ShowError("Operácia bola prerušená.");
                        return;
                    }
                    finally
                    {
                        frm?.Close();
                    }
                }, System.Threading.CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch
            {
                frm?.Close();
                throw;
            }
        }
        #endregion

        #region MRU Handling

        /// <summary>
        /// When the file is missing or unreadable, every exception is swallowed and the editor
        /// stays as it was. The editor's Name selects which stored list is appended to its Items,
        /// and direction picks between the two sender lists.
        /// </summary>
        public static void LoadMRUList(MRUEdit mruEdit, Direction direction = Direction.Ekr)
        {
            try
            {
                // An empty or malformed file makes the deserializer throw, which lands in the
                // catch below. In that case clientValues keeps its previous value.
                clientValues = Deserialize<ClientValues>(File.ReadAllText(MruFileName));

                if (clientValues == null)
                    clientValues = new ClientValues();                

                // Items are appended, not replaced, so loading the same editor twice duplicates
                // its entries.
                if (mruEdit.Name.Equals("mruIdentifikatorEkr"))
                {
                    foreach (string s in clientValues.IdentifikatorEKRList)
                        mruEdit.Properties.Items.Add(s);
                }
                else if (mruEdit.Name.Equals("mruIdentifikator"))
                {
                    // This editor reads the same IdentifikatorEKRList as mruIdentifikatorEkr, so
                    // the two share one stored list.
                    foreach (string s in clientValues.IdentifikatorEKRList)
                        mruEdit.Properties.Items.Add(s);
                }
                else if (mruEdit.Name.Equals("mruSenderID"))
                {
                    // With the default direction Ekr, neither branch matches and a sender editor
                    // receives nothing.
                    if (direction == Direction.Ekr2)
                    {
                        foreach (string s in clientValues.SenderIdentifikatorListEkr2)
                            mruEdit.Properties.Items.Add(s);
                    }
                    else if (direction == Direction.eCommerce)
                    {
                        foreach (string s in clientValues.SenderIdentifikatorListECommerce)
                            mruEdit.Properties.Items.Add(s);
                    }
                }
                else if (mruEdit.Name.Equals("mruStrukturaDorucovania"))
                {
                    // This editor reads the same sender lists as mruSenderID, chosen by direction.
                    if (direction == Direction.Ekr2)
                    {
                        foreach (string s in clientValues.SenderIdentifikatorListEkr2)
                            mruEdit.Properties.Items.Add(s);
                    }
                    else if (direction == Direction.eCommerce)
                    {
                        foreach (string s in clientValues.SenderIdentifikatorListECommerce)
                            mruEdit.Properties.Items.Add(s);
                    }
                }
                        
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the editor's current Items into the matching list of clientValues and rewrites
        /// the whole file. The name and direction are matched the same way as in LoadMRUList, and
        /// failures are swallowed.
        /// </summary>
        public static void SaveMRUList(MRUEdit mruEdit, Direction direction = Direction.Ekr)
        {
            try
            {
                // Creates the folder and an empty file on the first save. The file is then
                // overwritten by WriteAllText below.
                if (!File.Exists(MruFileName))
                {
                    if (!Directory.GetParent(MruFileName).Exists)
                        Directory.GetParent(MruFileName).Create();

                    File.Create(MruFileName).Dispose();
                }

                // If nothing was loaded, the lists not touched here are saved as a new
                // ClientValues holds them.
                if (clientValues == null)
                    clientValues = new ClientValues();

                // Clearing first makes the stored list an exact copy of the editor's Items, in
                // their order.
                if (mruEdit.Name.Equals("mruIdentifikator"))
                {
                    clientValues.IdentifikatorEKRList.Clear();
                    foreach (var item in mruEdit.Properties.Items)
                        clientValues.IdentifikatorEKRList.Add(item.ToString());
                }
                else if (mruEdit.Name.Equals("mruIdentifikatorEkr"))
                {
                    clientValues.IdentifikatorEKRList.Clear();
                    foreach (var item in mruEdit.Properties.Items)
                        clientValues.IdentifikatorEKRList.Add(item.ToString());
                }
                else if (mruEdit.Name.Equals("mruSenderID"))
                {
                    if (direction == Direction.Ekr2)
                    {
                        clientValues.SenderIdentifikatorListEkr2.Clear();
                        foreach (var item in mruEdit.Properties.Items)
                            clientValues.SenderIdentifikatorListEkr2.Add(item.ToString());
                    }
                    else if (direction == Direction.eCommerce)
                    {
                        clientValues.SenderIdentifikatorListECommerce.Clear();
                        foreach (var item in mruEdit.Properties.Items)
                            clientValues.SenderIdentifikatorListECommerce.Add(item.ToString());
                    }
                }
                else if (mruEdit.Name.Equals("mruStrukturaDorucovania"))
                {
                    if (direction == Direction.Ekr2)
                    {
                        clientValues.SenderIdentifikatorListEkr2.Clear();
                        foreach (var item in mruEdit.Properties.Items)
                            clientValues.SenderIdentifikatorListEkr2.Add(item.ToString());
                    }
                    else if (direction == Direction.eCommerce)
                    {
                        clientValues.SenderIdentifikatorListECommerce.Clear();
                        foreach (var item in mruEdit.Properties.Items)
                            clientValues.SenderIdentifikatorListECommerce.Add(item.ToString());
                    }
                }

                // Writes every list in clientValues, not only the one just updated.
                File.WriteAllText(MruFileName, Serialize<ClientValues>(clientValues));
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Serialization

        public static string Serialize<T>(T toSerialize)
        {
            // The generic type T fixes the root element. The XML declaration names utf-16 because
            // that is the encoding StringWriter reports.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, toSerialize);
                return textWriter.ToString();
            }
        }

        public static T Deserialize<T>(string serializedData)
        {
            // Reads from characters, so the declared encoding in the text is not used for
            // decoding. Invalid XML throws InvalidOperationException.
            StringReader stringReader = new StringReader(serializedData);
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            T obj = (T)serializer.Deserialize(stringReader);
            return obj;
        }

        #endregion

        #region Editors

        /// <summary>
        /// Only the exact types LookUpEdit and RepositoryItemLookUpEdit are configured; derived
        /// types and other objects are left untouched. The data source should be assigned before
        /// this call, because the row count and PopulateColumns read it.
        /// </summary>
        public static void SetLookUpEditButton(object control, string displayMember = null, string popUpMember = null)
        {
            if (control.GetType() == typeof(LookUpEdit))
            {
                LookUpEdit lookUpEdit = control as LookUpEdit;
                lookUpEdit.Properties.ShowFooter = false;
                lookUpEdit.Properties.ShowHeader = false;
                lookUpEdit.Properties.ShowLines = false;
                lookUpEdit.Properties.Buttons.Clear();

                // The drop-down button is added first, so ActionButtonIndex 0 makes it the main
                // button, and the delete button becomes index 1.
                EditorButton buttonDelete = new EditorButton();
                buttonDelete.Kind = ButtonPredefines.Delete;

                EditorButton buttonPopup = new EditorButton(ButtonPredefines.DropDown);

                lookUpEdit.Properties.Buttons.Add(buttonPopup);
                lookUpEdit.Properties.Buttons.Add(buttonDelete);
                lookUpEdit.Properties.ActionButtonIndex = 0;

                // DataTable does not implement IList, so it needs its own branch. With any other
                // source, DropDownRows keeps its value.
                if (lookUpEdit.Properties.DataSource is IList)
                {
                    lookUpEdit.Properties.DropDownRows = (lookUpEdit.Properties.DataSource as IList).Count;
                }
                else if (lookUpEdit.Properties.DataSource is System.Data.DataTable)
                {
                    lookUpEdit.Properties.DropDownRows = (lookUpEdit.Properties.DataSource as System.Data.DataTable).Rows.Count;
                }

                // For example, 35 rows give 20 visible rows, while 5 rows give 5.
                if (lookUpEdit.Properties.DropDownRows > 20)
                {
                    lookUpEdit.Properties.DropDownRows = 20;
                }

                if (!String.IsNullOrEmpty(displayMember))
                {
                    // Columns are generated from the data source so that displayMember can be
                    // looked up by name among them.
                    lookUpEdit.Properties.PopulateColumns();
                    if (lookUpEdit.Properties.Columns.Count > 0)
                        lookUpEdit.Properties.DisplayMember = lookUpEdit.Properties.Columns[displayMember].FieldName;
                }

                if (!String.IsNullOrEmpty(popUpMember))
                {
                    // Replaces all generated columns with the single popUpMember column, so the
                    // popup shows one field.
                    lookUpEdit.Properties.Columns.Clear();
                    lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo(popUpMember));
                }
                // BestFit runs after the columns are rebuilt, so the widths fit the final columns.
                lookUpEdit.Properties.BestFit();
            }
            else if (control.GetType() == typeof(RepositoryItemLookUpEdit))
            {
                RepositoryItemLookUpEdit lookUpEdit = control as RepositoryItemLookUpEdit;
                lookUpEdit.ShowFooter = false;
                lookUpEdit.ShowHeader = false;
                lookUpEdit.ShowLines = false;
                // An empty NullText leaves grid cells blank when there is no value. This branch
                // has only the drop-down button and no 20-row cap.
                lookUpEdit.NullText = string.Empty;
                lookUpEdit.Buttons.Clear();
                
                EditorButton buttonPopup = new EditorButton(ButtonPredefines.DropDown);
                lookUpEdit.Buttons.Add(buttonPopup);
                lookUpEdit.ActionButtonIndex = 0;

                if (lookUpEdit.DataSource is IList)
                {
                    lookUpEdit.DropDownRows = (lookUpEdit.DataSource as IList).Count;
                }
                else if (lookUpEdit.DataSource is System.Data.DataTable)
                {
                    lookUpEdit.DropDownRows = (lookUpEdit.DataSource as System.Data.DataTable).Rows.Count;
                }

                if (!String.IsNullOrEmpty(displayMember))
                {
                    lookUpEdit.PopulateColumns();
                    lookUpEdit.DisplayMember = displayMember;
                }

                if (!String.IsNullOrEmpty(popUpMember))
                {
                    lookUpEdit.Columns.Clear();
                    lookUpEdit.Columns.Add(new LookUpColumnInfo(popUpMember));
                }
                lookUpEdit.BestFit();
            }
        }
        #endregion

        #region Common

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely. Code holds the key and
        /// Description the label shown to the user.
        /// </summary>
        public static List<TypeCode> GetTypeCodes()
        {
            return new List<TypeCode>()
            {
                new TypeCode() {Code = "Confirmation", Description = "Potvrdenie" }, 
                new TypeCode() {Code = "Permission", Description = "Povolenie"},
                new TypeCode() {Code = "Certificate", Description = "Osvedčenie"},
                new TypeCode() {Code = "Licence", Description = "Licencia"},
                new TypeCode() {Code = "Invoice", Description = "Faktúra"},
                new TypeCode() {Code = "DeliveryNote", Description = "Dodací list"},
                new TypeCode() {Code = "Waybill", Description = "Nákladný list"},
                new TypeCode() {Code = "Declaration", Description = "Vyhlásenie"},
                new TypeCode() {Code = "Unspecified", Description = "Nešpecifikovaná príloha"},
            };
        }

        public static void SetDefaultDateEditProperties(DateEdit dateEdit, string formatString)
        {
            // Replaces the image of the button at ActionButtonIndex, the one that opens the
            // calendar.
            dateEdit.Properties.Buttons[dateEdit.Properties.ActionButtonIndex].Kind = ButtonPredefines.Combo;
            dateEdit.Properties.Buttons[dateEdit.Properties.ActionButtonIndex].Image = Properties.Resources.adateoccurring_16x16;
            dateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            dateEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            // One format string drives display, editing and the input mask, so typed text and
            // shown text match. For example, "dd.MM.yyyy".
            dateEdit.Properties.DisplayFormat.FormatString = formatString;
            dateEdit.Properties.EditFormat.FormatString = formatString;
            dateEdit.Properties.EditMask = formatString;
        }
        #endregion

        #region UTC DateTimeExtensions

        /// <summary>
        /// Converts a present value through the non-nullable overload below.
        /// </summary>
        public static DateTime GetUtcDateTimeValue(this DateTime? dateTime)
        {
            if (dateTime.HasValue)
            {
                return dateTime.Value.GetUtcDateTimeValue();
            }

            return dateTime.Value;
        }

        /// <summary>
        /// A Local or Unspecified value is shifted by the local offset; a Utc value is kept. For
        /// example, 10:00 local at UTC+2 gives 08:00 with Kind Utc.
        /// </summary>
        public static DateTime GetUtcDateTimeValue(this DateTime dateTime)
        {
            dateTime = dateTime.ToUniversalTime();
            dateTime = new DateTime(dateTime.Ticks, DateTimeKind.Utc);

            return dateTime;
        }
        #endregion

        #region XML Input Handling
        /// <summary>
        /// Shows data as indented XML in textBox when it parses as XML. Otherwise it treats data as
        /// base64 and loads it into pdfViewer. If both fail, it shows a fixed message in the text
        /// box. Errors during formatting are swallowed and leave textBox unchanged.
        /// </summary>
        public static void DisplayXml(string data, TextBox textBox, LayoutControlItem lciTextBox, PdfViewer pdfViewer, LayoutControlItem lciPdfViewer)
        {
            try
            {
                XDocument doc = null;
                try
                {
                    doc = XDocument.Parse(data);
                    // On success only the PDF item is hidden; the text box item keeps whatever
                    // visibility it had.
                    lciPdfViewer.Visibility = LayoutVisibility.Never;
                }
                catch
                {
                    //sk: zrejme base64 string -> ponukat id2name na ziskanie nazvu suboru alebo priamo ukazat subor
                    try
                    {
                        //pokix nie je DOC,XML, skusime poslat na zobrazenie ako PDF. Ak aj PDF zlyha tak container bude zobrazovat dokument v dany format podporovany nie je a znuzit si konvertovat na XML

                        lciTextBox.Visibility = LayoutVisibility.Never;
                        // Invalid base64 throws FormatException, and so does an unloadable PDF.
                        // Either one leads to the message branch below.
                        var bytes = System.Convert.FromBase64String(data);
                        MemoryStream stream = new MemoryStream(bytes);

                        pdfViewer.LoadDocument(stream);
                    }
                    catch
                    {
                        lciPdfViewer.Visibility = LayoutVisibility.Never;
                        lciTextBox.Visibility = LayoutVisibility.Always;
                        textBox.Text = "Formát (application/vnd.oasis.opendocument.spreadsheet) nie je podporovaný, pre jeho zobrazenie je potrebné ho stiahnuť.";
                    }
                    return;
                }

                // Pretty-printing reparses doc.ToString(). That text has no XML declaration, so
                // the first node read is normally the root element.
                StringWriter sw = new StringWriter();
                XmlTextWriter xtw = new XmlTextWriter(sw);

                XmlTextReader xmlReader = null;

                if (doc != null)
                    xmlReader = new XmlTextReader(new StringReader(doc.ToString()));
                else
                    xmlReader = new XmlTextReader(new StringReader(data));

                // Dropping the whitespace nodes lets the indented writer lay out the text fresh,
                // one tab per nesting level.
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;

                xtw.Formatting = Formatting.Indented;
                xtw.Indentation = 1;
                xtw.IndentChar = '\t';

                // Read moves to the first node, and WriteNode copies it with all its content.
                xmlReader.Read();
                xtw.WriteNode(xmlReader, false);

                xtw.Close();

                textBox.Text = sw.ToString();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same output as nastavitCitatelnuFormu, so non-XML text appears unchanged.
        /// </summary>
        public static void DisplayXml(string data, TextBox textBox)
        {
            textBox.Text = nastavitCitatelnuFormu(data);
        }

        public static void DisplayXmlAsic(string data, TextBox textBox)
        {
            textBox.Text = nastavitCitatelnuFormu(data);
        }

        /// <summary>
        /// Returns data indented with tabs when it parses as XML, and the input itself otherwise.
        /// It never throws to the caller.
        /// </summary>
        private static string nastavitCitatelnuFormu(string data)
        {
            try
            {
                XDocument doc = null;
                try
                {
                    doc = XDocument.Parse(data);
                }
                catch
                {
                    //sk: zrejme base64 string -> ponukat id2name na ziskanie nazvu suboru alebo priamo ukazat subor
                    return data;
                }

                StringWriter sw = new StringWriter();
                XmlTextWriter xtw = new XmlTextWriter(sw);

                var xmlReader = new XmlTextReader(new StringReader(doc.ToString()));
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;

                xtw.Formatting = Formatting.Indented;
                xtw.Indentation = 1;
                xtw.IndentChar = '\t';

                xmlReader.Read();
                xtw.WriteNode(xmlReader, false);

                xtw.Close();

                return sw.ToString();
            }
            catch
            {
                return data;
            }
        }
        #endregion

        #region ValidationFormCommon

        public static bool ControlIsEditable(object control, bool validateOnlyEditableControls)
        {
            // When the flag is off every control counts as editable. TextEdit covers the editors
            // derived from it; types not listed below count as non-editable, so their rules never
            // run.
            if (!validateOnlyEditableControls)
            {
                return true;
            }
            else if (control is TextEdit)
            {
                return !(control as TextEdit).Properties.ReadOnly && (control as TextEdit).Enabled;
            }
            else if (control.GetType() == typeof(CheckEdit))
            {
                return !(control as CheckEdit).Properties.ReadOnly && (control as CheckEdit).Enabled;
            }
            else if (control.GetType() == typeof(CheckedComboBoxEdit))
            {
                return !(control as CheckedComboBoxEdit).Properties.ReadOnly && (control as CheckedComboBoxEdit).Enabled;
            }
            else if (control.GetType() == typeof(LookUpEdit))
            {
                return !(control as LookUpEdit).Properties.ReadOnly && (control as LookUpEdit).Enabled;
            }
            else if (control.GetType() == typeof(DateEdit))
            {
                return !(control as DateEdit).Properties.ReadOnly && (control as DateEdit).Enabled;
            }
            else if (control.GetType() == typeof(RadioGroup))
            {
                return !(control as RadioGroup).Properties.ReadOnly && (control as RadioGroup).Enabled;
            }
            else if (control.GetType() == typeof(GridColumn))
            {
                // A grid column counts as editable only when both its view and the column allow
                // editing.
                return (control as GridColumn).View.OptionsBehavior.Editable && (control as GridColumn).OptionsColumn.AllowEdit;
            }
            return false;
        }

        #endregion

    }

    /// <summary>
    /// Item of GetTypeCodes, used where a bindable display text is needed.
    /// </summary>
    public class TypeCode
    {
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// For example, Description "Faktúra" and Code "Invoice" give "Faktúra (Invoice )".
        /// Assigning the property has no effect.
        /// </summary>
        public string DisplayText { get => Description + " (" + Code + " )"; set { } }
    }

    /// <summary>
    /// Code and description pair; unlike TypeCode, it has no computed display text.
    /// </summary>
    public class StavPodania
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class Precitane
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Base user control that carries a file's name, content string and FileType for derived
    /// controls. It adds no behavior.
    /// </summary>
    public class UserControlBase : UserControl
    {
        public UserControlBase()
        {
        }
        #region Derived Properties
        public string FileName { get; set; }

        public string FileString { get; set; }

        public FileType FileType { get; set; }

        #endregion
    }

    /// <summary>
    /// Container for ValidationRule subclasses used with DevExpress validation. Each rule instance
    /// decides once, on its first Validate call, whether it applies to its control.
    /// </summary>
    public class CommonValidationRules
    {
        public CommonValidationRules()
        {

        }

        /// <summary>
        /// The callback returns false when validation fails, sets errorText, and may change
        /// errorType through ref.
        /// </summary>
        public delegate bool DelegateSetErrorTextAndErrorType(out string errorText, ref ErrorType errorType);

        public class CommonValidationRuleBaseEditValue : ValidationRule
        {
            /// <summary>
            /// executeRule caches the editability check made on the first run. Later changes to
            /// ReadOnly or Enabled do not switch the rule on or off.
            /// </summary>
            private bool executeRule;
            private bool validateOnlyEditableControls;
            private ErrorType errorType;
            private bool firstRun = true;

            public CommonValidationRuleBaseEditValue(bool validateOnlyEditableControls, ErrorType errorType)
            {
                this.validateOnlyEditableControls = validateOnlyEditableControls;
                this.errorType = errorType;
            }


            /// <summary>
            /// Controls that are not BaseEdit always pass. Otherwise the control fails when
            /// EditValue is null, DBNull, Guid.Empty or DateTime.MinValue.
            /// </summary>
            public override bool Validate(Control control, object value)
            {
                if (control as BaseEdit == null)
                {
                    ErrorType = ErrorType.None;
                    return true;
                }

                // The editability check runs only on the first call for this rule instance; later
                // calls reuse executeRule.
                if (firstRun)
                {
                    firstRun = false;
                    executeRule = Tools.ControlIsEditable(control, validateOnlyEditableControls);
                }

                if (!executeRule)
                {
                    ErrorType = ErrorType.None;
                    return true;
                }

                // Each "as" cast gives null for a value of another type, and null never equals
                // Guid.Empty or DateTime.MinValue. An empty string therefore passes here.
                if (((control as BaseEdit).EditValue == null || (control as BaseEdit).EditValue == DBNull.Value)
                    || ((control as BaseEdit).EditValue as Guid? == Guid.Empty)
                    || ((control as BaseEdit).EditValue as DateTime? == DateTime.MinValue)
                   )
                {
                    // Reports the error type passed to the constructor; ErrorType is reset to None
                    // on every passing call.
                    ErrorType = errorType;
                    return false;
                }

                ErrorType = ErrorType.None;
                return true;
            }
        }

        /// <summary>
        /// Fails when the control's text is null or empty. There is no BaseEdit check, so any
        /// control works.
        /// </summary>
        public class CommonValidationRuleCheckedComboBoxEdit : ValidationRule
        {
            private bool executeRule;
            private bool validateOnlyEditableControls;
            private ErrorType errorType;
            private bool firstRun = true;

            public CommonValidationRuleCheckedComboBoxEdit(bool validateOnlyEditableControls, ErrorType errorType)
            {
                this.validateOnlyEditableControls = validateOnlyEditableControls;
                this.errorType = errorType;
            }

            public override bool Validate(Control control, object value)
            {
                if (firstRun)
                {
                    firstRun = false;
                    executeRule = Tools.ControlIsEditable(control, validateOnlyEditableControls);
                }

                if (!executeRule)
                {
                    ErrorType = ErrorType.None;
                    return true;
                }

                if ((String.IsNullOrEmpty(control.Text))
                   )
                {
                    ErrorType = errorType;
                    return false;
                }

                ErrorType = ErrorType.None;
                return true;
            }
        }

        /// <summary>
        /// Applies a caller-supplied check. Unlike the other rules, it also skips the control
        /// whenever it is currently disabled, checked on every call.
        /// </summary>
        public class CommonValidationRuleCompulsoryVariable : ValidationRule
        {
            private bool executeRule;
            private ErrorType errorType;
            private bool validateOnlyEditableControls;
            private DelegateSetErrorTextAndErrorType validateMethod;
            private bool firstRun = true;

            public CommonValidationRuleCompulsoryVariable(bool validateOnlyEditableControls, ErrorType errorType, DelegateSetErrorTextAndErrorType validateMethod)
            {
                this.errorType = errorType;
                this.validateMethod = validateMethod;
                this.validateOnlyEditableControls = validateOnlyEditableControls;
            }

            public override bool Validate(Control control, object value)
            {
                if (firstRun)
                {
                    firstRun = false;
                    executeRule = Tools.ControlIsEditable(control, validateOnlyEditableControls);
                }

                // The disabled check happens on every call, so disabling a control makes the rule
                // pass without calling validateMethod.
                if (!executeRule || !control.Enabled)
                {
                    ErrorType = ErrorType.None;
                    return true;
                }

                string errorText;
                // errorType is passed by ref, so a change made by the delegate stays in the field
                // and applies to later validations too.
                if (!validateMethod(out errorText, ref errorType))
                {
                    ErrorType = errorType;
                    ErrorText = errorText;
                    return false;
                }
                ErrorType = ErrorType.None;
                return true;
            }
        }
    }
}
