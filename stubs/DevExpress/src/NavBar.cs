// Stand-in for the DevExpress WinForms library (DevExpress.XtraNavBar): a side bar of groups, each with a header
// that expands it and either item links or a control container, laid out by a Panel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, SmallIconsText, LargeIconsText, SmallIconsList, LargeIconsList, ControlContainer }
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }

    public class NavBarItem
    {
        public NavBarItem() { }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Hint { get; set; }
        public int ImageIndex { get; set; } = -1;
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public event NavBarLinkEventHandler LinkClicked;
        internal void RaiseLinkClicked(NavBarControl bar, NavBarItemLink link) { LinkClicked?.Invoke(bar, new NavBarLinkEventArgs(link)); }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
        public string Caption { get { return Item.Caption; } }
        public string ItemName { get { return Item.Name; } }
        public bool Visible { get { return Item.Visible; } }
    }

    public class NavLinkCollection : List<NavBarItemLink>
    {
        readonly NavBarGroup group;
        internal NavLinkCollection(NavBarGroup group) { this.group = group; }
        public void AddRange(NavBarItemLink[] links) { base.AddRange(links); group.Bar?.PerformLayout(); }
    }

    public class NavBarGroup
    {
        bool expanded, visible = true;
        internal NavBarControl Bar;
        internal Button Header;
        public NavBarGroup() { ItemLinks = new NavLinkCollection(this); }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Hint { get; set; }
        public bool Expanded { get { return expanded; } set { if (expanded == value) return; expanded = value; Bar?.OnGroupExpandedChanged(this); } }
        public bool Visible { get { return visible; } set { visible = value; Bar?.PerformLayout(); } }
        public NavBarGroupStyle GroupStyle { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        // The designers that set ContentContainer set no GroupStyle: the group shows its container.
        public NavBarGroupControlContainer ContentContainer { get { return ControlContainer; } set { ControlContainer = value; GroupStyle = NavBarGroupStyle.ControlContainer; } }
        public int GroupClientHeight { get; set; } = 100;
        public int ImageIndex { get; set; } = -1;
        public int LinkInterval { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public NavLinkCollection ItemLinks { get; }
        public List<NavBarItemLink> VisibleItemLinks { get { return ItemLinks.Where(l => l.Visible).ToList(); } }
    }

    public class NavBarGroupControlContainer : Panel
    {
        public NavBarGroupControlContainer() { AutoScroll = true; }
    }

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; }
    }
    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarGroupCollection : List<NavBarGroup>
    {
        readonly NavBarControl bar;
        internal NavBarGroupCollection(NavBarControl bar) { this.bar = bar; }
        public void AddRange(NavBarGroup[] groups) { foreach (var g in groups) { g.Bar = bar; Add(g); } bar.PerformLayout(); }
        public NavBarGroup this[string name] { get { return Find(g => g.Name == name || g.Caption == name); } }
    }

    public class NavBarItemCollection : List<NavBarItem>
    {
        public void AddRange(NavBarItem[] items) { base.AddRange(items); }
        public NavBarItem this[string name] { get { return Find(i => i.Name == name); } }
    }

    public class NavBarAppearances : Appearances { }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; } = 200;
        public bool ShowOverflowPanel { get; set; } = true;
        public bool ShowSplitter { get; set; } = true;
    }

    /// <summary>Groups stacked from the top: a header button each, then the expanded group's links or container.</summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        readonly Dictionary<NavBarItemLink, LinkLabel> labels = new Dictionary<NavBarItemLink, LinkLabel>();
        NavBarGroup activeGroup;
        public NavBarControl() { Groups = new NavBarGroupCollection(this); AutoScroll = true; Size = new Size(200, 300); }
        public NavBarGroupCollection Groups { get; }
        public NavBarItemCollection Items { get; } = new NavBarItemCollection();
        public NavBarAppearances Appearance { get; } = new NavBarAppearances();
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        public string ContentButtonHint { get; set; }
        /// <summary>
        /// PaintStyleKind and View are stored but never read, so every view is drawn the same way,
        /// as header buttons and link labels; in DevExpress they change the bar's look and
        /// behaviour.
        /// </summary>
        public NavBarViewKind PaintStyleKind { get; set; }
        public BaseViewInfoRegistrator View { get; set; }
        /// <summary>
        /// AllowSelectedLink is ignored, so a clicked link is never shown as selected, unlike
        /// DevExpress, which highlights the selected link.
        /// </summary>
        public bool AllowSelectedLink { get; set; }
        public bool UseDisabledStatePainter { get; set; } = true;
        public event NavBarGroupEventHandler GroupExpanded;
        public event NavBarGroupEventHandler GroupCollapsed;
        public event NavBarLinkEventHandler LinkClicked;
        public event NavBarGroupEventHandler ActiveGroupChanged;
        /// <summary>
        /// CustomDrawLink is never raised here; DevExpress raises it as each link is painted.
        /// </summary>
        public event CustomDrawNavBarElementEventHandler CustomDrawLink;
        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }

        public NavBarGroup ActiveGroup
        {
            get { return activeGroup ?? Groups.FirstOrDefault(g => g.Expanded); }
            set
            {
                if (activeGroup == value) return;
                activeGroup = value;
                if (value != null) value.Expanded = true;
                ActiveGroupChanged?.Invoke(this, new NavBarGroupEventArgs(value));
            }
        }

        internal void OnGroupExpandedChanged(NavBarGroup g)
        {
            if (g.Expanded) GroupExpanded?.Invoke(this, new NavBarGroupEventArgs(g));
            else GroupCollapsed?.Invoke(this, new NavBarGroupEventArgs(g));
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Groups == null) return;
            int y = AutoScrollPosition.Y, width = ClientSize.Width;
            foreach (var g in Groups)
            {
                if (g.Header == null)
                {
                    g.Header = new Button { TextAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.Flat, TabStop = false };
                    // A header click only toggles Expanded here: ActiveGroup stays as it was and
                    // ActiveGroupChanged is not raised.
                    g.Header.Click += (s, e) => g.Expanded = !g.Expanded;
                    Controls.Add(g.Header);
                }
                g.Header.Text = (g.Expanded ? "▾ " : "▸ ") + g.Caption;
                g.Header.Visible = g.Visible;
                if (g.ControlContainer != null && g.ControlContainer.Parent != this) Controls.Add(g.ControlContainer);
                if (!g.Visible) { if (g.ControlContainer != null) g.ControlContainer.Visible = false; HideLinks(g); continue; }
                g.Header.SetBounds(0, y, width, 24);
                y += 24;
                bool container = g.GroupStyle == NavBarGroupStyle.ControlContainer && g.ControlContainer != null;
                if (g.ControlContainer != null)
                {
                    g.ControlContainer.Visible = g.Expanded && container;
                    if (g.ControlContainer.Visible) { g.ControlContainer.SetBounds(0, y, width, g.GroupClientHeight); y += g.GroupClientHeight; }
                }
                if (container || !g.Expanded) { HideLinks(g); continue; }
                foreach (var link in g.ItemLinks)
                {
                    var label = LabelOf(link);
                    label.Visible = link.Visible;
                    if (!link.Visible) continue;
                    label.Text = link.Caption;
                    label.Enabled = link.Item.Enabled;
                    label.SetBounds(12, y + 2, width - 14, 20);
                    y += 22 + g.LinkInterval;
                }
            }
        }

        void HideLinks(NavBarGroup g) { foreach (var l in g.ItemLinks) if (labels.TryGetValue(l, out var label)) label.Visible = false; }

        LinkLabel LabelOf(NavBarItemLink link)
        {
            if (labels.TryGetValue(link, out var label)) return label;
            label = new LinkLabel { AutoSize = false, LinkBehavior = LinkBehavior.HoverUnderline };
            label.LinkClicked += (s, e) =>
            {
                link.Item.RaiseLinkClicked(this, link);
                LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
            };
            Controls.Add(label);
            labels[link] = label;
            return label;
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class BaseViewInfoRegistrator { }
    public class StandardSkinExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator
    {
        public StandardSkinExplorerBarViewInfoRegistrator(string skinName) { SkinName = skinName; }
        public string SkinName { get; }
    }

    public class NavLinkInfoArgs
    {
        public NavBarItemLink Link { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public Rectangle CaptionRectangle { get; internal set; }
    }

    public class CustomDrawNavBarElementEventArgs : EventArgs
    {
        public object ObjectInfo { get; internal set; }
        public Graphics Graphics { get; internal set; }
        public Utils.Drawing.GraphicsCache Cache { get; internal set; }
        public AppearanceObject Appearance { get; internal set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomDrawNavBarElementEventHandler(object sender, CustomDrawNavBarElementEventArgs e);
}
