// Test mechanics: one STA thread with a message loop for every UI test, message boxes and file dialogs answered by a
// timer, the stand-in's config pointed at a fresh temp folder, the app's private members reached by reflection.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Cep.Ekr.App;
using DevExpress.XtraBars;
using Lorbenia.Cep.Ekr.Interface.Communication;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cep.Ekr.App.Tests
{
    static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        /// <summary>Fresh folder of this run: the stand-in's data (DataPath), the MRU file, test files.</summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "cepekr-tests-" + Guid.NewGuid().ToString("N"));
        public static string DataPath => Path.Combine(Root, "data");
        public static string ConfigPath => Path.Combine(Path.GetDirectoryName(typeof(Communication).Assembly.Location), "Main.config");

        /// <summary>Texts of the message boxes shown (and closed) during the current test.</summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>Every caption the main window's status item showed (a timer clears each one after a while).</summary>
        public static readonly ConcurrentQueue<string> Statuses = new ConcurrentQueue<string>();
        /// <summary>Answer to a Yes/No message box.</summary>
        public static DialogResult Answer = DialogResult.Yes;
        /// <summary>Paths the next file dialogs choose (one entry per dialog; null cancels).</summary>
        public static readonly Queue<string[]> Files = new Queue<string[]>();
        /// <summary>What to do in the app's own modal dialogs (e.g. frmMenoHeslo), by form type.</summary>
        public static readonly Dictionary<Type, Action<Form>> Dialogs = new Dictionary<Type, Action<Form>>();

        static Ui()
        {
            // Sending signs through the signing library over the D.Launcher stand-in.
            DLauncherInstall.Run();
            Directory.CreateDirectory(Root);
            WriteConfig("Test", "");
            typeof(Tools).GetField("MruFileName", All).SetValue(null, Path.Combine(Root, "mru", "CepEkrApp.xml"));
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerDialogs();
                timer.Start();
                foreach (var action in work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void WriteConfig(string environment, string versionUri) =>
            System.IO.File.WriteAllText(ConfigPath, $"<Config><Environment>{environment}</Environment><ActualVersionUri>{versionUri}</ActualVersionUri><DataPath>{DataPath}</DataPath></Config>");

        /// <summary>Runs a test body on the UI thread, signed out, then closes every window it left open.</summary>
        public static void Run(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        Messages.Clear(); while (Statuses.TryDequeue(out _)) { } Files.Clear(); Dialogs.Clear(); Answer = DialogResult.Yes;
                        WriteConfig("Test", "");
                        SetUser("PrihlasenyUzivatel_CEP", null); SetUser("PrihlasenyUzivatel_eCommerce", null);
                        new Communication().Logout(); new Communication().LogoutECommerce();
                        body();
                    }
                    catch (Exception e) { error = e; }
                    finally
                    {
                        foreach (var f in Application.OpenForms.Cast<Form>().Reverse().ToList()) { try { f.Dispose(); } catch { } }
                        Application.DoEvents();
                        done.Set();
                    }
                });
                if (!done.Wait(TimeSpan.FromMinutes(2))) throw new TimeoutException("UI test did not finish");
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>The app's Program class (internal): Main and the signed-in users.</summary>
        public static readonly Type Program = typeof(frmHlavny).Assembly.GetType("Cep.Ekr.App.Program");
        public static string User(string field) => (string)Program.GetField(field, All).GetValue(null);
        public static void SetUser(string field, string value) => Program.GetField(field, All).SetValue(null, value);

        /// <summary>Opens the main window as Program.Main does (without its message loop) and waits for OnLoad.</summary>
        public static frmHlavny Main()
        {
            var main = new frmHlavny();
            typeof(DevExpress.XtraBars.BarItem).GetEvent("Changed", All).AddMethod.Invoke(main.bsStatus, new object[] { (Action)(() => Statuses.Enqueue(main.bsStatus.Caption)) });
            main.Show();
            WaitFor(() => main.bsCaption.Caption?.StartsWith("Cep.Ekr.App (") == true);
            return main;
        }

        /// <summary>Signs in by certificate from the ribbon (both environments) and waits for the code lists.</summary>
        public static void SignIn(frmHlavny main)
        {
            Click(main.bbiCertifikat);
            WaitFor(() => User("PrihlasenyUzivatel_eCommerce") != null);
            Settle();
        }

        /// <summary>The newest MDI child of the type, once loaded.</summary>
        public static T Child<T>(frmHlavny main) where T : Form
        {
            T child = null;
            WaitFor(() => (child = main.MdiChildren.OfType<T>().LastOrDefault(f => f.Visible)) != null);
            Settle();
            return child;
        }

        /// <summary>A file in the run's folder.</summary>
        public static string File(string name, string text)
        {
            var path = Path.Combine(Root, "files", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Whether a stored document holds the text, as plain text or Base64 (a signed document may wrap it).</summary>
        public static bool Holds(string document, string text)
        {
            if (document == null) return false;
            if (document.Contains(text)) return true;
            try { return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(document.Trim())).Contains(text); }
            catch (FormatException) { return false; }
        }

        /// <summary>Pumps messages until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, int ms = 20000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.UtcNow > end) throw new TimeoutException("Condition not met; messages: " + string.Join(" | ", Messages));
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Pumps until no wait window (frmCakajte) has been open for a while.</summary>
        public static void Settle()
        {
            int quiet = 0;
            WaitFor(() => (quiet = Application.OpenForms.OfType<frmCakajte>().Any() ? 0 : quiet + 1) > 30);
        }

        public static void Click(BarItem item) => typeof(BarItem).GetMethod("PerformClick", All, null, Type.EmptyTypes, null).Invoke(item, null);

        /// <summary>Types into an editor as a user does: focus it, type, move on (an MRU edit keeps the value on leaving).</summary>
        public static void TypeInto(Control edit, string text, Control next)
        {
            edit.FindForm().Activate();
            edit.Focus();
            Application.DoEvents();
            edit.Text = text;
            next.Focus();
            Application.DoEvents();
        }

        /// <summary>No message box was shown (a search's ListChanged handler, for one, shows its errors in one).</summary>
        public static void NoErrors() => Assert.Empty(Messages);

        /// <summary>What a restart resets: the MRU lists the app keeps in memory.</summary>
        public static void Restart() => typeof(Tools).GetField("clientValues", All).SetValue(null, null);

        public static void Click(object owner, string item) => Click(Get<BarItem>(owner, item));

        public static T Get<T>(object owner, string name) => (T)owner.GetType().GetField(name, All).GetValue(owner);

        public static object Call(object owner, string name, params object[] args) =>
            owner.GetType().GetMethod(name, All).Invoke(owner, args);

        /// <summary>The text and font a history form's grid shows in the row's cell of the field.</summary>
        public static (string text, System.Drawing.Font font) Cell(Form form, string field, int row = 0)
        {
            var grid = Get<DataGridView>(Get<DevExpress.XtraGrid.GridControl>(form, "gcMain"), "Grid");
            var cell = grid.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.DataPropertyName == field);
            var args = new object[] { cell.Value, row, new DataGridViewCellStyle(cell.InheritedStyle), null, null, DataGridViewDataErrorContexts.Display };
            var text = typeof(DataGridViewCell).GetMethod("GetFormattedValue", All, null,
                new[] { typeof(object), typeof(int), typeof(DataGridViewCellStyle).MakeByRefType(), typeof(System.ComponentModel.TypeConverter), typeof(System.ComponentModel.TypeConverter), typeof(DataGridViewDataErrorContexts) }, null).Invoke(cell, args);
            return (text as string, ((DataGridViewCellStyle)args[2]).Font);
        }

        static void AnswerDialogs()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm" && form.Tag == null)
                {
                    form.Tag = "answered";
                    var type = form.GetType();
                    Messages.Add((string)type.GetField("msgbox_text", All).GetValue(form));
                    bool yesNo = (MessageBoxButtons)type.GetField("msgbox_buttons", All).GetValue(form) == MessageBoxButtons.YesNo;
                    var buttons = ((Button[])type.GetField("buttons", All).GetValue(form)).Where(b => b != null).ToList();
                    var button = yesNo ? buttons.First(b => b.Text.Replace("&", "") == (Answer == DialogResult.Yes ? "Yes" : "No")) : buttons[0];
                    form.BeginInvoke((Action)button.PerformClick);
                }
                else if (form.Tag == null && form.Visible && Dialogs.TryGetValue(form.GetType(), out var fill))
                {
                    form.Tag = "answered";
                    form.BeginInvoke((Action)(() => fill(form)));
                }
                else if (form.GetType().Name == "DialogForm" && form.Tag as string != "answered" && form.Visible && !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"))
                {
                    // Mono's file dialog: go to the home folder from the places panel (the folder Mono remembers may be
                    // gone), type the chosen paths into the file name box and press Open/Save. Still open on a later
                    // tick, it did not take them: note that and cancel.
                    var controls = form.Controls.Cast<Control>().ToList();
                    Action press = controls.OfType<Button>().First(c => c.Text == "Cancel").PerformClick;
                    var paths = form.Tag == null && Files.Count > 0 ? Files.Dequeue() : null;
                    if (form.Tag != null) Messages.Add("The file dialog did not take " + form.Tag);
                    if (paths == null) form.Tag = "answered";
                    else
                    {
                        var places = controls.First(c => c.GetType().Name == "PopupButtonPanel").Controls.Cast<Control>();
                        typeof(Control).GetMethod("OnClick", All).Invoke(places.First(c => c.Text == "Personal"), new object[] { EventArgs.Empty });
                        var name = controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
                        form.Tag = name.Text = paths.Length == 1 ? paths[0] : string.Join(" ", paths.Select(p => "\"" + p + "\""));
                        press = controls.OfType<Button>().First(c => c.Text == "Open" || c.Text == "Save").PerformClick;
                    }
                    form.BeginInvoke(press);
                }
            }
        }
    }
}
