// Stand-in for the DevExpress WinForms library (DevExpress.XtraEditors): panels, labels, buttons, the message box
// and the editors, each built on the matching System.Windows.Forms control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Imitates DevExpress editors, panels and lists with plain WinForms controls. Each BaseEdit
    /// subclass builds its RepositoryItem and an inner WinForms control in the constructor, then
    /// forwards the inner control's keys and clicks as its own. A value set in code or typed by the
    /// user passes through SetEditValueCore, which raises the changing events, stores the value and
    /// calls ShowValue. While ShowValue writes to the inner control, the Updating flag keeps that
    /// control's change events from feeding back into SetEditValueCore. OnPropertiesChanged
    /// rebuilds the inner control from Properties when the handle is created. Popup editors send
    /// Combo and DropDown button clicks to ShowPopup and raise Popup, CloseUp and Closed around the
    /// drop-down.
    /// </summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public enum SplitFixedPanel { None, Panel1, Panel2 }

    /// <summary>
    /// Every overload passes straight to the plain WinForms MessageBox, so no skinned DevExpress
    /// dialog appears and look-and-feel settings have no effect on it.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
    }

    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class BaseControl : Control
    {
        // The editors take a transparent back colour (a date filter's check edits are given one).
        public BaseControl() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        readonly ToolTip tip = new ToolTip();
        string toolTip;
        public string ToolTip { get { return toolTip; } set { toolTip = value; tip.SetToolTip(this, value); } }
        public string ToolTipTitle { get { return tip.ToolTipTitle; } set { tip.ToolTipTitle = value ?? ""; } }
        public ToolTipController ToolTipController { get; set; }
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public virtual StyleController StyleController { get; set; }
    }

    public class StyleController : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public StyleController(IContainer container) { container?.Add(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        BorderStyles borderStyle = BorderStyles.Default;
        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            // Every style other than NoBorder becomes one single flat line here, whereas the
            // library paints each BorderStyles value (Simple, Flat, Style3D, the skin's) in its
            // own way.
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// The image becomes the WinForms background image, which tiles by default, and
        /// ContentImageAlignment is never read; the library draws the content image once, at that
        /// alignment.
        /// </summary>
        public Image ContentImage { get { return BackgroundImage; } set { BackgroundImage = value; } }
        public ContentAlignment ContentImageAlignment { get; set; }
        protected override void OnHandleCreated(EventArgs e) { Appearance.ApplyTo(this); base.OnHandleCreated(e); }
    }

    /// <summary>A panel with a caption: a GroupBox.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        protected override void OnHandleCreated(EventArgs e) { Appearance.ApplyTo(this); base.OnHandleCreated(e); }
    }

    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl() { AutoScroll = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        protected override void OnHandleCreated(EventArgs e) { Appearance.ApplyTo(this); base.OnHandleCreated(e); }
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        readonly ToolTip tip = new ToolTip();
        string toolTip;
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            // Vertical turns AutoSize off just as None does; in the library Vertical keeps the
            // width and grows the height to fit wrapped text.
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }
        /// <summary>
        /// Only stored: an image taken from Appearance is placed by Label's ImageAlign, not beside
        /// the text as the library places it.
        /// </summary>
        public ImageAlignToText ImageAlignToText { get; set; }
        public string ToolTip { get { return toolTip; } set { toolTip = value; tip.SetToolTip(this, value); } }
        public ToolTipIconType ToolTipIconType { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            Appearance.ApplyTo(this);
            if (Appearance.Image != null) Image = Appearance.Image;
            if (Appearance.TextOptions.HAlignment == HorzAlignment.Center) TextAlign = ContentAlignment.MiddleCenter;
            else if (Appearance.TextOptions.HAlignment == HorzAlignment.Far) TextAlign = ContentAlignment.MiddleRight;
            base.OnHandleCreated(e);
        }
    }

    public class SimpleButton : Button
    {
        readonly ToolTip tip = new ToolTip();
        string toolTip;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new ImageLocation ImageLocation { get; set; }
        public BorderStyles ButtonStyle { get; set; }
        public string ToolTip { get { return toolTip; } set { toolTip = value; tip.SetToolTip(this, value); } }
        // A plain property: the caption keeps the whole button (designers pad 21-pixel buttons by 10).
        public new Padding Padding { get; set; }
        protected override void OnHandleCreated(EventArgs e)
        {
            // Only the fore colour and font of Appearance reach the button, and ButtonStyle is
            // never read; the library also paints the back colour and the chosen button style.
            if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseFont) Font = Appearance.Font;
            if (Image != null && ImageLocation == ImageLocation.MiddleLeft) { ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; }
            base.OnHandleCreated(e);
        }
    }

    public class CheckButton : CheckBox
    {
        public CheckButton() { Appearance = System.Windows.Forms.Appearance.Button; TextAlign = ContentAlignment.MiddleCenter; }
        public new Padding Padding { get; set; }
    }

    public delegate void ShowDropDownControlEventHandler(object sender, ShowDropDownControlEventArgs e);
    public class ShowDropDownControlEventArgs : EventArgs
    {
        public ShowDropDownControlEventArgs(object control) { DropDownControl = control; }
        public object DropDownControl { get; set; }
    }

    /// <summary>A button that opens its drop-down menu (a DXPopupMenu or a context menu).</summary>
    public class DropDownButton : SimpleButton
    {
        public object DropDownControl { get; set; }
        public event ShowDropDownControlEventHandler ShowDropDownControl;
        /// <summary>
        /// The menu opens only when this is called; in the library a click on the button's own
        /// drop-down arrow opens it.
        /// </summary>
        public void ShowDropDown()
        {
            var e = new ShowDropDownControlEventArgs(DropDownControl);
            ShowDropDownControl?.Invoke(this, e);
            var strip = e.DropDownControl is Utils.Menu.DXPopupMenu m ? m.ToStrip() : e.DropDownControl as ContextMenuStrip;
            strip?.Show(this, new Point(0, Height));
        }
    }

    public class SplitGroupPanel : PanelControl
    {
        internal SplitterPanel Host;
        public int MinSize { get { return Host == null ? 0 : ((SplitContainer)Host.Parent).Panel1 == Host ? ((SplitContainer)Host.Parent).Panel1MinSize : ((SplitContainer)Host.Parent).Panel2MinSize; }
            set { if (Host == null) return; var s = (SplitContainer)Host.Parent; if (s.Panel1 == Host) s.Panel1MinSize = value; else s.Panel2MinSize = value; } }
    }

    /// <summary>Two panels and a splitter: a SplitContainer.</summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
        SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill, BorderStyle = BorderStyles.NoBorder, Host = split.Panel1 };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill, BorderStyle = BorderStyles.NoBorder, Host = split.Panel2 };
            split.Panel1.Controls.Add(Panel1);
            split.Panel2.Controls.Add(Panel2);
            split.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            split.SplitterMoved += (s, e) => SplitterPositionChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(split);
            Size = new Size(400, 300);
        }
        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>True: the panels stand side by side.</summary>
        public bool Horizontal { get { return split.Orientation == Orientation.Vertical; } set { split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; } }
        /// <summary>
        /// This is always the size of Panel1 (SplitterDistance), while in the library
        /// SplitterPosition is the size of the fixed panel, so the two differ when FixedPanel is
        /// Panel2. Values of zero or less are dropped here.
        /// </summary>
        public int SplitterPosition { get { return split.SplitterDistance; } set { if (value > 0) try { split.SplitterDistance = value; } catch (InvalidOperationException) { } } }
        public SplitFixedPanel FixedPanel
        {
            get { return fixedPanel; }
            set { fixedPanel = value; split.FixedPanel = value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None; }
        }
        public event EventHandler SplitterPositionChanged;
    }

    /// <summary>
    /// An editor: keeps EditValue, shows it in an inner WinForms control and raises EditValueChanging/EditValueChanged
    /// (its own events, then those of its Properties).
    /// </summary>
    public class BaseEdit : BaseControl
    {
        static readonly ErrorProvider errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        readonly RepositoryItem properties;
        object editValue;
        string errorText;
        internal bool Updating;
        protected Control Inner;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.OwnerEdit = this;
            Inner = CreateInner();
            if (Inner != null)
            {
                Inner.Dock = DockStyle.Fill;
                Inner.KeyDown += (s, e) => OnKeyDown(e);
                Inner.KeyUp += (s, e) => OnKeyUp(e);
                Inner.KeyPress += (s, e) => OnKeyPress(e);
                Inner.Click += (s, e) => OnClick(e);
                Inner.DoubleClick += (s, e) => OnDoubleClick(e);
                Inner.MouseClick += (s, e) => OnMouseClick(e);
                Inner.MouseUp += (s, e) => OnMouseUp(e);
                Controls.Add(Inner);
            }
            Size = new Size(100, 20);
        }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }
        protected virtual Control CreateInner() { return null; }
        internal RepositoryItem PropertiesCore { get { return properties; } }
        public RepositoryItem Properties { get { return properties; } }

        public virtual object EditValue { get { return editValue; } set { SetEditValueCore(value); } }
        public object OldEditValue { get; private set; }
        public bool IsModified { get; set; }
        public bool EnterMoveNextControl { get; set; }
        public bool ShowToolTips { get; set; } = true;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        public string ErrorText
        {
            get { return errorText; }
            // Errors show through one WinForms ErrorProvider shared by every editor, as a
            // non-blinking icon beside the control; the library draws the error icon inside the
            // editor itself.
            set { errorText = value; errors.SetError(this, value ?? ""); }
        }

        /// <summary>Sets the value (asking EditValueChanging first); false when a handler cancelled it.</summary>
        internal bool SetEditValueCore(object value)
        {
            if (Equals(value, editValue)) { ShowValue(); return true; }
            var e = new ChangingEventArgs(editValue, value);
            EditValueChanging?.Invoke(this, e);
            properties.RaiseEditValueChanging(this, e);
            if (e.Cancel) { ShowValue(); return false; }
            OldEditValue = editValue;
            editValue = e.NewValue;
            IsModified = true;
            ShowValue();
            OnEditValueChanged();
            return true;
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this);
        }

        /// <summary>Shows EditValue in the inner control.</summary>
        protected virtual void ShowValue() { }

        internal virtual void OnPropertiesChanged() { ShowValue(); }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner?.Focus(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); if (Inner != null) Inner.Enabled = Enabled; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (EnterMoveNextControl && e.KeyCode == Keys.Enter && !e.Handled) Parent?.SelectNextControl(this, true, true, true, true);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnPropertiesChanged();
            if (Inner != null) properties.Appearance.ApplyTo(Inner);
        }
    }

    public class TextEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        protected override Control CreateInner()
        {
            var box = new TextBox();
            box.TextChanged += (s, e) => { if (!Updating) OnInnerTextChanged(); };
            return box;
        }
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)PropertiesCore; } }
        protected TextBox Box { get { return Inner as TextBox; } }

        protected virtual void OnInnerTextChanged()
        {
            SetEditValueCore(Box.Text);
            OnTextChanged(EventArgs.Empty);
        }

        // Mono's Control constructor reads Text (CreateParams) before the editor's fields exist: the editors' Text
        // answers then, as the library's do.
        public override string Text
        {
            get { return Box != null ? Box.Text : PropertiesCore?.GetDisplayText(EditValue) ?? ""; }
            set { if (Box != null) Box.Text = value; else EditValue = value; }
        }

        protected override void ShowValue()
        {
            if (Box == null) return;
            var text = EditValue is string s ? s : Properties.GetDisplayText(EditValue);
            if (Box.Text != text)
            {
                Updating = true;
                try { Box.Text = text; } finally { Updating = false; }
                OnTextChanged(EventArgs.Empty);
            }
        }

        internal override void OnPropertiesChanged()
        {
            if (Box != null)
            {
                Box.ReadOnly = Properties.ReadOnly || (Properties is RepositoryItemButtonEdit b && b.TextEditStyle != TextEditStyles.Standard);
                // A MaxLength of 0 means no limit in the library; here it falls back to the
                // TextBox default of 32767 characters.
                Box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
                Box.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
                if (Properties.PasswordChar != '\0') Box.PasswordChar = Properties.PasswordChar;
            }
            base.OnPropertiesChanged();
        }
    }

    public class MemoEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
        protected override Control CreateInner()
        {
            var box = (TextBox)base.CreateInner();
            box.Multiline = true;
            box.ScrollBars = ScrollBars.Vertical;
            box.AcceptsReturn = true;
            return box;
        }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)PropertiesCore; } }
        internal override void OnPropertiesChanged() { if (Box != null) Box.ScrollBars = Properties.ScrollBars; base.OnPropertiesChanged(); }
    }

    /// <summary>A text box with the buttons of Properties.Buttons on its right; a click raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
        public ButtonEdit()
        {
            Controls.Add(buttonPanel);
            buttonPanel.SendToBack();
            Inner?.BringToFront();
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)PropertiesCore; } }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>Buttons the inner control draws itself (a combo box's arrow) are not repeated.</summary>
        protected virtual bool ShowsButton(EditorButton button) { return button.Visible; }

        protected virtual void OnClickButton(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonPressed?.Invoke(this, e);
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }

        public void SwitchToTextEditControl() { Properties.TextEditStyle = TextEditStyles.Standard; }

        internal override void OnPropertiesChanged()
        {
            if (buttonPanel != null)
            {
                buttonPanel.Controls.Clear();
                foreach (var b in Properties.Buttons.Where(ShowsButton))
                {
                    var btn = new Button { Text = b.Face, Image = b.Image, Width = b.Width > 0 ? b.Width : 22, Height = 20, Margin = Padding.Empty, Enabled = b.Enabled, TabStop = false, FlatStyle = FlatStyle.System };
                    if (b.Image != null) btn.Text = "";
                    btn.Click += (s, e) => OnClickButton(b);
                    buttonPanel.Controls.Add(btn);
                }
                buttonPanel.Visible = buttonPanel.Controls.Count > 0;
            }
            base.OnPropertiesChanged();
        }
    }

    /// <summary>An editor with a drop-down: events Popup, QueryPopUp, CloseUp, Closed.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)PropertiesCore; } }
        public event EventHandler Popup;
        public event CancelEventHandler QueryPopUp;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        public bool IsPopupOpen { get; protected set; }

        protected override void OnClickButton(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown) ShowPopup();
            else base.OnClickButton(button);
        }

        public virtual void ShowPopup() { }
        public virtual void ClosePopup() { }

        protected bool RaiseQueryPopUp()
        {
            var e = new CancelEventArgs();
            QueryPopUp?.Invoke(this, e);
            return !e.Cancel && Properties.RaiseQueryPopUp(this);
        }
        protected void RaisePopup() { IsPopupOpen = true; Popup?.Invoke(this, EventArgs.Empty); Properties.RaisePopup(this); }
        protected void RaiseClosed(object value)
        {
            IsPopupOpen = false;
            var e = new CloseUpEventArgs(value);
            CloseUp?.Invoke(this, e);
            Properties.RaiseCloseUp(this, e);
            Closed?.Invoke(this, new ClosedEventArgs(PopupCloseMode.Normal));
            Properties.RaiseClosed(this);
        }

        /// <summary>Opens a control under the editor in a drop-down; onClosed runs when it closes.</summary>
        protected void ShowDropDown(Control content, Action onClosed)
        {
            var host = new ToolStripControlHost(content) { AutoSize = false, Size = content.Size, Margin = Padding.Empty, Padding = Padding.Empty };
            var drop = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true };
            drop.Items.Add(host);
            drop.Closed += (s, e) => { drop.Items.Clear(); onClosed?.Invoke(); };
            current = drop;
            drop.Show(this, new Point(0, Height));
        }
        ToolStripDropDown current;
        protected void CloseDropDown() { current?.Close(); current = null; }
    }

    /// <summary>A combo box of Properties.Items; EditValue is the chosen item (or the typed text).</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        protected override Control CreateInner()
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
            combo.SelectedIndexChanged += (s, e) =>
            {
                if (Updating) return;
                if (combo.SelectedIndex >= 0) SetEditValueCore(combo.SelectedItem);
                Properties.RaiseSelectedIndexChanged(this);
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            };
            combo.TextChanged += (s, e) => { if (!Updating && combo.SelectedIndex < 0 && combo.DropDownStyle == ComboBoxStyle.DropDown) SetEditValueCore(combo.Text); };
            combo.DropDown += (s, e) => RaisePopup();
            combo.DropDownClosed += (s, e) => RaiseClosed(EditValue);
            return combo;
        }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)PropertiesCore; } }
        ComboBox Combo { get { return (ComboBox)Inner; } }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        protected override bool ShowsButton(EditorButton button) { return button.Visible && button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown; }

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }
        public override string Text { get { return Combo?.Text ?? ""; } set { EditValue = value; } }
        public override void ShowPopup() { Combo.DroppedDown = true; }
        public override void ClosePopup() { Combo.DroppedDown = false; }

        protected override void ShowValue()
        {
            Updating = true;
            try
            {
                int i = Properties.Items.IndexOf(EditValue);
                Combo.SelectedIndex = i;
                if (i < 0) Combo.Text = EditValue?.ToString() ?? "";
            }
            finally { Updating = false; }
        }

        internal override void OnPropertiesChanged()
        {
            if (Combo != null)
            {
                Updating = true;
                try
                {
                    Combo.Items.Clear();
                    Combo.Items.AddRange(Properties.Items.ToArray());
                    Combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                    Combo.Enabled = !Properties.ReadOnly && Enabled;
                }
                finally { Updating = false; }
            }
            base.OnPropertiesChanged();
        }
    }

    public class LookUpEditBase : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEditBase(); }
    }

    /// <summary>
    /// A look-up: shows Properties.DataSource's rows by DisplayMember in a drop-down list; EditValue is the chosen
    /// row's ValueMember.
    /// </summary>
    public class LookUpEdit : LookUpEditBase
    {
        sealed class Entry
        {
            public object Value, Row; public string Text;
            public override string ToString() { return Text; }
        }
        readonly List<Entry> entries = new List<Entry>();

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
        protected override Control CreateInner()
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            combo.SelectedIndexChanged += (s, e) =>
            {
                if (Updating || combo.SelectedIndex < 0) return;
                if (!SetEditValueCore(entries[combo.SelectedIndex].Value)) ShowValue();
            };
            combo.DropDown += (s, e) => RaisePopup();
            combo.DropDownClosed += (s, e) => RaiseClosed(EditValue);
            combo.KeyDown += (s, e) => { if (e.KeyCode == Keys.Delete && e.Control && Properties.AllowNullInput != DefaultBoolean.False) EditValue = null; };
            return combo;
        }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)PropertiesCore; } }
        ComboBox Combo { get { return (ComboBox)Inner; } }
        protected override bool ShowsButton(EditorButton button) { return button.Visible && button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown; }

        public override string Text { get { return PropertiesCore?.GetDisplayText(EditValue) ?? ""; } set { } }
        public int ItemIndex
        {
            get { return entries.FindIndex(x => RepositoryItemLookUpEditBase.KeyEquals(x.Value, EditValue)); }
            set { EditValue = value >= 0 && value < entries.Count ? entries[value].Value : null; }
        }
        public override void ShowPopup() { Combo.DroppedDown = true; }
        public override void ClosePopup() { Combo.DroppedDown = false; }

        protected override void ShowValue()
        {
            if (Combo == null) return;
            Updating = true;
            try { Combo.SelectedIndex = ItemIndex; }
            finally { Updating = false; }
        }

        internal override void OnPropertiesChanged()
        {
            if (Combo != null)
            {
                entries.Clear();
                foreach (var row in DataSourceHelper.GetList(Properties.DataSource))
                {
                    var text = DataSourceHelper.GetValue(row, Properties.DisplayMember);
                    entries.Add(new Entry { Row = row, Value = DataSourceHelper.GetValue(row, Properties.ValueMember), Text = Properties.DisplayFormat.Format(text) });
                }
                Updating = true;
                try
                {
                    Combo.Items.Clear();
                    Combo.Items.AddRange(entries.ToArray());
                    Combo.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
                    Combo.Enabled = !Properties.ReadOnly && Enabled;
                }
                finally { Updating = false; }
            }
            base.OnPropertiesChanged();
        }
    }

    /// <summary>A date picker; EditValue is a DateTime or null (the box unchecked).</summary>
    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
        protected override Control CreateInner()
        {
            var picker = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false };
            picker.ValueChanged += (s, e) => { if (!Updating) SetEditValueCore(picker.Checked ? (object)picker.Value.Date : null); };
            picker.DropDown += (s, e) => RaisePopup();
            picker.CloseUp += (s, e) => RaiseClosed(EditValue);
            return picker;
        }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)PropertiesCore; } }
        DateTimePicker Picker { get { return (DateTimePicker)Inner; } }
        protected override bool ShowsButton(EditorButton button) { return button.Visible && button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown; }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                if (value is string s) value = string.IsNullOrWhiteSpace(s) ? null : (object)DateTime.Parse(s);
                base.EditValue = value is DBNull ? null : value;
            }
        }
        public DateTime DateTime
        {
            get { return EditValue is DateTime d ? d : DateTime.MinValue; }
            set { EditValue = value; }
        }
        public override string Text
        {
            get { return EditValue is DateTime d ? (string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) ? d.ToShortDateString() : Properties.DisplayFormat.Format(d)) : ""; }
            set { EditValue = value; }
        }

        protected override void ShowValue()
        {
            if (Picker == null) return;
            Updating = true;
            try
            {
                if (EditValue is DateTime d)
                {
                    if (d < Picker.MinDate) d = Picker.MinDate;
                    if (d > Picker.MaxDate) d = Picker.MaxDate;
                    Picker.Value = d;
                    Picker.Checked = true;
                }
                else Picker.Checked = false;
            }
            finally { Updating = false; }
        }

        internal override void OnPropertiesChanged() { if (Picker != null) Picker.Enabled = !Properties.ReadOnly && Enabled; base.OnPropertiesChanged(); }
    }

    /// <summary>A number box; Value is a decimal, EditValue the same value.</summary>
    public class SpinEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        protected override Control CreateInner()
        {
            var spin = new NumericUpDown { Minimum = -1000000000, Maximum = 1000000000 };
            spin.ValueChanged += (s, e) => { if (!Updating) SetEditValueCore(spin.Value); };
            return spin;
        }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)PropertiesCore; } }
        NumericUpDown Spin { get { return (NumericUpDown)Inner; } }
        /// <summary>
        /// Every button in Properties.Buttons is hidden, including added ones, and only the
        /// NumericUpDown's own arrows show; the library shows added buttons beside its spin
        /// buttons.
        /// </summary>
        protected override bool ShowsButton(EditorButton button) { return false; }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                if (value is string s) value = string.IsNullOrWhiteSpace(s) ? null : (object)decimal.Parse(s);
                base.EditValue = value == null || value is DBNull ? null : (object)InRange(Convert.ToDecimal(value));
            }
        }
        /// <summary>A value outside MinValue..MaxValue (when either is set) is brought to the nearer end, as the editor shows it.</summary>
        decimal InRange(decimal value)
        {
            var p = Properties;
            return p.MinValue == 0 && p.MaxValue == 0 ? value : Math.Max(p.MinValue, Math.Min(Math.Max(p.MinValue, p.MaxValue), value));
        }
        public decimal Value { get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue); } set { EditValue = value; } }
        public override string Text { get { return Spin?.Text ?? ""; } set { EditValue = value; } }

        protected override void ShowValue()
        {
            if (Spin == null) return;
            Updating = true;
            try
            {
                Spin.DecimalPlaces = Properties.IsFloatValue && decimal.Truncate(Value) != Value ? 2 : 0;
                Spin.Value = Math.Max(Spin.Minimum, Math.Min(Spin.Maximum, Value));
            }
            finally { Updating = false; }
        }

        internal override void OnPropertiesChanged()
        {
            if (Spin != null)
            {
                var p = Properties;
                bool limited = p.MinValue != 0 || p.MaxValue != 0;
                Spin.Minimum = limited ? p.MinValue : -1000000000;
                Spin.Maximum = limited ? Math.Max(p.MinValue, p.MaxValue) : 1000000000;
                Spin.Increment = p.Increment;
                Spin.ReadOnly = p.ReadOnly;
            }
            base.OnPropertiesChanged();
        }
    }

    /// <summary>A check box; EditValue is ValueChecked/ValueUnchecked of its Properties.</summary>
    public class CheckEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        protected override Control CreateInner()
        {
            var box = new CheckBox { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
            box.CheckStateChanged += (s, e) =>
            {
                if (Updating) return;
                var value = box.CheckState == System.Windows.Forms.CheckState.Indeterminate ? Properties.ValueGrayed : box.Checked ? Properties.ValueChecked : Properties.ValueUnchecked;
                if (!SetEditValueCore(value)) ShowValue();
            };
            return box;
        }
        public CheckEdit() { base.EditValue = false; ShowValue(); }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)PropertiesCore; } }
        CheckBox Box { get { return (CheckBox)Inner; } }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked
        {
            get { return Equals(EditValue, Properties.ValueChecked) || EditValue is bool b && b && Properties.ValueChecked is bool; }
            set { EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
        }
        public System.Windows.Forms.CheckState CheckState
        {
            get { return Checked ? System.Windows.Forms.CheckState.Checked : EditValue == null || Equals(EditValue, Properties.ValueGrayed) ? System.Windows.Forms.CheckState.Indeterminate : System.Windows.Forms.CheckState.Unchecked; }
            set { EditValue = value == System.Windows.Forms.CheckState.Checked ? Properties.ValueChecked : value == System.Windows.Forms.CheckState.Unchecked ? Properties.ValueUnchecked : Properties.ValueGrayed; }
        }
        public override string Text { get { return Properties?.Caption ?? ""; } set { Properties.Caption = value; } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseCheckedChanged(this);
        }

        protected override void ShowValue()
        {
            if (Box == null) return;
            Updating = true;
            try { Box.CheckState = CheckState == System.Windows.Forms.CheckState.Indeterminate && Properties.NullStyle == StyleIndeterminate.Unchecked ? System.Windows.Forms.CheckState.Unchecked : CheckState; }
            finally { Updating = false; }
        }

        internal override void OnPropertiesChanged()
        {
            if (Box != null) { Box.Text = Properties.Caption; Box.AutoCheck = !Properties.ReadOnly; }
            base.OnPropertiesChanged();
        }
    }

    /// <summary>Radio buttons for Properties.Items; EditValue is the chosen item's Value.</summary>
    public class RadioGroup : BaseEdit
    {
        readonly List<RadioButton> buttons = new List<RadioButton>();
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }
        protected override Control CreateInner() { return new TableLayoutPanel { RowCount = 1 }; }
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)PropertiesCore; } }
        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseSelectedIndexChanged(this);
        }

        protected override void ShowValue()
        {
            Updating = true;
            try { int i = SelectedIndex; for (int k = 0; k < buttons.Count; k++) buttons[k].Checked = k == i; }
            finally { Updating = false; }
        }

        internal override void OnPropertiesChanged()
        {
            var table = Inner as TableLayoutPanel;
            if (table != null)
            {
                table.SuspendLayout();
                table.Controls.Clear();
                buttons.Clear();
                var items = Properties.Items;
                int columns = Properties.Columns > 0 ? Properties.Columns : Math.Max(1, items.Count);
                table.ColumnCount = columns;
                table.RowCount = Math.Max(1, (items.Count + columns - 1) / columns);
                table.ColumnStyles.Clear();
                for (int c = 0; c < columns; c++) table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columns));
                for (int k = 0; k < items.Count; k++)
                {
                    var item = items[k];
                    var rb = new RadioButton { Text = item.Description, AutoSize = true, Enabled = item.Enabled && !Properties.ReadOnly };
                    rb.CheckedChanged += (s, e) => { if (!Updating && rb.Checked && !SetEditValueCore(item.Value)) ShowValue(); };
                    buttons.Add(rb);
                    table.Controls.Add(rb, k % columns, k / columns);
                }
                table.ResumeLayout();
            }
            base.OnPropertiesChanged();
        }
    }

    /// <summary>Shows an image; EditValue is an Image or its bytes.</summary>
    public class PictureEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }
        protected override Control CreateInner() { return new PictureBox { SizeMode = PictureBoxSizeMode.Zoom }; }
        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)PropertiesCore; } }
        public Image Image { get { return ((PictureBox)Inner).Image; } set { EditValue = value; } }
        protected override void ShowValue()
        {
            var box = (PictureBox)Inner;
            if (EditValue is byte[] bytes) box.Image = Image.FromStream(new System.IO.MemoryStream(bytes));
            else box.Image = EditValue as Image;
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemProgressBar(); }
        protected override Control CreateInner() { return new ProgressBar(); }
        public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)PropertiesCore; } }
        ProgressBar Bar { get { return (ProgressBar)Inner; } }
        public int Position { get { return EditValue == null ? Properties.Minimum : Convert.ToInt32(EditValue); } set { EditValue = value; } }
        public void PerformStep() { Position = Math.Min(Properties.Maximum, Position + Properties.Step); }
        public void Increment(int value) { Position = Math.Min(Properties.Maximum, Position + value); }
        public event CustomDisplayTextEventHandler CustomDisplayText;
        protected override void ShowValue()
        {
            if (CustomDisplayText != null)
            {
                var e = new CustomDisplayTextEventArgs(EditValue, Position.ToString());
                CustomDisplayText(this, e);
                // The custom text only becomes the tooltip; the library shows it as the title text
                // drawn on the bar.
                ToolTip = e.DisplayText;
            }
            Bar.Minimum = Properties.Minimum;
            Bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, Position));
        }
    }

    /// <summary>A drop-down of check boxes; EditValue is the checked values joined by the separator ("1, 3"). Its popup window
    /// (IPopupControl.PopupWindow, a PopupContainerForm) holds the CheckedListBoxControl of the items as its active control.</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit, DevExpress.Utils.Win.IPopupControl
    {
        public CheckedComboBoxEdit() { Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) }); }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckedComboBoxEdit(); }
        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)PropertiesCore; } }
        protected override bool ShowsButton(EditorButton button) { return button.Visible && Properties.ShowButtons && Properties.Buttons.IndexOf(button) == Properties.Buttons.FindIndex(b => b.Kind == button.Kind); }

        /// <summary>With items from a DataSource (bound mode) the edit value is that of the checked items, as the library keeps it in sync.</summary>
        public override object EditValue
        {
            get { return Properties.DataSource != null ? Properties.GetCheckedItems() : base.EditValue; }
            set { Properties.CheckByEditValue(value); base.EditValue = value; }
        }
        public void SetEditValue(object value) { EditValue = value; }
        /// <summary>Takes the edit value from the items' check marks.</summary>
        public void RefreshEditValue() { base.EditValue = Properties.GetCheckedItems(); ShowValue(); }
        public override string Text { get { return Properties?.GetCheckedText() ?? ""; } set { } }

        protected override void ShowValue()
        {
            if (Box == null) return;
            Updating = true;
            try { Box.Text = Properties.GetCheckedText(); }
            finally { Updating = false; }
        }
        protected override void OnInnerTextChanged() { }
        internal override void OnPropertiesChanged() { base.OnPropertiesChanged(); if (Box != null) Box.ReadOnly = true; }
        protected override void OnClick(EventArgs e) { base.OnClick(e); if (!Properties.ReadOnly) ShowPopup(); }
        /// <summary>The popup window of the last opening (null before the first).</summary>
        public Form PopupWindow { get; private set; }

        public override void ShowPopup()
        {
            if (Properties.ReadOnly || !RaiseQueryPopUp()) return;
            var items = Properties.GetItems();
            var list = new CheckedListBoxControl { Width = Math.Max(Width, 150), BorderStyle = System.Windows.Forms.BorderStyle.None };
            int offset = Properties.SelectAllItemVisible ? 1 : 0;
            if (offset == 1) list.Items.Add(Properties.SelectAllItemCaption, items.Count > 0 && items.All(i => i.CheckState == System.Windows.Forms.CheckState.Checked));
            foreach (var item in items) list.Items.Add(item, item.CheckState);
            list.Height = Math.Min(Math.Max(1, Properties.DropDownRows), Math.Max(1, list.Items.Count)) * list.ItemHeight + 6;
            list.ItemCheck += (s, e) =>
            {
                if (offset == 1 && e.Index == 0)
                    list.BeginInvoke(new Action(() => { for (int k = 1; k < list.Items.Count; k++) list.SetItemChecked(k, e.NewValue == System.Windows.Forms.CheckState.Checked); }));
            };
            var popup = new DevExpress.XtraEditors.Popup.PopupContainerForm { TopLevel = false, FormBorderStyle = FormBorderStyle.None, ClientSize = list.Size };
            list.Dock = DockStyle.Fill;
            popup.Controls.Add(list);
            popup.ActiveControl = list;
            PopupWindow = popup;
            RaisePopup();
            ShowDropDown(popup, () =>
            {
                for (int k = offset; k < list.Items.Count; k++) items[k - offset].CheckState = list.GetItemCheckState(k);
                var value = Properties.GetCheckedItems();
                SetEditValueCore(value);
                ShowValue();
                RaiseClosed(value);
            });
        }
        public override void ClosePopup() { CloseDropDown(); }
    }

    public class PopupContainerControl : PanelControl
    {
        // Placed on a form, it shows only in its editor's drop-down.
        public PopupContainerControl() { Visible = false; }
        public PopupContainerEdit OwnerEdit { get; internal set; }
        public PopupContainerControl PopupContainerProperties { get { return this; } }
        public bool CloseOnOuterMouseClick { get; set; } = true;
    }

    /// <summary>Opens Properties.PopupControl under the editor.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        public PopupContainerEdit() { }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }
        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)PropertiesCore; } }
        public override void ShowPopup()
        {
            var control = Properties.PopupControl;
            if (control == null || Properties.ReadOnly || !RaiseQueryPopUp()) return;
            control.OwnerEdit = this;
            control.Visible = true;
            RaisePopup();
            ShowDropDown(control, () => RaiseClosed(EditValue));
        }
        public override void ClosePopup() { CloseDropDown(); }
    }

    public class BaseListBoxControl : ListBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        public int ItemCount { get { return Items.Count; } }
    }

    public class ListBoxControl : BaseListBoxControl { }

    public class ImageListBoxControl : BaseListBoxControl
    {
        /// <summary>
        /// Only stored: items are drawn as plain text, without the images the library shows beside
        /// them.
        /// </summary>
        public ImageList ImageList { get; set; }
    }

    /// <summary>A checked list; DataSource rows are shown by DisplayMember, their values read by ValueMember.</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public CheckedListBoxControl() { CheckOnClick = true; }
        // The designers ask for multi selection, which WinForms' CheckedListBox refuses: the value is kept, the list
        // selects one row (its checks are what the code reads).
        public new SelectionMode SelectionMode { get; set; } = SelectionMode.One;
        public event ItemCheckingEventHandler ItemChecking;
        public int ItemCount { get { return Items.Count; } }
        public object GetItem(int index) { return Items[index]; }
        public new void SetItemCheckState(int index, System.Windows.Forms.CheckState state) { base.SetItemCheckState(index, state); }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            if (ItemChecking != null)
            {
                var e = new ItemCheckingEventArgs(ice.Index, ice.NewValue, ice.CurrentValue);
                ItemChecking(this, e);
                if (e.Cancel) { ice.NewValue = ice.CurrentValue; return; }
                ice.NewValue = e.NewValue;
            }
            base.OnItemCheck(ice);
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    public class PopupContainerForm : Form
    {
        public PopupContainerEdit OwnerEdit { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2 }

    public class ErrorInfo
    {
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
    }

    /// <summary>Errors of controls, shown by a WinForms ErrorProvider.</summary>
    public class DXErrorProvider : Component
    {
        readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        readonly Dictionary<Control, string> errors = new Dictionary<Control, string>();
        public DXErrorProvider() { }
        public string GetError(Control control) { return errors.TryGetValue(control, out var e) ? e : ""; }
        public void ClearErrors() { foreach (var c in errors.Keys.ToList()) provider.SetError(c, ""); errors.Clear(); }
    }

    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }
}
