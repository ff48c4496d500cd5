/*
 * Describes how a property is shown as a grid column: width, horizontal alignment, sort order, and
 * fixed, summary and editable flags, all settable as named attribute arguments. Derived attributes
 * mark special column kinds and only change defaults in their constructors. Code that reads the
 * attribute can test the kind through the Is… properties on the base type instead of checking each
 * derived type itself.
 */
using DevExpress.Utils;
using DevExpress.Data;

namespace RBD.Client.Forms.Attributes
{
    /// <summary>
    /// Inherited = false keeps an overriding property in a derived class from picking this
    /// attribute up from the base property.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property, Inherited = false)]
    public class GridColumnAttribute : System.Attribute
    {
        private int _width;
        private HorzAlignment _horzAlignment;
        private ColumnSortOrder _columnSortOrder;
        private bool _fixed;
        private bool _hasSummary;
        private bool _isEditable;

        #region .ctor

        /// <summary>
        /// Derived attributes call this constructor implicitly, so they start from width 100 and no
        /// sorting before applying their own defaults.
        /// </summary>
        public GridColumnAttribute()
        {
            Width = 100;
            HorzAlignment = HorzAlignment.Default;
            SortOrder = ColumnSortOrder.None;
        }

        /// <summary>
        /// SortOrder is not set here and keeps the field's default value.
        /// </summary>
        public GridColumnAttribute(int width, HorzAlignment horzAlignment)
        {
            Width = width;
            HorzAlignment = horzAlignment;
        }

        #endregion

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public HorzAlignment HorzAlignment
        {
            get { return _horzAlignment; }
            set { _horzAlignment = value; }
        }

        public ColumnSortOrder SortOrder
        {
            get { return _columnSortOrder; }
            set { _columnSortOrder = value; }
        }

        public bool Fixed
        {
            get { return _fixed; }
            set { _fixed = value; }
        }

        public bool HasSummary
        {
            get { return _hasSummary; }
            set { _hasSummary = value; }
        }

        public bool IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; }
        }

        public bool IsHyperLink
        {
            // This is a type test, so it also holds for any class derived from the hyperlink
            // attribute.
            get { return this is HyperlinkGridColumnAttribute; }
        }

        public bool IsChooseColumn
        {
            get { return this is ChooseGridColumnAttribute; }
        }

        public bool IsProgressBar
        {
            get { return this is ProgressBarGridColumnAttribute; }
        }

        public bool IsMemo
        {
            get { return this is MemoGridColumnAttribute; }
        }
    }

    public class ChooseGridColumnAttribute : GridColumnAttribute
    {
        public ChooseGridColumnAttribute()
        {

        }
    }

    public class HyperlinkGridColumnAttribute : GridColumnAttribute
    {
        #region .ctor

        public HyperlinkGridColumnAttribute()
        {
            HorzAlignment = HorzAlignment.Center;
        }

        #endregion
    }

    public class MemoGridColumnAttribute : GridColumnAttribute
    {
        #region .ctor

        public MemoGridColumnAttribute()
        {
            // Replaces the width of 100 set by the base constructor, which has already run.
            Width = 200;

        }

        #endregion
    }

    public class ProgressBarGridColumnAttribute : GridColumnAttribute
    {
        #region .ctor

        public ProgressBarGridColumnAttribute()           
        {
            

        }

        #endregion
    }

}
