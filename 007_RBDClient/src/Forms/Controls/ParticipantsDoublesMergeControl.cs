/*
 * A DevExpress user control that shows groups of possible duplicate participant records in a tree
 * list and collects the options for finding and merging them. It does no searching or merging
 * itself: every button press and tree-cell click becomes an event for a subscriber. The subscriber
 * reads the chosen options through the read-only properties. It pushes results back through
 * DataSource, RefreshData, ExpandAll and the two Allow setters. Cell colours and cell editors are
 * worked out per node at draw time, from flags on each ParticipantMergeNode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;
using RBD.Common;
using RBD.Common.Enums;
using Action = System.Action;

namespace RBD.Client.Forms.Controls {
    public class ParticipantsDoublesMergeControl : XtraUserControl, IParticipantDoublesMerge, IView {
        private GroupControl groupControl1;
        private GroupControl groupControl2;
        private GroupControl groupControl3;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private SimpleButton simpleButton1;
        private CheckEdit spacesCheckEdit;
        private CheckEdit charMergeCheckEdit;
        private PanelControl panelControl1;
        private SimpleButton simpleButton3;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton5;
        private SimpleButton simpleButton4;
        private LabelControl labelControl6;
        private LabelControl labelControl5;
        private LabelControl labelControl7;
        private SimpleButton simpleButton6;
        private LabelControl labelControl8;
        private LabelControl labelControl10;
        private LabelControl labelControl9;
        private LabelControl labelControl12;
        private TreeList treeList1;
        private TreeListColumn ChooseColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private TreeListColumn treeListColumn13;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;
        private LookUpEdit rulesLookUpEdit;
        private LookUpEdit findMethodLookUpEdit;
        private CheckEdit participantDropoutCheckEdit;
        private IContainer components = null;

        public ParticipantsDoublesMergeControl() {
            InitializeComponent();
        }

        /// <summary>
        /// The two lookups are bound here with FindDoublesMethod.WithDMMDocs and
        /// AutoGeneralRule.PassDocs. GeneralRule and FindMethod cast their EditValue straight to an
        /// enum, so read them only after Load has run. An empty node list is installed so the tree
        /// has a typed source before the first search.
        /// </summary>
        private void ParticipantsDoublesMergeControl_Load(object sender, EventArgs e) {
            findMethodLookUpEdit.BindFlags(FindDoublesMethod.WithDMMDocs);
            rulesLookUpEdit.BindFlags(AutoGeneralRule.PassDocs);
            DataSource = new ParticipantMergeNodes();
        }

        public event Action<ParticipantMergeNode> OnSchoolsClick;

        public event Action<ParticipantMergeNode> OnExamsClick;

        public event Action<ParticipantMergeNode> OnGroupClick;

        public event Action<ParticipantMergeNode> OnGeneralRecordClick;

        public event Action<ParticipantMergeNode> OnMergeClick;

        public event Action<ParticipantMergeNode> OnFioClick;

        public event Action<bool> OnSelectAllGroup;

        public event Action<bool> OnSelectAllRecordToMerge;

        public event Action OnFindDoubles;

        public event Action OnAutoGeneral;

        public event Action OnDoublesMerge;

        public event Action OnCancelLastDoublesMerge;

        /// <summary>
        /// The getter never returns null. If the tree holds anything other than a
        /// ParticipantMergeNodes, it hands back a fresh empty list, and changes to that list do not
        /// reach the tree until it is assigned back.
        /// </summary>
        public ParticipantMergeNodes DataSource {
            get { return treeList1.DataSource as ParticipantMergeNodes ?? new ParticipantMergeNodes(); }
            set { treeList1.DataSource = value; }
        }

        public void ExpandAll() {
            treeList1.ExpandAll();
        }

        /// <summary>
        /// The as-cast yields null for any other record type. The handlers below use the result
        /// without a check, so every bound record must be a ParticipantMergeNode.
        /// </summary>
        private ParticipantMergeNode GetParticipantNode(TreeListNode node) {
            return treeList1.GetDataRecordByNode(node) as ParticipantMergeNode;
        }

        public void RefreshData() {
            treeList1.RefreshDataSource();
        }

        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e) {
            var node = GetParticipantNode(e.Node);
            // Any row of an unselected group, group or child, gets grey text.
            if(!node.GroupSelected)
                e.Appearance.ForeColor = Color.Gray;
            // Group rows are checked in this order: unselected is light grey; selected but missing
            // a main record or any selected double is orange-red; otherwise light green. Example:
            // selected, IsGeneralSelected true, IsAnyDoublesSelected false gives orange-red,
            // because the second branch matches first.
            if(node.IsGroup) {
                if(!node.GroupSelected)
                    e.Appearance.SetBackColor(Color.LightGray);
                else if(node.GroupSelected && (!node.IsGeneralSelected || !node.IsAnyDoublesSelected))
                    e.Appearance.SetBackColor(Color.OrangeRed);
                else if(node.GroupSelected && node.IsGeneralSelected)
                    e.Appearance.SetBackColor(Color.LightGreen);
            } else {
                // For child rows, a field listed in DifferentFields wins: red text, or light coral
                // in an unselected group. Only when the exams cell of a main record has no such
                // difference does it get a red background for ExistsDoublExams, or orange for
                // ExistsDoublExamsOnDate.
                if(DifferentValues(node, e.Column.FieldName))
                    e.Appearance.ForeColor = node.GroupSelected ? Color.Red : Color.LightCoral;
                else if (e.Column.FieldName == "SumAdditionalExams" && node.GeneralRecord && node.ExistsDoublExams())
                    e.Appearance.SetBackColor(Color.Red);
                else if (e.Column.FieldName == "SumAdditionalExams" && node.GeneralRecord && node.ExistsDoublExamsOnDate())
                    e.Appearance.SetBackColor(Color.Orange);
            }
        }

        private bool DifferentValues(ParticipantMergeNode mergeNode, string fieldName) {
            return mergeNode.DifferentFields.Contains(fieldName);
        }

        /// <summary>
        /// Picks the editor for each cell from the node's state. These editors replace the column
        /// defaults set in InitializeComponent.
        /// </summary>
        private void treeList1_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e) {
            var node = GetParticipantNode(e.Node);
            var fieldName = (e as CellEventArgs).Column.FieldName;
            switch(fieldName) {
                // A main record always shows the locked tick. A child that CanNotBeDouble shows
                // the not-allowed tick. Group rows and other children get the shared checkbox.
                case "Merge":
                    if (node.GeneralRecord)
                        e.RepositoryItem = RepositoryItems.GetImage(RbdImages.TickLocked);
                    else
                        e.RepositoryItem = !node.IsGroup && node.CanNotBeDouble
                                               ? RepositoryItems.GetImage(RbdImages.TickNotAllow)
                                               : repositoryItemCheckEdit1;
                    break;
                // The group checkbox appears only on group rows; children get an empty editor.
                case "GroupSelected":
                    if (!node.IsGroup)
                        e.RepositoryItem = RepositoryItems.Empty;
                    break;
                // The main-record radio is hidden on group rows and on rows whose participant is
                // NotParticipant.
                case "GeneralRecord":
                    if (node.IsGroup)
                        e.RepositoryItem = RepositoryItems.Empty;
                    else if (node.Participant.NotParticipant)
                        e.RepositoryItem = RepositoryItems.Empty;
                    break;
                // Exams and school counts appear as links only on the main record.
                case "SumAdditionalExams":
                    if (node.GeneralRecord)
                        e.RepositoryItem = repositoryItemHyperLinkEdit1;
                    break;
                case "SchoolCount":
                    if (node.GeneralRecord)
                        e.RepositoryItem = repositoryItemHyperLinkEdit1;
                    break;

            }
        }

        /// <summary>
        /// The tree is non-editable, so clicks never toggle values themselves. This handler is the
        /// only path by which a click reaches the data. It hit-tests the point, ignores clicks
        /// outside a cell, and raises the event for the column's field name, for any row. That
        /// includes rows that show an empty editor or a lock image, so subscribers must check the
        /// node and call RefreshData after changing it.
        /// </summary>
        private void treeList1_MouseClick(object sender, MouseEventArgs e) {
            var hi = treeList1.CalcHitInfo(new Point(e.X, e.Y));
            if(hi.Column == null || hi.Node == null)
                return;
            var node = GetParticipantNode(hi.Node);
            switch(hi.Column.FieldName) {
                case "Merge":
                    if(OnMergeClick != null)
                        OnMergeClick(node);
                    break;
                case "GeneralRecord":
                    if(OnGeneralRecordClick != null)
                        OnGeneralRecordClick(node);
                    break;
                case "GroupSelected":
                    if(OnGroupClick != null)
                        OnGroupClick(node);
                    break;
                case "SumAdditionalExams":
                    if(OnExamsClick != null)
                        OnExamsClick(node);
                    break;
                case "SchoolCount":
                    if(OnSchoolsClick != null)
                        OnSchoolsClick(node);
                    break;
                case "FIO":
                    if (OnFioClick != null)
                        OnFioClick(node);
                    break;
            }
        }

        private void simpleButton1_Click_1(object sender, EventArgs e) {
            if(OnFindDoubles != null)
                OnFindDoubles();
        }

        /// <summary>
        /// The Tag holds the value the next click will send; it starts as true. First click: sends
        /// true, Tag becomes false and the caption switches to the cancel text. The next click
        /// sends false and restores it. Nothing changes when no one subscribes.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e) {
            if(OnSelectAllGroup != null) {
                var select = (bool)simpleButton3.Tag;
                OnSelectAllGroup(select);
                simpleButton3.Tag = !select;
                simpleButton3.Text = !select ? "Выбрать все группы" : "Отменить все группы";
            }
        }

        /// <summary>
        /// Same toggle as the group button. This button starts disabled, so it works only after
        /// AllowSelectAllForMerge is set to true.
        /// </summary>
        private void simpleButton4_Click(object sender, EventArgs e) {
            if(OnSelectAllRecordToMerge != null) {
                var select = (bool)simpleButton4.Tag;
                OnSelectAllRecordToMerge(select);
                simpleButton4.Tag = !select;
                simpleButton4.Text = !select ? "Выбрать все записи для объединения" : "Отменить все записи для объединения";
            }
        }

        public AutoGeneralRule GeneralRule {
            get { return (AutoGeneralRule)rulesLookUpEdit.EditValue; }
        }

        public FindDoublesMethod FindMethod {
            get { return (FindDoublesMethod) findMethodLookUpEdit.EditValue; }
        }

        public bool CharMergeOption {
            get { return charMergeCheckEdit.Checked; }
        }

        public bool IsParticipantDropout {
            get { return participantDropoutCheckEdit.Checked; }
        }

        public bool WithoutSpacesOption {
            get { return spacesCheckEdit.Checked; }
        }

        private void simpleButton6_Click(object sender, EventArgs e) {
            if(OnAutoGeneral != null)
                OnAutoGeneral();
        }

        private void simpleButton2_Click(object sender, EventArgs e) {
            if(OnDoublesMerge != null)
                OnDoublesMerge();
        }

        private void simpleButton5_Click(object sender, EventArgs e) {
            if(OnCancelLastDoublesMerge != null)
                OnCancelLastDoublesMerge();
        }

        /// <summary>
        /// Write-only. The cancel button starts disabled in InitializeComponent and is only enabled
        /// through this setter.
        /// </summary>
        public bool AllowCancelLastMerged {
            set { simpleButton5.Enabled = value; }
        }

        public bool AllowSelectAllForMerge {
            set { simpleButton4.Enabled = value; }
        }

        /// <summary>
        /// Returns the tree list, not the whole control.
        /// </summary>
        public Control ViewControl {
            get { return treeList1; }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: three option groups docked to the top, the button panel docked to the
        /// bottom, and the tree filling the rest. The tree is added to Controls first, so it is
        /// docked last and takes the space left over. The column FieldName strings must match the
        /// string cases in the three tree handlers above. The two toggle buttons get their initial
        /// true Tag here.
        /// </summary>
        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(ParticipantsDoublesMergeControl));
            this.groupControl1 = new GroupControl();
            this.participantDropoutCheckEdit = new CheckEdit();
            this.findMethodLookUpEdit = new LookUpEdit();
            this.charMergeCheckEdit = new CheckEdit();
            this.spacesCheckEdit = new CheckEdit();
            this.labelControl2 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.simpleButton1 = new SimpleButton();
            this.groupControl2 = new GroupControl();
            this.rulesLookUpEdit = new LookUpEdit();
            this.simpleButton6 = new SimpleButton();
            this.labelControl7 = new LabelControl();
            this.labelControl6 = new LabelControl();
            this.labelControl5 = new LabelControl();
            this.groupControl3 = new GroupControl();
            this.labelControl12 = new LabelControl();
            this.labelControl10 = new LabelControl();
            this.labelControl9 = new LabelControl();
            this.labelControl8 = new LabelControl();
            this.panelControl1 = new PanelControl();
            this.simpleButton5 = new SimpleButton();
            this.simpleButton4 = new SimpleButton();
            this.simpleButton3 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.treeList1 = new TreeList();
            this.ChooseColumn = new TreeListColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn13 = new TreeListColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn6 = new TreeListColumn();
            this.treeListColumn7 = new TreeListColumn();
            this.treeListColumn8 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn5 = new TreeListColumn();
            this.treeListColumn9 = new TreeListColumn();
            this.treeListColumn10 = new TreeListColumn();
            this.treeListColumn11 = new TreeListColumn();
            this.treeListColumn12 = new TreeListColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((ISupportInitialize)(this.participantDropoutCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.findMethodLookUpEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.charMergeCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.spacesCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((ISupportInitialize)(this.rulesLookUpEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.treeList1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.groupControl1.AppearanceCaption.ForeColor = Color.FromArgb(128, 64, 64);
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.AppearanceCaption.Options.UseForeColor = true;
            this.groupControl1.Controls.Add(this.participantDropoutCheckEdit);
            this.groupControl1.Controls.Add(this.findMethodLookUpEdit);
            this.groupControl1.Controls.Add(this.charMergeCheckEdit);
            this.groupControl1.Controls.Add(this.spacesCheckEdit);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.simpleButton1);
            this.groupControl1.Dock = DockStyle.Top;
            this.groupControl1.Location = new Point(0, 0);
            this.groupControl1.MinimumSize = new Size(779, 61);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(798, 86);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Параметры поиска дублей участников";
            // 
            // participantDropoutCheckEdit
            // 
            this.participantDropoutCheckEdit.Location = new Point(171, 65);
            this.participantDropoutCheckEdit.Name = "participantDropoutCheckEdit";
            this.participantDropoutCheckEdit.Properties.Caption = "Искать по выбывшим участникам";
            this.participantDropoutCheckEdit.Size = new Size(209, 19);
            this.participantDropoutCheckEdit.TabIndex = 9;
            // 
            // findMethodLookUpEdit
            // 
            this.findMethodLookUpEdit.Location = new Point(173, 21);
            this.findMethodLookUpEdit.Name = "findMethodLookUpEdit";
            this.findMethodLookUpEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.findMethodLookUpEdit.Properties.DropDownRows = 4;
            this.findMethodLookUpEdit.Properties.ShowFooter = false;
            this.findMethodLookUpEdit.Properties.ShowHeader = false;
            this.findMethodLookUpEdit.Size = new Size(346, 20);
            this.findMethodLookUpEdit.TabIndex = 8;
            // 
            // charMergeCheckEdit
            // 
            this.charMergeCheckEdit.Location = new Point(301, 40);
            this.charMergeCheckEdit.Name = "charMergeCheckEdit";
            this.charMergeCheckEdit.Properties.Caption = "Без учета различий между \"е\" и \"ё\"";
            this.charMergeCheckEdit.Size = new Size(209, 19);
            this.charMergeCheckEdit.TabIndex = 7;
            // 
            // spacesCheckEdit
            // 
            this.spacesCheckEdit.Location = new Point(171, 40);
            this.spacesCheckEdit.Name = "spacesCheckEdit";
            this.spacesCheckEdit.Properties.Caption = "Без учета пробелов";
            this.spacesCheckEdit.Size = new Size(133, 19);
            this.spacesCheckEdit.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(6, 44);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(159, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Параметры нестрогого поиска:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(6, 24);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(139, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Параметры поиска дублей:";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton1.Location = new Point(692, 58);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(101, 23);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "Найти дубли";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click_1);
            // 
            // groupControl2
            // 
            this.groupControl2.AppearanceCaption.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.groupControl2.AppearanceCaption.ForeColor = Color.FromArgb(128, 64, 64);
            this.groupControl2.AppearanceCaption.Options.UseFont = true;
            this.groupControl2.AppearanceCaption.Options.UseForeColor = true;
            this.groupControl2.Controls.Add(this.rulesLookUpEdit);
            this.groupControl2.Controls.Add(this.simpleButton6);
            this.groupControl2.Controls.Add(this.labelControl7);
            this.groupControl2.Controls.Add(this.labelControl6);
            this.groupControl2.Controls.Add(this.labelControl5);
            this.groupControl2.Dock = DockStyle.Top;
            this.groupControl2.Location = new Point(0, 86);
            this.groupControl2.MinimumSize = new Size(779, 75);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new Size(798, 75);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Параметры автоматического выбора основной записи";
            // 
            // rulesLookUpEdit
            // 
            this.rulesLookUpEdit.Location = new Point(303, 23);
            this.rulesLookUpEdit.Name = "rulesLookUpEdit";
            this.rulesLookUpEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.rulesLookUpEdit.Properties.DropDownRows = 4;
            this.rulesLookUpEdit.Properties.ShowFooter = false;
            this.rulesLookUpEdit.Properties.ShowHeader = false;
            this.rulesLookUpEdit.Size = new Size(309, 20);
            this.rulesLookUpEdit.TabIndex = 7;
            // 
            // simpleButton6
            // 
            this.simpleButton6.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton6.Location = new Point(637, 46);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new Size(156, 23);
            this.simpleButton6.TabIndex = 6;
            this.simpleButton6.Text = "Выбрать основные записи";
            this.simpleButton6.Click += new EventHandler(this.simpleButton6_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Location = new Point(6, 56);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new Size(379, 13);
            this.labelControl7.TabIndex = 5;
            this.labelControl7.Text = "Дублем не может быть запись с бланками/результатами ЕГЭ, рассадкой";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new Point(6, 39);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(288, 13);
            this.labelControl6.TabIndex = 3;
            this.labelControl6.Text = "(остальные записи будут отмечены как дублирующие):";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new Point(6, 23);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(271, 13);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "Правило определения основной записи об участнике";
            // 
            // groupControl3
            // 
            this.groupControl3.AppearanceCaption.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.groupControl3.AppearanceCaption.ForeColor = Color.FromArgb(128, 64, 64);
            this.groupControl3.AppearanceCaption.Options.UseFont = true;
            this.groupControl3.AppearanceCaption.Options.UseForeColor = true;
            this.groupControl3.Controls.Add(this.labelControl12);
            this.groupControl3.Controls.Add(this.labelControl10);
            this.groupControl3.Controls.Add(this.labelControl9);
            this.groupControl3.Controls.Add(this.labelControl8);
            this.groupControl3.Dock = DockStyle.Top;
            this.groupControl3.Location = new Point(0, 161);
            this.groupControl3.MinimumSize = new Size(909, 73);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new Size(909, 73);
            this.groupControl3.TabIndex = 2;
            this.groupControl3.Text = "Параметры объединения данных по дублям";
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Image = ((Image)(resources.GetObject("labelControl12.Appearance.Image")));
            this.labelControl12.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
            this.labelControl12.Appearance.Options.UseImage = true;
            this.labelControl12.Appearance.Options.UseTextOptions = true;
            this.labelControl12.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.labelControl12.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl12.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.labelControl12.Location = new Point(6, 55);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new Size(825, 13);
            this.labelControl12.TabIndex = 11;
            this.labelControl12.Text = "для основных записей добавлены все экзамены дублирующих записей (состав экзаменов можно редактировть в поле \"Экзамены\");";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Image = ((Image)(resources.GetObject("labelControl10.Appearance.Image")));
            this.labelControl10.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
            this.labelControl10.Appearance.Options.UseImage = true;
            this.labelControl10.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl10.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.labelControl10.Location = new Point(6, 39);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new Size(744, 13);
            this.labelControl10.TabIndex = 9;
            this.labelControl10.Text = "для дублирующих записей будут удалены данные планирования;";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new Point(70, 23);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new Size(345, 13);
            this.labelControl9.TabIndex = 8;
            this.labelControl9.Text = "При объединении данных будут выполнены следующие действия:";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Location = new Point(6, 23);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new Size(58, 13);
            this.labelControl8.TabIndex = 7;
            this.labelControl8.Text = "Внимание.";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.simpleButton5);
            this.panelControl1.Controls.Add(this.simpleButton4);
            this.panelControl1.Controls.Add(this.simpleButton3);
            this.panelControl1.Controls.Add(this.simpleButton2);
            this.panelControl1.Dock = DockStyle.Bottom;
            this.panelControl1.Location = new Point(0, 733);
            this.panelControl1.MinimumSize = new Size(755, 33);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(798, 33);
            this.panelControl1.TabIndex = 3;
            // 
            // simpleButton5
            // 
            this.simpleButton5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.simpleButton5.Enabled = false;
            this.simpleButton5.Location = new Point(540, 5);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new Size(253, 23);
            this.simpleButton5.TabIndex = 4;
            this.simpleButton5.Text = "Отменить последнюю операцию объединения";
            this.simpleButton5.Click += new EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Enabled = false;
            this.simpleButton4.Location = new Point(268, 5);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new Size(212, 23);
            this.simpleButton4.TabIndex = 3;
            this.simpleButton4.Tag = true;
            this.simpleButton4.Text = "Выбрать все записи для объединения";
            this.simpleButton4.Click += new EventHandler(this.simpleButton4_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new Point(137, 5);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new Size(125, 23);
            this.simpleButton3.TabIndex = 2;
            this.simpleButton3.Tag = true;
            this.simpleButton3.Text = "Выбрать все группы";
            this.simpleButton3.Click += new EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new Point(6, 5);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new Size(125, 23);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = "Объединить дубли";
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            // 
            // treeList1
            // 
            this.treeList1.Appearance.FocusedRow.BackColor = Color.Transparent;
            this.treeList1.Appearance.FocusedRow.BackColor2 = Color.Transparent;
            this.treeList1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeList1.Columns.AddRange(new TreeListColumn[] {
                this.ChooseColumn,
                this.treeListColumn13,
                this.treeListColumn6,
                this.treeListColumn7,
                this.treeListColumn8,
                this.treeListColumn2,
                this.treeListColumn5,
                this.treeListColumn9,
                this.treeListColumn10,
                this.treeListColumn11,
                this.treeListColumn12});
            this.treeList1.Dock = DockStyle.Fill;
            this.treeList1.Location = new Point(0, 234);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.repositoryItemCheckEdit1,
                this.repositoryItemHyperLinkEdit1,
                this.repositoryItemCheckEdit2});
            this.treeList1.Size = new Size(798, 499);
            this.treeList1.TabIndex = 4;
            this.treeList1.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.treeList1_CustomNodeCellEdit);
            this.treeList1.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.MouseClick += new MouseEventHandler(this.treeList1_MouseClick);
            // 
            // ChooseColumn
            // 
            this.ChooseColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ChooseColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.ChooseColumn.Caption = "#";
            this.ChooseColumn.ColumnEdit = this.repositoryItemCheckEdit1;
            this.ChooseColumn.FieldName = "GroupSelected";
            this.ChooseColumn.Name = "ChooseColumn";
            this.ChooseColumn.OptionsColumn.AllowEdit = false;
            this.ChooseColumn.OptionsColumn.AllowFocus = false;
            this.ChooseColumn.OptionsColumn.FixedWidth = true;
            this.ChooseColumn.Visible = true;
            this.ChooseColumn.VisibleIndex = 0;
            this.ChooseColumn.Width = 20;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // treeListColumn13
            // 
            this.treeListColumn13.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn13.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.treeListColumn13.Caption = "Основная";
            this.treeListColumn13.ColumnEdit = this.repositoryItemCheckEdit2;
            this.treeListColumn13.FieldName = "GeneralRecord";
            this.treeListColumn13.Name = "treeListColumn13";
            this.treeListColumn13.OptionsColumn.FixedWidth = true;
            this.treeListColumn13.Visible = true;
            this.treeListColumn13.VisibleIndex = 1;
            this.treeListColumn13.Width = 33;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.CheckStyle = CheckStyles.Radio;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn6.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.treeListColumn6.Caption = "Объединить";
            this.treeListColumn6.ColumnEdit = this.repositoryItemCheckEdit1;
            this.treeListColumn6.FieldName = "Merge";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.OptionsColumn.FixedWidth = true;
            this.treeListColumn6.OptionsColumn.ReadOnly = true;
            this.treeListColumn6.UnboundType = UnboundColumnType.Boolean;
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 2;
            this.treeListColumn6.Width = 33;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn7.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.treeListColumn7.Caption = "Блокировки";
            this.treeListColumn7.FieldName = "Locked";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.OptionsColumn.AllowEdit = false;
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 3;
            this.treeListColumn7.Width = 50;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn8.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.treeListColumn8.Caption = "Дата рег-ции";
            this.treeListColumn8.FieldName = "RegistrationDate";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.OptionsColumn.AllowEdit = false;
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 5;
            this.treeListColumn8.Width = 89;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.AppearanceCell.Font = new Font("Tahoma", 8.25F, FontStyle.Underline);
            this.treeListColumn2.AppearanceCell.Options.UseFont = true;
            this.treeListColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn2.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.treeListColumn2.Caption = "ФИО";
            this.treeListColumn2.FieldName = "FIO";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 4;
            this.treeListColumn2.Width = 163;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn5.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.treeListColumn5.Caption = "Серия № док-та";
            this.treeListColumn5.FieldName = "Document";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 6;
            this.treeListColumn5.Width = 83;
            // 
            // treeListColumn9
            // 
            this.treeListColumn9.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn9.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.treeListColumn9.Caption = "ОО рег-ции";
            this.treeListColumn9.FieldName = "SchoolCode";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.OptionsColumn.AllowEdit = false;
            this.treeListColumn9.Visible = true;
            this.treeListColumn9.VisibleIndex = 7;
            this.treeListColumn9.Width = 59;
            // 
            // treeListColumn10
            // 
            this.treeListColumn10.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn10.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.treeListColumn10.Caption = "Экзамены";
            this.treeListColumn10.FieldName = "SumAdditionalExams";
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.OptionsColumn.AllowEdit = false;
            this.treeListColumn10.Visible = true;
            this.treeListColumn10.VisibleIndex = 8;
            this.treeListColumn10.Width = 57;
            // 
            // treeListColumn11
            // 
            this.treeListColumn11.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn11.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.treeListColumn11.Caption = "Кол-во дублей";
            this.treeListColumn11.FieldName = "DoubleCount";
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.OptionsColumn.AllowEdit = false;
            this.treeListColumn11.Visible = true;
            this.treeListColumn11.VisibleIndex = 9;
            this.treeListColumn11.Width = 34;
            // 
            // treeListColumn12
            // 
            this.treeListColumn12.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn12.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.treeListColumn12.Caption = "Распределений в ППЭ";
            this.treeListColumn12.FieldName = "ExamsOnStationCount";
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.OptionsColumn.AllowEdit = false;
            this.treeListColumn12.Visible = true;
            this.treeListColumn12.VisibleIndex = 10;
            this.treeListColumn12.Width = 48;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // ParticipantsDoublesMergeControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "ParticipantsDoublesMergeControl";
            this.Size = new Size(798, 766);
            this.Load += new EventHandler(this.ParticipantsDoublesMergeControl_Load);
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((ISupportInitialize)(this.participantDropoutCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.findMethodLookUpEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.charMergeCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.spacesCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((ISupportInitialize)(this.rulesLookUpEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.treeList1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            this.ResumeLayout(false);
        }

        #region RBD.IView

        /// <summary>
        /// Explicit IView members forward to the control's own Enabled property and Load event, so
        /// a presenter working through IView sees the real control state.
        /// </summary>
        bool IView.Enabled {
            get { return Enabled; }
            set { Enabled = value; }
        }

        event EventHandler IView.Load {
            add { Load += value; }
            remove { Load -= value; }
        }

        #endregion
    }
}
