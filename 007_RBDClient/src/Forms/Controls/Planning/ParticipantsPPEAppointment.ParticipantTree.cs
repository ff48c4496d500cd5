/*
 * Builds and runs the participant tree on the participant-to-PPE appointment screen, along with
 * its counters. Setting ParticipantList turns a flat list into a three-level tree of top-level
 * items, classes and participants, keeps the expanded nodes expanded and then calls
 * RecalculateTotals. Check events on treeList2 keep parent and child check marks in step, pass
 * each toggled record to TryProcessParticipant and refresh the totals. Those totals set the
 * selected participants against the free seats in the PPEs selected in PPEControl. Other handlers
 * read filter values, enforce dock panel sizes, size tooltips and colour rows by appointment
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.FilterEntity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Common;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Экран "Назначения участников в ППЭ."
    /// </summary>
    public partial class ParticipantsPPEAppointment : UserControlPlanning, IParticipantsPPEAppointment
    {
        /// <summary>
        /// Добавочные предметы для  экзамена
        /// </summary>
        public List<INameEntity<int>> AddonSubjectsFilter
        {
            set
            {
                // Setter only: the list is bound straight to the subject combo and no copy is kept
                // here.
                cb_Subjects.Bind(value);
            }
        }

        /// <summary>
        /// Контрол назначения ППЭ
        /// </summary>
        public IParticipantsPPEAppointmentControl PPEControl
        {
            get
            {
                return participantsPPEAppointmentControl11;
            }
        }

        /// <summary>
        /// Выбранный экзамен (только пис)
        /// </summary>
        public int SelectedExamFormat
        {
            // Unboxing a null EditValue throws, so the exam format lookup must hold a value before
            // this is read.
            get { return (int)lookUpExamFormat.EditValue; }
        }

        /// <summary>
        /// список участников для рассадки
        /// </summary>
        public IList<ParticipantAppointmentEntity> ParticipantList
        {
            set
            {
                var participantList = value;
                // Expanded node ids are captured before DataSource is replaced, so that
                // ExpandNodes can restore them once the new tree is bound.
                var expandedNodes = GetExpandedNodes(treeList2.Nodes, new HashSet<Guid>());

                // All counters start at "0" and both selections are emptied, because the old
                // checked nodes do not survive the rebuild.
                tbAppoint.Text=
                    notAppoint.Text=
                    participantSelected.Text=
                    ppePlaceFree.Text=
                    ppeNeedPlace.Text = "0";
                SelectedParticipants.Clear();
                SelectedParticipantsAppointed.Clear();

                // An empty list hides the tree behind the info panel, which is docked to fill the
                // whole area.
                if (value.Count > 0)
                {
                    pn_infoParticipant.Visible = false;
                }
                else
                {
                    pn_infoParticipant.Visible = true;
                    pn_infoParticipant.Dock = DockStyle.Fill;
                }

                var root = new ParticipantAppointmentTreeList(null, null, new ParticipantAppointmentEntity());
                // Participant rows are indexed by their (ParentItem, PClass) pair so that each
                // class node below can fetch its own participants in one lookup.
                var tree = participantList.Where(p => p.ItemType == ParticipantAppointmentTypeOrder.Participant)
                    .GroupBy(p => new { p.ParentItem, p.PClass })
                    .ToDictionary(x => x.Key);
                // Top-level items are the rows with no parent (Guid.Empty); grouping by id, name
                // and both counters collapses repeated rows into one node.
                var parentItems = participantList.Where(p => p.ParentItem == Guid.Empty).GroupBy(p => new { p.ItemId, p.ItemName, p.ParcipantTotal, p.ParcipantNotAppiontment }).Select(f => new ParticipantAppointmentTreeList(
                    f.Key.ItemId,
                    f.Key.ItemName,
                    f.Key.ParcipantTotal,
                    f.Key.ParcipantNotAppiontment));
                var schools = new HashSet<ParticipantAppointmentTreeList>(parentItems);
                // Class rows are grouped by parent, name, counters and PClass, and the first row
                // of each group is kept as the entity behind the class node.
                var classGroup = participantList.Where(p => p.ItemType == ParticipantAppointmentTypeOrder.Class)
                    .GroupBy(p => new { p.ParentItem, p.ItemName, p.ParcipantTotal, p.ParcipantNotAppiontment, p.PClass }).Select(g => new { g.Key.ParentItem, g.Key.PClass, g.Key.ItemName, g.Key.ParcipantTotal, g.Key.ParcipantNotAppiontment, Entity = g.First() })
                    .ToList();
                // Maps each parent id to all of its class groups. The indexer at 105 therefore
                // needs every top-level item to have at least one class row, or it throws
                // KeyNotFoundException.
                var classGroupTree = classGroup
                    .Select(x => x.ParentItem)
                    .Distinct()
                    .ToDictionary(x => x, x => classGroup.Where(t => t.ParentItem == x).ToArray());
                foreach (var school in schools)
                {
                    var classes = classGroupTree[school.Item.ItemId]
                        .Select(c => new ParticipantAppointmentTreeList(school, c.ItemName, c.ParcipantTotal, c.ParcipantNotAppiontment, c.Entity, c.PClass))
                        .ToArray();
                    foreach (ParticipantAppointmentTreeList cls in classes)
                    {
                        // This anonymous key has the same property names, order and types as the
                        // GroupBy key at 87, so C# treats it as the same type and the lookup
                        // matches. A class with no participant rows makes this indexer throw.
                        var participants = tree[new { ParentItem = school.Item.ItemId, cls.Item.PClass }];
                        var participantsTreeNodes = participants
                            .Select(p => new ParticipantAppointmentTreeList(
                                    p.ItemId, 
                                    p.ParentItem, 
                                    p.ItemName, 
                                    p.PClass ?? p.ItemType.ToString(), 
                                    p.ParcipantTotal, 
                                    p.ParcipantNotAppiontment, 
                                    p));
                        // Children are attached eagerly, so the whole tree exists before it is
                        // bound.
                        cls.ChildrenCoreNoLazy(new HashSet<ParticipantAppointmentTreeList>(participantsTreeNodes));
                    }

                }

                root.ChildrenCoreNoLazy(schools);
                treeList2.DataSource = root;
                ExpandNodes(treeList2.Nodes, expandedNodes);

                // Runs after binding because it reads SelectedParticipants, which was cleared
                // above, and the PPEs currently selected.
                RecalculateTotals();
            }
        }

        /// <summary>
        /// Выбранный предмет.
        /// </summary>
        public int? SelectedSubject
        {
            get
            {
                // The subject is reported only for AppointWithLaterExam; every other appointment
                // type yields null whatever the combo shows.
                return AppointType == ParticipantsAppointmentType.AppointWithLaterExam
                    ? (int?)cb_Subjects.EditValue
                    : null;
            }
        }

        /// <summary>
        /// Выбранный день экзамена.
        /// </summary>
        public string SelectedExamWave
        {
            get
            {
                // Same rule as SelectedSubject, and a null EditValue also gives null.
                return AppointType == ParticipantsAppointmentType.AppointWithLaterExam
                    ? (cb_ExamDates.EditValue != null ? cb_ExamDates.EditValue.ToString() : null)
                    : null;
            }
        }

        /// <summary>
        /// Выбранный тип назаначения.
        /// </summary>
        public ParticipantsAppointmentType AppointType
        {
            // A direct cast, so the combo must hold a ParticipantsAppointmentType value.
            get { return (ParticipantsAppointmentType)cb_AppointType.EditValue; }
        }

        /// <summary>
        /// Назначить участников.
        /// </summary>
        public event EventHandler<CustomEventArgs<PartisipantPPEEntity>> OnAppiontment;

        /// <summary>
        /// Отмена назначения участников.
        /// </summary>
        public event Action<List<ParticipantAppointmentEntity>> OnCancelAppiontment;
        

        public event EventHandler<CustomEventArgs<List<PPEAppointmentEntity>>> OnCancelAppiontmentPpe;

        /// <summary>
        /// Найти участников
        /// </summary>
        public event EventHandler OnSearch;

        /// <summary>
        /// Отменить последнее назначение
        /// </summary>
        public event EventHandler OnCancelLastAction;


        /// <summary>
        /// выбрано доп предметы
        /// </summary>
        public event EventHandler<CustomEventArgs<int>> OnAddonSubjectChange;

        /// <summary>
        /// Пересчёт количества участников и мест.
        /// </summary>        
        private void RecalculateTotals()
        {
            // The totals are recomputed only when the full data set is loaded; otherwise the
            // previous values stay. Only Participant rows count, and appointed means IsComplete().
            if (FullParticipantsData != null)
            {
                ParticipantsTotal =
                    FullParticipantsData.Count(p => p.ItemType == ParticipantAppointmentTypeOrder.Participant);
                ParticipantsAppointed = FullParticipantsData.Count(p =>
                    p.ItemType == ParticipantAppointmentTypeOrder.Participant && p.IsComplete());
                ParticipantsNotAppointed = ParticipantsTotal - ParticipantsAppointed;
            }

            participantSelected.Text = SelectedParticipants.Count.ToString();
            notAppoint.Text = ParticipantsNotAppointed.ToString();
            tbAppoint.Text = ParticipantsAppointed.ToString();

            var station = PPEControl.GetSelectedPPE;
            // Seats still needed equals selected participants minus the free places in the
            // selected PPEs. For example, 30 selected with stations of 10 and 15 free gives 5,
            // while a surplus of seats gives a negative number.
            PPENeedPlace = SelectedParticipants.Count - station.Sum(GetStationFreeVolume);
        }

        private int GetStationFreeVolume(PPEAppointmentEntity station)
        {
            // In lab-only mode a station's free lab places are counted; otherwise its free volume
            // for the current GIA form.
            if (LabOnly)
                return station.CalcRealPlaceFreeLab;

            return station.GetFreeVolume(ExamFilter.GiaForm);
        }

        /// <summary>
        ///  Запрос на получение из базы списка участников для отображения 
        ///  согласно условиям в фильтре.
        /// </summary>
        public event EventHandler<CustomEventArgs<PartisipantAppointmentFilterEntity>> OnPartisipantShow;
        /// <summary>
        ///  Запрос на получение из базы списка ППЭ для отображения согласно условиям в фильтре.
        /// </summary>
        public event EventHandler<CustomEventArgs<PPEAppointmentFilterEntity>> OnPPEShow;

        private void dockManager1_EndSizing(object sender, DevExpress.XtraBars.Docking.EndSizingEventArgs e)
        {
            Resize();
        }

        /// <summary>
        /// Изменить вожможный размер окна верхней панели
        /// </summary>
        private void Resize()
        {
            // These are minimum panel sizes after the user drags a dock edge. The second panel
            // needs more height when Key.IsValnoren is set.
            if (dockPanel1.Height < 52)
            {
                dockPanel1.Height = 52;
            }

            if (dockPanel2.Height < 115 && Key.IsValnoren)
            {
                dockPanel2.Height = 115;
            }
            if (dockPanel2.Height < 86 && !Key.IsValnoren)
            {
                dockPanel2.Height = 86;
            }
            if (dockPanel2.Width < 75)
            {
                dockPanel2.Width = 75;
            }
            // Unlike the minimums above, the third panel's width is pinned to exactly 65 whenever
            // it is visible.
            if (dockPanel3.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible && dockPanel3.Width != 65)
            {
                dockPanel3.Width = 65;
            }
        }

        /// <summary>
        /// Изменение типа рассадки
        /// </summary>
        private void cb_AppointType_EditValueChanged(object sender, EventArgs e)
        {
            // The subject and exam-date combos are usable only for AppointWithLaterExam, matching
            // the rule in SelectedSubject and SelectedExamWave.
            cb_Subjects.Enabled = cb_ExamDates.Enabled = AppointType == ParticipantsAppointmentType.AppointWithLaterExam;

            radioGroupType.Enabled = AppointType != default(ParticipantsAppointmentType) || AppointType != ParticipantsAppointmentType.AppointBaseRegistry;
        }

        /// <summary>
        /// Смена активной панели
        /// </summary>
        private void dockManager_ActivePanelChanged(object sender, DevExpress.XtraBars.Docking.ActivePanelChangedEventArgs e)
        {
            if (e.Panel != null)
            {
                // Makes an activated panel fully visible if it was in another docking state, such
                // as auto-hidden.
                if (e.Panel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible)
                {
                    e.Panel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                }
            }
        }

        /// <summary>
        /// Встроенная подсказка
        /// </summary>
        private void toolTipController1_CalcSize(object sender, ToolTipControllerCalcSizeEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            var size = System.Drawing.Size.Empty;

            using (var g = CreateGraphics())
            {
                // The text wraps at a third of the working-area width of the screen showing this
                // control, so 1920 px gives a 640 px wrap width. The measured height then follows
                // the wrapped lines.
                size =
                    g.MeasureString(e.ToolTip, toolTipController1.Style.Font, Screen.GetWorkingArea(this).Width / 3).
                        ToSize();

                e.Size = size;
            }
        }

        /// <summary>
        /// Выбор участника
        /// </summary>
        private void treeList2_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Checking or unchecking a node first cascades the same state down to its child nodes,
            // then to the bound record and its data children.
            SelectChildAll(e.Node.Nodes, e.Node.Checked);
            var dataRecordByNode = treeList2.GetDataRecordByNode(e.Node) as ParticipantAppointmentTreeList;
            if (dataRecordByNode != null)
            {
                TryProcessParticipant(e.Node.Checked, dataRecordByNode.Item);
                dataRecordByNode.Item.Checked = e.Node.Checked;
                SelectAll(dataRecordByNode.Childs, e.Node.Checked);
            }
            if (!e.Node.HasChildren)
            {
                // For leaf nodes the shown selection count is stepped by one; RecalculateTotals at
                // the end then sets it again from SelectedParticipants.Count.
                var allDay = ((participantSelected.Text).To<int>());

                allDay = e.Node.Checked ? ++allDay : --allDay;

                participantSelected.Text = allDay.ToString();
            }
            // After the node changes, its ancestors are brought into line, see CheckParent.
            if (e.Node.ParentNode != null)
            {
                if (!e.Node.Checked)
                {
                    CheckParent(e.Node.ParentNode, false);
                }
                else
                {
                    CheckParent(e.Node.ParentNode, true);
                }
            }
            RecalculateTotals();
        }

        private void CheckParent(TreeListNode node, bool val)
        {
            // Checking marks every ancestor up to the root. Unchecking clears a parent only when
            // none of its direct children is still checked, and goes on upward only while that
            // holds. For example, unchecking the last checked pupil clears the class, and clears
            // the top-level item too if no other class stays checked.
            if (val)
            {
                node.Checked = val;
                if (node.ParentNode != null) CheckParent(node.ParentNode, val);
            }
            else
            {
                bool check = node.Nodes.Cast<TreeListNode>().Where(n => n.ParentNode == node).Any(n => n.Checked);

                node.Checked = check;

                if (!check && node.ParentNode != null) CheckParent(node.ParentNode, val);
            }
        }

        /// <summary>
        /// Участник выбран из списка
        /// </summary>
        private void treeList2_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            var dataRecordByNode = treeList2.GetDataRecordByNode(e.Node) as ParticipantAppointmentTreeList;

            // Locked participants cannot be toggled. Setting CanCheck to false cancels the change
            // before AfterCheckNode runs, and the user is told the appointment cannot be changed.
            if (dataRecordByNode != null && !dataRecordByNode.Item.IsParticipantLocked)
                TryProcessParticipant(e.Node.Checked, dataRecordByNode.Item);
            else if (dataRecordByNode != null && dataRecordByNode.Item.IsParticipantLocked)
            {
                e.CanCheck = false;
                XtraMessageBox.Show(this, "Внимание! Выбранный участник участвует в рассадке. Его назначение неизменно.");
            }
        }

        /// <summary>
        /// Отображение строки в treeList: подсветка назначенных и заблокированных участников
        /// </summary>
        private void treeList2_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var dataRecordByNode = treeList2.GetDataRecordByNode(e.Node) as ParticipantAppointmentTreeList;

            if (dataRecordByNode == null) return;

            // Rows that are complete, and participant rows with a positive appointment count, are
            // shaded blue.
            if (dataRecordByNode.Item.IsComplete() ||
                (dataRecordByNode.Item.ItemType == ParticipantAppointmentTypeOrder.Participant &&
                 dataRecordByNode.Item.ParcipantAppiontment > 0))
            {
                e.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            }

            // Checked after the blue rule, so a locked row always ends up grey even when it is
            // also appointed.
            if (dataRecordByNode.Item.IsParticipantLocked)
            {
                e.Appearance.BackColor = System.Drawing.Color.LightGray;
            }
        }
    }
}
