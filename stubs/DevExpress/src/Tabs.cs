// Stand-in for the DevExpress WinForms library (DevExpress.XtraTab, DevExpress.XtraTabbedMdi): a tab control over
// the WinForms TabControl, and a manager that shows an MDI parent's children as tabs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab;

namespace DevExpress.XtraTab
{
    public enum TabButtons { None, Prev, Next, Close, Default }
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InActiveTabPageAndTabControlHeader, InAllTabPagesAndTabControlHeader, InTabControlHeader }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : TabPage
    {
        bool pageVisible = true;
        XtraTabControl hiddenFrom;
        int hiddenIndex;
        public XtraTabPage() { UseVisualStyleBackColor = true; }
        public Appearances Appearance { get; } = new Appearances();
        public Image Image { get; set; }

        /// <summary>A hidden page is taken out of its tab control and put back at its place when shown.</summary>
        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (pageVisible == value) return;
                pageVisible = value;
                // Hiding takes the page out of TabPages, so until it is shown again it no longer
                // counts in TabPages.Count or IndexOf; DevExpress keeps a hidden page in TabPages
                // and only hides its header.
                if (!value && Parent is XtraTabControl owner)
                {
                    hiddenFrom = owner;
                    hiddenIndex = owner.TabPages.IndexOf(this);
                    owner.TabPages.Remove(this);
                }
                else if (value && hiddenFrom != null)
                {
                    hiddenFrom.TabPages.Insert(Math.Min(hiddenIndex, hiddenFrom.TabPages.Count), this);
                    hiddenFrom = null;
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            if (Appearance.PageClient.Options.UseBackColor && !Appearance.PageClient.BackColor.IsEmpty) BackColor = Color.FromArgb(255, Appearance.PageClient.BackColor);
            base.OnHandleCreated(e);
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        XtraTabPage prev;
        public XtraTabControl() { Size = new Size(300, 300); }
        // Mono's TabControl reads its selected page on Enter: while its pages are cleared (the focus leaving a page) it has none.
        protected override void OnEnter(EventArgs e) { if (TabCount > 0) base.OnEnter(e); }
        protected override Control.ControlCollection CreateControlsInstance() { return new PageCollection(this); }

        // The selected page removed, the library selects another one. Mono's TabControl keeps the index while the page
        // leaves (the focus leaving it then reads a page past the last) and leaves the page taking that index hidden:
        // here the page before it (the next one for the first) is selected first.
        class PageCollection : ControlCollection
        {
            readonly XtraTabControl owner;
            public PageCollection(XtraTabControl owner) : base(owner) { this.owner = owner; }
            public override void Remove(Control value)
            {
                if (value != null && value == owner.SelectedTab && Count > 1) owner.SelectedIndex = owner.SelectedIndex > 0 ? owner.SelectedIndex - 1 : 1;
                base.Remove(value);
            }
        }
        public new XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
        /// <summary>
        /// HeaderButtons and BorderStyle are only stored here and change nothing on screen, while
        /// DevExpress applies them to the header buttons and the border.
        /// </summary>
        public TabButtons HeaderButtons { get; set; }
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            var args = new TabPageChangingEventArgs(SelectedTabPage, e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
            base.OnSelecting(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var now = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, now));
            prev = now;
        }
    }

    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
}

namespace DevExpress.XtraTabbedMdi
{
    public class XtraMdiTabPage
    {
        internal XtraMdiTabPage(Form child) { MdiChild = child; }
        public Form MdiChild { get; }
        public string Text { get { return MdiChild.Text; } }
    }

    public class XtraTabbedMdiHitInfo
    {
        public XtraMdiTabPage Page { get; internal set; }
        public bool InPageCloseButton { get; internal set; }
    }

    /// <summary>Shows the MDI parent's children as tabs above the MDI area; a tab selects (activates) its child.</summary>
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        readonly TabControl strip = new TabControl { Dock = DockStyle.Top, Height = 24 };
        readonly List<XtraMdiTabPage> pages = new List<XtraMdiTabPage>();
        Form mdiParent;
        bool syncing;

        public XtraTabbedMdiManager() { HookStrip(); }
        public XtraTabbedMdiManager(IContainer container) : this() { container?.Add(this); }

        public IList<XtraMdiTabPage> Pages { get { return pages.AsReadOnly(); } }
        /// <summary>
        /// Only stored: the strip draws no close buttons, so CalcHitInfo never sets
        /// InPageCloseButton, whereas DevExpress shows close buttons by this mode and reports a
        /// point over one.
        /// </summary>
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public event EventHandler SelectedPageChanged;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public void BeginInit() { }
        public void EndInit() { }

        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent == value) return;
                if (mdiParent != null) { mdiParent.MdiChildActivate -= OnChildActivate; mdiParent.Controls.Remove(strip); }
                mdiParent = value;
                if (value != null)
                {
                    value.MdiChildActivate += OnChildActivate;
                    value.Controls.Add(strip);
                }
            }
        }

        public XtraMdiTabPage SelectedPage
        {
            get { return strip.SelectedIndex >= 0 && strip.SelectedIndex < pages.Count ? pages[strip.SelectedIndex] : null; }
            set { if (value != null) value.MdiChild.Activate(); }
        }

        void HookStrip()
        {
            strip.SelectedIndexChanged += (s, e) =>
            {
                if (syncing) return;
                SelectedPage?.MdiChild.Activate();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            };
            strip.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
            strip.MouseUp += (s, e) => MouseUp?.Invoke(this, e);
            strip.MouseDoubleClick += (s, e) => CalcHitInfo(e.Location).Page?.MdiChild.Close();
        }

        public XtraTabbedMdiHitInfo CalcHitInfo(Point point)
        {
            var info = new XtraTabbedMdiHitInfo();
            for (int i = 0; i < strip.TabCount && i < pages.Count; i++)
                if (strip.GetTabRect(i).Contains(point)) info.Page = pages[i];
            return info;
        }

        /// <summary>Brings the tabs in line with the parent's children; the active child's tab is selected.</summary>
        void OnChildActivate(object sender, EventArgs e)
        {
            var children = mdiParent.MdiChildren.Where(c => !c.IsDisposed && c.Visible).ToList();
            var active = mdiParent.ActiveMdiChild;
            var before = SelectedPage;
            syncing = true;
            try
            {
                pages.RemoveAll(p => !children.Contains(p.MdiChild));
                foreach (var child in children)
                {
                    if (pages.Any(p => p.MdiChild == child)) continue;
                    pages.Add(new XtraMdiTabPage(child));
                    child.WindowState = FormWindowState.Maximized;
                    child.FormClosed += (s, a) => BeginSync();
                    child.TextChanged += (s, a) => BeginSync();
                }
                strip.TabPages.Clear();
                foreach (var p in pages) strip.TabPages.Add(new TabPage(p.Text));
                strip.Visible = pages.Count > 0;
                int i = pages.FindIndex(p => p.MdiChild == active);
                if (i >= 0) strip.SelectedIndex = i;
            }
            finally { syncing = false; }
            if (before != SelectedPage) SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        void BeginSync() { if (mdiParent != null && !mdiParent.IsDisposed && mdiParent.IsHandleCreated) mdiParent.BeginInvoke(new Action(() => OnChildActivate(this, EventArgs.Empty))); }
    }
}
