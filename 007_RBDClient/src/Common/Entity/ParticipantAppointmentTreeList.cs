/*
 * Holds one row of a DevExpress virtual TreeList for participant appointments, as a school, class
 * or participant node. Each node keeps its entity, an optional parent, a set of child nodes and an
 * array of cell values. The tree is linked by calling ChildrenCoreNoLazy, and the TreeList then
 * pulls children and cell values through the interface methods. For nodes with children, the
 * station-code column is built from their descendants on first read and stored back into the cell
 * array.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList;

namespace RBD.Client.Common.Entity
{
    public class ParticipantAppointmentTreeList: TreeList.IVirtualTreeListData
    {
        public ParticipantAppointmentEntity Item { get; set; }
        protected ParticipantAppointmentTreeList ParentCore;
        /// <summary>
        /// A HashSet, so adding the same node object twice keeps one entry. It is filled both by
        /// this node's ChildrenCoreNoLazy call and by the calls of children created with this node
        /// as parent.
        /// </summary>
        public HashSet<ParticipantAppointmentTreeList> Childs = new HashSet<ParticipantAppointmentTreeList>();
        /// <summary>
        /// Indexed by the column's VisibleIndex, not by a column id. On nodes with children, a null
        /// at index 3 means the station codes have not been computed yet.
        /// </summary>
        protected object[] cellsCore;


        public ParticipantAppointmentTreeList(ParticipantAppointmentTreeList parent, object[] cells, ParticipantAppointmentEntity Item)
        {
            this.Item = Item;
            ParentCore = parent;
            this.cellsCore = cells;
        }

        /// <summary>
        /// Узел ОО верхнего уровня: наименование, всего и не распределено; код ППЭ считается по
        /// потомкам.
        /// </summary>
        public ParticipantAppointmentTreeList(System.Guid itemId, string itemName, long total, long notAppointed)
            : this(null, new object[] { itemName, total, notAppointed, null },
                   new ParticipantAppointmentEntity { ItemId = itemId, ItemType = ParticipantAppointmentTypeOrder.School })
        {
        }

        /// <summary>
        /// Узел класса под узлом ОО parent (строка класса item, его класс pClass).
        /// </summary>
        public ParticipantAppointmentTreeList(ParticipantAppointmentTreeList parent, string itemName, long total, long notAppointed, ParticipantAppointmentEntity item, string pClass)
            : this(parent, new object[] { itemName, total, notAppointed, null }, item)
        {
            // Runs after the chained constructor, so it sets PClass on the same entity object that
            // this node holds.
            item.PClass = pClass;
        }

        /// <summary>
        /// Узел участника; к классу его присоединяет ChildrenCoreNoLazy класса. Код ППЭ — ППЭ
        /// распределения участника, className — класс участника (за видимыми колонками).
        /// </summary>
        public ParticipantAppointmentTreeList(System.Guid itemId, System.Guid parentItem, string itemName, string className, long total, long notAppointed, ParticipantAppointmentEntity item)
            : this(null, new object[] { itemName, total, notAppointed, item.StationCode, className }, item)
        {
        }

        /// <summary>
        /// Participant nodes are built with a null parent, so they reach a class only through the
        /// set passed here. Returns this so construction and linking can be chained.
        /// </summary>
        public ParticipantAppointmentTreeList ChildrenCoreNoLazy(HashSet<ParticipantAppointmentTreeList> childs)
        {
            Childs.UnionWith(childs);
            if (ParentCore != null)
            {
                ParentCore.Childs.Add(this);
            }
            return this;
        }


        void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info) {
                // Hands the TreeList a new list on each call, so the tree only sees children that
                // were linked before the call.
                info.Children = Childs.ToList();
        }

        void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info) {
            // If the visible index is past the array or the column is hidden, CellData is left
            // unset.
            if (cellsCore.Length > info.Column.VisibleIndex && info.Column.VisibleIndex != -1)
            {

                // Only nodes with children get the placeholder. A leaf with an empty name shows
                // its stored value as it is.
                if (info.Column.VisibleIndex == 0 && Childs.Count > 0)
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
                else if (info.Column.VisibleIndex == 3 && Childs.Count > 0)
                {
                    // The result is written back into the cell, so it is computed once and then
                    // reused until the cell is set to null again.
                    if (cellsCore[info.Column.VisibleIndex] == null)
                    {
                        HashSet<int> stationCodes = new HashSet<int>();
                        // A school's children are classes, so their participants' codes are taken.
                        // A class's children have no children, so their own codes are taken. For
                        // example, participants at stations 12, 12 and 15 give the set {12, 15}.
                        foreach (ParticipantAppointmentTreeList child in Childs)
                        {
                            if (child.Childs.Count > 0)
                            {
                                foreach (ParticipantAppointmentTreeList innerChild in child.Childs)
                                {
                                    if (innerChild.Item.StationCode != null)
                                        stationCodes.Add(innerChild.Item.StationCode.Value);
                                }
                            }
                            else
                            {
                                if (child.Item.StationCode != null)
                                    stationCodes.Add(child.Item.StationCode.Value);
                            }
                        }
                        // An empty string is stored rather than null, so a node with no codes is
                        // not scanned again.
                        if (stationCodes.Count > 0)
                            cellsCore[info.Column.VisibleIndex] = "Отменить " + stationCodes.ListToString(',');
                        else
                            cellsCore[info.Column.VisibleIndex] = string.Empty;
                        info.CellData = cellsCore[info.Column.VisibleIndex];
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
        void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info) {
            // Writes by VisibleIndex, like reads; columns beyond the cell array or hidden columns
            // (index -1) are not stored.
            if (cellsCore.Length > info.Column.VisibleIndex && info.Column.VisibleIndex != -1)
                cellsCore[info.Column.VisibleIndex] = info.NewCellData;
        }
        /// <summary>
        /// Unlike the interface setter, this method addresses cells by raw index. It grows the
        /// array to cellindex + 1 when needed, and any slots added in between are left null.
        /// </summary>
        public void SetCellValue(object val, int cellindex)
        {
            if (!(cellsCore.Length > cellindex))
            {
                System.Array.Resize(ref cellsCore, cellindex + 1);
            }
            cellsCore[cellindex] = val;
        }

    }
}
