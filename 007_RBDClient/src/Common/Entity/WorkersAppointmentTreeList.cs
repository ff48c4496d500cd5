/*
 * Feeds rows to a DevExpress virtual TreeList, one object per node, each holding a positional cell
 * array, optional named values and a child list. A node links itself into its parent's child list
 * only when ChildrenCore or ChildrenCoreNoLazy is called on it. The lazy form stores a single
 * int.MinValue placeholder so the tree sees the node as having children, and DoBeforeExpant later
 * swaps that placeholder for the stored Childs set. Cell values come first from values added by
 * field name, then from the cell array by the column's visible index.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using System.Collections;

namespace RBD.Client.Common.Entity
{
    public class WorkersAppointmentTreeList : TreeList.IVirtualTreeListData
    {
        protected WorkersAppointmentTreeList ParentCore;
        protected ArrayList childrenCore = new ArrayList();
        protected object[] cellsCore;

        private Dictionary<string, object> _cellData;

        public WorkersAppointmentEntity Item { get; set; }
        /// <summary>
        /// Real children for a lazy node, held here until DoBeforeExpant copies them into
        /// childrenCore.
        /// </summary>
        public HashSet<WorkersAppointmentTreeList> Childs = new HashSet<WorkersAppointmentTreeList>();

        public WorkersAppointmentTreeList(WorkersAppointmentTreeList parent, object[] cells, WorkersAppointmentEntity Item)
        {
            this.Item = Item;

            ParentCore = parent;
            cellsCore = cells;
            _cellData = new Dictionary<string, object>();
        }

        public void AddValue(string fieldName, object value)
        {
            _cellData[fieldName] = value;
        }

        public WorkersAppointmentTreeList(WorkersAppointmentTreeList parent, object[] cells) : this(parent, cells, new WorkersAppointmentEntity())
        { }

        /// <summary>
        /// A node with no cells of its own, such as the root of a grouping.
        /// </summary>
        public WorkersAppointmentTreeList(WorkersAppointmentTreeList parent) : this(parent, new object[0])
        { }

        public WorkersAppointmentTreeList ChildrenCore(HashSet<WorkersAppointmentTreeList> childs)
        {
            if (childs.Count > 0)
            {
                // A lone int.MinValue marks the node as expandable without building its subtree;
                // an empty set adds no marker, so the node shows no children.
                childrenCore.AddRange(new int[] { int.MinValue });
                Childs = childs;
            }
            if (ParentCore != null)
            {
                // The node is linked to its parent only here, so a node never passed through this
                // method or ChildrenCoreNoLazy stays out of the tree.
                ParentCore.childrenCore.Add(this);
            }
            return this;
        }

        /// <summary>
        /// не ленивый список
        /// </summary>
        public WorkersAppointmentTreeList ChildrenCoreNoLazy(HashSet<WorkersAppointmentTreeList> childs)
        {
            childrenCore.AddRange(childs.ToArray());
            if (ParentCore != null)
            {
                ParentCore.childrenCore.Add(this);
            }
            return this;
        }

        void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            // The tree receives the list itself, which for an unexpanded lazy node still holds the
            // placeholder.
            info.Children = childrenCore;
        }

        void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            // A value added through AddValue for this field name wins over the positional cell.
            if (_cellData.ContainsKey(info.Column.FieldName))
            {
                info.CellData = _cellData[info.Column.FieldName];
            }
            else if (cellsCore.Length > info.Column.VisibleIndex && info.Column.VisibleIndex != -1)
            {
                // For a parent node's first visible column, a null or empty cell is shown as "Не
                // указано" instead of blank.
                if (info.Column.VisibleIndex == 0 && this.childrenCore.Count > 0)
                {
                    if (cellsCore[info.Column.VisibleIndex] == null || string.IsNullOrEmpty(cellsCore[info.Column.VisibleIndex].ToString()))
                    {
                        info.CellData = "Не указано";
                    }
                    else
                    {
                        info.CellData = cellsCore[info.Column.VisibleIndex];
                    }
                }
                else
                    info.CellData = cellsCore[info.Column.VisibleIndex];
            }
        }

        void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            if (info.Column.VisibleIndex != -1)
                SetCellValue(info.NewCellData, info.Column.VisibleIndex);
        }

        public void SetCellValue(object val, int cellindex)
        {
            // The array grows to fit: with 2 cells and cellindex 4 it becomes length 5, leaving
            // indices 2 and 3 null.
            if (!(cellsCore.Length > cellindex))
            {
                Array.Resize(ref cellsCore, (cellindex + 1));
            }
            cellsCore[cellindex] = val;

        }

        public void DoBeforeExpant()
        {
            // Only a list of exactly one entry that parses to int.MinValue counts as the
            // placeholder, so an already expanded node is left alone.
            if (childrenCore.Count == 1)
            {
                if (this.childrenCore[0] != null)
                {
                    int a;
                    if (int.TryParse(this.childrenCore[0].ToString(), out a))
                    {
                        if (a == int.MinValue)
                        {
                            this.childrenCore.Clear();
                            this.childrenCore.AddRange(Childs.ToArray());
                        }
                    }
                }
            }
        }
    }
}
