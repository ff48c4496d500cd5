/*
 * Holds one report row: a label, a text value and two formatting flags. Every constructor chains
 * down to one of two full forms, one taking text and one an integer. The integer is kept only as
 * text, through a write-only property.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class CAReportItem
    {
        private string m_item;
        private string m_val;
        private bool m_bold;
        private bool m_shift;

        #region constructors

        /// <summary>
        /// Leaves item and val null and both flags false.
        /// </summary>
        public CAReportItem() { }

        /// <summary>
        /// val becomes an empty string rather than null, so a label-only row still has non-null
        /// text.
        /// </summary>
        public CAReportItem(string _item)
            : this(_item, string.Empty)
        {
        }
                
        public CAReportItem(string _item, string _val)
            : this(_item, _val, false, false)
        {
        }

        /// <summary>
        /// The number is stored as its text, e.g. 42 becomes "42" in val.
        /// </summary>
        public CAReportItem(string _item, int _intval)
            : this(_item, _intval, false, false)
        {
        }

        public CAReportItem(string _item, string _val, bool _bold)
            : this(_item, _val, _bold, false)
        {
        }

        public CAReportItem(string _item, string _val, bool _bold, bool _shift)
        {
            item = _item;
            val = _val;
            shift = _shift;
            bold = _bold;
        }

        public CAReportItem(string _item, int _intval, bool _bold, bool _shift)
        {
            item = _item;
            intval = _intval;
            shift = _shift;
            bold = _bold;
        }

        #endregion

        public string item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        public string val
        {
            get { return m_val; }
            set { m_val = value; }
        }

        public bool bold
        {
            get { return m_bold; }
            set { m_bold = value; }
        }

        public bool shift
        {
            get { return m_shift; }
            set { m_shift = value; }
        }

        /// <summary>
        /// There is no getter, so an integer set here can only be read back as the string in val,
        /// and setting it replaces any text already there.
        /// </summary>
        public int intval
        {
            set { val = value.ToString(); }
        }

    }
}
