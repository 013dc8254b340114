// Stand-in for DevExpress WinForms (DevExpress.XtraBars): bar items, their links and click events.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4 }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
    }

    public class StateAppearances
    {
        /// <summary>
        /// Only the Normal appearance exists in this stub; DevExpress also offers Hovered, Pressed
        /// and Disabled appearances.
        /// </summary>
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command or label; the ribbon, status bar and menus show it and follow its changes.</summary>
    public class BarItem : Component
    {
        string caption;
        bool enabled = true;
        internal event Action Changed;

        public string Caption { get => caption; set { caption = value; Changed?.Invoke(); } }
        public bool Enabled { get => enabled; set { enabled = value; Changed?.Invoke(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public int LargeWidth { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public StateAppearances ItemAppearance { get; } = new StateAppearances();
        public event ItemClickEventHandler ItemClick;

        internal void PerformClick()
        {
            if (enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
        public bool CloseRadialMenuOnItemClick { get; set; }
    }

    public class BarButtonGroup : BarItem { }

    public class BarStaticItem : BarItem
    {
        public BarItemLinkAlignment Alignment { get; set; }
        public StringAlignment TextAlignment { get; set; }
    }

    public class BarHeaderItem : BarItem { }

    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        /// <summary>Fills a drop-down with this item's links; nested sub-items become sub-menus.</summary>
        internal void FillMenu(ToolStripItemCollection items)
        {
            foreach (var link in LinksPersistInfo)
            {
                if (link.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                var item = link.Item;
                var menu = new ToolStripMenuItem(item.Caption, item.ImageOptions.Image) { Enabled = item.Enabled };
                if (item is BarSubItem sub) sub.FillMenu(menu.DropDownItems);
                else menu.Click += (s, e) => item.PerformClick();
                items.Add(menu);
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        /// <summary>
        /// userDefines and paintStyle are ignored in this stub, so the link shows as a plain link
        /// of the item; DevExpress keeps them as the link's own paint style.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) : this(item, false) { }
        internal BarItem Item;
        internal bool BeginGroup;
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links) { foreach (var l in links) Add(l); }
    }

    /// <summary>Links of a group, status bar or quick toolbar (item plus "begin group" flag).</summary>
    public class BarItemLinkCollection : Collection<LinkPersistInfo>
    {
        internal event Action<LinkPersistInfo> Added;
        public void Add(BarItem item) => Add(item, false);
        public void Add(BarItem item, bool beginGroup) { var l = new LinkPersistInfo(item, beginGroup); Add(l); Added?.Invoke(l); }
    }

    internal static class UI
    {
        /// <summary>Runs an update on the control's thread (captions may be set from timer threads).</summary>
        internal static void OnUiThread(Control control, Action update)
        {
            if (control.IsHandleCreated && control.InvokeRequired)
            {
                try { control.BeginInvoke(update); } catch (InvalidOperationException) { }
            }
            else if (!control.IsDisposed) update();
        }
    }
}
