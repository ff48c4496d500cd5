/*
 * Holds the record a tree-list handler works on and the tree views it edits, shared by handlers
 * that each target one record type.
 */
using Castle.ActiveRecord;
using System.Windows.Forms;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public abstract class BaseTreeList<T> where T : ActiveRecordBase
    {
        protected BaseTreeList(T data, TreeView[] treeViewCollection)
        {
            Data = data;
            TreeViewCollection = treeViewCollection;
        }

        public T Data { get; set; }
        protected TreeView[] TreeViewCollection { get; private set; }
    }
}
