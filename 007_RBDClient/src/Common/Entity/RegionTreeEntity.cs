/*
 * Holds one node of a region tree keyed by a nullable government identifier, carrying a school
 * count, a government code and tooltip text. The constructor copies its four arguments into the
 * properties, which are plain read-write wrappers over private fields with no checks.
 */
using System;


namespace RBD.Client.Common.Entity
{
    public class RegionTreeEntity
    {
        private Nullable<Guid> _GovernmentID;
        private long _SchoolCount;
        private int _GovernmentCode;
        private string _ToolTipText;

        /// <summary>
        /// Arguments come as SchoolCount, GovernmentID, GovernmentCode, ToolTipText, not in the
        /// field order, so positional callers must follow this sequence.
        /// </summary>
        public RegionTreeEntity(long SchoolCount, Nullable<Guid> GovernmentID
            , int GovernmentCode, string ToolTipText)
        {
            this.SchoolCount = SchoolCount;
            this.GovernmentCode = GovernmentCode;
            this.ToolTipText = ToolTipText;
            this.GovernmentID = GovernmentID;
        }


        public Nullable<Guid> GovernmentID
        {
            get { return _GovernmentID; }
            set { _GovernmentID = value; }
        }
        public long SchoolCount
        {
            get { return _SchoolCount; }
            set { _SchoolCount = value; }
        }
        public int GovernmentCode
        {
            get { return _GovernmentCode; }
            set { _GovernmentCode = value; }
        }
        public string ToolTipText
        {
            get { return _ToolTipText; }
            set { _ToolTipText = value; }
        }  
    }
}
