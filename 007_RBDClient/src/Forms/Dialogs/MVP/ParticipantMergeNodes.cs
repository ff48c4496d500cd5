/*
 * A binding list of merge nodes that also serves as a DevExpress TreeList data source in virtual
 * mode. The tree asks it for each node's children, which are that node's MergeNodes, and for each
 * cell value, chosen by the column's field name. Inserting a node sets its Owner to this list,
 * which leaf nodes need in order to find their siblings.
 */
using System.ComponentModel;
using RBD.Client.Domain;
using DevExpress.XtraTreeList;
using static DevExpress.XtraTreeList.TreeList;
using RBD.Client.Services;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Специальный класс для возможности вывода группы узлов и детей внутри них в treeList
    /// </summary>
    public class ParticipantMergeNodes : BindingList<ParticipantMergeNode>, IVirtualTreeListData
    {
        /// <summary>
        /// Every node reports its MergeNodes as children; leaves have an empty list, so they show
        /// no expander.
        /// </summary>
        void IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            var currentNode = info.Node as ParticipantMergeNode;
            info.Children = currentNode.MergeNodes;
        }
        /// <summary>
        /// При вставке устанавлавыаем зависимость узла от группы
        /// необходимо чтобы узел мог знать о ее столбцах
        /// </summary>
        protected override void InsertItem(int index, ParticipantMergeNode item)
        {
            item.Owner = this;
            base.InsertItem(index, item);
        }
        /// <summary>
        /// Логика формирования значений для ячейки таблицы
        /// </summary>
        void IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            // Objects that are not merge nodes get no value.
            var currentNode = info.Node as ParticipantMergeNode;
            if (currentNode == null) return;
            // Group rows show GroupProp strings for code, name, document and birthday. Leaf-only
            // columns leave CellData unset on groups, so those cells stay blank. The check-box
            // columns are filled for both kinds of row. Unknown field names get no value.
            switch (info.Column.FieldName)
            {
                case "ParticipantCode":
                    info.CellData = currentNode.IsGroup ? currentNode.GroupProp.Code : currentNode.Participant.ParticipantCode;
                    break;
                case "FIO":
                    info.CellData = currentNode.IsGroup ? currentNode.GroupProp.Fio : currentNode.Participant.Fio.ToString();
                    break;
                case "Locked":
                    if (!currentNode.IsGroup) info.CellData = currentNode.Locked;
                    break;
                case "Blocked":
                    if (!currentNode.IsGroup)
                    {
                        info.CellData = currentNode.ParticipantBlocked ? "Да" : "Нет";
                    }
                    break;
                case "Document":
                    info.CellData = currentNode.IsGroup ? currentNode.GroupProp.DocNumber : currentNode.Participant.Document.ToString();
                    break;
                case "GroupSelected":
                    info.CellData = currentNode.GroupSelected;
                    break;
                case "GeneralRecord":
                    info.CellData = currentNode.GeneralRecord;
                    break;
                case "Merge":
                    info.CellData = currentNode.Merge;
                    break;
                case "RegistrationDate":
                    if (!currentNode.IsGroup) info.CellData = currentNode.Participant.CreateDate.ToExamDateString();
                    break;
                case "Birthday":
                    info.CellData = currentNode.IsGroup ? currentNode.GroupProp.Birthday : currentNode.Participant.BirthDay.ToExamDateString();
                    break;
                case "SchoolCode":
                    if (!currentNode.IsGroup) info.CellData = currentNode.Participant.SchoolRegistration.SchoolCode;
                    break;
                case "SchoolCount":
                    // The general record shows the combined distinct school count, including
                    // double schools; other rows show the count taken when the node was built.
                    if (!currentNode.IsGroup) info.CellData = currentNode.GeneralRecord ? currentNode.AllSchoolRegCountGeneral : currentNode.AllSchoolRegCount;
                    break;
                case "SumAdditionalExams":
                    // The general record shows its own exams plus DoubleExams. Other rows show
                    // AdditionalExamsCount, which is set outside this class.
                    if (!currentNode.IsGroup) info.CellData = currentNode.GeneralRecord ? currentNode.SumAdditionalExams : currentNode.AdditionalExamsCount;
                    break;
                case "DoubleCount":
                    if (!currentNode.IsGroup) info.CellData = currentNode.DoublesCount;
                    break;
                case "ExamsOnStationCount":
                    if (!currentNode.IsGroup) info.CellData = currentNode.ExamsOnStationCount;
                    break;
            }
        }

        void IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
        }        
    }


}
