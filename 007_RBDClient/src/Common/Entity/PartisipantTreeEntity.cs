/*
 * One node of a tree that shows participant counts: an identifier, a numeric code, an item count,
 * tooltip text and a nullable Parent identifier that links the node to another node. All members
 * are plain read-write properties and the class has no constructor logic.
 */
using System;


namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Запись для отображения дерева с количеством участников
    /// </summary>
    public class PartisipantTreeEntity
    {
        private System.Guid _ID;
        public System.Guid ID
        {
            get {return _ID;}
            set {_ID = value;}
        }

        private int _Code;
        public int Code
        {
            get { return _Code; }
            set { _Code = value;}
        }

        private long _ItemCount;
        public long ItemCount
        {
            get { return _ItemCount; }
            set { _ItemCount = value; }
        }
        /// <summary>
        /// Nullable, so a node may carry no parent identifier at all; nothing here checks that a
        /// non-null value matches an existing node's ID.
        /// </summary>
        private Nullable<Guid> _Parent;
        public Nullable<Guid> Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }
        private string _ToolTipText;
        public string ToolTipText
        {
            get { return _ToolTipText; }
            set { _ToolTipText = value; }
        }
    }
}
