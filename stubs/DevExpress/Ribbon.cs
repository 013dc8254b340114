// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon): a ribbon of plain buttons, drop-down menus and a status bar.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonMdiMergeStyle { Default, OnlyWhenMaximized, Always, Never }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    public class RibbonMergeEventArgs : EventArgs { internal RibbonMergeEventArgs() { } }
    public delegate void RibbonMergeEventHandler(object sender, RibbonMergeEventArgs e);

    public class RibbonForm : Form
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
    }

    public class RibbonExpandCollapseItem : BarButtonItem { }
    public class RibbonQuickToolbar { public bool ShowCustomizeItem { get; set; } }

    public class RibbonBarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        public void AddRange(RibbonPage[] pages) { foreach (var p in pages) Add(p); }
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        public void AddRange(RibbonPageGroup[] groups) { foreach (var g in groups) Add(g); }
    }

    public class RibbonPage : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public int MergeOrder { get; set; }
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
    }

    public class RibbonPageGroup : Component
    {
        bool enabled = true;
        internal Control View;
        public string Name { get; set; }
        public string Text { get; set; }
        public int MergeOrder { get; set; }
        /// <summary>
        /// Only stored: no caption button is drawn on the group, unlike the DevExpress ribbon,
        /// which shows a small button in the group's caption corner when this is true.
        /// </summary>
        public bool ShowCaptionButton { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public bool Enabled
        {
            get => enabled;
            set { enabled = value; if (View != null) UI.OnUiThread(View, () => View.Enabled = value); }
        }
    }

    /// <summary>Quick toolbar captions, page headers and the selected page's groups of item buttons.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        const int GroupHeight = 92;
        readonly FlowLayoutPanel quickBar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 20, Visible = false, WrapContents = false };
        readonly FlowLayoutPanel headers = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 24, WrapContents = false };
        readonly FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Padding = new Padding(2) };
        RibbonPage selected;
        bool hasQuickBar;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Controls.Add(groups);
            Controls.Add(headers);
            Controls.Add(quickBar);
            QuickToolbarItemLinks.Added += link =>
            {
                quickBar.Controls.Add(ItemLabel(link.Item));
                quickBar.Visible = hasQuickBar = true;
                Rebuild();
            };
            Rebuild();
        }

        public RibbonBarItems Items { get; } = new RibbonBarItems();
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public RibbonExpandCollapseItem ExpandCollapseItem { get; } = new RibbonExpandCollapseItem();
        public BarItemLinkCollection QuickToolbarItemLinks { get; } = new BarItemLinkCollection();
        public RibbonQuickToolbar Toolbar { get; } = new RibbonQuickToolbar();
        public RibbonStatusBar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// These settings are stored but never read by this control. Child ribbons are not merged,
        /// and no application button or caption is drawn. DevExpress uses them for exactly those
        /// things.
        /// </summary>
        public RibbonMdiMergeStyle MdiMergeStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public bool AllowMdiChildButtons { get; set; }
        public string ApplicationButtonText { get; set; }
        public string ApplicationCaption { get; set; }
        public string ApplicationDocumentCaption { get; set; }
        public Image ApplicationIcon { get; set; }
        /// <summary>Never raised: a child form keeps its ribbon in its own window.</summary>
        public event RibbonMergeEventHandler Merge { add { } remove { } }

        public void BeginInit() { }
        /// <summary>
        /// Pages, groups and item links are read only when Rebuild runs. That happens in the
        /// constructor, here and when a quick toolbar link is added. Pages or groups added after
        /// EndInit do not appear until one of those happens again, while the DevExpress ribbon
        /// updates at once.
        /// </summary>
        public void EndInit() => Rebuild();

        void Rebuild()
        {
            headers.Controls.Clear();
            bool showHeaders = ShowPageHeadersMode == ShowPageHeadersMode.Show
                || (ShowPageHeadersMode != ShowPageHeadersMode.Hide && Pages.Count > 1);
            foreach (var page in Pages)
            {
                var p = page;
                var header = new Button { Text = p.Text, AutoSize = true, Height = 22, FlatStyle = FlatStyle.Flat, TabStop = false };
                header.Click += (s, e) => ShowPage(p);
                headers.Controls.Add(header);
            }
            headers.Visible = showHeaders &= Pages.Count > 0;
            Height = (hasQuickBar ? quickBar.Height : 0) + (showHeaders ? headers.Height : 0) + GroupHeight;
            ShowPage(selected != null && Pages.Contains(selected) ? selected : Pages.Count > 0 ? Pages[0] : null);
        }

        void ShowPage(RibbonPage page)
        {
            selected = page;
            groups.Controls.Clear();
            if (page == null) return;
            foreach (var group in page.Groups) groups.Controls.Add(GroupView(group));
        }

        static Control GroupView(RibbonPageGroup group)
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Padding = new Padding(1) };
            int width = 8;
            foreach (var link in group.ItemLinks)
            {
                if (link.BeginGroup && buttons.Controls.Count > 0)
                {
                    buttons.Controls.Add(new Label { Width = 2, Height = 60, BorderStyle = BorderStyle.Fixed3D, Margin = new Padding(3, 2, 3, 2) });
                    width += 8;
                }
                var view = ItemView(link.Item);
                buttons.Controls.Add(view);
                width += view.Width + view.Margin.Horizontal;
            }
            var caption = new Label { Text = group.Text, Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter };
            var panel = new Panel { Width = Math.Max(width, TextRenderer.MeasureText(group.Text ?? "", caption.Font).Width + 12), Height = GroupHeight - 8, BorderStyle = BorderStyle.FixedSingle, Enabled = group.Enabled };
            panel.Controls.Add(buttons);
            panel.Controls.Add(caption);
            group.View = panel;
            return panel;
        }

        static Control ItemView(BarItem item)
        {
            if (!(item is BarButtonItem || item is BarSubItem)) return ItemLabel(item);
            string Text() => item.Caption + (item is BarSubItem ? " ▾" : "");
            var button = new Button
            {
                Text = Text(),
                Image = item.ImageOptions.LargeImage ?? item.ImageOptions.Image,
                TextImageRelation = TextImageRelation.ImageAboveText,
                Height = 66,
                Enabled = item.Enabled,
                TabStop = false,
            };
            button.Width = Math.Max(Math.Max(item.LargeWidth, 60), Math.Min(TextRenderer.MeasureText(button.Text, button.Font).Width + 16, 130));
            button.Click += (s, e) =>
            {
                if (item is BarSubItem sub)
                {
                    var menu = new ContextMenuStrip();
                    sub.FillMenu(menu.Items);
                    menu.Show(button, new Point(0, button.Height));
                }
                else item.PerformClick();
            };
            item.Changed += () => UI.OnUiThread(button, () => { button.Text = Text(); button.Enabled = item.Enabled; });
            return button;
        }

        /// <summary>A label showing an item's caption, kept up to date.</summary>
        internal static Label ItemLabel(BarItem item)
        {
            var label = new Label { AutoSize = true, Text = item.Caption ?? "", Margin = new Padding(4, 4, 4, 0) };
            var look = item.ItemAppearance.Normal;
            if (look.Options.UseFont && look.Font != null) label.Font = look.Font;
            if (look.Options.UseForeColor) label.ForeColor = look.ForeColor;
            item.Changed += () => UI.OnUiThread(label, () => label.Text = item.Caption ?? "");
            return label;
        }
    }

    /// <summary>Status bar: item captions left to right; right-aligned items at the right edge.</summary>
    public class RibbonStatusBar : Control
    {
        readonly FlowLayoutPanel left = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 24;
            Controls.Add(left);
            ItemLinks.Added += link =>
            {
                var label = RibbonControl.ItemLabel(link.Item);
                if (link.Item is BarStaticItem s && s.Alignment == BarItemLinkAlignment.Right)
                {
                    label.Dock = DockStyle.Right;
                    label.TextAlign = ContentAlignment.MiddleRight;
                    Controls.Add(label);
                    left.BringToFront();
                    return;
                }
                if (link.BeginGroup && left.Controls.Count > 0)
                    left.Controls.Add(new Label { Width = 2, Height = 16, BorderStyle = BorderStyle.Fixed3D, Margin = new Padding(6, 4, 6, 0) });
                left.Controls.Add(label);
            };
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
    }
}
