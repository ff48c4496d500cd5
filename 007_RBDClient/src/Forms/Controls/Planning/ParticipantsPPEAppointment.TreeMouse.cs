/*
 * Handles mouse interaction with the participant appointment tree. A click on a Fio cell opens the
 * card of a participant or school, and a click on a "Код ППЭ" cell gathers the unlocked
 * participants under the clicked node and passes them to CancelAppiontment after checks against
 * blank and export locks for the filtered exam date. CancelAppiontment may narrow the list for a
 * MOYO key, then hands it to the OnCancelAppiontment handler while keeping the tree's expanded
 * branches. Hovering over Fio shows a super-tip hint, leaving the tree hides it, and expanding a
 * node copies each child record's Checked flag onto its tree node.
 */
#region using
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

#endregion

namespace RBD.Client.Forms.Controls.Planning

{
    public partial class ParticipantsPPEAppointment : UserControlPlanning, IParticipantsPPEAppointment, ILockPlanning, IShowMessage
    {
        #region События

        private void treeList2_MouseDown(object sender, MouseEventArgs e)
        {
            // The hit test turns the mouse coordinates into a node and column; clicks anywhere
            // other than a cell are ignored.
            var info = (sender as TreeList).CalcHitInfo(new Point(e.X, e.Y));
            if (info.HitInfoType == HitInfoType.Cell)
            {
                // Nodes whose data record is not a ParticipantAppointmentTreeList are ignored.
                var item = treeList2.GetDataRecordByNode(info.Node) as ParticipantAppointmentTreeList;
                if (item == null) return;
                // On the Fio column only participants and schools open a card; any other item
                // type, such as a class, does nothing, and the return keeps the cancellation
                // branch below from running.
                if (info.Column.FieldName == "Fio")
                {
                    switch (item.Item.ItemType)
                    {
                        case ParticipantAppointmentTypeOrder.Participant:
                            CardCaller.OpenParticipant(item.Item.ItemId);
                            break;
                        case ParticipantAppointmentTypeOrder.School:
                            CardCaller.OpenSchool(item.Item.ItemId);
                            break;
                        default:
                            break;
                    }
                    return;
                }

                if (info.Column.FieldName == "Код ППЭ")
                {
                    // The date-wide blank lock is checked first and blocks cancellation for any
                    // node; with no exam date in the filter, this check and both export-lock
                    // checks are skipped.
                    if (ExamFilter.ExamDate != null && Locker.IsDateLocked(ExamFilter.ExamDate.Value))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this,
                                                                   "Невозможно отменить распределение участников, так как на эту дату есть бланки.");
                        return;
                    }
                    var participants = new List<ParticipantAppointmentEntity>();
                    // Only items with a positive ParcipantAppiontment value are cancelled; at zero
                    // or below the click returns silently.
                    if (item.Item.ParcipantAppiontment > 0)
                    {
                        // A participant is checked with its own export lock; any other item,
                        // including a class, is checked with the school export lock on its own
                        // ItemId.
                        if (item.Item.ItemType == ParticipantAppointmentTypeOrder.Participant)
                        {
                            if (ExamFilter.ExamDate != null && Locker.IsParticipantExportLock(item.Item.ItemId, ExamFilter.ExamDate.Value))
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show(this,
                                                                           "Невозможно отменить распределение участников, так как на эту дату есть экспорт ППЭ.");
                                return;
                            }
                        }
                        else
                        {
                            if (ExamFilter.ExamDate != null && Locker.IsSchoolParticipantExportLock(item.Item.ItemId, ExamFilter.ExamDate.Value))
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show(this,
                                                                           "Невозможно отменить распределение участников, так как на эту дату есть экспорт ППЭ.");
                                return;
                            }
                        }
                        // A locked participant is skipped here without a message, leaving the list
                        // empty so the message below reports it.
                        if (item.Item.ItemType == ParticipantAppointmentTypeOrder.Participant && !item.Item.IsParticipantLocked)
                        {
                            // The lockExamDate flag is consulted only when a single participant is
                            // clicked, not for classes or schools.
                            if (lockExamDate)
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show(this,
                                                                   "Невозможно отменить распределение участников, так как на эту дату есть бланк.");
                                return;
                            }
                            participants.Add(item.Item);
                        }
                        // For a class its direct children are the participants, and locked ones
                        // are skipped without a message.
                        if (item.Item.ItemType == ParticipantAppointmentTypeOrder.Class)
                            foreach (ParticipantAppointmentTreeList nod in item.Childs)
                            {
                                var child = nod;
                                if (!child.Item.IsParticipantLocked) participants.Add(child.Item);
                            }
                        // For a school the participants are grandchildren (school, class,
                        // participant); for example two classes of three participants with one
                        // locked add five entries.
                        if (item.Item.ItemType == ParticipantAppointmentTypeOrder.School)
                            foreach (ParticipantAppointmentTreeList nod in item.Childs)
                            {
                                var child = nod;
                                foreach (ParticipantAppointmentTreeList nod1 in child.Childs)
                                {
                                    var child1 = nod1;
                                    if (!child1.Item.IsParticipantLocked) participants.Add(child1.Item);
                                }
                            }
                    }
                    else return;

                    // An empty list means every participant found was locked, so nothing is
                    // cancelled.
                    if (participants.Count == 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this,
                                                                   "Невозможно отменить распределение участников, так как они задействованы в рассадке.");
                        return;
                    }
                    CancelAppiontment(participants);
                }
            }
        }

        /// <summary>
        /// Filters the list by ownership when the key is a MOYO, then runs the cancellation handler
        /// around saving and restoring the tree's expanded nodes.
        /// </summary>
        private void CancelAppiontment(List<ParticipantAppointmentEntity> participants)
        {
            //Исключение для моё ппэ из остальных
            if (Key.IsMoyo)
            {
                // Participants whose StationGovernmentId differs from the key's MOYOId cannot be
                // cancelled by this user.
                var moyoParticipantsNotOwn = participants.Where(x => x.StationGovernmentId != Key.MOYOId);
                if (moyoParticipantsNotOwn.Any())
                {
                    // For example 10 selected with 3 attached elsewhere shows 10 and 3; OK
                    // continues with the 7 own participants, Cancel stops before any tree state is
                    // touched.
                    if (DevExpress.XtraEditors.XtraMessageBox.Show(this,
                        string.Format(
                            "Всего выбрано участников: {0}. Из них {1} прикреплены в ППЭ другого МСУ. Операция отмены для таких участников не может быть выполнена.\n\nНажмите \"ОК\" чтобы отменить прикрепление только для своих участников. Нажмите \"Отмена\" чтобы не выполнять операцию отмены прикрепления.",
                            participants.Count, moyoParticipantsNotOwn.Count()),
                        "Внимание", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        return;
                    }

                    // The list is rebuilt from the original participants, so it may become empty
                    // if none are own; the handler is then not called.
                    participants =
                        participants.Where(x => x.StationGovernmentId == Key.MOYOId).ToList();
                }
            }

            // The expanded node ids are captured before OnCancelAppiontment runs and reapplied afterwards, so the
            // user keeps the same open branches. The tree is restored even when OnCancelAppiontment is null or
            // nothing is cancelled.
            var hs = GetExpandedNodes(treeList2.Nodes, new HashSet<Guid>());
            // OnCancelAppiontment is invoked only with a non-empty list; a null handler makes the cancellation a
            // no-op apart from the warnings above.
            if (OnCancelAppiontment != null && participants.Count > 0) OnCancelAppiontment(participants);
            ExpandNodes(treeList2.Nodes, hs);
        }

        private void treeList2_MouseLeave(object sender, EventArgs e)
        {
            // Hides the hint shown by MouseMove so it does not stay open once the pointer leaves
            // the tree.
            toolTipController1.HideHint();
        }

        private void treeList2_MouseMove(object sender, MouseEventArgs e)
        {
            var info = (sender as TreeList).CalcHitInfo(new Point(e.X, e.Y));
            if (info.HitInfoType == HitInfoType.Cell)
            {
                // Hints are shown only over Fio cells, using the record's GetHint as a super tip
                // at the current screen mouse position.
                if (info.Column.FieldName == "Fio")
                {
                    var item = treeList2.GetDataRecordByNode(info.Node) as ParticipantAppointmentTreeList;
                    if (item != null)
                    {
                        toolTipController1.ToolTipType = ToolTipType.SuperTip;
                        toolTipController1.ShowHint(item.Item.GetHint, System.Windows.Forms.Control.MousePosition);
                    }
                }
            }
        }

        /// <summary>
        /// Nodes created on expansion do not carry the records' check state, so each child's
        /// Checked flag is copied from its ParticipantAppointmentTreeList record.
        /// </summary>
        private void treeList2_AfterExpand(object sender, NodeEventArgs e)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode item in e.Node.Nodes)
            {
                var it1 = treeList2.GetDataRecordByNode(item) as ParticipantAppointmentTreeList;
                if (it1 != null)
                {
                    item.Checked = it1.Item.Checked;
                }
            }
        }

        #endregion

        /// <summary>
        /// Wraps the labOnly field; SetLabOnly writes it after updating the nested control.
        /// </summary>
        private bool LabOnly
        {
            get { return labOnly; }
            set { labOnly = value; }
        }

        #region interfaces

        /// <summary>
        /// The nested control is updated before the local flag, so both hold the same lab-only
        /// value once the call returns.
        /// </summary>
        public void SetLabOnly(bool labOnly)
        {
            participantsPPEAppointmentControl11.SetLabOnly(labOnly);
            LabOnly = labOnly;
        }

        #endregion

        /// <summary>
        /// Releases the designer's components container when disposing explicitly, then lets the
        /// base control dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
