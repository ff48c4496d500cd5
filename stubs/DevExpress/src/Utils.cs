// Stand-in for the DevExpress WinForms library (DevExpress.Utils, .Data, .LookAndFeel, .Skins): the shared
// appearance, format and tool-tip objects and enums the client uses, over System.Windows.Forms and System.Drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
    public enum ToolTipType { Default, Standard, SuperTip }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Colours, font and text layout of one painted element.</summary>
    public class AppearanceObject
    {
        Font font;
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get { return font ?? Control.DefaultFont; } set { font = value; } }
        public Image Image { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
        {
            using (var brush = new SolidBrush(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor))
                cache.Graphics.DrawString(text, Font, brush, bounds, format);
        }

        public void DrawBackground(Drawing.GraphicsCache cache, Rectangle bounds)
        {
            if (BackColor.IsEmpty) return;
            using (var brush = new SolidBrush(BackColor)) cache.Graphics.FillRectangle(brush, bounds);
        }

        /// <summary>Puts the colours and font that are set on a WinForms control.</summary>
        internal void ApplyTo(Control control)
        {
            // The Options.Use flags are not consulted, unlike DevExpress, where they decide which
            // properties of an appearance take effect. A set colour or font is copied even when
            // its Use flag is false. Only a fully opaque BackColor is copied, because most
            // WinForms controls throw on a transparent back colour.
            if (!BackColor.IsEmpty && BackColor.A == 255) control.BackColor = BackColor;
            if (!ForeColor.IsEmpty) control.ForeColor = ForeColor;
            if (font != null) control.Font = font;
        }
    }

    /// <summary>The named appearances of a control (grid, tree, nav bar, pivot, tabs): one class for all of them.</summary>
    public class Appearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject TotalCell { get; } = new AppearanceObject();
        public AppearanceObject GrandTotalCell { get; } = new AppearanceObject();
        public AppearanceObject Group { get; } = new AppearanceObject();
        public AppearanceObject GroupHeader { get; } = new AppearanceObject();
        public AppearanceObject ItemActive { get; } = new AppearanceObject();
        public AppearanceObject ItemPressed { get; } = new AppearanceObject();
        public AppearanceObject LinkHovered { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        public string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            if (string.IsNullOrEmpty(FormatString) || FormatType == FormatType.None) return value.ToString();
            if (FormatString.Contains("{")) return string.Format(FormatString, value);
            if (value is IFormattable f) return f.ToString(FormatString, null);
            return value.ToString();
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
        public override string ToString() { return string.Join(Environment.NewLine, Items.ConvertAll(i => i.Text)); }
    }

    public class ToolTipControllerCalcSizeEventArgs : EventArgs
    {
        public Size Size { get; set; }
        public string ToolTip { get; set; }
    }
    public delegate void ToolTipControllerCalcSizeEventHandler(object sender, ToolTipControllerCalcSizeEventArgs e);

    public class ToolTipControllerStyle
    {
        public Font Font { get; set; } = Control.DefaultFont;
    }

    /// <summary>Shows hints through a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        Control shownOn;
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }

        public static ToolTipController DefaultController { get; } = new ToolTipController();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ToolTipControllerStyle Style { get; } = new ToolTipControllerStyle();
        public int AutoPopDelay { get { return tip.AutoPopDelay; } set { tip.AutoPopDelay = value; } }
        public int InitialDelay { get { return tip.InitialDelay; } set { tip.InitialDelay = value; } }
        public int ReshowDelay { get { return tip.ReshowDelay; } set { tip.ReshowDelay = value; } }
        public ToolTipType ToolTipType { get; set; }
        public bool AllowHtmlText { get; set; }
        public DefaultBoolean CloseOnClick { get; set; }
        public bool Rounded { get; set; }
        /// <summary>
        /// This stub declares CalcSize but never raises it, unlike DevExpress, which raises it when
        /// a hint's size is worked out.
        /// </summary>
        public event ToolTipControllerCalcSizeEventHandler CalcSize;

        public void SetToolTip(Control control, string text) { tip.SetToolTip(control, text); }

        public void ShowHint(string text) { ShowHint(text, Cursor.Position); }
        /// <summary>
        /// Only the text is shown here: Appearance, Style, ToolTipType, AllowHtmlText, CloseOnClick
        /// and Rounded are stored but never applied, unlike DevExpress. The hint is attached to the
        /// active form, so nothing shows when no form of the application is active.
        /// </summary>
        public void ShowHint(string text, Point screenPoint)
        {
            var form = Form.ActiveForm;
            if (form == null || string.IsNullOrEmpty(text)) return;
            HideHint();
            shownOn = form;
            var p = form.PointToClient(screenPoint);
            tip.Show(text, form, p.X + 12, p.Y + 16, AutoPopDelay > 0 ? AutoPopDelay : 5000);
        }

        public void HideHint()
        {
            if (shownOn != null && !shownOn.IsDisposed) tip.Hide(shownOn);
            shownOn = null;
        }

        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
        public bool Handled { get; set; }
    }

    /// <summary>A list of images; the designer's image stream (its resource) fills it.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        /// <summary>
        /// Both methods are empty here, unlike DevExpress, which defers image loading until
        /// EndInit; in this stub the images are added as soon as ImageStream is set.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public ImageCollection(IContainer container) { container?.Add(this); }
        public ImageList.ImageCollection Images { get { return list.Images; } }
        readonly ImageList list = new ImageList();
        ImageCollectionStreamer stream;
        public ImageCollectionStreamer ImageStream
        {
            get { return stream; }
            set { stream = value; if (value != null) list.Images.AddRange(value.Images); }
        }
    }

    /// <summary>The images of an ImageCollection as a designer's resource keeps them (binary-serialized).</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(Image[] images) { Images = images; }
        public Image[] Images { get; }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(System.Drawing.Graphics graphics) { Graphics = graphics; }
        public System.Drawing.Graphics Graphics { get; }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) { Caption = caption; Click += click; }
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public event EventHandler Click;
        internal void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class DXPopupMenu : DXMenuItem
    {
        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();

        internal ContextMenuStrip ToStrip()
        {
            var strip = new ContextMenuStrip();
            foreach (var item in Items)
            {
                if (!item.Visible) continue;
                strip.Items.Add(new ToolStripMenuItem(item.Caption, null, (s, e) => item.PerformClick()) { Enabled = item.Enabled });
            }
            return strip;
        }
    }
}

namespace DevExpress.Utils.Win
{
    public interface IPopupControl
    {
        Form PopupWindow { get; }
        void ClosePopup();
    }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum CacheRowValuesMode { CacheAll, Disabled }
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    public class CustomSummaryEventArgs : EventArgs
    {
        public bool IsTotalSummary { get; set; }
        public object TotalValue { get; set; }
        public bool TotalValueReady { get; set; }
        public object Item { get; set; }
        public CustomSummaryProcess SummaryProcess { get; set; }
        public object FieldValue { get; set; }
        public int RowHandle { get; set; }
    }
    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}

namespace DevExpress.Data.PivotGrid
{
    public enum PivotSummaryType { Count, Sum, Min, Max, Average, Custom }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "";
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }

    /// <summary>Holds the application's look (the skin name); painting stays the WinForms default.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Skins
{
    public class SkinImage
    {
        public Image Image { get; set; }
    }

    public class SkinElement
    {
        public SkinImage Image { get; } = new SkinImage();
    }

    public class Skin
    {
        readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();
        public SkinElement this[string name]
        {
            get
            {
                // Any name gives an element whose image is null. The element is created on first
                // request and kept, so later lookups return the same object.
                if (!elements.TryGetValue(name, out var e)) elements[name] = e = new SkinElement();
                return e;
            }
        }
    }

    public static class CommonSkins
    {
        public const string SkinGroupPanel = "GroupPanel";
        static readonly Skin skin = new Skin();
        /// <summary>
        /// The argument is ignored, unlike DevExpress, which returns the data of the selected skin.
        /// Every look gets the same blank Skin, so images read through it stay null unless the
        /// client sets them.
        /// </summary>
        public static Skin GetSkin(LookAndFeel.UserLookAndFeel lookAndFeel) { return skin; }
    }

    /// <summary>Keeps the skin assemblies the client registers; skin data is not shipped, the look is the default.</summary>
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public List<System.Reflection.Assembly> Assemblies { get; } = new List<System.Reflection.Assembly>();
        public void RegisterAssembly(System.Reflection.Assembly assembly) { if (!Assemblies.Contains(assembly)) Assemblies.Add(assembly); }
        /// <summary>
        /// This does nothing in this stub. In DevExpress it turns off form skinning when another
        /// skin engine is registered.
        /// </summary>
        public static void DisableFormSkinsIfAnotherSkinEngineIsRegistered() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class OfficeSkins
    {
        public static void Register() { Skins.SkinManager.Default.RegisterAssembly(typeof(OfficeSkins).Assembly); }
    }
}
