// Stand-in for the DevExpress WinForms library (DevExpress.XtraBars with Docking, Alerter, Ribbon): tool bars as
// ToolStrips, dock panels as captioned panels, alerts as small windows at the screen's lower right.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, object link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public object Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        bool enabled = true;
        BarItemVisibility visibility;
        string caption;
        internal readonly List<ToolStripItem> Shown = new List<ToolStripItem>();
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public string Caption { get { return caption; } set { caption = value; foreach (var s in Shown) s.Text = value; } }
        public string Hint { get; set; }
        public int ImageIndex { get; set; } = -1;
        public Image Glyph { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get { return enabled; } set { enabled = value; foreach (var s in Shown) s.Enabled = value; } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; foreach (var s in Shown) s.Visible = value != BarItemVisibility.Never; } }
        public event ItemClickEventHandler ItemClick;
        internal virtual void OnClick()
        {
            var e = new ItemClickEventArgs(this, null);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }

        internal virtual ToolStripItem CreateStripItem()
        {
            var item = new ToolStripButton(Caption) { Name = Name, Enabled = Enabled, Visible = Visibility != BarItemVisibility.Never, ToolTipText = SuperTip?.ToString() ?? Hint, Image = Glyph };
            if (ImageIndex >= 0 && Manager?.Images is ImageList list && ImageIndex < list.Images.Count) item.Image = list.Images[ImageIndex];
            item.Click += (s, e) => OnClick();
            Shown.Add(item);
            return item;
        }
    }

    public class BarBaseButtonItem : BarItem
    {
        bool down;
        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get { return down; } set { down = value; foreach (var s in Shown.OfType<ToolStripButton>()) s.Checked = value; } }
        public event ItemClickEventHandler DownChanged;
        internal override void OnClick()
        {
            // Down changes raise DownChanged here only when a click toggles a Check button, not
            // when code sets Down, whereas DevExpress raises DownChanged on every change of Down.
            if (ButtonStyle == BarButtonStyle.Check) { Down = !Down; DownChanged?.Invoke(this, new ItemClickEventArgs(this, null)); }
            base.OnClick();
        }
        internal override ToolStripItem CreateStripItem()
        {
            var item = (ToolStripButton)base.CreateStripItem();
            item.Checked = Down;
            return item;
        }
    }

    public class BarButtonItem : BarBaseButtonItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; manager?.Items.Add(this); }
    }

    public class BarLargeButtonItem : BarButtonItem { }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links) { base.AddRange(links); }
    }

    /// <summary>A drop-down of items.</summary>
    public class BarSubItem : BarItem
    {
        readonly List<BarItem> links = new List<BarItem>();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItem AddItem(BarItem item) { links.Add(item); Rebuild(); return item; }
        public void ClearLinks() { links.Clear(); Rebuild(); }
        public bool ContainsItem(BarItem item) { return links.Contains(item); }
        IEnumerable<BarItem> All { get { return LinksPersistInfo.Select(l => l.Item).Concat(links); } }
        internal override ToolStripItem CreateStripItem()
        {
            var item = new ToolStripDropDownButton(Caption) { Enabled = Enabled, Visible = Visibility != BarItemVisibility.Never };
            Shown.Add(item);
            foreach (var i in All) item.DropDownItems.Add(i.CreateStripItem());
            return item;
        }
        void Rebuild()
        {
            foreach (var s in Shown.OfType<ToolStripDropDownButton>())
            {
                s.DropDownItems.Clear();
                foreach (var i in All) s.DropDownItems.Add(i.CreateStripItem());
            }
        }
    }

    /// <summary>An editor on a bar (combo boxes and text boxes of its repository item).</summary>
    public class BarEditItem : BarItem
    {
        object editValue;
        public RepositoryItem Edit { get; set; }
        public int Width { get; set; } = 100;
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (var s in Shown.OfType<ToolStripComboBox>()) s.SelectedItem = value;
                foreach (var s in Shown.OfType<ToolStripTextBox>()) s.Text = Edit?.GetDisplayText(value) ?? value?.ToString();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public event EventHandler EditValueChanged;
        internal override ToolStripItem CreateStripItem()
        {
            ToolStripItem item;
            if (Edit is RepositoryItemComboBox combo)
            {
                var c = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = Width };
                c.Items.AddRange(combo.Items.ToArray());
                c.SelectedItem = editValue;
                c.SelectedIndexChanged += (s, e) => EditValue = c.SelectedItem;
                item = c;
            }
            else
            {
                var t = new ToolStripTextBox { Width = Width, Text = editValue?.ToString() };
                t.TextChanged += (s, e) => EditValue = t.Text;
                item = t;
            }
            item.ToolTipText = Caption;
            Shown.Add(item);
            return item;
        }
    }

    public class Bar
    {
        public Bar() { }
        public BarManager Manager { get; set; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public bool Visible { get; set; } = true;
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        internal ToolStrip Strip;
    }

    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
    }

    public class BarDockControl : Control
    {
        public BarDockControl() { Size = Size.Empty; }
        public BarManager Manager { get; set; }
    }

    public class BarCollection : List<Bar> { public void AddRange(Bar[] bars) { base.AddRange(bars); } }
    public class BarItems : List<BarItem> { public void AddRange(BarItem[] items) { base.AddRange(items); } }
    public class BarDockControls : List<BarDockControl> { }

    /// <summary>Puts each bar as a ToolStrip on Form when initialisation ends.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) { container?.Add(this); }
        public BarCollection Bars { get; } = new BarCollection();
        public BarItems Items { get; } = new BarItems();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Control Form { get; set; }
        public object Images { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public event ItemClickEventHandler ItemClick;
        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }
        public void BeginInit() { }
        public void EndInit() { ShowBars(); }

        void ShowBars()
        {
            if (Form == null) return;
            foreach (var item in Items) item.Manager = this;
            foreach (var bar in Bars)
            {
                if (bar.Strip != null) continue;
                bar.Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Visible = bar.Visible, Text = bar.Text };
                // Bars are only stacked by their side: DockCol, DockRow and the BarDockControls
                // play no part in placement, and Standalone and None bars are docked at the top
                // like Top bars, unlike DevExpress, which arranges bars by column and row and
                // hosts standalone bars in their own dock control.
                bar.Strip.Dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                foreach (var link in bar.LinksPersistInfo)
                {
                    link.Item.Manager = this;
                    // Grouping is shown by a separator placed before the item.
                    if (link.BeginGroup) bar.Strip.Items.Add(new ToolStripSeparator());
                    var item = link.Item.CreateStripItem();
                    // On a bar a button with an image shows the image alone (its caption in menus).
                    if (item is ToolStripButton && item.Image != null) item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    bar.Strip.Items.Add(item);
                }
                Form.Controls.Add(bar.Strip);
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking.Helpers
{
    public enum DockMode { Standard, VS2005 }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class ActivePanelChangedEventArgs : EventArgs
    {
        public ActivePanelChangedEventArgs(DockPanel panel, DockPanel oldPanel) { Panel = panel; OldPanel = oldPanel; }
        public DockPanel Panel { get; }
        public DockPanel OldPanel { get; }
    }
    public delegate void ActivePanelChangedEventHandler(object sender, ActivePanelChangedEventArgs e);

    public class EndSizingEventArgs : EventArgs
    {
    }

    public class DockPanelOptions
    {
        public bool AllowDockFill { get; set; } = true;
        public bool AllowDockLeft { get; set; } = true;
        public bool AllowDockRight { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
        public bool FloatOnDblClick { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
    }

    public class DockingOptions
    {
        public bool HideImmediatelyOnAutoHide { get; set; }
        public bool ShowCloseButton { get; set; } = true;
    }

    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
    }

    /// <summary>A captioned panel docked at a side of its form.</summary>
    public class DockPanel : Panel
    {
        readonly Label caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
        DockingStyle dock = DockingStyle.Float;
        DockVisibility visibility;
        public DockPanel() { Controls.Add(caption); Size = new Size(200, 200); }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Guid ID { get; set; }
        public DockManager DockManager { get; internal set; }
        public override string Text { get { return caption.Text; } set { caption.Text = value; } }
        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                // Float maps to no docking here, so the panel stays inside its form's controls,
                // whereas DevExpress moves a floating panel into its own floating window.
                base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom : value == DockingStyle.Left ? DockStyle.Left
                    : value == DockingStyle.Right ? DockStyle.Right : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None;
            }
        }
        public DockVisibility Visibility
        {
            get { return visibility; }
            // AutoHide leaves the panel fully visible here; DevExpress collapses an auto-hidden
            // panel to a tab at the form's edge that slides it out on demand.
            set { var old = visibility; visibility = value; Visible = value != DockVisibility.Hidden; if (old != value) VisibilityChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler VisibilityChanged;
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); caption.SendToBack(); e.Control.BringToFront(); }
        /// <summary>
        /// The active panel changes here only when focus enters the panel, not when its caption is
        /// clicked.
        /// </summary>
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); DockManager?.Activate(this); }
    }

    public class DockPanelCollection : List<DockPanel> { public void AddRange(DockPanel[] panels) { base.AddRange(panels); } }

    public class DockManager : Component, ISupportInitialize
    {
        DockPanel active;
        public DockManager(IContainer container) { container?.Add(this); }
        public ContainerControl Form { get; set; }
        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
        public List<string> TopZIndexControls { get; } = new List<string>();
        public DockingOptions DockingOptions { get; } = new DockingOptions();
        public Helpers.DockMode DockMode { get; set; }
        public int DockModeVS2005FadeFramesCount { get; set; }
        public int DockModeVS2005FadeSpeed { get; set; }
        public event ActivePanelChangedEventHandler ActivePanelChanged;
        public void BeginInit() { }
        public void EndInit() { foreach (var p in RootPanels) p.DockManager = this; }
        internal void Activate(DockPanel panel)
        {
            if (active == panel) return;
            var old = active;
            active = panel;
            ActivePanelChanged?.Invoke(this, new ActivePanelChangedEventArgs(panel, old));
        }
    }
}

namespace DevExpress.XtraBars.Alerter
{
    public enum AlertFormControlBoxPosition { Top, Right }

    public class AlertInfo
    {
        public AlertInfo(string caption, string text) { Caption = caption; Text = text; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
    }

    public class AlertButton
    {
        public AlertButton() { }
        public string Name { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
    }

    public class AlertButtonCollection : List<AlertButton> { }

    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertInfo info, AlertForm form) { Info = info; AlertForm = form; }
        public AlertInfo Info { get; }
        public AlertForm AlertForm { get; }
    }
    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    public class AlertButtonClickEventArgs : EventArgs
    {
        public AlertButtonClickEventArgs(AlertButton button, AlertInfo info, AlertForm form) { Button = button; Info = info; AlertForm = form; }
        public AlertButton Button { get; }
        public AlertInfo Info { get; }
        public AlertForm AlertForm { get; }
    }
    public delegate void AlertButtonClickEventHandler(object sender, AlertButtonClickEventArgs e);

    public class AlertFormEventArgs : EventArgs
    {
        public AlertFormEventArgs(AlertForm form) { AlertForm = form; }
        public AlertForm AlertForm { get; }
    }
    public delegate void AlertFormEventHandler(object sender, AlertFormEventArgs e);

    /// <summary>A small borderless window with the alert's caption, text and buttons.</summary>
    public class AlertForm : Form
    {
        internal AlertForm(AlertControl owner, AlertInfo info)
        {
            AlertInfo = info;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Text = info.Caption;
            Size = new Size(320, 120);
            var label = new Label { Text = info.Text, Dock = DockStyle.Fill, Padding = new Padding(6) };
            label.Click += (s, e) => owner.RaiseAlertClick(this);
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 28, FlowDirection = FlowDirection.RightToLeft };
            foreach (var b in owner.Buttons)
            {
                Buttons.Add(b);
                var btn = new Button { Text = string.IsNullOrEmpty(b.Hint) ? b.Name : b.Hint, Image = b.Image, AutoSize = true };
                btn.Click += (s, e) => owner.RaiseButtonClick(b, this);
                bar.Controls.Add(btn);
            }
            Controls.Add(label);
            Controls.Add(bar);
        }
        public AlertInfo AlertInfo { get; }
        public AlertButtonCollection Buttons { get; } = new AlertButtonCollection();
    }

    public class AlertControl : Component
    {
        readonly List<AlertForm> forms = new List<AlertForm>();
        public AlertControl(IContainer container) { container?.Add(this); }
        public AlertButtonCollection Buttons { get; } = new AlertButtonCollection();
        public int AutoFormDelay { get; set; } = 7000;
        public AlertFormControlBoxPosition ControlBoxPosition { get; set; }
        /// <summary>
        /// ShowPinButton and ControlBoxPosition are stored but never read, so the alert window has
        /// no pin button; DevExpress draws a pin button that keeps the alert open.
        /// </summary>
        public bool ShowPinButton { get; set; } = true;
        public IList<AlertForm> AlertFormList { get { return forms.ToList(); } }
        public event AlertClickEventHandler AlertClick;
        public event AlertButtonClickEventHandler ButtonClick;
        public event AlertFormEventHandler BeforeFormShow;
        public event AlertFormEventHandler FormClosing;

        public void Show(Form owner, string caption, string text) { Show(owner, new AlertInfo(caption, text)); }

        /// <summary>Shows the alert above the screen's lower right corner (stacked over the open ones); it closes after AutoFormDelay.</summary>
        public void Show(Form owner, AlertInfo info)
        {
            var form = new AlertForm(this, info);
            BeforeFormShow?.Invoke(this, new AlertFormEventArgs(form));
            var area = Screen.PrimaryScreen.WorkingArea;
            int stacked = forms.Sum(f => f.Height + 4);
            form.Location = new Point(area.Right - form.Width - 8, area.Bottom - form.Height - 8 - stacked);
            forms.Add(form);
            // FormClosing is raised here only after the window has closed, and its arguments offer
            // no way to stop the close. In DevExpress it is raised while the window is closing.
            form.FormClosed += (s, e) => { forms.Remove(form); FormClosing?.Invoke(this, new AlertFormEventArgs(form)); };
            if (AutoFormDelay > 0)
            {
                var timer = new Timer { Interval = AutoFormDelay };
                timer.Tick += (s, e) => { timer.Dispose(); if (!form.IsDisposed) form.Close(); };
                timer.Start();
            }
            if (owner != null && !owner.IsDisposed) form.Show(owner); else form.Show();
        }

        internal void RaiseAlertClick(AlertForm form) { AlertClick?.Invoke(this, new AlertClickEventArgs(form.AlertInfo, form)); }
        internal void RaiseButtonClick(AlertButton button, AlertForm form) { ButtonClick?.Invoke(this, new AlertButtonClickEventArgs(button, form.AlertInfo, form)); }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
    }
}
