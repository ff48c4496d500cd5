namespace RBD.Client.Common.Entity
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using DevExpress.XtraTreeList;

    using global::RBD.Client.Services.OpenCard;

    /// <summary>
    /// Класс для дерева назначенных участников
    /// </summary>
    public class StationParticipantTreeList : TreeList.IVirtualTreeListData
    {
        #region Fields

        /// <summary>
        /// Parent
        /// </summary>
        protected StationParticipantTreeList ParentCore;

        /// <summary>
        /// Cells
        /// </summary>
        public object[] cellsCore;
        #endregion

        /// <summary>
        /// Gets or sets Сущность участника
        /// </summary>
        public StationParticipantEntity Item { get; set; }

        /// <summary>
        /// Gets or sets OpenCardCaller
        /// </summary>
        public ICardOpenCaller CardCaller { get; set; }

        /// <summary>
        /// Children are kept in an untyped ArrayList because the virtual tree reads info.Children
        /// as a plain list.
        /// </summary>
        protected ArrayList childrenCore = new ArrayList();

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="StationParticipantTreeList"/>.
        /// </summary>
        /// <param name="parent">Родитель</param>
        /// <param name="cells">Ячейки</param>
        /// <param name="Item">Сущность участника</param>
        public StationParticipantTreeList(StationParticipantTreeList parent, object[] cells, StationParticipantEntity Item)
        {
            // Every node creates its own CardOpenCaller; this can be replaced later through the
            // CardCaller setter.
            CardCaller = new CardOpenCaller();
            this.Item = Item;
            this.ParentCore = parent;
            this.cellsCore = cells;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="StationParticipantTreeList"/>.
        /// </summary>
        /// <param name="parent">Родитель</param>
        /// <param name="cells">Ячейки</param>
        public StationParticipantTreeList(StationParticipantTreeList parent, object[] cells)
            :this(parent, cells, new StationParticipantEntity())
        {
        }

        /// <summary>
        /// Переопределение - получение дочерних узлов
        /// </summary>
        /// <param name="info">Информация элемента</param>
        void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            // The live list is handed out rather than a copy, so nodes added later through
            // ChildrenCore appear once the tree asks for children again.
            info.Children = childrenCore;
        }

        /// <summary>
        /// Переопределение - получения значения ячеки дерева
        /// </summary>
        /// <param name="info">Информация ячейки</param>
        void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            // VisibleIndex is -1 for a hidden column, and a cell array shorter than the column
            // count leaves the extra cells unset, so both cases are skipped.
            if (this.cellsCore.Length > info.Column.VisibleIndex && info.Column.VisibleIndex != -1)
            {
                // Only a node that has children, meaning a group row, gets the "Не указано"
                // placeholder in its first column; a leaf shows the raw value even when it is
                // empty.
                if (info.Column.VisibleIndex == 0 && childrenCore.Count > 0)
                {
                    if (cellsCore[info.Column.VisibleIndex] == null || string.IsNullOrEmpty(cellsCore[info.Column.VisibleIndex].ToString()))
                    {
                        info.CellData = "Не указано";
                    }
                    else
                    {
                        info.CellData = (this.cellsCore[info.Column.VisibleIndex]);
                    }
                    
                }
                else
                    info.CellData = (this.cellsCore[info.Column.VisibleIndex]);
            }
        }

        /// <summary>
        /// Переопределение - установки значения ячейки дерева
        /// </summary>
        /// <param name="info">Информация ячейки</param>
        void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            // Values are written by VisibleIndex, the same slot the getter reads; a hidden column
            // or a cell beyond the array is skipped.
            if (this.cellsCore.Length > info.Column.VisibleIndex && info.Column.VisibleIndex != -1)
            {
                this.cellsCore[info.Column.VisibleIndex] = info.NewCellData;
            }
        }

        /// <summary>
        /// Добавления дочерних элементов
        /// </summary>
        /// <param name="childs">Элементы</param>
        /// <returns>Строка дерева</returns>
        public StationParticipantTreeList ChildrenCore(HashSet<StationParticipantTreeList> childs)
        {
            if (childs.Count > 0)
            {
                // Children are appended in whatever order the HashSet enumerates them, and calling
                // this again adds more without removing the existing ones.
                this.childrenCore.AddRange(childs.ToArray());
            }

            // Returning this allows a node to be built and filled in a single expression.
            return this;
        }

        /// <summary>
        /// Открытие сурсточки
        /// </summary>
        public virtual void OpenCapd()
        {
        }
    }
}

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Класс для строки участника
    /// </summary>
    public class StationParticipantItemTreeList : StationParticipantTreeList
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="StationParticipantItemTreeList"/>.
        /// </summary>
        /// <param name="parent">Родитель</param>
        /// <param name="cells">Ячейки</param>
        /// <param name="Item">Участник</param>
        public StationParticipantItemTreeList(StationParticipantTreeList parent, object[] cells, StationParticipantEntity Item)
            : base(parent, cells, Item)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="StationParticipantItemTreeList"/>.
        /// </summary>
        /// <param name="parent">Родитель</param>
        /// <param name="cells">Ячейки</param>
        public StationParticipantItemTreeList(StationParticipantTreeList parent, object[] cells)
            : base(parent, cells)
        {
        }

        /// <summary>
        /// Открытие карточки участника
        /// </summary>
        public override void OpenCapd()
        {
            // The participant nodes built by the two-argument constructor carry an empty entity,
            // so they pass Guid.Empty here.
            CardCaller.OpenParticipant(this.Item.ParticipantId);
        }
    }

    /// <summary>
    /// Класс для строки школы участника
    /// </summary>
    public class StationSchoolItemTreeList : StationParticipantTreeList
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="StationSchoolItemTreeList"/>.
        /// </summary>
        /// <param name="parent">Родитель</param>
        /// <param name="cells">Ячейки</param>
        /// <param name="Item">Участник</param>
        public StationSchoolItemTreeList(StationParticipantTreeList parent, object[] cells, StationParticipantEntity Item)
            : base(parent, cells, Item)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="StationSchoolItemTreeList"/>.
        /// </summary>
        /// <param name="parent">Родитель</param>
        /// <param name="cells">Ячейки</param>
        public StationSchoolItemTreeList(StationParticipantTreeList parent, object[] cells)
            : base(parent, cells)
        {
        }

        /// <summary>
        /// Открытие карточки Школы
        /// </summary>
        public override void OpenCapd()
        {
            // The school card is opened by the SchoolId taken from the participant entity that
            // backs this row.
            CardCaller.OpenSchool(this.Item.SchoolId);
        }
    }

}
