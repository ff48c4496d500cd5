/*
 * Fills the exam radio list from the filter, keeps the participant tree's check marks and two
 * selection pools in step, and runs manual or automatic appointment of participants to PPE. Bulk
 * check handlers walk both the visible tree nodes and each record's Childs set, sending every
 * unlocked participant to TryProcessParticipant. This keeps SelectedParticipants and
 * SelectedParticipantsAppointed current. The appoint button picks AppointManual or
 * AutomaticAppoint by AppointType. Both first check the inputs, then raise an appointment event.
 * Around that event they record the expanded tree nodes by ItemId and expand them again
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;
using DevExpress.XtraEditors;
using RBD.Client.Common;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Services.LogServices;
using MessageBox = DevExpress.XtraEditors.XtraMessageBox;
using TreeList = DevExpress.XtraTreeList.TreeList;


namespace RBD.Client.Forms.Controls.Planning
{
    public partial class ParticipantsPPEAppointment : UserControlPlanning, IParticipantsPPEAppointment, ILockPlanning, IShowMessage
    {
        /// <summary>
        /// список экзаменов
        /// </summary>
        void FillSubjectList()
        {
            // Clearing first stops repeated calls from duplicating items. With a null ExamFilter
            // the list just stays empty.
            r_subjectList.Properties.Items.Clear();
            if (ExamFilter != null)
            {
                int eCount = ExamFilter.Subjects.Length;
                foreach (var eid in ExamFilter.Subjects.OrderBy(x => x))
                {
                    // More than five subjects switches every label to the short name: six subjects
                    // show short names, five show full names.
                    string s = eCount > 5 ? DatSubjects.Find(eid).SubjectShortName : DatSubjects.Find(eid).SubjectName;
                    r_subjectList.Properties.Items.Add(new RadioGroupItem(eid, s));
                }
                // A single subject is preselected. Otherwise the selection is cleared so the user
                // must choose, and AutomaticAppoint refuses to run while SelectedMainSubject is
                // null.
                if (eCount == 1)
                    r_subjectList.SelectedIndex = 0;
                else
                    r_subjectList.SelectedIndex = -1;

                // The exam form group box is shown only for the ГВЭ (Gve) test type, which has exam formats.
                gbExamFormaCode.Visible = ExamFilter.TestType == TestTypeCode.Gve;
            }
        }

        #region IParticipantsPPEAppointment Members
        /// <summary>
        /// Returns the Value stored on the selected radio item, the subject id added in
        /// FillSubjectList. Returns null when nothing is selected or the list is empty.
        /// </summary>
        public int? SelectedMainSubject
        {
            get
            {
                if ((r_subjectList.SelectedIndex == -1) || (r_subjectList.Properties.Items.Count == 0))
                    return null;
                return (int?)r_subjectList.Properties.Items[r_subjectList.SelectedIndex].Value;
            }
        }

        private int PPENeedPlace
        {
            // The getter parses the displayed text. The setter colours the box coral for any
            // positive count and green for zero or below.
            get { return ppeNeedPlace.Text.To<int>(); }
            set
            {
                ppeNeedPlace.Text = value.ToString();
                ppeNeedPlace.BackColor = value > 0 ? Color.LightCoral : Color.LightGreen;
            }
        }

        /// <summary>
        /// Subscriptions go to the onAutomaticAppointment delegate, which AutomaticAppoint invokes
        /// directly at its end.
        /// </summary>
        public event EventHandler<CustomEventArgs<List<PPEAutomaticEntity>>> OnAutomaticAppointment
        {
            add { onAutomaticAppointment += value; }
            remove { onAutomaticAppointment -= value; }
        }

        public bool LockExamDate
        {
            set
            {
                // Setting true disables the three buttons together; setting false enables them
                // again.
                lockExamDate = value;
                simpleButton1.Enabled = bt_cancelAppointPPE.Enabled = bt_cancelAppointParticipant.Enabled = !value;
            }
        }
        #endregion

        #region Handlers

        private void checkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // The handler ignores the new checked state: any change selects every PPE and
            // recomputes the totals, and the unselect handler below does the reverse.
            PPEControl.SelectAllPPE(true);
            this.RecalculateTotals();
        }

        private void checkUnSelect_CheckedChanged(object sender, EventArgs e)
        {
            PPEControl.SelectAllPPE(false);
            this.RecalculateTotals();
        }

        private void checkButton1_CheckedChanged(object sender, EventArgs e)
        {
            // The bulk check runs inside a WaitWindow shown as a modal dialog over this control,
            // and the totals are recomputed once at the end.
            EventHandler act = (a, b) =>
                {
                    this.SelectAll(treeList2, true);
                    this.RecalculateTotals();
                };
            var ww = new WaitWindow();
            ww.Add(WaitWindow.CallDelegateMethod.Synh, act);
            ww.ShowDialog(this);
        }

        /// <summary>
        /// For each top-level node this sets the record and node check, then descends both the
        /// child nodes and the record's Childs set. A participant reachable both ways is processed
        /// twice, which is harmless because TryProcessParticipant returns early once the pool
        /// already matches. Top-level records themselves are never sent to the pools.
        /// </summary>
        public void SelectAll(TreeList tree, bool val)
        {
            foreach (TreeListNode node in tree.Nodes)
            {
                var record = treeList2.GetDataRecordByNode(node) as ParticipantAppointmentTreeList;
                if (record != null) record.Item.Checked = val;
                node.Checked = val;
                SelectChildAll(node.Nodes, val);
                if (record != null) SelectAll(record.Childs, val);
            }
        }

        /// <summary>
        /// Checked is set on every child, locked or not. Only unlocked children are added to or
        /// removed from the pools.
        /// </summary>
        public void SelectAll(HashSet<ParticipantAppointmentTreeList> tree, bool val)
        {
            foreach (var child in tree)
            {
                child.Item.Checked = val;
                if (!child.Item.IsParticipantLocked)
                {
                    TryProcessParticipant(val, child.Item);
                }
                SelectAll(child.Childs, val);
            }
        }

        /// <summary>
        /// Only Participant entries go into a pool, keyed by ItemId. Entries whose IsComplete is
        /// true go to SelectedParticipantsAppointed, the rest to SelectedParticipants.
        /// </summary>
        void TryProcessParticipant(bool check, ParticipantAppointmentEntity entity)
        {
            if (entity.ItemType != ParticipantAppointmentTypeOrder.Participant)
                return;
            var pool = entity.IsComplete() ? SelectedParticipantsAppointed : SelectedParticipants;
            // When the pool already holds the id and check is true, or lacks it and check is
            // false, nothing changes. So Add is never called for a key already present.
            if (check == pool.ContainsKey(entity.ItemId))
                return;
            if (check)
                pool.Add(entity.ItemId, entity);
            else
                pool.Remove(entity.ItemId);
        }

        /// <summary>
        /// Nodes without a ParticipantAppointmentTreeList record are skipped together with their
        /// whole subtree.
        /// </summary>
        void SelectChildAll(TreeListNodes nodes, Boolean val)
        {
            foreach (TreeListNode node in nodes)
            {
                var c = treeList2.GetDataRecordByNode(node) as ParticipantAppointmentTreeList;
                if (c != null)
                {
                    if (!c.Item.IsParticipantLocked)
                    {
                        TryProcessParticipant(val, c.Item);
                    }
                    c.Item.Checked = val;
                    node.Checked = val;
                    SelectChildAll(node.Nodes, val);
                }
            }

        }

        private void checkButton2_CheckedChanged(object sender, EventArgs e)
        {
            EventHandler act = (a, b) =>
                {
                    this.SelectAll(treeList2, false);
                    this.RecalculateTotals();
                };
            var ww = new WaitWindow();
            ww.Add(WaitWindow.CallDelegateMethod.Synh, act);
            ww.ShowDialog(this);
        }

        private void checkButton3_CheckedChanged(object sender, EventArgs e)
        {
            // Manual mode places the selection into one PPE. Every other AppointType goes through
            // the automatic path.
            if (AppointType == ParticipantsAppointmentType.Manual)
            {
                this.AppointManual();
            }
            else
            {
                this.AutomaticAppoint();
            }
        }

        private bool ChemicalLaboratoriesCheck()
        {
            // The check applies only when the settings say the filtered exams need laboratories,
            // and only to selected PPE not yet appointed. The first such PPE without laboratories
            // fails the whole check.
            if (RbdSettings.NeedLaboratories(ExamFilter.Exams))
                foreach (var ppe in PPEControl.GetSelectedPPE.Where(x => !x.AlreadyAppointed))
                    if (!RbdStations.StationHasLaboratories(ppe.StationID))
                        return false;
            return true;
        }

        /// <summary>
        /// Every failed check adds a line to one message, so the user sees all problems at once.
        /// Any non-empty text, including what CanChangeDataPPE returns, blocks the appointment.
        /// </summary>
        private void AppointManual()
        {
            var data = PPEControl.GetSelectedPPE;

            string msg = "";
            if (data.Count != 1)
            {
                msg = "Распределить участников в \"Ручном режиме\" можно только в одно ППЭ.";
            }

            if (SelectedParticipants.Count == 0)
            {
                msg += "\n\rНе выбраны участники для распределения либо выбранные участники уже распределены.";
            }
            // Free volume is compared only with the not-yet-appointed pool. For example, 20 free
            // places and 25 selected participants adds the capacity warning.
            if (data.Count == 1)
            {
                var freeVolume = data[0].GetFreeVolume(ExamFilter.GiaForm);
                if (freeVolume < SelectedParticipants.Count)
                {
                    msg += ExamFilter.TestType == TestTypeCode.Gve ?
                    "\n\rКоличество участников превышает количество мест в аудиториях, зарезервированных на экзамен." :
                    "\n\rКоличество участников превышает вместимость ППЭ.";
                }
            }
            if (!ChemicalLaboratoriesCheck())
            {
                msg += "\n\rУчастники не могут быть распределены в ППЭ без оборудованных лабораторий.";
            }
            msg += PPEControl.CanChangeDataPPE();

            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
            }
            else
            {
                // Expanded node ids are recorded before OnAppiontment is raised and matched again
                // by ItemId afterwards, so nodes are found even if the tree was rebuilt.
                var expandedNodes = GetExpandedNodes(treeList2.Nodes, new HashSet<Guid>());
 
                if (OnAppiontment != null)
                {
                    // Only SelectedParticipants are sent, all to data[0], the single selected PPE;
                    // already-appointed participants are not included.
                    var targets = SelectedParticipants.Values.ToList();
                    var target = data[0];
                    var eArgs = new CustomEventArgs<PartisipantPPEEntity>(new PartisipantPPEEntity(targets, target));
                    OnAppiontment(this, eArgs);
                }
                ExpandNodes(treeList2.Nodes, expandedNodes);
            }
        }

        /// <summary>
        /// Adds the ItemId of each expanded node and descends only into expanded nodes. The same
        /// set is filled throughout and returned.
        /// </summary>
        private HashSet<Guid> GetExpandedNodes(TreeListNodes nodes, HashSet<Guid> result)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.Expanded)
                {
                    var treeNode = treeList2.GetDataRecordByNode(node) as ParticipantAppointmentTreeList;
                    if (treeNode != null)
                    {
                        result.Add(treeNode.Item.ItemId);
                    }
                    result.UnionWith(GetExpandedNodes(node.Nodes, result));
                }
            }
            return result;
        }

        /// <summary>
        /// Expands a node only if its id was recorded, and recurses only below nodes it expanded; a
        /// null set does nothing.
        /// </summary>
        private void ExpandNodes(TreeListNodes nodes, HashSet<Guid> expandedNodes)
        {
            if (expandedNodes == null)
                return;
            foreach (TreeListNode node in nodes)
            {
                var treeNode = treeList2.GetDataRecordByNode(node) as ParticipantAppointmentTreeList;
                if (treeNode != null && expandedNodes.Contains(treeNode.Item.ItemId))
                {
                    node.Expanded = true;
                    ExpandNodes(node.Nodes, expandedNodes);
                }
            }
        }

        /// <summary>
        /// AppointBaseRegistry always groups by single participants. Other types cast the
        /// radioGroupType index straight to the enum, so the radio items must follow the enum's
        /// order.
        /// </summary>
        ParticipantAppointmentTypeOrder AppointmentTypeOrder
        {
            get
            {
                if (AppointType == ParticipantsAppointmentType.AppointBaseRegistry)
                    return ParticipantAppointmentTypeOrder.Participant;
                return (ParticipantAppointmentTypeOrder)radioGroupType.SelectedIndex;
            }
        }

        public bool ReplaceAppointment
        {
            get { return replaceAppointment; }
            set { replaceAppointment = value; }
        }

        private void AutomaticAppoint()
        {
            if (SelectedMainSubject == null)
            {
                MessageBox.Show(this, "Необходимо выбрать экзамен");
                return;
            }
            
            // Replacement is true only for RandomAddon with already-appointed participants
            // selected and a Yes answer. Short-circuiting means the question is asked only when
            // the first two conditions hold.
            ReplaceAppointment = AppointType == ParticipantsAppointmentType.RandomAddon
                && SelectedParticipantsAppointed.Any()
                && MessageBox.Show(this, "К распределению выбраны участники уже назначенные в ППЭ.\n\rПерераспределить участников в другие ППЭ?", "Подтверждение", MessageBoxButtons.YesNo) == DialogResult.Yes;
            ParticipantAutomaticEntity[] data = GetParticipantGroupping(AppointmentTypeOrder);
            if (data.Length == 0)
            {
                MessageBox.Show(this, "Не выбраны участники для распределения.");
                return;
            }
            if (AppointType == ParticipantsAppointmentType.AppointWithLaterExam && !SelectedSubject.HasValue)
            {
                MessageBox.Show(this, "Распределение с учетом назначения на другие экзамены:\n\rНе выбран предмет.");
                return;
            }
            if (AppointType == ParticipantsAppointmentType.AppointWithLaterExam && cb_ExamDates.EditValue == null)
            {
                MessageBox.Show(this, "Распределение с учетом назначения на другие экзамены:\n\rНе выбрана дата экзамена.");
                return;
            }
            if (!ChemicalLaboratoriesCheck())
            {
                MessageBox.Show(this, "Участники не могут быть распределены в ППЭ без оборудованных лабораторий.");
                return;
            }
            // Группировку можно проверить только по числу учеников в ОО и Классе
            bool groupCheckOk = true;
            string groupCheckString = "Для данного типа распределения необходимо выбрать ";
            // A school or class group is rejected when the full data holds more participants under
            // it than were selected. For example, a school with 30 participants and 12 chosen
            // fails because 30 > 12, and the user must pick the whole school. The first failing
            // group ends the loop.
            foreach (ParticipantAutomaticEntity item in data)
            {
                if (item.ItemType == ParticipantAppointmentTypeOrder.School)
                {
                    var schoolCount = FullParticipantsData.Where(d => d.ItemType == ParticipantAppointmentTypeOrder.Participant && d.ParentItem == item.ItemId).Count();
                    if (schoolCount > item.ItemCount)
                    {
                        groupCheckString += "школу, а не отдельных участников!";
                        groupCheckOk = false;
                        break;
                    }
                }
                if (item.ItemType == ParticipantAppointmentTypeOrder.Class)
                {
                    var classCount = FullParticipantsData.Count(d => d.ItemType == ParticipantAppointmentTypeOrder.Participant && d.ParentItem == item.ItemId && d.PClass == item.PClass);
                    if (classCount > item.ItemCount)
                    {
                        groupCheckString += "класс, а не отдельных участников!";
                        groupCheckOk = false;
                        break;
                    }
                }
            }
            if (!groupCheckOk)
            {
                MessageBox.Show(this, groupCheckString);
                return;
            }

            // Here the CanChangeDataPPE message is only shown and execution continues, unlike the
            // manual path where it stops the appointment.
            string msg = PPEControl.CanChangeDataPPE();
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(this, msg);
            }

            // Builds one entry per selected PPE with its free volume for the GiaForm, each holding
            // the ids of every selected group. PPE with no free places are dropped; if none
            // remain, the appointment stops.
            var ppeItems = (from item in PPEControl.GetSelectedPPE
                       select new PPEAutomaticEntity
                       {
                           PPEId = item.StationID,
                           SchoolBaseStation = item.SchoolBaseStation,
                           PPEAvalible = item.GetFreeVolume(ExamFilter.GiaForm),
                           Participants = data.Select(x => x.ItemId).ToList()
                       }).Where(c => c.PPEAvalible > 0).ToArray();

            if (ppeItems.Length == 0)
            {
                MessageBox.Show(this, "Не выбраны ППЭ для распределения.");
                return;
            }
            // The chosen strategy fills each entry's Items. AppointWithLaterExam returns with its
            // own message when nothing was placed. Types not listed leave Items empty.
            switch (AppointType)
            {
                case ParticipantsAppointmentType.AppointBaseRegistry:
                    this.DoRegisrtyAuthomaticAppointment(data, ppeItems, AppointmentTypeOrder);
                    break;
                case ParticipantsAppointmentType.AppointWithLaterExam:
                    this.DoTemplatedAuthomaticAppointment(data, ppeItems);
                    if (ppeItems.Count(c => c.Items.Count > 0) == 0)
                    {
                        MessageBox.Show(this, "Выбранных участников нельзя распределить или они не подходят по маске распределения в ППЭ\n\r или в ППЭ недостаточно мест.");
                        return;
                    }
                    break;
                case ParticipantsAppointmentType.RandomAddon:
                case ParticipantsAppointmentType.RandomAddonOnlyComplete:
                    DoSimpleAuthomaticAppointment(data, ppeItems);
                    break;
            }

            // Only PPE that received participants are passed on. An empty list shows a warning but
            // is still sent to subscribers.
            var списокСОзначениями = ppeItems.Where(c => c.Items.Count > 0).ToList();
            if (списокСОзначениями.Count == 0)
                MessageBox.Show(this, "Выбранных участников нельзя распределить или они уже распределены в другие ППЭ\n\r или в ППЭ недостаточно мест.");

            // Without a subscriber nothing is raised, logged or re-expanded. With one, each PPE's
            // participant ids are logged per PPE after the event, together with
            // SelectedExamGlobalID.
            if (onAutomaticAppointment != null)
            {
                var expandedNodes = GetExpandedNodes(treeList2.Nodes, new HashSet<Guid>());
                onAutomaticAppointment(this, new CustomEventArgs<List<PPEAutomaticEntity>>(списокСОзначениями));
                foreach (var ппе in списокСОзначениями)
                {
                    var participantIds = ппе.Items.Select(x => x.ItemId).ToArray();
                    DistributeParticipantLogService.LogMassAppoint(ппе.PPEId, participantIds, SelectedExamGlobalID);
                }

                ExpandNodes(treeList2.Nodes, expandedNodes);
            }
        }

        #endregion
    }
}
