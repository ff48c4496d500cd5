/*
 * Holds one node of a tree keyed by a nullable ATE identifier, carrying a school count, an area
 * code and tooltip text. The constructor copies its four arguments into the properties, which are
 * plain read-write wrappers over private fields with no checks.
 */
using System;


namespace RBD.Client.Common.Entity
{
    public class ATETreeEntity
    {
        private Nullable<Guid> _ATEID;
        private long _SchoolCount;
        private int _AreaCode;
        private string _ToolTipText;

        /// <summary>
        /// The arguments come in the order SchoolCount, ATEID, AreaCode, ToolTipText, which differs
        /// from the field order, so callers must pass them positionally in this sequence.
        /// </summary>
        public ATETreeEntity(long SchoolCount, Nullable<Guid> ATEID
            , int AreaCode, string ToolTipText)
        {
            this.SchoolCount = SchoolCount;
            this.AreaCode = AreaCode;
            this.ToolTipText = ToolTipText;
            this.ATEID = ATEID;
        }


        public Nullable<Guid> ATEID
        {
            get { return _ATEID; }
            set { _ATEID = value; }
        }
        public long SchoolCount
        {
            get { return _SchoolCount; }
            set { _SchoolCount = value; }
        }
        public int AreaCode
        {
            get { return _AreaCode; }
            set { _AreaCode = value; }
        }
        public string ToolTipText
        {
            get { return _ToolTipText; }
            set { _ToolTipText = value; }
        }
    }
}
