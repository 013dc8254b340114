// Stand-in for DevExpress WinForms (XtraPdfViewer, XtraSplashScreen, XtraTab, XtraTabbedMdi): PDF summary, splash declaration, MDI page list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab;

namespace DevExpress.XtraPdfViewer
{
    /// <summary>No renderer: keeps the document's bytes and shows its size and page count.</summary>
    public class PdfViewer : Control
    {
        readonly Label info = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        byte[] document;

        public PdfViewer() { Controls.Add(info); }

        /// <summary>
        /// Unlike the DevExpress PdfViewer, which renders the pages, this stub draws nothing. It
        /// keeps the bytes and shows a label with the size and a page count. The count comes from a
        /// text search for page objects, so the number can be wrong for compressed or unusual
        /// files.
        /// </summary>
        public void LoadDocument(Stream stream)
        {
            using (var copy = new MemoryStream()) { stream.CopyTo(copy); document = copy.ToArray(); }
            var text = Encoding.GetEncoding("ISO-8859-1").GetString(document);
            if (!text.StartsWith("%PDF-")) throw new ArgumentException("The data is not a PDF document.");
            int pages = Regex.Matches(text, @"/Type\s*/Page(?![A-Za-z])").Count;
            info.Text = $"PDF dokument: {pages} str., {document.Length} B (náhľad nie je k dispozícii)";
        }
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Declared by the main form; the app never shows it.</summary>
    public class SplashScreenManager : Component
    {
        /// <summary>
        /// In DevExpress these arguments set the splash form type and its fade-in and fade-out
        /// effects. This stub ignores them, so no splash form is ever created or shown.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) { }
        public int ClosingDelay { get; set; }
    }
}

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InAllTabPagesAndTabControlHeader }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraTabbedMdi
{
    public class XtraMdiTabPage
    {
        internal XtraMdiTabPage(Form child) { MdiChild = child; }
        public Form MdiChild { get; }
    }

    public class XtraMdiTabPageCollection : IEnumerable<XtraMdiTabPage>
    {
        readonly Func<Form[]> children;
        internal XtraMdiTabPageCollection(Func<Form[]> children) { this.children = children; }
        /// <summary>
        /// Each enumeration wraps the current MDI children in new page objects. A page from one
        /// enumeration is therefore never the same instance as the page for that form from a later
        /// one. DevExpress keeps one page object per child.
        /// </summary>
        public IEnumerator<XtraMdiTabPage> GetEnumerator() => children().Select(f => new XtraMdiTabPage(f)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// The MDI children shown as maximized windows with a strip of page buttons (one per child,
    /// the active one checked) under the parent's ribbon.
    /// </summary>
    public class XtraTabbedMdiManager : Component
    {
        Form parent;
        readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Visible = false };

        public XtraTabbedMdiManager() { Pages = new XtraMdiTabPageCollection(() => parent?.MdiChildren ?? new Form[0]); }

        public XtraMdiTabPageCollection Pages { get; }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public DefaultBoolean UseFormIconAsPageImage { get; set; }
        public PageAppearance AppearancePage { get; } = new PageAppearance();

        public Form MdiParent
        {
            get => parent;
            set
            {
                if (parent != null) parent.MdiChildActivate -= OnChildActivate;
                parent = value;
                if (parent == null) return;
                parent.Controls.Add(strip);
                // Docked right after the ribbon, so it sits below it.
                var ribbon = parent.Controls.OfType<XtraBars.Ribbon.RibbonControl>().FirstOrDefault();
                if (ribbon != null) parent.Controls.SetChildIndex(strip, parent.Controls.GetChildIndex(ribbon));
                parent.MdiChildActivate += OnChildActivate;
                parent.Controls.OfType<MdiClient>().First().ControlAdded += OnChildAdded;
            }
        }

        void OnChildActivate(object sender, EventArgs e)
        {
            var active = parent.ActiveMdiChild;
            if (active != null && active.WindowState != FormWindowState.Maximized && active.Visible)
                active.WindowState = FormWindowState.Maximized;
            if (active != null) { active.FormClosed -= OnChildClosed; active.FormClosed += OnChildClosed; active.TextChanged -= OnChildText; active.TextChanged += OnChildText; }
            RefreshStrip();
        }

        Form lastActive;

        // Mono raises no Leave on an MDI child that loses the activation. The app saves its lists on Leave and loads
        // them on the next child's Activated, so a handler put ahead of the child's own Activated handlers raises the
        // previous child's Leave first.
        void OnChildAdded(object sender, ControlEventArgs e)
        {
            if (!(e.Control is Form child)) return;
            var events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(child);
            var key = typeof(Form).GetField("ActivatedEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var own = events[key];
            events.RemoveHandler(key, own);
            events.AddHandler(key, (EventHandler)OnChildActivated);
            events.AddHandler(key, own);
        }

        void OnChildActivated(object sender, EventArgs e)
        {
            if (lastActive != null && lastActive != sender && !lastActive.IsDisposed)
                typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lastActive, new object[] { EventArgs.Empty });
            lastActive = (Form)sender;
        }

        void OnChildClosed(object sender, FormClosedEventArgs e) => parent?.BeginInvoke((Action)RefreshStrip);
        void OnChildText(object sender, EventArgs e) => RefreshStrip();

        void RefreshStrip()
        {
            if (parent == null || parent.IsDisposed) return;
            strip.Items.Clear();
            var font = AppearancePage.Header.Font;
            foreach (var child in parent.MdiChildren.Where(c => !c.IsDisposed && c.Visible))
            {
                var form = child;
                var page = new ToolStripButton(form.Text) { Checked = form == parent.ActiveMdiChild, CheckOnClick = false };
                if (font != null) page.Font = font;
                if (UseFormIconAsPageImage == DefaultBoolean.True && form.Icon != null) page.Image = form.Icon.ToBitmap();
                page.Click += (s, e) => form.Activate();
                strip.Items.Add(page);
                // Every mode other than Default adds a separate close button after every page.
                // InActiveTabPageHeader therefore behaves here like InAllTabPageHeaders, whereas
                // in DevExpress it shows the close button only on the active page's header.
                if (ClosePageButtonShowMode != ClosePageButtonShowMode.Default)
                {
                    var close = new ToolStripButton("×") { ToolTipText = "Zavrieť" };
                    close.Click += (s, e) => form.Close();
                    strip.Items.Add(close);
                }
            }
            strip.Visible = strip.Items.Count > 0;
        }
    }
}
