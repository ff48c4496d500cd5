/*
 * Hosts the control for the appointment type the user picks, cancels worker appointments (for the
 * selected workers, a selected station or a clicked tree row) and draws hints and highlights in
 * the worker tree. Cancelling by selection or by row click first asks Locker whether each worker
 * is in seating or export-locked for the filter's exam date. Locked workers are left out and
 * counted in a message, and only the rest reach the OnCancel handlers. Before a handler reloads
 * the tree, the expanded rows are saved by RootHash into ExpandedNodes, so that ExpandNodes can
 * open the same branches again afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Helpers;
using RBD.Client.Common.Attributes;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Stations;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using WorkerPositionCode = RBD.Common.Enums.WorkerPositionCode;


namespace RBD.Client.Forms.Controls.Planning
{

    public partial class WorkersPPEAppointment : UserControlPlanning, IWorkersPPEAppointment, ILockPlanning, IShowMessage
    {
        /// <summary>
        /// Параметры назначения
        /// </summary>
        public IWorkerAppointType AppointTypeParameter
        {
            // Returns whichever control cb_AppointType_EditValueChanged created last; the cast
            // throws InvalidCastException if that control does not implement IWorkerAppointType.
            get { return (IWorkerAppointType)WorkerAppointTypeControl; }
        }


        /// <summary>
        /// Изменение типа назначения работников 
        /// </summary>
        private void cb_AppointType_EditValueChanged(object sender, EventArgs e)
        {
            // Emptying the panel first keeps exactly one appointment control in it, which the
            // Controls[0] lookup in the AnotherExam branch depends on.
            pn_AppointContainer.Controls.Clear();
            // An appointment type outside the four cases leaves the panel empty, and
            // WorkerAppointTypeControl keeps the control created for the previous type.
            switch (AppointType)
            {
                case WorkersAppointmentType.Random://"Case когда выбран тип "НАЗНАЧИТЬ ИЗ МАССИВОВ"
                    WorkerAppointTypeControl = new WorkerAppointRandom();
                    pn_AppointContainer.Controls.Add(WorkerAppointTypeControl);
                    break;
                case WorkersAppointmentType.School://"Case когда выбран тип "НАЗНАЧИТЬ ИЗ УЧРЕЖДЕНИЯ ОБРАЗОВАНИЯ"
                    WorkerAppointTypeControl = new WorkerAppointSchool();
                    // The position is passed to the new control only when one is selected; with no
                    // position selected it is not set at all.
                    if (CurrentWorkerPositionCode.HasValue)
                    {
                        ((IWorkerAppointPosition)WorkerAppointTypeControl).WorkerPosition = CurrentWorkerPositionCode.Value;
                    }
                    pn_AppointContainer.Controls.Add(WorkerAppointTypeControl);
                    break;
                case WorkersAppointmentType.Attach://"Case когда выбран тип "ПРИКРЕПЛЕНИЕ"
                    WorkerAppointTypeControl = new WorkerAppointAttach();
                    if (CurrentWorkerPositionCode.HasValue)
                    {
                        ((IWorkerAppointPosition)WorkerAppointTypeControl).WorkerPosition = CurrentWorkerPositionCode.Value;
                    }
                    pn_AppointContainer.Controls.Add(WorkerAppointTypeControl);
                    break;
                case WorkersAppointmentType.AnotherExam:
                    WorkerAppointTypeControl = new WorkerAppointTemplate();
                    pn_AppointContainer.Controls.Add(WorkerAppointTypeControl);
                    // Subjects are loaded only when the filter has a test type; Controls[0] is the
                    // template control added just above, because the panel was cleared.
                    if (ExamFilter.TestType.HasValue)
                    {
                        var subjects = DatSubjects.FindNameEntityWithCodesAll();
                        (pn_AppointContainer.Controls[0] as WorkerAppointTemplate).SubjectsBind(subjects);
                    }
                    break;
            }
            // Shown only if all three conditions hold: for example, a selected position outside
            // _workerPositionCodesNeededChechkForOy, or no position at all, hides the checkbox.
            noWorkerOyCheckEdit.Visible = AppointType != WorkersAppointmentType.AddAppointment && CurrentWorkerPositionCode.HasValue &&
                _workerPositionCodesNeededChechkForOy.Contains(CurrentWorkerPositionCode.Value);
        }

        /// <summary>
        /// Нажатие кнопки ОТМЕНИТЬ НАЗНАЧЕНИЕ
        /// </summary>
        private void bt_cancelAppointParticipant_Click(object sender, EventArgs e)
        {
            // Проверка, что выбраны работники
            if (WorkersSelected.Length == 0)
            {
                
                XtraMessageBox.Show(this,"Необходимо выбрать работников","Внимание",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
            }
            else
            {
                // Only selected workers that have at least one station code on the exam take part,
                // since the rest have no appointment to cancel.
                var workers =
                    WorkersSelectedEntity.Where(x => x.StationCodeOnExamArray.Any()).Select(x => x.StationWorkerID).ToArray();
                // This query is lazy: Locker is asked again each time it is enumerated, by Except,
                // Any and Count below. A worker counts as locked when it is in seating on the date
                // string or export-locked on the date value.
                var lockedWorkersIds =
                    workers.Where(x => Locker.IsWorkerInSeat(x, ExamFilter.ExamDate.ToExamDateString()) || Locker.IsWorkerExportLock(x, ExamFilter.ExamDate.Value));
                // Example: of workers A, B and C, B is locked, so workerList holds A and C and the
                // message reports 1.
                var workerList = workers.Except(lockedWorkersIds).ToArray();

                if (lockedWorkersIds.Any())
                {
                    XtraMessageBox.Show(this,
                        $"{lockedWorkersIds.Count()} работников заблокированы, т.к. участвуют в рассадке или участвуют в экспорте ППЭ");
                }

                // If every worker was locked, workerList is empty and only the message is shown.
                if (ExamFilter != null && OnCancelAppointWorkers != null && workerList.Any())
                {
                    OnCancelAppointWorkers(workerList);
                }
            }
        }

        /// <summary>
        /// Cancels the station-level appointment for the current position; at least one station
        /// must be selected.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (StationsSelected.Length == 0)
            {

                XtraMessageBox.Show(this, "Необходимо указать ППЭ", "Внимание", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }
            // With no position selected, nothing happens and no message is shown.
            if (ExamFilter != null && OnCancelAppointStation != null && CurrentWorkerPositionCode.HasValue)
            {
                // The expanded nodes are saved before OnCancelAppointStation reloads the tree, so ExpandNodes can
                // restore them afterwards by RootHash.
                GetExpandedNodes(treeList1.Nodes);
                OnCancelAppointStation(CurrentWorkerPositionCode.Value);
            }
        }

        /// <summary>
        /// Обработки клика по таблице отрисовки участников
        /// Открытие инфо формы по участнику или учреждению
        /// </summary>
        private void treeList1_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit-testing the mouse point tells which cell was clicked; clicks outside cells are
            // ignored.
            var info = (sender as DevExpress.XtraTreeList.TreeList).CalcHitInfo(new Point(e.X, e.Y));
            if (info == null || info.HitInfoType != DevExpress.XtraTreeList.HitInfoType.Cell) return;
            var record = treeList1.GetDataRecordByNode(info.Node) as WorkersAppointmentTreeList;
            if (record == null) return;
            // The hover hint from MouseMove is hidden so it does not stay over the dialog or card
            // opened below.
            toolTipExamInfo.HideHint();
            // The clicked column decides the action: the station column cancels an appointment,
            // Fio opens the worker card and WorkPlaceNormolize opens the school card.
            switch (info.Column.FieldName)
            {
                case "StationCodeOnExam":
                    // The date-level lock is checked first and blocks cancellation for any row,
                    // whether worker or group.
                    if (ExamFilter.ExamDate != null && Locker.IsDateLocked(ExamFilter.ExamDate.Value))
                    {
                        XtraMessageBox.Show(this, "Невозможно отменить назначение работников, так как на эту дату есть бланки.");
                        return;
                    }
                    // A row whose station codes are all null has no appointment, so clicking it
                    // does nothing.
                    if (record.Item.StationCodeOnExamArray != null && record.Item.StationCodeOnExamArray.Any(x=>x.HasValue))
                    {
                        // Expanded rows are saved before a cancel handler can reload the tree.
                        GetExpandedNodes(treeList1.Nodes);
                        if (OnCancelSingleWorker != null)
                        {
                            // A row with an empty StationWorkerID is handled as a group, and the
                            // workers of its child rows are cancelled together.
                            if (record.Item.StationWorkerID != Guid.Empty)
                            {
                                // For a single worker, either lock refuses the whole action with a
                                // message, and nothing is cancelled.
                                if (Locker.IsWorkerExportLock(record.Item.StationWorkerID, ExamFilter.ExamDate.Value))
                                {
                                    XtraMessageBox.Show(this, "Невозможно отменить назначение работников, так как на эту дату есть экспорт в ППЭ.");
                                    return;
                                }
                                else
                                {
                                    if (!Locker.IsWorkerInSeat(record.Item.StationWorkerID,
                                                ExamFilter.ExamDate.ToExamDateString()))
                                    {
                                        OnCancelSingleWorker(record.Item.StationWorkerID);
                                    }
                                    else
                                    {
                                        XtraMessageBox.Show(this, "Работник заблокирован, т.к. участвует в рассадке");
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // GetAllChildNodes reads only the direct children of the clicked
                                // row.
                                info.Node.ExpandAll();
                                var childRecords = GetAllChildNodes(info.Node.Nodes);
                                var seatingWorkerIds =
                                    childRecords.Select(x => x.Item.StationWorkerID)
                                        .Where(x => Locker.IsWorkerInSeat(x, ExamFilter.ExamDate.ToExamDateString()));
                                var exportWorkerIds = childRecords.Select(x => x.Item.StationWorkerID)
                                        .Where(x => Locker.IsWorkerExportLock(x, ExamFilter.ExamDate.Value));
                                // Example: for children X, Y and Z, where Y is in seating and Z is
                                // export-locked, ids holds only X and two messages report 1 each;
                                // a worker with both locks is counted in both messages.
                                var ids = childRecords.Select(x => x.Item.StationWorkerID).Except(seatingWorkerIds).Except(exportWorkerIds).ToArray();
                                if (seatingWorkerIds.Any())
                                {
                                    XtraMessageBox.Show(this, $"{seatingWorkerIds.Count()} работников заблокированы, т.к. участвуют в рассадке");
                                }
                                if (exportWorkerIds.Any())
                                {
                                    XtraMessageBox.Show(this, $"{exportWorkerIds.Count()} работников заблокированы, т.к. на эту дату есть экспорт в ППЭ");
                                }
                                // Unlike OnCancelSingleWorker above, OnCancelWorker is not null-checked here, and it is called
                                // even when every child was locked and ids is empty.
                                OnCancelWorker(ids);
                            }
                        }
                    }
                    break;
                case "Fio":
                    if (record.Item.StationWorkerID != Guid.Empty)
                        CardCaller.OpenWorker(record.Item.StationWorkerID);
                    break;
                case "WorkPlaceNormolize":
                    if (record.Item.SchoolID.HasValue)
                        CardCaller.OpenSchool(record.Item.SchoolID.Value);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds ExpandedNodes from scratch; the recursive overload writes into the same set it
        /// is given, so the union here adds nothing new.
        /// </summary>
        private void GetExpandedNodes(TreeListNodes nodes)
        {
            ExpandedNodes.Clear();
            ExpandedNodes.UnionWith(GetExpandedNodes(nodes, ExpandedNodes));
        }
        /// <summary>
        /// Сохранение информации о распахнутых узлах, для быстрого возвращения после перегруза данных
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private IEnumerable<int> GetExpandedNodes(TreeListNodes nodes, HashSet<int> result)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.Expanded)
                {
                    var record = treeList1.GetDataRecordByNode(node) as WorkersAppointmentTreeList;
                    if (record != null)
                    {
                        result.Add(record.Item.RootHash);
                    }
                    result.UnionWith(GetExpandedNodes(node.Nodes, result));
                }
            }
            return result;
        }

        /// <summary>
        /// Collects the records of one level only, not of grandchildren; nodes without a
        /// WorkersAppointmentTreeList record are skipped.
        /// </summary>
        private IEnumerable<WorkersAppointmentTreeList> GetAllChildNodes(TreeListNodes nodes)
        {
            var result = new List<WorkersAppointmentTreeList>();
            foreach (TreeListNode node in nodes)
            {
                var record = treeList1.GetDataRecordByNode(node) as WorkersAppointmentTreeList;
                if (record != null)
                {
                    result.Add(record);
                }
            }
            return result;
        }

        /// <summary>
        /// Mirrors GetExpandedNodes: it opens rows whose RootHash was saved and recurses only into
        /// those, so restoring works only while RootHash stays the same across a data reload.
        /// </summary>
        private void ExpandNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                var record = treeList1.GetDataRecordByNode(node) as WorkersAppointmentTreeList;
                if (record != null && ExpandedNodes.Contains(record.Item.RootHash))
                {
                    node.Expanded = true;
                    ExpandNodes(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Отключение прокрутки в групповом контроле
        /// </summary>
        private void rg_selectedType_Properties_MouseWheel(object sender, MouseEventArgs e)
        {
            ((DevExpress.Utils.DXMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Отключение прокрутки по стрелкам лист
        /// </summary>
        private void rg_selectedType_Properties_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Every key, not only the arrows, is marked as handled, so the radio group ignores all
            // keyboard input.
            e.Handled = true;
        }

        /// <summary>
        /// Обработка наведение на дерево рассадки работников 
        /// </summary>
        private void treeList1_MouseMove(object sender, MouseEventArgs e)
        {
            var info = (sender as DevExpress.XtraTreeList.TreeList).CalcHitInfo(new Point(e.X, e.Y));
            if (info.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
            {
                var record = treeList1.GetDataRecordByNode(info.Node) as WorkersAppointmentTreeList;
                if (record == null)
                {
                    toolTipExamInfo.HideHint();
                    return;
                }
                // The WorkPlace hint lists the worker's name, then the document type, series and
                // number when a document type code is set, then the specialisation when the worker
                // has subjects.
                if (info.Column.FieldName == "WorkPlace")
                {
                    // For a blank name the method returns without hiding a hint that is already
                    // shown.
                    if (record.Item.Fio.Trim().Length == 0)
                        return;
                    var sb = record.Item.Fio;
                    if (record.Item.DocumentTypeCode > 0)
                    {
                        // The document type name is looked up by its code.
                        sb += ("\n" + RbdcDocumentTypes.Find(record.Item.DocumentTypeCode).DocumentTypeName);
                        sb += ("\nСерия: " + record.Item.DocumentSeries);
                        sb += ("\nНомер: " + record.Item.DocumentNumber);
                    }
                    if (record.Item.Subjects.Count > 0)
                    {
                        sb += ("\n" + record.Item.Spesialize);
                    }
                    toolTipExamInfo.ShowHint(sb, Control.MousePosition);
                }
                else if (info.Column.FieldName == "StationCodeOnExam")
                {
                    StringBuilder sb = new StringBuilder();
                    if (record.Item.PositionOnExam.HasValue)
                    {
                        // Enum.IsDefined keeps an unknown position code from producing a position
                        // line, so only known positions are described.
                        int positionOnExam = (int)record.Item.PositionOnExam;
                        if (Enum.IsDefined(typeof(WorkerPositionCode), positionOnExam))
                        {
                            var workerPosition = (WorkerPositionCode)positionOnExam;
                            sb.AppendLine("Должность " + workerPosition.GetDescription());
                        }
                    }
                    if (record.Item.AppointOnExam.Count > 0)
                    {
                        sb.AppendLine("Назначен на:");
                        // Each appointed station adds its own line to the hint.
                        record.Item.AppointOnExam.ToList().ForEach(x => sb.AppendLine("ППЭ " + x.ToString()));
                    }
                    // With neither a position nor appointments the hint text is empty, but
                    // ShowHint is still called.
                    toolTipExamInfo.ShowHint(sb.ToString(), Control.MousePosition);
                }
                else
                    toolTipExamInfo.HideHint();
            }
            else
                toolTipExamInfo.HideHint();
        }

        private void treeList1_MouseLeave(object sender, EventArgs e)
        {
            toolTipExamInfo.HideHint();
        }

        private void toolTipExamInfo_CalcSize(object sender, DevExpress.Utils.ToolTipControllerCalcSizeEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            // Sizes the hint to its text instead of a fixed size.
            Size sizeTooltip = Size.Empty;
            using (Graphics graphics = CreateGraphics())
            {
                // The text wraps at one third of the working-area width of the screen showing this
                // control, so a long hint grows taller; on a 1920-pixel-wide area the hint is at
                // most 640 pixels wide.
                sizeTooltip = graphics.MeasureString(e.ToolTip, toolTipExamInfo.Style.Font, Screen.GetWorkingArea(this).Width / 3).ToSize();
                e.Size = sizeTooltip;
            }
        }

        private void treeList1_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            // Runs for every cell, so a colour chosen here fills the whole row.
            var record = treeList1.GetDataRecordByNode(e.Node) as WorkersAppointmentTreeList;
            if (record == null)
                return;

            // Подсветка работников назначенных НА ДРУГИЕ ппэ
            if (record != null &&
                record.Item.PositionOnExam.HasValue && record.Item.PositionCode != record.Item.PositionOnExam)
                if (record.Item.StationCodeOnExamArray != null && record.Item.StationCodeOnExamArray.Any(x=>x.HasValue))
                    e.Appearance.BackColor = Color.LightSteelBlue;

            // This check comes after the blue highlight, so a worker in seating is drawn grey even
            // when also appointed to another station.
            if (record != null && Locker.IsWorkerInSeat(record.Item.StationWorkerID, ExamFilter.ExamDate.ToExamDateString()))
            {
                e.Appearance.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// True only when the item has exactly one worker, the current position is GekMember and at
        /// least one of its exams uses a listed technology; being virtual, a derived control may
        /// replace this rule.
        /// </summary>
        protected virtual bool IsAuthorizedGekOnlyOne(StationAppointmentDtoEntity item)
        {
            const ExamTechnology technologies = ExamTechnology.PrintEvvetia | ExamTechnology.ScanInPpe | ExamTechnology.Voice;
            // An exam counts when its technology code shares a flag with the mask, also beside
            // paper materials (1 + 4); a code with no technology set (0) does not.
            return item.WorkerCount == 1 && 
                CurrentWorkerPositionCode == WorkerPositionCode.GekMember &&
                item.ExamIds.Any(x => (x.ExamTechnology & technologies) != ExamTechnology.None);
        }
    }
}
