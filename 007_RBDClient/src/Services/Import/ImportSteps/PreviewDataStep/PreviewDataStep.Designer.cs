using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;

namespace RBD.Client.Services.Import.ImportSteps.PreviewDataStep
{
    public partial class PreviewDataStep : StepControlBase, IPreviewDataStep
    {
        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.linkLabel17 = new System.Windows.Forms.LinkLabel();
            this.linkLabel39 = new System.Windows.Forms.LinkLabel();
            this.linkLabel40 = new System.Windows.Forms.LinkLabel();
            this.linkLabel41 = new System.Windows.Forms.LinkLabel();
            this.linkLabel42 = new System.Windows.Forms.LinkLabel();
            this.linkLabel43 = new System.Windows.Forms.LinkLabel();
            this.linkLabel44 = new System.Windows.Forms.LinkLabel();
            this.linkLabel45 = new System.Windows.Forms.LinkLabel();
            this.linkLabel46 = new System.Windows.Forms.LinkLabel();
            this.linkLabel13 = new System.Windows.Forms.LinkLabel();
            this.linkLabel14 = new System.Windows.Forms.LinkLabel();
            this.linkLabel15 = new System.Windows.Forms.LinkLabel();
            this.linkLabel18 = new System.Windows.Forms.LinkLabel();
            this.linkLabel19 = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.linkLabel16 = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabel9 = new System.Windows.Forms.LinkLabel();
            this.linkLabel10 = new System.Windows.Forms.LinkLabel();
            this.linkLabel11 = new System.Windows.Forms.LinkLabel();
            this.linkLabel12 = new System.Windows.Forms.LinkLabel();
            this.linkLabel8 = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.linkLabel6 = new System.Windows.Forms.LinkLabel();
            this.linkLabel7 = new System.Windows.Forms.LinkLabel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tab_Properties = new DevExpress.XtraTab.XtraTabControl();
            this.tab_OY = new DevExpress.XtraTab.XtraTabPage();
            this.panel9 = new System.Windows.Forms.Panel();
            this.gv_OY = new DevExpress.XtraGrid.GridControl();
            this.gridViewOY = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FChoose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.FCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FBroken = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn126 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FDeleted = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn58 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FDeletedWithParticipants = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FDeletedWithPlanning = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FDeletedOYWithSbor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FObsolete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FFormat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn71 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FNew = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn74 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabel20 = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.UnselectAllLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.selectAllLinkLabel = new System.Windows.Forms.LinkLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ctrl_TemplateSelector = new RBD.Client.Services.Import.Common.Controls.ImportTemplateSelectorControl();
            this.panel19 = new System.Windows.Forms.Panel();
            this.btn_OYDuplicates = new DevExpress.XtraEditors.SimpleButton();
            this.btn_OYCategory = new DevExpress.XtraEditors.CheckButton();
            this.groupBox_OY = new System.Windows.Forms.GroupBox();
            this.lbl_OyDuplicatesMessage = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cb_OYNew = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_OYChanged = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_OYWithDeletedSbor = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_OYCryticalFormat = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_OYObsolete = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_DeletedOYWithPlanning = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_OYDeleted = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_OYCodeChanged = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_DeletedOYWithParticipants = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tab_Participant = new DevExpress.XtraTab.XtraTabPage();
            this.panel11 = new System.Windows.Forms.Panel();
            this.gv_Participants = new DevExpress.XtraGrid.GridControl();
            this.gridViewParticipants = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn127 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn47 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn48 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn45 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.participantsLockByDateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn73 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn72 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn76 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn79 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel10 = new System.Windows.Forms.Panel();
            this.linkLabel21 = new System.Windows.Forms.LinkLabel();
            this.label11 = new System.Windows.Forms.Label();
            this.linkLabel27 = new System.Windows.Forms.LinkLabel();
            this.label13 = new System.Windows.Forms.Label();
            this.linkLabel28 = new System.Windows.Forms.LinkLabel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel20 = new System.Windows.Forms.Panel();
            this.btn_ParticipantsDuplicates = new DevExpress.XtraEditors.SimpleButton();
            this.btn_ParticipantsCategory = new DevExpress.XtraEditors.CheckButton();
            this.groupBox_Participants = new System.Windows.Forms.GroupBox();
            this.lbl_ParticipantsDuplicatesMessage = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cb_ParticipantNew = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ParticipantChanged = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ParticipantCodeChanged = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ParticipantObsolete = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ParticipantCryticalFormat = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cb_ParticipantCodeNonUnique = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ParticipantCryticalPlanningChanges = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ParticipantDeleted = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ParticipantWithDeletedExams = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ParticipantWithoutExams = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ParticipantPersonalDataChanged = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tab_PPE = new DevExpress.XtraTab.XtraTabPage();
            this.panel13 = new System.Windows.Forms.Panel();
            this.gv_Stations = new DevExpress.XtraGrid.GridControl();
            this.gridViewStations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn29 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn49 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn56 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn32 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn82 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FWithoutAuditoriums = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn33 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.stationLockByDateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn31 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn30 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn83 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn27 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn84 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel12 = new System.Windows.Forms.Panel();
            this.linkLabel22 = new System.Windows.Forms.LinkLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.linkLabel29 = new System.Windows.Forms.LinkLabel();
            this.label19 = new System.Windows.Forms.Label();
            this.linkLabel30 = new System.Windows.Forms.LinkLabel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btn_CorrectAuditoriums = new DevExpress.XtraEditors.SimpleButton();
            this.panel22 = new System.Windows.Forms.Panel();
            this.btn_StationsDuplicates = new DevExpress.XtraEditors.SimpleButton();
            this.btn_StationsCategory = new DevExpress.XtraEditors.CheckButton();
            this.groupBox_PPE = new System.Windows.Forms.GroupBox();
            this.lbl_StationsDuplicatesMessage = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.cb_StationNew = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_PPEChanged = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_StationCryticalFormat = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_StationObsolete = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cb_PPECryticalPlanningChanges = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_PPEDeleted = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_PPEWithoutAuditoriums = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_StationCodeChanged = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_PPEWithDeletedAuditoriums = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_PPEWithIncorrectedAuditoriums = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tab_StationWorkers = new DevExpress.XtraTab.XtraTabPage();
            this.panel15 = new System.Windows.Forms.Panel();
            this.gv_StationWorkers = new DevExpress.XtraGrid.GridControl();
            this.gridViewStationWorkers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn34 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn35 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn36 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn37 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn40 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn57 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn39 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn54 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn55 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn44 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn43 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn42 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn78 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn77 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn41 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn85 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn38 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn114 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn86 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel14 = new System.Windows.Forms.Panel();
            this.linkLabel23 = new System.Windows.Forms.LinkLabel();
            this.label20 = new System.Windows.Forms.Label();
            this.linkLabel31 = new System.Windows.Forms.LinkLabel();
            this.label21 = new System.Windows.Forms.Label();
            this.linkLabel32 = new System.Windows.Forms.LinkLabel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel23 = new System.Windows.Forms.Panel();
            this.btn_WorkersDuplicates = new DevExpress.XtraEditors.SimpleButton();
            this.btn_StationWorkersCategory = new DevExpress.XtraEditors.CheckButton();
            this.groupBox_Workers = new System.Windows.Forms.GroupBox();
            this.lbl_WorkersDuplicatesMessage = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.cb_StationWorkerNew = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_WorkerChanged = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_WorkerCodeChanged = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_StationWorkerCryticalFormat = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_StationWorkerObsolete = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.cb_WorkerCodeNonUnique = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_DeletedWorkerPlannedInPPE = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_WorkerCryticalPlanningChanges = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_WorkerDeleted = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_WorkerWithChangedPersData = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_WorkerWithoutSpec = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tab_Experts = new DevExpress.XtraTab.XtraTabPage();
            this.panel16 = new System.Windows.Forms.Panel();
            this.gv_Experts = new DevExpress.XtraGrid.GridControl();
            this.gridViewExperts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn59 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn60 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn61 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn62 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn65 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn64 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn80 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn69 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn68 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn67 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn81 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn66 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn87 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn63 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn88 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel17 = new System.Windows.Forms.Panel();
            this.linkLabel24 = new System.Windows.Forms.LinkLabel();
            this.label22 = new System.Windows.Forms.Label();
            this.linkLabel33 = new System.Windows.Forms.LinkLabel();
            this.label23 = new System.Windows.Forms.Label();
            this.linkLabel34 = new System.Windows.Forms.LinkLabel();
            this.panel18 = new System.Windows.Forms.Panel();
            this.panel24 = new System.Windows.Forms.Panel();
            this.btn_ExpertsDuplicates = new DevExpress.XtraEditors.SimpleButton();
            this.btn_ExpertsCategory = new DevExpress.XtraEditors.CheckButton();
            this.groupBox_Experts = new System.Windows.Forms.GroupBox();
            this.lbl_ExpertsDuplicatesMessage = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.cb_ExpertNew = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ExpertChanged = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ExpertCryticalFormat = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ExpertObsolete = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.cb_ExpertCodeNonUnique = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ExpertDeleted = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ExpertCodeChanged = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ExpertWithChangedPersData = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ExpertWithoutSpec = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.tab_Planning = new DevExpress.XtraTab.XtraTabPage();
            this.gv_Planning = new DevExpress.XtraGrid.GridControl();
            this.gridViewPlanning = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn105 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn106 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn107 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn117 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPVEPS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn123 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn108 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn124 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn128 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn116 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn109 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn125 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn110 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn111 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn112 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn113 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn118 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn119 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn120 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView13 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel29 = new System.Windows.Forms.Panel();
            this.linkLabel26 = new System.Windows.Forms.LinkLabel();
            this.label24 = new System.Windows.Forms.Label();
            this.linkLabel35 = new System.Windows.Forms.LinkLabel();
            this.label25 = new System.Windows.Forms.Label();
            this.linkLabel36 = new System.Windows.Forms.LinkLabel();
            this.panel30 = new System.Windows.Forms.Panel();
            this.panel31 = new System.Windows.Forms.Panel();
            this.btn_PlanningCategory = new DevExpress.XtraEditors.CheckButton();
            this.groupBox_Planning = new System.Windows.Forms.GroupBox();
            this.panel21 = new System.Windows.Forms.Panel();
            this.lblOneAuditoriumOnOneExamInTwoForm = new ConflictTextControl();
            this.lblAuditoriumStationPlanningConflictMessage = new ConflictTextControl();
            this.lbl_WorkersStationsPlanningConflictsMessage = new ConflictTextControl();
            this.lbl_WorkersPositionPlanningConflictsMessage = new ConflictTextControl();
            this.lbl_WorkersPlanningConflictsMessage = new ConflictTextControl();
            this.lbl_ParticipantsPlanningConflictsMessage = new ConflictTextControl();
            this.btn_ChangeExams = new DevExpress.XtraEditors.SimpleButton();
            this.lbl_ExamsInfo = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.cb_PlanningNew = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ChangedPEOS = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ChangedSWOE = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.cb_DeletedEE = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_DeletedPEOS = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_DeletedSWOE = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_DeletedSEA = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.interactiveCheckBox2 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox3 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox4 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox5 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox6 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox7 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox8 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox9 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel25 = new System.Windows.Forms.Panel();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn89 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn90 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn91 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn92 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn93 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn94 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn95 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn96 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn97 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn98 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn99 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn100 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn101 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn102 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn103 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn104 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel26 = new System.Windows.Forms.Panel();
            this.linkLabel25 = new System.Windows.Forms.LinkLabel();
            this.panel27 = new System.Windows.Forms.Panel();
            this.panel28 = new System.Windows.Forms.Panel();
            this.checkButton2 = new DevExpress.XtraEditors.CheckButton();
            this.label15 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.interactiveCheckBox1 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox10 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox11 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox12 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox13 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox14 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox16 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.interactiveCheckBox18 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox19 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.interactiveCheckBox20 = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tab_Properties)).BeginInit();
            this.tab_Properties.SuspendLayout();
            this.tab_OY.SuspendLayout();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_OY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel19.SuspendLayout();
            this.groupBox_OY.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYChanged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYWithDeletedSbor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYCryticalFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYObsolete.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedOYWithPlanning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYDeleted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_OYCodeChanged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedOYWithParticipants.Properties)).BeginInit();
            this.tab_Participant.SuspendLayout();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Participants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.panel10.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel20.SuspendLayout();
            this.groupBox_Participants.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantChanged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantCodeChanged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantObsolete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantCryticalFormat.Properties)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantCodeNonUnique.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantCryticalPlanningChanges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantDeleted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantWithDeletedExams.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantWithoutExams.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantPersonalDataChanged.Properties)).BeginInit();
            this.tab_PPE.SuspendLayout();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Stations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            this.panel12.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel22.SuspendLayout();
            this.groupBox_PPE.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEChanged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationCryticalFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationObsolete.Properties)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPECryticalPlanningChanges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEDeleted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEWithoutAuditoriums.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationCodeChanged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEWithDeletedAuditoriums.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEWithIncorrectedAuditoriums.Properties)).BeginInit();
            this.tab_StationWorkers.SuspendLayout();
            this.panel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_StationWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            this.panel14.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel23.SuspendLayout();
            this.groupBox_Workers.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationWorkerNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerChanged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerCodeChanged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationWorkerCryticalFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StationWorkerObsolete.Properties)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerCodeNonUnique.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedWorkerPlannedInPPE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerCryticalPlanningChanges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerDeleted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerWithChangedPersData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WorkerWithoutSpec.Properties)).BeginInit();
            this.tab_Experts.SuspendLayout();
            this.panel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Experts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExperts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
            this.panel17.SuspendLayout();
            this.panel18.SuspendLayout();
            this.panel24.SuspendLayout();
            this.groupBox_Experts.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertChanged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertCryticalFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertObsolete.Properties)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertCodeNonUnique.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertDeleted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertCodeChanged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertWithChangedPersData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExpertWithoutSpec.Properties)).BeginInit();
            this.tab_Planning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Planning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPlanning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).BeginInit();
            this.panel29.SuspendLayout();
            this.panel30.SuspendLayout();
            this.panel31.SuspendLayout();
            this.groupBox_Planning.SuspendLayout();
            this.panel21.SuspendLayout();
            this.groupBox16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PlanningNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ChangedPEOS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ChangedSWOE.Properties)).BeginInit();
            this.groupBox17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedEE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedPEOS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedSWOE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeletedSEA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.panel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox9.Properties)).BeginInit();
            this.panel25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).BeginInit();
            this.panel26.SuspendLayout();
            this.panel27.SuspendLayout();
            this.panel28.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox16.Properties)).BeginInit();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox18.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox19.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interactiveCheckBox20.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(6, 6);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(151, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "Экзамены для импорта:";
            // 
            // linkLabel17
            // 
            this.linkLabel17.AutoSize = true;
            this.linkLabel17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel17.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel17.LinkColor = System.Drawing.Color.Black;
            this.linkLabel17.Location = new System.Drawing.Point(163, 6);
            this.linkLabel17.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel17.Name = "linkLabel17";
            this.linkLabel17.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel17.Size = new System.Drawing.Size(30, 17);
            this.linkLabel17.TabIndex = 23;
            this.linkLabel17.TabStop = true;
            this.linkLabel17.Text = "Нет";
            // 
            // linkLabel39
            // 
            this.linkLabel39.AutoSize = true;
            this.linkLabel39.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel39.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel39.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel39.LinkColor = System.Drawing.Color.Black;
            this.linkLabel39.Location = new System.Drawing.Point(199, 6);
            this.linkLabel39.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel39.Name = "linkLabel39";
            this.linkLabel39.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel39.Size = new System.Drawing.Size(91, 17);
            this.linkLabel39.TabIndex = 26;
            this.linkLabel39.TabStop = true;
            this.linkLabel39.Text = "Работники ППЭ";
            // 
            // linkLabel40
            // 
            this.linkLabel40.AutoSize = true;
            this.linkLabel40.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel40.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel40.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel40.LinkColor = System.Drawing.Color.Black;
            this.linkLabel40.Location = new System.Drawing.Point(296, 6);
            this.linkLabel40.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel40.Name = "linkLabel40";
            this.linkLabel40.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel40.Size = new System.Drawing.Size(91, 17);
            this.linkLabel40.TabIndex = 27;
            this.linkLabel40.TabStop = true;
            this.linkLabel40.Text = "Работники ППЭ";
            // 
            // linkLabel41
            // 
            this.linkLabel41.AutoSize = true;
            this.linkLabel41.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel41.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel41.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel41.LinkColor = System.Drawing.Color.Black;
            this.linkLabel41.Location = new System.Drawing.Point(393, 6);
            this.linkLabel41.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel41.Name = "linkLabel41";
            this.linkLabel41.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel41.Size = new System.Drawing.Size(91, 17);
            this.linkLabel41.TabIndex = 28;
            this.linkLabel41.TabStop = true;
            this.linkLabel41.Text = "Работники ППЭ";
            // 
            // linkLabel42
            // 
            this.linkLabel42.AutoSize = true;
            this.linkLabel42.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel42.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel42.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel42.LinkColor = System.Drawing.Color.Black;
            this.linkLabel42.Location = new System.Drawing.Point(490, 6);
            this.linkLabel42.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel42.Name = "linkLabel42";
            this.linkLabel42.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel42.Size = new System.Drawing.Size(91, 17);
            this.linkLabel42.TabIndex = 29;
            this.linkLabel42.TabStop = true;
            this.linkLabel42.Text = "Работники ППЭ";
            // 
            // linkLabel43
            // 
            this.linkLabel43.AutoSize = true;
            this.linkLabel43.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel43.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel43.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel43.LinkColor = System.Drawing.Color.Black;
            this.linkLabel43.Location = new System.Drawing.Point(6, 29);
            this.linkLabel43.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel43.Name = "linkLabel43";
            this.linkLabel43.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel43.Size = new System.Drawing.Size(91, 17);
            this.linkLabel43.TabIndex = 30;
            this.linkLabel43.TabStop = true;
            this.linkLabel43.Text = "Работники ППЭ";
            // 
            // linkLabel44
            // 
            this.linkLabel44.AutoSize = true;
            this.linkLabel44.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel44.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel44.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel44.LinkColor = System.Drawing.Color.Black;
            this.linkLabel44.Location = new System.Drawing.Point(103, 29);
            this.linkLabel44.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel44.Name = "linkLabel44";
            this.linkLabel44.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel44.Size = new System.Drawing.Size(91, 17);
            this.linkLabel44.TabIndex = 31;
            this.linkLabel44.TabStop = true;
            this.linkLabel44.Text = "Работники ППЭ";
            // 
            // linkLabel45
            // 
            this.linkLabel45.AutoSize = true;
            this.linkLabel45.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel45.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel45.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel45.LinkColor = System.Drawing.Color.Black;
            this.linkLabel45.Location = new System.Drawing.Point(200, 29);
            this.linkLabel45.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel45.Name = "linkLabel45";
            this.linkLabel45.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel45.Size = new System.Drawing.Size(91, 17);
            this.linkLabel45.TabIndex = 32;
            this.linkLabel45.TabStop = true;
            this.linkLabel45.Text = "Работники ППЭ";
            // 
            // linkLabel46
            // 
            this.linkLabel46.AutoSize = true;
            this.linkLabel46.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel46.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel46.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel46.LinkColor = System.Drawing.Color.Black;
            this.linkLabel46.Location = new System.Drawing.Point(297, 29);
            this.linkLabel46.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel46.Name = "linkLabel46";
            this.linkLabel46.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel46.Size = new System.Drawing.Size(91, 17);
            this.linkLabel46.TabIndex = 33;
            this.linkLabel46.TabStop = true;
            this.linkLabel46.Text = "Работники ППЭ";
            // 
            // linkLabel13
            // 
            this.linkLabel13.AutoSize = true;
            this.linkLabel13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel13.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel13.LinkColor = System.Drawing.Color.Black;
            this.linkLabel13.Location = new System.Drawing.Point(394, 29);
            this.linkLabel13.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel13.Name = "linkLabel13";
            this.linkLabel13.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel13.Size = new System.Drawing.Size(91, 17);
            this.linkLabel13.TabIndex = 34;
            this.linkLabel13.TabStop = true;
            this.linkLabel13.Text = "Работники ППЭ";
            // 
            // linkLabel14
            // 
            this.linkLabel14.AutoSize = true;
            this.linkLabel14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel14.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel14.LinkColor = System.Drawing.Color.Black;
            this.linkLabel14.Location = new System.Drawing.Point(491, 29);
            this.linkLabel14.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel14.Name = "linkLabel14";
            this.linkLabel14.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel14.Size = new System.Drawing.Size(91, 17);
            this.linkLabel14.TabIndex = 35;
            this.linkLabel14.TabStop = true;
            this.linkLabel14.Text = "Работники ППЭ";
            // 
            // linkLabel15
            // 
            this.linkLabel15.AutoSize = true;
            this.linkLabel15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel15.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel15.LinkColor = System.Drawing.Color.Black;
            this.linkLabel15.Location = new System.Drawing.Point(6, 52);
            this.linkLabel15.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel15.Name = "linkLabel15";
            this.linkLabel15.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel15.Size = new System.Drawing.Size(91, 17);
            this.linkLabel15.TabIndex = 36;
            this.linkLabel15.TabStop = true;
            this.linkLabel15.Text = "Работники ППЭ";
            // 
            // linkLabel18
            // 
            this.linkLabel18.AutoSize = true;
            this.linkLabel18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel18.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel18.LinkColor = System.Drawing.Color.Black;
            this.linkLabel18.Location = new System.Drawing.Point(103, 52);
            this.linkLabel18.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel18.Name = "linkLabel18";
            this.linkLabel18.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel18.Size = new System.Drawing.Size(91, 17);
            this.linkLabel18.TabIndex = 37;
            this.linkLabel18.TabStop = true;
            this.linkLabel18.Text = "Работники ППЭ";
            // 
            // linkLabel19
            // 
            this.linkLabel19.AutoSize = true;
            this.linkLabel19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel19.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel19.LinkColor = System.Drawing.Color.Black;
            this.linkLabel19.Location = new System.Drawing.Point(200, 52);
            this.linkLabel19.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel19.Name = "linkLabel19";
            this.linkLabel19.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel19.Size = new System.Drawing.Size(91, 17);
            this.linkLabel19.TabIndex = 38;
            this.linkLabel19.TabStop = true;
            this.linkLabel19.Text = "Работники ППЭ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(6, 6);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(231, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Объекты планирования для импорта:";
            // 
            // linkLabel16
            // 
            this.linkLabel16.AutoSize = true;
            this.linkLabel16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel16.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel16.LinkColor = System.Drawing.Color.Black;
            this.linkLabel16.Location = new System.Drawing.Point(243, 6);
            this.linkLabel16.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel16.Name = "linkLabel16";
            this.linkLabel16.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel16.Size = new System.Drawing.Size(30, 17);
            this.linkLabel16.TabIndex = 23;
            this.linkLabel16.TabStop = true;
            this.linkLabel16.Text = "Нет";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(6, 6);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(182, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Объекты сбора для импорта:";
            // 
            // linkLabel9
            // 
            this.linkLabel9.AutoSize = true;
            this.linkLabel9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel9.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel9.LinkColor = System.Drawing.Color.Black;
            this.linkLabel9.Location = new System.Drawing.Point(194, 6);
            this.linkLabel9.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel9.Name = "linkLabel9";
            this.linkLabel9.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel9.Size = new System.Drawing.Size(27, 17);
            this.linkLabel9.TabIndex = 22;
            this.linkLabel9.TabStop = true;
            this.linkLabel9.Text = "ОО";
            // 
            // linkLabel10
            // 
            this.linkLabel10.AutoSize = true;
            this.linkLabel10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel10.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel10.LinkColor = System.Drawing.Color.Black;
            this.linkLabel10.Location = new System.Drawing.Point(227, 6);
            this.linkLabel10.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel10.Name = "linkLabel10";
            this.linkLabel10.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel10.Size = new System.Drawing.Size(44, 17);
            this.linkLabel10.TabIndex = 23;
            this.linkLabel10.TabStop = true;
            this.linkLabel10.Text = "МСУ";
            // 
            // linkLabel11
            // 
            this.linkLabel11.AutoSize = true;
            this.linkLabel11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel11.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel11.LinkColor = System.Drawing.Color.Black;
            this.linkLabel11.Location = new System.Drawing.Point(277, 6);
            this.linkLabel11.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel11.Name = "linkLabel11";
            this.linkLabel11.Padding = new System.Windows.Forms.Padding(1);
            this.linkLabel11.Size = new System.Drawing.Size(34, 17);
            this.linkLabel11.TabIndex = 24;
            this.linkLabel11.TabStop = true;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
            InitializeComponentPart7();
            InitializeComponentPart8();
            InitializeComponentPart9();

        }

        /// <summary>
        /// Lays out the control itself: the tab control with its six pages, and the schools tab
        /// (grid, selection links, duplicates and category buttons, the "additional" categories).
        /// </summary>
        private void InitializeComponentPart2()
        {
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(5, 5);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(974, 667);
            this.panel5.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tab_Properties);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(974, 667);
            this.panel2.TabIndex = 0;
            // 
            // tab_Properties
            // 
            this.tab_Properties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_Properties.Location = new System.Drawing.Point(0, 0);
            this.tab_Properties.Name = "tab_Properties";
            this.tab_Properties.Size = new System.Drawing.Size(974, 667);
            this.tab_Properties.TabIndex = 0;
            this.tab_Properties.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tab_OY,
            this.tab_Participant,
            this.tab_PPE,
            this.tab_StationWorkers,
            this.tab_Experts,
            this.tab_Planning});
            this.tab_Properties.SelectedTabPage = this.tab_OY;
            // 
            // tab_OY
            // 
            this.tab_OY.Controls.Add(this.panel9);
            this.tab_OY.Controls.Add(this.panel1);
            this.tab_OY.Controls.Add(this.panel3);
            this.tab_OY.Controls.Add(this.groupBox_OY);
            this.tab_OY.Name = "tab_OY";
            this.tab_OY.Padding = new System.Windows.Forms.Padding(5);
            this.tab_OY.Size = new System.Drawing.Size(965, 636);
            this.tab_OY.Text = "ОО";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.gv_OY);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(5, 239);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(955, 372);
            this.panel9.TabIndex = 5;
            // 
            // gv_OY
            // 
            this.gv_OY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gv_OY.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gv_OY.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gv_OY.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gv_OY.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gv_OY.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gv_OY.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gv_OY.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gv_OY.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gv_OY.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.gv_OY.Location = new System.Drawing.Point(0, 0);
            this.gv_OY.MainView = this.gridViewOY;
            this.gv_OY.Name = "gv_OY";
            this.gv_OY.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemGridLookUpEdit1,
            this.repositoryItemLookUpEdit1});
            this.gv_OY.Size = new System.Drawing.Size(955, 372);
            this.gv_OY.TabIndex = 3;
            this.gv_OY.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewOY,
            this.gridView4});
            // 
            // gridViewOY
            // 
            this.gridViewOY.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewOY.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewOY.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewOY.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gridViewOY.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewOY.Appearance.FooterPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridViewOY.Appearance.FooterPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewOY.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewOY.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewOY.ColumnPanelRowHeight = 35;
            this.gridViewOY.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.FChoose,
            this.FCode,
            this.FName,
            this.FCount,
            this.FBroken,
            this.gridColumn126,
            this.FDeleted,
            this.gridColumn58,
            this.FDeletedWithParticipants,
            this.FDeletedWithPlanning,
            this.FDeletedOYWithSbor,
            this.FObsolete,
            this.FFormat,
            this.gridColumn71,
            this.FNew,
            this.gridColumn74});
            this.gridViewOY.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewOY.GridControl = this.gv_OY;
            this.gridViewOY.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewOY.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridViewOY.Name = "gridViewOY";
            this.gridViewOY.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewOY.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewOY.OptionsBehavior.Editable = false;
            this.gridViewOY.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewOY.OptionsCustomization.AllowFilter = false;
            this.gridViewOY.OptionsCustomization.AllowGroup = false;
            this.gridViewOY.OptionsMenu.EnableColumnMenu = false;
            this.gridViewOY.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewOY.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewOY.OptionsView.ColumnAutoWidth = false;
            this.gridViewOY.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewOY.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewOY.OptionsView.ShowFooter = true;
            this.gridViewOY.OptionsView.ShowGroupPanel = false;
            this.gridViewOY.OptionsView.ShowIndicator = false;
            this.gridViewOY.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FCode, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // FChoose
            // 
            this.FChoose.ColumnEdit = this.repositoryItemCheckEdit1;
            this.FChoose.FieldName = "Choose";
            this.FChoose.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.FChoose.MaxWidth = 25;
            this.FChoose.MinWidth = 25;
            this.FChoose.Name = "FChoose";
            this.FChoose.OptionsColumn.AllowEdit = false;
            this.FChoose.OptionsColumn.FixedWidth = true;
            this.FChoose.OptionsColumn.ReadOnly = true;
            this.FChoose.OptionsColumn.ShowCaption = false;
            this.FChoose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.FChoose.Visible = true;
            this.FChoose.VisibleIndex = 0;
            this.FChoose.Width = 25;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // FCode
            // 
            this.FCode.AppearanceHeader.Options.UseTextOptions = true;
            this.FCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FCode.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FCode.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.FCode.Caption = "Код";
            this.FCode.FieldName = "Code";
            this.FCode.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.FCode.Name = "FCode";
            this.FCode.Visible = true;
            this.FCode.VisibleIndex = 1;
            this.FCode.Width = 55;
            // 
            // FName
            // 
            this.FName.AppearanceHeader.Options.UseTextOptions = true;
            this.FName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.FName.Caption = "Наименование";
            this.FName.FieldName = "Name";
            this.FName.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.FName.Name = "FName";
            this.FName.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FName.Visible = true;
            this.FName.VisibleIndex = 2;
            this.FName.Width = 250;
            // 
            // FCount
            // 
            this.FCount.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.FCount.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.FCount.AppearanceCell.Options.UseFont = true;
            this.FCount.AppearanceCell.Options.UseForeColor = true;
            this.FCount.AppearanceCell.Options.UseTextOptions = true;
            this.FCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FCount.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FCount.AppearanceHeader.Options.UseTextOptions = true;
            this.FCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FCount.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FCount.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.FCount.Caption = "Всего";
            this.FCount.FieldName = "Count";
            this.FCount.Name = "FCount";
            this.FCount.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FCount.Visible = true;
            this.FCount.VisibleIndex = 3;
            // 
            // FBroken
            // 
            this.FBroken.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.FBroken.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.FBroken.AppearanceCell.Options.UseFont = true;
            this.FBroken.AppearanceCell.Options.UseForeColor = true;
            this.FBroken.AppearanceCell.Options.UseTextOptions = true;
            this.FBroken.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FBroken.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FBroken.AppearanceHeader.Options.UseTextOptions = true;
            this.FBroken.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FBroken.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FBroken.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.FBroken.Caption = "Некорректные";
            this.FBroken.FieldName = "Broken";
            this.FBroken.Name = "FBroken";
            this.FBroken.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FBroken.Visible = true;
            this.FBroken.VisibleIndex = 4;
            // 
            // gridColumn126
            // 
            this.gridColumn126.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn126.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn126.AppearanceCell.Options.UseFont = true;
            this.gridColumn126.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn126.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn126.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn126.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn126.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn126.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn126.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn126.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn126.Caption = "Исключённые";
            this.gridColumn126.FieldName = "Excluded";
            this.gridColumn126.Name = "gridColumn126";
            this.gridColumn126.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn126.Visible = true;
            this.gridColumn126.VisibleIndex = 5;
            // 
            // FDeleted
            // 
            this.FDeleted.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.FDeleted.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.FDeleted.AppearanceCell.Options.UseFont = true;
            this.FDeleted.AppearanceCell.Options.UseForeColor = true;
            this.FDeleted.AppearanceCell.Options.UseTextOptions = true;
            this.FDeleted.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FDeleted.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FDeleted.AppearanceHeader.Options.UseTextOptions = true;
            this.FDeleted.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FDeleted.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FDeleted.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.FDeleted.Caption = "Удалённые";
            this.FDeleted.FieldName = "Deleted";
            this.FDeleted.Name = "FDeleted";
            this.FDeleted.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FDeleted.Visible = true;
            this.FDeleted.VisibleIndex = 6;
            // 
            // gridColumn58
            // 
            this.gridColumn58.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn58.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn58.AppearanceCell.Options.UseFont = true;
            this.gridColumn58.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn58.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn58.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn58.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn58.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn58.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn58.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn58.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn58.Caption = "Изменён код";
            this.gridColumn58.FieldName = "CodeChanged";
            this.gridColumn58.Name = "gridColumn58";
            this.gridColumn58.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn58.Visible = true;
            this.gridColumn58.VisibleIndex = 7;
            // 
            // FDeletedWithParticipants
            // 
            this.FDeletedWithParticipants.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.FDeletedWithParticipants.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.FDeletedWithParticipants.AppearanceCell.Options.UseFont = true;
            this.FDeletedWithParticipants.AppearanceCell.Options.UseForeColor = true;
            this.FDeletedWithParticipants.AppearanceCell.Options.UseTextOptions = true;
            this.FDeletedWithParticipants.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FDeletedWithParticipants.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FDeletedWithParticipants.AppearanceHeader.Options.UseTextOptions = true;
            this.FDeletedWithParticipants.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FDeletedWithParticipants.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FDeletedWithParticipants.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.FDeletedWithParticipants.Caption = "Удалённые с участниками";
            this.FDeletedWithParticipants.FieldName = "DeletedOYWithParticipants";
            this.FDeletedWithParticipants.Name = "FDeletedWithParticipants";
            this.FDeletedWithParticipants.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FDeletedWithParticipants.Visible = true;
            this.FDeletedWithParticipants.VisibleIndex = 8;
            // 
            // FDeletedWithPlanning
            // 
            this.FDeletedWithPlanning.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.FDeletedWithPlanning.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.FDeletedWithPlanning.AppearanceCell.Options.UseFont = true;
            this.FDeletedWithPlanning.AppearanceCell.Options.UseForeColor = true;
            this.FDeletedWithPlanning.AppearanceCell.Options.UseTextOptions = true;
            this.FDeletedWithPlanning.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FDeletedWithPlanning.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FDeletedWithPlanning.AppearanceHeader.Options.UseTextOptions = true;
            this.FDeletedWithPlanning.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FDeletedWithPlanning.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FDeletedWithPlanning.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.FDeletedWithPlanning.Caption = "Удалённые с планированием";
            this.FDeletedWithPlanning.FieldName = "DeletedOYWithPlanning";
            this.FDeletedWithPlanning.Name = "FDeletedWithPlanning";
            this.FDeletedWithPlanning.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FDeletedWithPlanning.Visible = true;
            this.FDeletedWithPlanning.VisibleIndex = 9;
            // 
            // FDeletedOYWithSbor
            // 
            this.FDeletedOYWithSbor.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.FDeletedOYWithSbor.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.FDeletedOYWithSbor.AppearanceCell.Options.UseFont = true;
            this.FDeletedOYWithSbor.AppearanceCell.Options.UseForeColor = true;
            this.FDeletedOYWithSbor.AppearanceCell.Options.UseTextOptions = true;
            this.FDeletedOYWithSbor.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FDeletedOYWithSbor.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FDeletedOYWithSbor.AppearanceHeader.Options.UseTextOptions = true;
            this.FDeletedOYWithSbor.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FDeletedOYWithSbor.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FDeletedOYWithSbor.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.FDeletedOYWithSbor.Caption = "Удалённые с ППЭ, Работниками, Экспертами";
            this.FDeletedOYWithSbor.FieldName = "DeletedOYWithSbor";
            this.FDeletedOYWithSbor.Name = "FDeletedOYWithSbor";
            this.FDeletedOYWithSbor.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FDeletedOYWithSbor.Visible = true;
            this.FDeletedOYWithSbor.VisibleIndex = 10;
            // 
            // FObsolete
            // 
            this.FObsolete.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.FObsolete.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.FObsolete.AppearanceCell.Options.UseFont = true;
            this.FObsolete.AppearanceCell.Options.UseForeColor = true;
            this.FObsolete.AppearanceCell.Options.UseTextOptions = true;
            this.FObsolete.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FObsolete.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FObsolete.AppearanceHeader.Options.UseTextOptions = true;
            this.FObsolete.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FObsolete.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FObsolete.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.FObsolete.Caption = "Устаревшие";
            this.FObsolete.FieldName = "Obsolete";
            this.FObsolete.Name = "FObsolete";
            this.FObsolete.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FObsolete.Visible = true;
            this.FObsolete.VisibleIndex = 11;
            // 
            // FFormat
            // 
            this.FFormat.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.FFormat.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.FFormat.AppearanceCell.Options.UseFont = true;
            this.FFormat.AppearanceCell.Options.UseForeColor = true;
            this.FFormat.AppearanceCell.Options.UseTextOptions = true;
            this.FFormat.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FFormat.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FFormat.AppearanceHeader.Options.UseTextOptions = true;
            this.FFormat.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FFormat.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FFormat.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.FFormat.Caption = "Формат";
            this.FFormat.FieldName = "Format";
            this.FFormat.Name = "FFormat";
            this.FFormat.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FFormat.Visible = true;
            this.FFormat.VisibleIndex = 12;
            // 
            // gridColumn71
            // 
            this.gridColumn71.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn71.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn71.AppearanceCell.Options.UseFont = true;
            this.gridColumn71.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn71.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn71.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn71.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn71.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn71.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn71.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn71.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn71.Caption = "Изменённые";
            this.gridColumn71.FieldName = "Changed";
            this.gridColumn71.Name = "gridColumn71";
            this.gridColumn71.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn71.Visible = true;
            this.gridColumn71.VisibleIndex = 13;
            // 
            // FNew
            // 
            this.FNew.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.FNew.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.FNew.AppearanceCell.Options.UseFont = true;
            this.FNew.AppearanceCell.Options.UseForeColor = true;
            this.FNew.AppearanceCell.Options.UseTextOptions = true;
            this.FNew.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FNew.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FNew.AppearanceHeader.Options.UseTextOptions = true;
            this.FNew.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FNew.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FNew.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.FNew.Caption = "Новые";
            this.FNew.FieldName = "New";
            this.FNew.Name = "FNew";
            this.FNew.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FNew.Visible = true;
            this.FNew.VisibleIndex = 14;
            // 
            // gridColumn74
            // 
            this.gridColumn74.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn74.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn74.AppearanceCell.Options.UseFont = true;
            this.gridColumn74.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn74.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn74.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn74.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn74.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn74.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn74.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn74.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn74.Caption = "Совпадают с БД";
            this.gridColumn74.FieldName = "DbEqualented";
            this.gridColumn74.Name = "gridColumn74";
            this.gridColumn74.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn74.Visible = true;
            this.gridColumn74.VisibleIndex = 15;
            // 
            // repositoryItemGridLookUpEdit1
            // 
            this.repositoryItemGridLookUpEdit1.AutoHeight = false;
            this.repositoryItemGridLookUpEdit1.Name = "repositoryItemGridLookUpEdit1";
            this.repositoryItemGridLookUpEdit1.View = this.gridView1;
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.DisplayMember = "Name";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gv_OY;
            this.gridView4.Name = "gridView4";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.linkLabel20);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.UnselectAllLinkLabel);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.selectAllLinkLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(5, 611);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(955, 20);
            this.panel1.TabIndex = 4;
            // 
            // linkLabel20
            // 
            this.linkLabel20.AutoSize = true;
            this.linkLabel20.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel20.Location = new System.Drawing.Point(156, 0);
            this.linkLabel20.Name = "linkLabel20";
            this.linkLabel20.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.linkLabel20.Size = new System.Drawing.Size(86, 18);
            this.linkLabel20.TabIndex = 4;
            this.linkLabel20.TabStop = true;
            this.linkLabel20.Text = "Экспорт в Excel";
            this.linkLabel20.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel20_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Location = new System.Drawing.Point(145, 0);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label2.Size = new System.Drawing.Size(11, 18);
            this.label2.TabIndex = 21;
            this.label2.Text = "|";
            // 
            // UnselectAllLinkLabel
            // 
            this.UnselectAllLinkLabel.AutoSize = true;
            this.UnselectAllLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.UnselectAllLinkLabel.Location = new System.Drawing.Point(87, 0);
            this.UnselectAllLinkLabel.Name = "UnselectAllLinkLabel";
            this.UnselectAllLinkLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.UnselectAllLinkLabel.Size = new System.Drawing.Size(58, 18);
            this.UnselectAllLinkLabel.TabIndex = 19;
            this.UnselectAllLinkLabel.TabStop = true;
            this.UnselectAllLinkLabel.Text = "Снять все";
            this.UnselectAllLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.UnselectAllLinkLabel_LinkClicked);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Left;
            this.label9.Location = new System.Drawing.Point(76, 0);
            this.label9.Name = "label9";
            this.label9.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label9.Size = new System.Drawing.Size(11, 18);
            this.label9.TabIndex = 20;
            this.label9.Text = "|";
            // 
            // selectAllLinkLabel
            // 
            this.selectAllLinkLabel.AutoSize = true;
            this.selectAllLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.selectAllLinkLabel.Location = new System.Drawing.Point(0, 0);
            this.selectAllLinkLabel.Name = "selectAllLinkLabel";
            this.selectAllLinkLabel.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.selectAllLinkLabel.Size = new System.Drawing.Size(76, 18);
            this.selectAllLinkLabel.TabIndex = 18;
            this.selectAllLinkLabel.TabStop = true;
            this.selectAllLinkLabel.Text = "Выбрать все";
            this.selectAllLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAllLinkLabel_LinkClicked);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.ctrl_TemplateSelector);
            this.panel3.Controls.Add(this.panel19);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(5, 190);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(955, 49);
            this.panel3.TabIndex = 1;
            // 
            // ctrl_TemplateSelector
            // 
            this.ctrl_TemplateSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrl_TemplateSelector.Location = new System.Drawing.Point(0, 0);
            this.ctrl_TemplateSelector.Name = "ctrl_TemplateSelector";
            this.ctrl_TemplateSelector.Size = new System.Drawing.Size(557, 49);
            this.ctrl_TemplateSelector.TabIndex = 5;
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.btn_OYDuplicates);
            this.panel19.Controls.Add(this.btn_OYCategory);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel19.Location = new System.Drawing.Point(557, 0);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(398, 49);
            this.panel19.TabIndex = 4;
            // 
            // btn_OYDuplicates
            // 
            this.btn_OYDuplicates.Location = new System.Drawing.Point(10, 15);
            this.btn_OYDuplicates.Margin = new System.Windows.Forms.Padding(10);
            this.btn_OYDuplicates.Name = "btn_OYDuplicates";
            this.btn_OYDuplicates.Padding = new System.Windows.Forms.Padding(10);
            this.btn_OYDuplicates.Size = new System.Drawing.Size(115, 21);
            this.btn_OYDuplicates.TabIndex = 33;
            this.btn_OYDuplicates.Text = "Контроль дублей";
            this.btn_OYDuplicates.Click += new System.EventHandler(this.ManageDuplicates_Click);
            // 
            // btn_OYCategory
            // 
            this.btn_OYCategory.Location = new System.Drawing.Point(134, 15);
            this.btn_OYCategory.Margin = new System.Windows.Forms.Padding(10);
            this.btn_OYCategory.Name = "btn_OYCategory";
            this.btn_OYCategory.Padding = new System.Windows.Forms.Padding(10);
            this.btn_OYCategory.Size = new System.Drawing.Size(254, 21);
            this.btn_OYCategory.TabIndex = 3;
            this.btn_OYCategory.Text = "Показать дополнительные категории >>>";
            this.btn_OYCategory.CheckedChanged += new System.EventHandler(this.Category_CheckedChanged);
            // 
            // groupBox_OY
            // 
            this.groupBox_OY.Controls.Add(this.lbl_OyDuplicatesMessage);
            this.groupBox_OY.Controls.Add(this.groupBox3);
            this.groupBox_OY.Controls.Add(this.groupBox1);
            this.groupBox_OY.Controls.Add(this.label6);
            this.groupBox_OY.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_OY.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox_OY.Location = new System.Drawing.Point(5, 5);
            this.groupBox_OY.Name = "groupBox_OY";
            this.groupBox_OY.Size = new System.Drawing.Size(955, 185);
            this.groupBox_OY.TabIndex = 0;
            this.groupBox_OY.TabStop = false;
            this.groupBox_OY.Text = "Выбор категорий объектов для импорта";
            // 
            // lbl_OyDuplicatesMessage
            // 
            this.lbl_OyDuplicatesMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lbl_OyDuplicatesMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_OyDuplicatesMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbl_OyDuplicatesMessage.ForeColor = System.Drawing.Color.Red;
            this.lbl_OyDuplicatesMessage.Location = new System.Drawing.Point(648, 41);
            this.lbl_OyDuplicatesMessage.Name = "lbl_OyDuplicatesMessage";
            this.lbl_OyDuplicatesMessage.Padding = new System.Windows.Forms.Padding(3);
            this.lbl_OyDuplicatesMessage.Size = new System.Drawing.Size(279, 83);
            this.lbl_OyDuplicatesMessage.TabIndex = 24;
            this.lbl_OyDuplicatesMessage.Text = "Внимание! В файлах импорта обнаружены дубликаты ОО. Выбор дублирующихся о" +
    "бъектов для импорта осуществляется из формы \"Контроль дублей\"";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cb_OYNew);
            this.groupBox3.Controls.Add(this.cb_OYChanged);
            this.groupBox3.Controls.Add(this.cb_OYWithDeletedSbor);
            this.groupBox3.Controls.Add(this.cb_OYCryticalFormat);
            this.groupBox3.Controls.Add(this.cb_OYObsolete);
            this.groupBox3.Location = new System.Drawing.Point(316, 36);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox3.Size = new System.Drawing.Size(300, 140);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Дополнительные";
            // 
            // cb_OYNew
            // 
            this.cb_OYNew.Description = null;
            this.cb_OYNew.EditValue = true;
            this.cb_OYNew.Location = new System.Drawing.Point(5, 18);
            this.cb_OYNew.Margin = new System.Windows.Forms.Padding(0);
            this.cb_OYNew.Name = "cb_OYNew";
            this.cb_OYNew.Properties.AllowGrayed = true;
            this.cb_OYNew.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_OYNew.Properties.Appearance.Options.UseFont = true;
            this.cb_OYNew.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_OYNew.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_OYNew.Properties.Caption = "Новые";
            this.cb_OYNew.Size = new System.Drawing.Size(294, 19);
            this.cb_OYNew.TabIndex = 1;
            this.cb_OYNew.CheckedChanged += new System.EventHandler(this.OY_CheckedChanged);
            this.cb_OYNew.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_OYChanged
            // 
            this.cb_OYChanged.Description = null;
            this.cb_OYChanged.EditValue = true;
            this.cb_OYChanged.Location = new System.Drawing.Point(5, 37);
            this.cb_OYChanged.Margin = new System.Windows.Forms.Padding(0);
            this.cb_OYChanged.Name = "cb_OYChanged";
            this.cb_OYChanged.Properties.AllowGrayed = true;
            this.cb_OYChanged.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_OYChanged.Properties.Appearance.Options.UseFont = true;
            this.cb_OYChanged.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_OYChanged.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_OYChanged.Properties.Caption = "Изменённые";
            this.cb_OYChanged.Size = new System.Drawing.Size(324, 19);
            this.cb_OYChanged.TabIndex = 21;
            this.cb_OYChanged.CheckedChanged += new System.EventHandler(this.OY_CheckedChanged);
            this.cb_OYChanged.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_OYWithDeletedSbor
            // 
            this.cb_OYWithDeletedSbor.Description = null;
            this.cb_OYWithDeletedSbor.EditValue = true;
            this.cb_OYWithDeletedSbor.Location = new System.Drawing.Point(5, 56);
            this.cb_OYWithDeletedSbor.Margin = new System.Windows.Forms.Padding(0);
            this.cb_OYWithDeletedSbor.Name = "cb_OYWithDeletedSbor";
            this.cb_OYWithDeletedSbor.Properties.AllowGrayed = true;
            this.cb_OYWithDeletedSbor.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_OYWithDeletedSbor.Properties.Appearance.Options.UseFont = true;
            this.cb_OYWithDeletedSbor.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_OYWithDeletedSbor.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_OYWithDeletedSbor.Properties.Caption = "Удалённые с ППЭ, Работниками, Экспертами";
            this.cb_OYWithDeletedSbor.Size = new System.Drawing.Size(294, 19);
            this.cb_OYWithDeletedSbor.TabIndex = 22;
            this.cb_OYWithDeletedSbor.CheckedChanged += new System.EventHandler(this.OY_CheckedChanged);
            this.cb_OYWithDeletedSbor.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_OYCryticalFormat
            // 
            this.cb_OYCryticalFormat.Description = null;
            this.cb_OYCryticalFormat.EditValue = true;
            this.cb_OYCryticalFormat.Location = new System.Drawing.Point(5, 75);
            this.cb_OYCryticalFormat.Margin = new System.Windows.Forms.Padding(0);
            this.cb_OYCryticalFormat.Name = "cb_OYCryticalFormat";
            this.cb_OYCryticalFormat.Properties.AllowGrayed = true;
            this.cb_OYCryticalFormat.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_OYCryticalFormat.Properties.Appearance.Options.UseFont = true;
            this.cb_OYCryticalFormat.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_OYCryticalFormat.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_OYCryticalFormat.Properties.Caption = "Формат";
            this.cb_OYCryticalFormat.Size = new System.Drawing.Size(321, 19);
            this.cb_OYCryticalFormat.TabIndex = 5;
            this.cb_OYCryticalFormat.CheckedChanged += new System.EventHandler(this.OY_CheckedChanged);
            this.cb_OYCryticalFormat.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_OYObsolete
            // 
            this.cb_OYObsolete.Description = null;
            this.cb_OYObsolete.EditValue = true;
            this.cb_OYObsolete.Location = new System.Drawing.Point(5, 94);
            this.cb_OYObsolete.Margin = new System.Windows.Forms.Padding(0);
            this.cb_OYObsolete.Name = "cb_OYObsolete";
            this.cb_OYObsolete.Properties.AllowGrayed = true;
            this.cb_OYObsolete.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_OYObsolete.Properties.Appearance.Options.UseFont = true;
            this.cb_OYObsolete.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_OYObsolete.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_OYObsolete.Properties.Caption = "Устаревшие";
            this.cb_OYObsolete.Size = new System.Drawing.Size(324, 19);
            this.cb_OYObsolete.TabIndex = 18;
            this.cb_OYObsolete.CheckedChanged += new System.EventHandler(this.OY_CheckedChanged);
            this.cb_OYObsolete.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.LinkLabel linkLabel17;
        private System.Windows.Forms.LinkLabel linkLabel39;
        private System.Windows.Forms.LinkLabel linkLabel40;
        private System.Windows.Forms.LinkLabel linkLabel41;
        private System.Windows.Forms.LinkLabel linkLabel42;
        private System.Windows.Forms.LinkLabel linkLabel43;
        private System.Windows.Forms.LinkLabel linkLabel44;
        private System.Windows.Forms.LinkLabel linkLabel45;
        private System.Windows.Forms.LinkLabel linkLabel46;
        private System.Windows.Forms.LinkLabel linkLabel13;
        private System.Windows.Forms.LinkLabel linkLabel14;
        private System.Windows.Forms.LinkLabel linkLabel15;
        private System.Windows.Forms.LinkLabel linkLabel18;
        private System.Windows.Forms.LinkLabel linkLabel19;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel linkLabel16;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabel9;
        private System.Windows.Forms.LinkLabel linkLabel10;
        private System.Windows.Forms.LinkLabel linkLabel11;
        private System.Windows.Forms.LinkLabel linkLabel12;
        private System.Windows.Forms.LinkLabel linkLabel8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private System.Windows.Forms.LinkLabel linkLabel5;
        private System.Windows.Forms.LinkLabel linkLabel6;
        private System.Windows.Forms.LinkLabel linkLabel7;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraTab.XtraTabControl tab_Properties;
        private DevExpress.XtraTab.XtraTabPage tab_OY;
        private System.Windows.Forms.Panel panel9;
        private DevExpress.XtraGrid.GridControl gv_OY;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewOY;
        private DevExpress.XtraGrid.Columns.GridColumn FChoose;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn FCode;
        private DevExpress.XtraGrid.Columns.GridColumn FName;
        private DevExpress.XtraGrid.Columns.GridColumn FCount;
        private DevExpress.XtraGrid.Columns.GridColumn FBroken;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn126;
        private DevExpress.XtraGrid.Columns.GridColumn FDeleted;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn58;
        private DevExpress.XtraGrid.Columns.GridColumn FDeletedWithParticipants;
        private DevExpress.XtraGrid.Columns.GridColumn FDeletedWithPlanning;
        private DevExpress.XtraGrid.Columns.GridColumn FDeletedOYWithSbor;
        private DevExpress.XtraGrid.Columns.GridColumn FObsolete;
        private DevExpress.XtraGrid.Columns.GridColumn FFormat;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn71;
        private DevExpress.XtraGrid.Columns.GridColumn FNew;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn74;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel linkLabel20;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel UnselectAllLinkLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.LinkLabel selectAllLinkLabel;
        private System.Windows.Forms.Panel panel3;
        private RBD.Client.Services.Import.Common.Controls.ImportTemplateSelectorControl ctrl_TemplateSelector;
        private System.Windows.Forms.Panel panel19;
        private DevExpress.XtraEditors.SimpleButton btn_OYDuplicates;
        private DevExpress.XtraEditors.CheckButton btn_OYCategory;
        private System.Windows.Forms.GroupBox groupBox_OY;
        private System.Windows.Forms.Label lbl_OyDuplicatesMessage;
        private System.Windows.Forms.GroupBox groupBox3;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_OYNew;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_OYChanged;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_OYWithDeletedSbor;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_OYCryticalFormat;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_OYObsolete;
        private System.Windows.Forms.GroupBox groupBox1;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_DeletedOYWithPlanning;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_OYDeleted;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_OYCodeChanged;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_DeletedOYWithParticipants;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraTab.XtraTabPage tab_Participant;
        private System.Windows.Forms.Panel panel11;
        private DevExpress.XtraGrid.GridControl gv_Participants;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewParticipants;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn127;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn47;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn48;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn45;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
        private DevExpress.XtraGrid.Columns.GridColumn participantsLockByDateGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn73;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn72;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn76;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn79;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.LinkLabel linkLabel21;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.LinkLabel linkLabel27;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.LinkLabel linkLabel28;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel20;
        private DevExpress.XtraEditors.SimpleButton btn_ParticipantsDuplicates;
        private DevExpress.XtraEditors.CheckButton btn_ParticipantsCategory;
        private System.Windows.Forms.GroupBox groupBox_Participants;
        private System.Windows.Forms.Label lbl_ParticipantsDuplicatesMessage;
        private System.Windows.Forms.GroupBox groupBox5;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ParticipantNew;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ParticipantChanged;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ParticipantCodeChanged;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ParticipantObsolete;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ParticipantCryticalFormat;
        private System.Windows.Forms.GroupBox groupBox4;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ParticipantCodeNonUnique;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ParticipantCryticalPlanningChanges;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ParticipantDeleted;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ParticipantWithDeletedExams;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ParticipantWithoutExams;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ParticipantPersonalDataChanged;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraTab.XtraTabPage tab_PPE;
        private System.Windows.Forms.Panel panel13;
        private DevExpress.XtraGrid.GridControl gv_Stations;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStations;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn25;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn26;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn29;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn49;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn28;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn56;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn32;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn82;
        private DevExpress.XtraGrid.Columns.GridColumn FWithoutAuditoriums;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn33;
        private DevExpress.XtraGrid.Columns.GridColumn stationLockByDateGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn31;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn30;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn83;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn27;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn84;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.LinkLabel linkLabel22;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.LinkLabel linkLabel29;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.LinkLabel linkLabel30;
        private System.Windows.Forms.Panel panel7;
        private DevExpress.XtraEditors.SimpleButton btn_CorrectAuditoriums;
        private System.Windows.Forms.Panel panel22;
        private DevExpress.XtraEditors.SimpleButton btn_StationsDuplicates;
        private DevExpress.XtraEditors.CheckButton btn_StationsCategory;
        private System.Windows.Forms.GroupBox groupBox_PPE;
        private System.Windows.Forms.Label lbl_StationsDuplicatesMessage;
        private System.Windows.Forms.GroupBox groupBox7;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_StationNew;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_PPEChanged;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_StationCryticalFormat;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_StationObsolete;
        private System.Windows.Forms.GroupBox groupBox6;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_PPECryticalPlanningChanges;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_PPEDeleted;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_PPEWithoutAuditoriums;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_StationCodeChanged;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_PPEWithDeletedAuditoriums;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_PPEWithIncorrectedAuditoriums;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraTab.XtraTabPage tab_StationWorkers;
        private System.Windows.Forms.Panel panel15;
        private DevExpress.XtraGrid.GridControl gv_StationWorkers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStationWorkers;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn34;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn35;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn36;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn37;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn40;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn57;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn39;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn54;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn55;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn44;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn43;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn42;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn78;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn77;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn41;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn85;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn38;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn114;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn86;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.LinkLabel linkLabel23;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.LinkLabel linkLabel31;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.LinkLabel linkLabel32;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel23;
        private DevExpress.XtraEditors.SimpleButton btn_WorkersDuplicates;
        private DevExpress.XtraEditors.CheckButton btn_StationWorkersCategory;
        private System.Windows.Forms.GroupBox groupBox_Workers;
        private System.Windows.Forms.Label lbl_WorkersDuplicatesMessage;
        private System.Windows.Forms.GroupBox groupBox9;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_StationWorkerNew;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_WorkerChanged;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_WorkerCodeChanged;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_StationWorkerCryticalFormat;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_StationWorkerObsolete;
        private System.Windows.Forms.GroupBox groupBox8;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_WorkerCodeNonUnique;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_DeletedWorkerPlannedInPPE;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_WorkerCryticalPlanningChanges;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_WorkerDeleted;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_WorkerWithChangedPersData;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_WorkerWithoutSpec;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraTab.XtraTabPage tab_Experts;
        private System.Windows.Forms.Panel panel16;
        private DevExpress.XtraGrid.GridControl gv_Experts;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewExperts;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn59;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn60;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn61;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn62;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn65;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn64;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn80;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn69;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn68;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn67;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn81;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn66;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn87;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn63;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn88;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView8;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.LinkLabel linkLabel24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.LinkLabel linkLabel33;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.LinkLabel linkLabel34;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Panel panel24;
        private DevExpress.XtraEditors.SimpleButton btn_ExpertsDuplicates;
        private DevExpress.XtraEditors.CheckButton btn_ExpertsCategory;
        private System.Windows.Forms.GroupBox groupBox_Experts;
        private System.Windows.Forms.Label lbl_ExpertsDuplicatesMessage;
        private System.Windows.Forms.GroupBox groupBox11;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ExpertNew;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ExpertChanged;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ExpertCryticalFormat;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ExpertObsolete;
        private System.Windows.Forms.GroupBox groupBox10;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ExpertCodeNonUnique;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ExpertDeleted;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ExpertCodeChanged;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ExpertWithChangedPersData;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ExpertWithoutSpec;
        private System.Windows.Forms.Label label30;
        private DevExpress.XtraTab.XtraTabPage tab_Planning;
        private DevExpress.XtraGrid.GridControl gv_Planning;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPlanning;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn105;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn106;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn107;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn117;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPVEPS;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn123;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn108;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn124;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn128;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn116;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn109;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn125;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn110;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn111;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn112;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn113;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn118;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn119;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn120;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView13;
        private System.Windows.Forms.Panel panel29;
        private System.Windows.Forms.LinkLabel linkLabel26;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.LinkLabel linkLabel35;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.LinkLabel linkLabel36;
        private System.Windows.Forms.Panel panel30;
        private System.Windows.Forms.Panel panel31;
        private DevExpress.XtraEditors.CheckButton btn_PlanningCategory;
        private System.Windows.Forms.GroupBox groupBox_Planning;
        private System.Windows.Forms.Panel panel21;
        private ConflictTextControl lblOneAuditoriumOnOneExamInTwoForm;
        private ConflictTextControl lblAuditoriumStationPlanningConflictMessage;
        private ConflictTextControl lbl_WorkersStationsPlanningConflictsMessage;
        private ConflictTextControl lbl_WorkersPositionPlanningConflictsMessage;
        private ConflictTextControl lbl_WorkersPlanningConflictsMessage;
        private ConflictTextControl lbl_ParticipantsPlanningConflictsMessage;
        private DevExpress.XtraEditors.SimpleButton btn_ChangeExams;
        private System.Windows.Forms.Label lbl_ExamsInfo;
        private System.Windows.Forms.GroupBox groupBox16;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_PlanningNew;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ChangedPEOS;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_ChangedSWOE;
        private System.Windows.Forms.GroupBox groupBox17;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_DeletedEE;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_DeletedPEOS;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_DeletedSWOE;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_DeletedSEA;
        private System.Windows.Forms.Label label18;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox2;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox3;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox4;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox5;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox6;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox7;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox8;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel25;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn89;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn90;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn91;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn92;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn93;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn94;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn95;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn96;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn97;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn98;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn99;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn100;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn101;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn102;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn103;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn104;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView10;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView11;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.LinkLabel linkLabel25;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.Panel panel28;
        private DevExpress.XtraEditors.CheckButton checkButton2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.GroupBox groupBox13;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox1;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox10;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox11;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox12;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox13;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox14;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox16;
        private System.Windows.Forms.GroupBox groupBox14;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox18;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox19;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox interactiveCheckBox20;
        private System.Windows.Forms.Label label16;

    }
}
