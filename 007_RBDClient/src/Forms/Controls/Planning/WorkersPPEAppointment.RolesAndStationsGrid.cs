/*
 * Drives the station grid, its hover hints and the worker-role controls of a worker appointment
 * planning view. The chosen worker position (CurrentWorkerPositionCode) and ExamFilter decide
 * whether the role lookup is shown, whether it is required and which roles it offers. The selected
 * role then feeds GetWorkerNeed, both when the grid's unbound "AbsoluteWorkerNeededUNBND" column
 * is filled and when a hint is chosen. Hovering a cell runs an ordered chain of checks in which
 * the first match supplies the hint. Cell drawing colours rows by GEK count and by how many GIA
 * forms a station has on the date.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using TORNETOR.Client.Dto;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Stations;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Common.Attributes;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

#endregion

namespace RBD.Client.Forms.Controls.Planning
{
    public partial class WorkersPPEAppointment : UserControlPlanning, IWorkersPPEAppointment, IView, ILockPlanning, IShowMessage
    {
        /// <summary>
        /// Необходимость выбора роли для организаторов в
        /// удаленных аудиториях.
        /// </summary>
        public bool WokerRoleNeed
        {
            get
            {
                // Same test as WorkerRoleIsRequired, with an extra null check on the position; for
                // example, an Organizer on a verbal exam gives true, and a Subject on the same
                // exam gives false.
                return ExamFilter != null
                       && CurrentWorkerPositionCode != null
                       && ExamFilter.IsVerbalExam
                       && WorkerPositionCode.Organizer == CurrentWorkerPositionCode;
            }
        }

        public bool WorkerRoleCanSelected
        {
            get
            {
                // Organizer qualifies only with a verbal exam. Subject, Expert and Technical
                // qualify for any exam. Assistant qualifies only in the GIA-9 distribution when
                // Key.IsRennefen holds. Every other position, or a missing filter or position,
                // gives false and hides the lookup.
                return
                    ExamFilter != null
                    && CurrentWorkerPositionCode != null
                    && ((ExamFilter.IsVerbalExam
                         && WorkerPositionCode.Organizer == CurrentWorkerPositionCode)
                        || WorkerPositionCode.Subject == CurrentWorkerPositionCode
                        || WorkerPositionCode.Expert == CurrentWorkerPositionCode
                        || (WorkerPositionCode.Assistant == CurrentWorkerPositionCode
                            && ConfigService.IsDistribGia9 && Key.IsRennefen)
                        || WorkerPositionCode.Technical == CurrentWorkerPositionCode);
            }
        }

        /// <summary>
        /// Has no null check on the position, but comparing Organizer with an empty nullable gives
        /// false, so a missing position simply makes the role optional; the result only sets the
        /// label to bold.
        /// </summary>
        private bool WorkerRoleIsRequired()
        {
            return ExamFilter != null
                   && ExamFilter.IsVerbalExam
                   && WorkerPositionCode.Organizer == CurrentWorkerPositionCode;
        }


        public WorkerRoleCode? WorkerRoleCode
        {
            get
            {
                // Gives null while the lookup is hidden, empty or holds a value that is not a
                // WorkerRoleCode member. The 0 that BindWorkerRoles writes as "no match" therefore
                // reads back as null unless the enum defines 0.
                return workerRoleLookUpEdit.EditValue != null && workerRoleLookUpEdit.Visible 
                    && Enum.IsDefined(typeof(WorkerRoleCode), workerRoleLookUpEdit.EditValue)
                    ? (WorkerRoleCode?)(workerRoleLookUpEdit.EditValue) : null;
            }
        }

        private void gridControlStations_MouseMove(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            // Only hits inside a data cell can show a hint; headers, empty space and row
            // indicators fall through to HideHint at the end.
            if (hInfo.InRowCell)
            {
                var item = view.GetRow(hInfo.RowHandle) as StationAppointmentDtoEntity;
                if (null == item)
                    return;


                if (hInfo.Column == warningGridColumn)
                {
                    // Collects the subject codes of this station's exams that have no technology
                    // chosen; the subject names are then listed one per line in the hint.
                    var examIds = item.ExamIds.Where(x => x.NotChooseTechnology()).Select(x => x.SubjectCode).ToArray();
                    if (examIds.Any())
                    {
                        var examNames = DatSubjects.FindAll(examIds).Select(x => x.ToString()).ToArray();
                        var message = string.Format("Не указана технология для экзаменов:\n{0}",
                                                    string.Join("\n", examNames));
                        toolTipExamInfo.ShowHint(message, MousePosition);
                    }
                }
                else
                {
                    // For the verbal form, "?" from GetWorkerNeed means the organizer shortage
                    // cannot be worked out, and the method stops so that no later branch replaces
                    // this hint.
                    if (hInfo.Column.FieldName == "AbsoluteWorkerNeededUNBND" && ExamFilter.GiaForm == GiaForm.Verbal)
                    {
                        if(item.GetWorkerNeed(ExamFilter.GiaForm,CurrentWorkerPositionCode,WorkerRoleCode) == "?")
                        {
                            toolTipExamInfo.ShowHint("Невозможно рассчитать нехватку организаторов. Не хватает аудиторий для устной формы экзамена",MousePosition);
                            return;
                        }
                    }


                    // For the written-and-oral form both "?" and "---" from GetWorkerNeed lead to the same
                    // hint.
                    if (hInfo.Column.FieldName == "AbsoluteWorkerNeededUNBND" && ExamFilter.GiaForm == GiaForm.StandardAndVoice)
                    {
                        if (item.GetWorkerNeed(ExamFilter.GiaForm, CurrentWorkerPositionCode, WorkerRoleCode) == "?")
                        {
                            toolTipExamInfo.ShowHint("Невозможно рассчитать нехватку организаторов. Не хватает аудиторий для устной формы экзамена", MousePosition);
                            return;
                        }
                        if (item.GetWorkerNeed(ExamFilter.GiaForm, CurrentWorkerPositionCode, WorkerRoleCode) == "---")
                        {
                            toolTipExamInfo.ShowHint("Невозможно рассчитать нехватку организаторов. Не хватает аудиторий для устной формы экзамена", MousePosition);
                            return;
                        }
                    }
                    // From here on the branches form a priority chain where only the first match
                    // shows its hint. For example, a station that is in seating and has need rows
                    // shows the seating hint from the need branch, before the generic seating
                    // check is reached.
                    if (hInfo.Column == ParticipantAppiontment && IsAuthorizedGekOnlyOne(item)) 
                    {
                        toolTipExamInfo.ShowHint("В ППЭ назначено меньше двух членов ГЭК.", MousePosition);
                    }
                    else if (hInfo.Column.FieldName == "AbsoluteWorkerNeededUNBND" && item.WorkerNeeded.Count > 0)
                    {
                        // Once a station takes part in seating, its need rows are not listed,
                        // which matches the blank need value given to organizers in
                        // CustomUnboundColumnData.
                        if (Locker.IsPPEInSeat(item.StationID, ExamFilter.ExamDate))
                        {
                            toolTipExamInfo.ShowHint("ППЭ участвует в рассадке.", MousePosition);
                        }
                        else
                        {
                            // Need rows with the same Exams text and Sum collapse into one line.
                            // For example, two rows "Math" with Sum 3 give a single line "Math 3
                            // чел".
                            var s =
                                  from g in item.WorkerNeeded.GroupBy(x => new { x.Exams, x.Sum })
                                  select new
                                  {
                                      g.Key.Exams,
                                      g.Key.Sum,
                                      ExamIds = g.Aggregate(new HashSet<int>(), (total, next) => { total.UnionWith(next.ExamIds); return total; })
                                  };


                            string content = "";

                            foreach (var toolTips in s)
                            {
                                content += string.Format("{0} {1} чел\n", toolTips.Exams, toolTips.Sum);
                            }

                            // Each line is built with a trailing newline, so the last one is
                            // trimmed to keep the hint from ending in a blank line.
                            toolTipExamInfo.ShowHint(content.TrimEnd('\n'), MousePosition);
                        }
                    }
                    else if (Locker.IsPPEInSeat(item.StationID, ExamFilter.ExamDate))
                    {
                        toolTipExamInfo.ShowHint("ППЭ участвует в рассадке.", MousePosition);
                    }
                    else if (Locker.IsPPEExportLock(item.StationID, ExamFilter.ExamDate.ToExamDateString()))
                    {
                        toolTipExamInfo.ShowHint("Блокировка наложена в связи с экспортом в ППЭ.", MousePosition);
                    }
                    else if(item.WorkerNeeded.Any(x=>x.ExamIds.Count > 1) && !IsTheSameExamsSelectInFilter(item.ExamIds.Select(x=>x.ExamGlobalId).ToArray()))
                    {
                        toolTipExamInfo.ShowHint("В ППЭ используются смешанные аудитории.\nДля назначения работников необходимо выбрать все экзамены.", MousePosition);
                    }
                    else if(item.StationExamGiaFormCount > 1)
                    {
                        toolTipExamInfo.ShowHint(
                            string.Format("ППЭ назначен на экзамены выбранной даты {0} в форме ЕГЭ и ГВЭ.",
                                          ExamFilter.ExamDate.ToExamDateString()), MousePosition);
                    }
                    else
                    {
                        // Reached when no check matched, so a hint left from an earlier cell does
                        // not linger.
                        toolTipExamInfo.HideHint();
                    }
                }
            }
            else
            {
                toolTipExamInfo.HideHint();
            }
        }

        #region Private Methods
        private void gridControlStations_MouseLeave(object sender, EventArgs e)
        {
            toolTipExamInfo.HideHint();
        }

        /// <summary>
        /// Roles are rebound before visibility is updated. At the moment BindWorkerRoles reads
        /// WorkerRoleCode, the lookup's Visible flag still reflects the previous position, so a
        /// role is carried over only if it was visible before.
        /// </summary>
        private void cb_Position_EditValueChanged(object sender, EventArgs e)
        {
            IWorkerAppointPosition position = WorkerAppointTypeControl as IWorkerAppointPosition;
            if (position != null && CurrentWorkerPositionCode != null)
                position.WorkerPosition = CurrentWorkerPositionCode.Value;
            BindWorkerRoles();
            WorkerRoleControlVisible();
            // The certificate filter is shown only to VALNOREN users, outside the GIA-9 distribution,
            // and only for the Subject position.
            onlyExistCertificateCheckEdit.Visible = Key.IsValnoren
                                                    && !UserControlBase.ConfigService.IsDistribGia9
                                                    && CurrentWorkerPositionCode != null &&
                                                    ((WorkerPositionCode)CurrentWorkerPositionCode ==
                                                     WorkerPositionCode.Subject);
        }


        private void BindWorkerRoles()
        {
            if (WorkerRoleCanSelected)
            {
                // The cast is safe here because WorkerRoleCanSelected has already made sure the
                // position is not null.
                var workerRoles = RbdcSWorkerRoles.FindNameEntityAll((WorkerPositionCode)CurrentWorkerPositionCode);
                // Role 101 is taken out of the organizer list for the written-and-oral form.
                if ((WorkerPositionCode)CurrentWorkerPositionCode == WorkerPositionCode.Organizer && ExamFilter.GiaForm == GiaForm.StandardAndVoice)
                {
                    workerRoles.RemoveAll(x => x.ID == 101);
                   
                }
                // Read before Bind so that the previous choice can be restored once the new list
                // is in place.
                var workerRoleCode = WorkerRoleCode;
                workerRoleLookUpEdit.Bind(workerRoles, "ID", "Name");
                // Restores the earlier role only if the new list still holds it, and otherwise
                // writes 0. For example, role 101 chosen for an organizer becomes 0 after
                // switching to StandardAndVoice, where 101 is removed.
                workerRoleLookUpEdit.EditValue = workerRoleCode.HasValue && workerRoles.Any(x => x.ID == (int)workerRoleCode.Value) ? (object)workerRoleCode.Value : 0;

            }
        }

        private void WorkerRoleControlVisible()
        {
            workerRoleLabelControl.Visible = workerRoleLookUpEdit.Visible
                                             = WorkerRoleCanSelected;
            // A new Font is built from the current one, with only the style switched, so the
            // label's bold state follows WorkerRoleIsRequired.
            workerRoleLabelControl.Font = new Font(workerRoleLabelControl.Font,
                                                   WorkerRoleIsRequired()
                                                    ? FontStyle.Bold
                                                    : FontStyle.Regular);
            var listAppointType = EnumExtensions.ToEnumList(typeof (WorkersAppointmentType));
            // The appointment type with value 2 stays in the list only for the Expert position;
            // every other position gets the list without it.
            if (CurrentWorkerPositionCode != WorkerPositionCode.Expert)
                listAppointType =
                    listAppointType.Where(x => x.Value != 2).ToList();
            cb_AppointType.Bind(listAppointType, "Value", "Description");
            // Every position change resets the appointment type to Manual, whatever was selected
            // before.
            AppointType = WorkersAppointmentType.Manual;
        }

        private void bt_HasAppointCache_Click(object sender, EventArgs e)
        {
            // Expanded nodes are stored before the OnCancelLastAction callback runs, so they can be restored
            // after the tree reloads.
            if (OnCancelLastAction != null)
            {
                // Nothing is stored or cancelled when no handler is attached to
                // OnCancelLastAction.
                GetExpandedNodes(treeList1.Nodes);
                OnCancelLastAction(this, e);
            }
        }

        void treeList1_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {
            // Nodes whose record is not a WorkersAppointmentTreeList expand without the
            // DoBeforeExpant call.
            WorkersAppointmentTreeList item = treeList1.GetDataRecordByNode(e.Node) as WorkersAppointmentTreeList;
            if (item != null)
            {
                item.DoBeforeExpant();
            }
        }


        #endregion


        #region Events


        /// <summary>
        /// Fills the unbound need column row by row. A missing filter, another column, a
        /// non-station row or no position leaves e.Value untouched.
        /// </summary>
        void gridViewStations_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (ExamFilter == null)
                return;

            var item = gridViewStations.GetRow(e.RowHandle) as StationAppointmentDtoEntity;
            if (e.Column.FieldName == "AbsoluteWorkerNeededUNBND" && item != null && CurrentWorkerPositionCode != null)
            {
                switch ((WorkerPositionCode)CurrentWorkerPositionCode)
                {
                    case WorkerPositionCode.Consultant:
                    case WorkerPositionCode.NotTrainedConsultant:
                        // Consultant rows show AbsoluteWorkerNeeded only when the filter's exams
                        // need laboratories, and otherwise show an empty cell.
                        e.Value = RbdSettings.NeedLaboratories(ExamFilter.Exams) ? (object)item.AbsoluteWorkerNeeded : "";
                        break;

                    case WorkerPositionCode.Manager:
                        // A Manager shows 1 while the station has no workers assigned and 0 once
                        // it has any.
                        e.Value = item.WorkerCount > 0 ? 0 : 1;
                        break;

                    case WorkerPositionCode.Subject:
                        e.Value = item.AbsoluteWorkerNeeded;
                        break;

                    case WorkerPositionCode.Organizer:
                        {
                            // Organizers show a value only for ЕГЭ (Ege) and never while the
                            // station is locked for seating.
                            if (ExamFilter.TestType != TestTypeCode.Ege)
                            {
                                e.Value = "";
                                break;
                            }
                           
                            if(Locker.IsPPEInSeat(item.StationID, ExamFilter.ExamDate))
                            {
                                e.Value = "";
                                break;
                            }

                            if(ExamFilter.IsVerbalExam)
                            {
                                e.Value = item.GetWorkerNeed(ExamFilter.GiaForm,CurrentWorkerPositionCode , WorkerRoleCode);
                            }
                            else
                            {
                                // Sums NotEnough over the need rows that share at least one exam
                                // with the filter. For example, rows {[1,2], 2} and {[3], 1} with
                                // filter [2] give 2.
                                e.Value = item.WorkerNeeded.Where(x => x.ExamIds.Intersect(ExamFilter.Exams).Any()).Sum(x => x.NotEnough);

                            }

                            break;
                        }
                    case WorkerPositionCode.Technical:
                        // Technical staff get a computed need only on verbal exams, and then it
                        // follows the selected role.
                        if (ExamFilter.IsVerbalExam)
                        {
                            e.Value = item.GetWorkerNeed(ExamFilter.GiaForm, CurrentWorkerPositionCode, WorkerRoleCode);
                        }
                        else
                        {
                            e.Value = "";
                        }
                        break;

                    
                    default:
                        e.Value = "";
                        break;
                }
            }
        }
        /// <summary>
        /// Exposes the checkbox state, which tells whether outgoing participants' schools without
        /// worker jobs are selected.
        /// </summary>
        public bool ParticipantSchoolOutcomingNoWorkerJob
        {
            get { return noWorkerOyCheckEdit.Checked; }
        }

        private void gridViewStations_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            var item = gridViewStations.GetRow(e.RowHandle) as StationAppointmentDtoEntity;

            if (item != null)
            {
                // Yellow on the WorkerCount cell flags fewer than two GEK members; the return
                // stops SkyBlue from covering it, so a mixed-form station still shows yellow in
                // this column.
                if (e.Column.FieldName == "WorkerCount")
                {
                    if (IsAuthorizedGekOnlyOne(item))
                    {
                        e.Appearance.SetBackColor(Color.Yellow);
                        return;
                    }
                }

                if (item.StationExamGiaFormCount > 1)
                {
                    e.Appearance.SetBackColor(Color.SkyBlue);
                    return;

                }
            }
        }

        private void findWorkerByNameButton_Click(object sender, EventArgs e)
        {
            RefreshWorkers();
        }

        private void RefreshWorkers()
        {
            // Nothing happens when no filter is set or the worker list is empty.
            if (ExamFilter != null && _workers.Count > 0)
            {
                // SetDataSource runs on a new thread and gets _workers as its start parameter, so
                // the grid is reloaded away from the event handler's call.
                var thr = new System.Threading.Thread(SetDataSource);
                thr.Start(_workers);
            }
        }

        private void pictureBox1_Click_1(object sender, EventArgs e)
        {
            RefreshWorkers();
        }

        private void filterWorkerFioTextEdit_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            // The Enter key arrives as '\r' in KeyPress, which makes Enter in the name filter work
            // the same as the search button.
            if (e.KeyChar == '\r')
            {
                RefreshWorkers();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; the base class is then
            // disposed in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
