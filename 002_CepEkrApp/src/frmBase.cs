/*
 * Ribbon base form for the MDI child windows of one main window, which is kept in a static field
 * shared by every instance and must be set before the UI helpers are used. Each form lazily
 * creates its own Communication and Admin objects. The direction field decides which of three dial
 * DataSets Dials reads and writes, and which download NacitajCiselniky runs when not updating all
 * of them. Other helpers find and activate open tabs, show timed status messages, and set login
 * controls and the version caption. Static utilities copy properties by name using reflection, run
 * work on an STA thread and report memory use.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTabbedMdi;
using Lorbenia.Cep.Ekr.Interface.Admin;
using Lorbenia.Cep.Ekr.Interface.Communication;
using Lorbenia.Cep.Ekr.Interface.Utils;
using Version = System.Version;

// ReSharper disable once CheckNamespace
namespace Cep.Ekr.App
{
    public class frmBase : RibbonForm
    {
        /// <summary>
        /// Defaults to Ekr. IsOpened&lt;T&gt; matches open tabs on it, so one form class can be
        /// open once for each direction.
        /// </summary>
        public Direction direction = Direction.Ekr;
        Communication _Communication;
        /// <summary>
        /// Created on first access and kept for the life of this form instance; it supplies the
        /// dial DataSets used by Dials and NacitajCiselniky.
        /// </summary>
        public Communication Communication
        {
            get
            {
                if (_Communication == null)
                {
                    _Communication = new Communication();
                }

                return _Communication;
            }
        }

        Admin _Admin;
        public Admin Admin
        {
            get
            {
                if (_Admin == null)
                {
                    _Admin = new Admin();
                }

                return _Admin;
            }
        }

        /// <summary>
        /// Chooses one of Communication's three dial DataSets by direction. For any other direction
        /// value the getter returns null and the setter does nothing.
        /// </summary>
        public DataSet Dials
        {
            get
            {
                switch (direction)
                {
                    case Direction.Ekr:
                        return Communication.DsDialsEkr;
                    case Direction.Ekr2:
                        return Communication.DsDialsEkr2;
                    case Direction.eCommerce:
                        return Communication.DsDialsECommerce;

                    default:
                        return null;
                }
            }
            set
            {
                switch (direction)
                {
                    case Direction.Ekr:
                        Communication.DsDialsEkr = value;
                        break;
                    case Direction.Ekr2:
                        Communication.DsDialsEkr2 = value;
                        break;
                    case Direction.eCommerce:
                        Communication.DsDialsECommerce = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Static, so a value assigned through any instance's MainDialog is seen by every frmBase;
        /// until it is set, the helpers that use it fail.
        /// </summary>
        static frmHlavny _MainDialog;

        public frmHlavny MainDialog
        {
            get
            {
                return _MainDialog;
            }
            set
            {
                _MainDialog = value;
            }
        }

        // Ak formulár je otvorený vráti true inak false..
        public bool IsOpened<T>(Direction direction = Direction.Ekr) where T : frmBase
        {
            // A tab matches only when the child's Name equals the type name and its direction is
            // equal too. The first match is brought to the front before returning true.
            foreach (XtraMdiTabPage page in _MainDialog.mdiManager.Pages)
            {
                if (page.MdiChild.Name == typeof(T).Name && ((frmBase)page.MdiChild).direction == direction)
                {
                    page.MdiChild.Activate();
                    return true;
                }
            }

            return false;
        }

        // Ak formulár je otvorený vráti true inak false..
        public bool IsOpened(string title)
        {
            // Here a tab matches on its caption text alone, regardless of form type or direction;
            // the first match is activated.
            foreach (XtraMdiTabPage page in _MainDialog.mdiManager.Pages)
            {
                if (page.MdiChild.Text == title)
                {
                    page.MdiChild.Activate();
                    return true;
                }
            }

            return false;
        }

        // Message na status
        public void SetStatusBar(string text, int miliseconds = 3000)
        {
            try
            {
                // Any failure, such as MainDialog not being set yet, is swallowed, so showing a
                // status message never raises an error to the caller.
                MainDialog.bsStatus.Caption = text;
                // The timer ticks on the UI thread and clears the caption only while it still shows
                // this message, so a later message keeps its own time.
                var timer = new System.Windows.Forms.Timer { Interval = miliseconds, Enabled = true };
                timer.Tick += (sender, args) =>
                {
                    // Example: message A is shown with 3000 ms at 0 s and B at 1 s. A's tick at 3
                    // s sees B and leaves it, and B is cleared at 4 s. Each timer disposes itself
                    // after its first tick, so it fires only once.
                    if (MainDialog.bsStatus.Caption == text)
                        MainDialog.bsStatus.Caption = null;
                    timer.Dispose();
                };
            }
            catch (Exception)
            {

            }
        }

        // Nastavenie stavu prihlásenia
        public void NastavStavPrihlasenia()
        {
            try
            {
                // The configuration is reloaded first, so the environment and the version URI read
                // below reflect the current config.
                Admin.ConfigLoad();
                
                // The login buttons are enabled only while neither user is logged in. Logout and
                // dial download need either user, the two EKR menus need a CEP user, and the
                // eCommerce menu needs an eCommerce user.
                MainDialog.bbiMenoHeslo.Enabled = string.IsNullOrEmpty(Program.PrihlasenyUzivatel_CEP) && string.IsNullOrEmpty(Program.PrihlasenyUzivatel_eCommerce);
                MainDialog.bbiCertifikat.Enabled = string.IsNullOrEmpty(Program.PrihlasenyUzivatel_CEP) && string.IsNullOrEmpty(Program.PrihlasenyUzivatel_eCommerce);
                MainDialog.bbiOdhlasit.Enabled = !string.IsNullOrEmpty(Program.PrihlasenyUzivatel_CEP) || !string.IsNullOrEmpty(Program.PrihlasenyUzivatel_eCommerce);
                MainDialog.bsiEKR.Enabled = !string.IsNullOrEmpty(Program.PrihlasenyUzivatel_CEP);
                MainDialog.bsiEKRe.Enabled = !string.IsNullOrEmpty(Program.PrihlasenyUzivatel_CEP);
                MainDialog.bsiECommerce.Enabled = !string.IsNullOrEmpty(Program.PrihlasenyUzivatel_eCommerce);
                MainDialog.bbiStiahnutCiselniky.Enabled = !string.IsNullOrEmpty(Program.PrihlasenyUzivatel_CEP) || !string.IsNullOrEmpty(Program.PrihlasenyUzivatel_eCommerce);

                // Takes the version recorded in this assembly's reference to the interface
                // assembly. If there is no such reference, First throws and the outer catch shows
                // the error.
                Version version = Assembly.GetExecutingAssembly().GetReferencedAssemblies().First(x => x.Name == "Lorbenia.Cep.Ekr.Interface").Version; // Version
                string networkEnviroment = null;

                // atribúty nemôžeme nastaviť na hodnotu null
                // toto zabezpečí reset atribútu
                MainDialog.barNewVersion.Caption = null;

                try
                {
                    Version newVersion = null;

                    string generalVersionContents = null;

                    // ActualVersionUri may be a local file path, which gives IsFile true and is
                    // read from disk, or a web address, which is downloaded. Any failure here,
                    // such as a bad URI or a network error, only leaves the caption empty.
                    Uri uri = new Uri(Admin.ConfigParameters.ActualVersionUri);

                    if (uri?.IsFile == true)
                    {
                        generalVersionContents = File.ReadAllText(Admin.ConfigParameters.ActualVersionUri);
                    }
                    else if (uri?.IsFile == false)
                    {
                        using (var cli = new WebClient())
                            generalVersionContents = cli.DownloadString(uri.AbsoluteUri);
                    }

                    // The content is trimmed before parsing, so a file holding "2.1.0" plus a
                    // newline parses as 2.1.0. The notice appears only if that is greater than the
                    // current version, for example 2.0.5.
                    if (!string.IsNullOrEmpty(generalVersionContents) && Version.TryParse(generalVersionContents.Trim(), out newVersion))
                    {
                        if (newVersion > version)
                        {
                            MainDialog.barNewVersion.Caption = "K dispozícii je novšia verzia " + generalVersionContents + ".";
                        }
                    }
                }
                catch
                {
                    // preskoč ak nedokonĺa overovanie novej verzie
                }

                // The version is shown with three parts, for example 1.4.2. The user shown is the
                // CEP user, falling back to the eCommerce user and then the not-logged-in text.
                // networkEnviroment is null, so it formats as empty text.
                MainDialog.bsCaption.Caption = string.Format("Cep.Ekr.App (Lorbenia.Cep.Ekr.Interface: {0}, Prostredie: {1}, Užívateľ: {2}){3}", version.ToString(3), Admin.ConfigParameters.Environment, Program.PrihlasenyUzivatel_CEP ?? Program.PrihlasenyUzivatel_eCommerce ?? "neprihlásený", networkEnviroment);
            }
            catch (Exception ex)
            {
                // The error is shown to the user and the form text is reset to the plain
                // application name.
                Tools.ShowError(ex.Message, "NastavStavPrihlasenia");
                this.Text = "Cep.Ekr.App";
            }
        }

        /// <summary>
        /// Values are whole MB from integer division, so 157286400 bytes shows as 150 MB. The GC
        /// heap size is read without forcing a collection, so taking the reading does not itself
        /// run a GC.
        /// </summary>
        static public string GetMemoryUsage()
        {
            using (Process process = System.Diagnostics.Process.GetCurrentProcess())
            {
                long workingSet = process.WorkingSet64;
                long privateBytes = process.PrivateMemorySize64;
                long gcHeap = GC.GetTotalMemory(forceFullCollection: false);

                return $"WorkingSet: {workingSet / 1024 / 1024:N0} MB | " +
                       $"PrivateBytes: {privateBytes / 1024 / 1024:N0} MB | " +
                       $"GC Heap: {gcHeap / 1024 / 1024:N0} MB";
            }
        }

        /// <summary>
        /// async void, so callers cannot await it or see its failures; every error ends in the
        /// outer catch and is shown as a message. With all set, every dial set is cleared and
        /// downloaded again for each logged-in user. Otherwise only the current direction's set is
        /// downloaded, and only when it is still empty.
        /// </summary>
        public async void NacitajCiselniky(bool all = false)
        {
            try
            {
                if (all)
                {
                    try
                    {
                        // nulovanie statickej premennej DsDials
                        Communication.DsDialsEkr = null;
                        Communication.DsDialsEkr2 = null;
                        Communication.DsDialsECommerce = null;

                        var pathToDials = Admin.DialsGetPath();

                        // The CEP download runs before the Ekr2 one and waits for it to finish. A
                        // false result throws with Admin.ErrorMessage, which skips every later
                        // download.
                        if (Program.PrihlasenyUzivatel_CEP != null)
                        {
                            // Each download runs on the thread pool behind a splash screen, so the
                            // UI stays responsive while it is awaited.
                            bool isEkrDialsOk = await Tools.WithSplashScreen(System.Threading.Tasks.Task.Run(() => Admin.DialsGet()), this, "Prebieha aktualizácia číselníkov");

                            if (!isEkrDialsOk)
                            {
                                throw new Exception(Admin.ErrorMessage);
                            }
                            else
                            {
                                SetStatusBar("Aktualizácia číselníkov prebehla v poriadku");
                            }

                            pathToDials = Admin.DialsEKR2GetPath();

                            bool isEkr2DialsOk = await Tools.WithSplashScreen(System.Threading.Tasks.Task.Run(() => Admin.DialsEKR2Get()), this, "Prebieha aktualizácia číselníkov Ekr2");
                            if (!isEkr2DialsOk)
                            {
                                throw new Exception(Admin.ErrorMessage);
                            }
                            else
                            {
                                SetStatusBar("Aktualizácia číselníkov Ekr2 prebehla v poriadku");
                            }
                        }
                        if (Program.PrihlasenyUzivatel_eCommerce != null)
                        {
                            pathToDials = Admin.DialsECommerceGetPath();
                            if (Program.PrihlasenyUzivatel_eCommerce != null)
                            {
                                bool isECommerceDialsOk = await Tools.WithSplashScreen(System.Threading.Tasks.Task.Run(() => Admin.DialsECommerceGet()), this, "Prebieha aktualizácia číselníkov eCommerce");
                                if (!isECommerceDialsOk)
                                {
                                    throw new Exception(Admin.ErrorMessage);
                                }
                                SetStatusBar("Aktulizácia číselníkov eCommerce prebehla v poriadku");
                            }
                        }
                    }
                    finally
                    {
                        // GC
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                }
                else
                {
                    var pathToDials = string.Empty;

                    switch (direction)
                    {
                        case Direction.Ekr:
                            // When the current set already has at least one table, the method
                            // returns without downloading anything.
                            if (Dials.Tables?.Count > 0) return;
                            pathToDials = Admin.DialsGetPath();
                            break;
                        case Direction.Ekr2:
                            if (Dials.Tables?.Count > 0) return;
                            pathToDials = Admin.DialsEKR2GetPath();
                            break;
                        case Direction.eCommerce:
                            if (Dials.Tables?.Count > 0) return;
                            pathToDials = Admin.DialsECommerceGetPath();
                            break;
                    }

                    // The same choice by direction picks the download; any direction other than
                    // Ekr or Ekr2 runs the eCommerce download.
                    bool isEkrDialsOk = await Tools.WithSplashScreen(System.Threading.Tasks.Task.Run(() => direction == Direction.Ekr ? Admin.DialsGet() : direction == Direction.Ekr2 ? Admin.DialsEKR2Get() : Admin.DialsECommerceGet()), this, "Prebieha aktualizácia číselníkov");

                    if (!isEkrDialsOk)
                    {
                        throw new Exception(Admin.ErrorMessage);
                    }

                    // Success also requires that the dial file exists at the path chosen before
                    // the download. The path stays empty for an unlisted direction, so File.Exists
                    // is false and an error is shown.
                    if (File.Exists(pathToDials))
                    {
                        SetStatusBar("Aktualizácia číselníkov prebehla v poriadku");
                    }
                    else
                    {
                        Tools.ShowError("Nepodarilo sa aktualizovať číselníky.", "NacitajCiselniky");
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.ShowError(ex.Message, "NacitajCiselniky");
            }
        }

        //Serializácia-tá predpokladá, že v oboch properties majú rovnaké názvy
        public static void SetPropertiesOfClass1ByClass2(object class1, object class2)
        {
            // Copies every writable property of class1 from the first property of class2 with the
            // same name. Guid or int values become strings for string targets, nested class values
            // of a different type are filled recursively, and all other values are assigned
            // directly. Any exception is rethrown with only its message kept, behind a fixed
            // prefix.
            if (class1 == null || class2 == null) return;

            try
            {
                foreach (PropertyInfo property1 in class1.GetType().GetProperties())
                {
                    foreach (PropertyInfo property2 in class2.GetType().GetProperties())
                    {
                        if (property1.Name == property2.Name && property1.CanWrite)
                        {
                            // Example: an int Count of 5 on class2 sets a string Count on class1
                            // to "5".
                            if (property1.PropertyType != property2.PropertyType && property1.PropertyType == typeof(string) && (property2.PropertyType == typeof(Guid) || property2.PropertyType == typeof(int)))
                            { // konverzia Guid-u/int-u
                                property1.SetValue(class1, property2.GetValue(class2, null).ToString(), null);
                            }
                            else if (property1.PropertyType.IsClass && property1.PropertyType != property2.PropertyType && property2.GetValue(class2, null) != null)
                            {
                                if (property1.PropertyType.IsArray)
                                {
                                    // The source value must implement IList. A new array of the
                                    // target element type is created with the same count, and each
                                    // element is created with its parameterless constructor and
                                    // filled from the matching source item.
                                    var array = Array.CreateInstance(property1.PropertyType.GetElementType(), ((IList)property2.GetValue(class2, null)).Count);

                                    for (int i = 0; i < ((IList)property2.GetValue(class2, null)).Count; i++)
                                    {
                                        var sub2 = Activator.CreateInstance(property1.PropertyType.GetElementType());
                                        SetPropertiesOfClass1ByClass2(sub2, ((IList)property2.GetValue(class2, null))[i]);
                                        array.SetValue(sub2, i);
                                    }

                                    property1.SetValue(class1, array, null);
                                    break;
                                }

                                // An existing nested object on class1 is reused and filled in
                                // place; otherwise a new one is created, assigned and then filled.
                                var sub1 = property1.GetValue(class1, null) ?? Activator.CreateInstance(property1.PropertyType);
                                property1.SetValue(class1, sub1, null);
                                SetPropertiesOfClass1ByClass2(sub1, property2.GetValue(class2, null));
                            }
                            else
                            {
                                if (property2.GetValue(class2, null) is Guid && property1.PropertyType == typeof(string)) property1.SetValue(class1, property2.GetValue(class2, null).ToString(), null); // konverzia Guid-u
                                else property1.SetValue(class1, property2.GetValue(class2, null), null);
                            }
                            // Stops the inner search after the first property with the same name,
                            // so each class1 property is set at most once.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Chyba pri serializacia objektu: " + ex.Message);
            }
        }

        //Nastav stav podpisovania
        public void NastavStavPodpisovania(bool podpisujem)
        {
            // Disables that ribbon group while signing is running and enables it again when called
            // with false.
            MainDialog.ribbonPageGroup1.Enabled = !podpisujem;
        }

        /// <summary>
        /// Runs func on a new thread set to a single-threaded apartment, for components that
        /// require STA. The returned task completes with func's result or faults with its
        /// exception. The thread is a foreground thread, so the process waits for it to finish.
        /// </summary>
        public static Task<T> RunSTA<T>(Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>();

            var t = new Thread(() =>
            {
                try
                {
                    T result = func();
                    tcs.SetResult(result);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            return tcs.Task;
        }

        /// <summary>
        /// Designer layout. It sets Name to the class name, which is the kind of value
        /// IsOpened&lt;T&gt; compares with a type name.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmBase
            // 
            this.AccessibleName = "frmBase";
            this.ClientSize = new System.Drawing.Size(290, 295);
            this.Name = "frmBase";
            this.ResumeLayout(false);
        }
    }
}
