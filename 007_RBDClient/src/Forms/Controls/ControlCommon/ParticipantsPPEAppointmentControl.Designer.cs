#pragma warning disable 1591

namespace RBD.Client.Forms.Controls.ControlCommon
{
    partial class ParticipantsPPEAppointmentControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParticipantsPPEAppointmentControl));
            this.gridPPE = new DevExpress.XtraGrid.GridControl();
            this.gridViewPPE = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.FVolume = new DevExpress.XtraGrid.Columns.GridColumn();
            this.writtenVolumeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnAuditoryResevedCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VerbalPrepareVolume = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MaxQueue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PlacesCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ParticipantAppiontment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.participantOtherExamGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FAppointedToOtherExams = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CalcRealPlaceFree = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CalcFreeVerbalPlace = new DevExpress.XtraGrid.Columns.GridColumn();
            this.warningGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridPPE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPPE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridPPE
            // 
            this.gridPPE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPPE.Location = new System.Drawing.Point(0, 0);
            this.gridPPE.MainView = this.gridViewPPE;
            this.gridPPE.Name = "gridPPE";
            this.gridPPE.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3,
            this.repositoryItemHyperLinkEdit1});
            this.gridPPE.Size = new System.Drawing.Size(654, 255);
            this.gridPPE.TabIndex = 12;
            this.gridPPE.ToolTipController = this.toolTipController1;
            this.gridPPE.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPPE});
            // 
            // gridViewPPE
            // 
            this.gridViewPPE.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewPPE.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridViewPPE.ColumnPanelRowHeight = 35;
            this.gridViewPPE.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn4,
            this.gridColumn5,
            this.FVolume,
            this.writtenVolumeGridColumn,
            this.columnAuditoryResevedCount,
            this.VerbalPrepareVolume,
            this.MaxQueue,
            this.PlacesCount,
            this.ParticipantAppiontment,
            this.participantOtherExamGridColumn,
            this.FAppointedToOtherExams,
            this.CalcRealPlaceFree,
            this.CalcFreeVerbalPlace,
            this.warningGridColumn});
            this.gridViewPPE.GridControl = this.gridPPE;
            this.gridViewPPE.Name = "gridViewPPE";
            this.gridViewPPE.OptionsBehavior.Editable = false;
            this.gridViewPPE.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewPPE.OptionsCustomization.AllowGroup = false;
            this.gridViewPPE.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewPPE.OptionsView.ShowGroupPanel = false;
            this.gridViewPPE.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewPPE.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewPPE_RowClick);
            this.gridViewPPE.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridViewPPE_RowStyle);
            this.gridViewPPE.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.grid_CustomRowCellEdit);
            this.gridViewPPE.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gridViewPPE_CellValueChanging);
            this.gridViewPPE.MouseMove += gridViewPPE_MouseMove;
            this.gridViewPPE.MouseLeave += new System.EventHandler(gridViewPPE_MouseLeave);

            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn4.Caption = "#";
            this.gridColumn4.ColumnEdit = this.repositoryItemCheckEdit3;
            this.gridColumn4.FieldName = "Choose";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.FixedWidth = true;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 0;
            this.gridColumn4.Width = 30;
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumn5.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn5.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn5.Caption = "Код";
            this.gridColumn5.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.gridColumn5.FieldName = "Code";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 1;
            this.gridColumn5.Width = 68;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // FVolume
            // 
            this.FVolume.AppearanceCell.Options.UseTextOptions = true;
            this.FVolume.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FVolume.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FVolume.AppearanceHeader.Options.UseTextOptions = true;
            this.FVolume.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FVolume.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FVolume.Caption = "Вместимость";
            this.FVolume.FieldName = "Volume";
            this.FVolume.Name = "FVolume";
            this.FVolume.OptionsColumn.AllowEdit = false;
            this.FVolume.Visible = true;
            this.FVolume.VisibleIndex = 2;
            this.FVolume.Width = 79;
            // 
            // writtenVolumeGridColumn
            // 
            this.writtenVolumeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.writtenVolumeGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.writtenVolumeGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.writtenVolumeGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.writtenVolumeGridColumn.Caption = "Вместимость аудиторий письм.";
            this.writtenVolumeGridColumn.FieldName = "WrittenVolume";
            this.writtenVolumeGridColumn.Name = "writtenVolumeGridColumn";
            this.writtenVolumeGridColumn.Visible = true;
            this.writtenVolumeGridColumn.VisibleIndex = 3;
            // 
            // columnAuditoryResevedCount
            // 
            this.columnAuditoryResevedCount.AppearanceCell.Options.UseTextOptions = true;
            this.columnAuditoryResevedCount.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.columnAuditoryResevedCount.AppearanceHeader.Options.UseTextOptions = true;
            this.columnAuditoryResevedCount.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.columnAuditoryResevedCount.Caption = "Зарзерв. в аудиториях";
            this.columnAuditoryResevedCount.FieldName = "AuditoryResevedCount";
            this.columnAuditoryResevedCount.Name = "columnAuditoryResevedCount";
            this.columnAuditoryResevedCount.OptionsColumn.AllowEdit = false;
            this.columnAuditoryResevedCount.Visible = true;
            this.columnAuditoryResevedCount.VisibleIndex = 4;
            // 
            // VerbalPrepareVolume
            // 
            this.VerbalPrepareVolume.Caption = "Вместимость аудиторий проведения/подготовки";
            this.VerbalPrepareVolume.FieldName = "VerbalPrepareVolume";
            this.VerbalPrepareVolume.Name = "VerbalPrepareVolume";
            this.VerbalPrepareVolume.Visible = true;
            this.VerbalPrepareVolume.VisibleIndex = 10;
            // 
            // MaxQueue
            // 
            this.MaxQueue.Caption = "Макс. длина очереди";
            this.MaxQueue.FieldName = "MaxQueue";
            this.MaxQueue.Name = "MaxQueue";
            this.MaxQueue.Visible = true;
            this.MaxQueue.VisibleIndex = 11;
            // 
            // PlacesCount
            // 
            this.PlacesCount.AppearanceCell.Options.UseTextOptions = true;
            this.PlacesCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PlacesCount.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PlacesCount.AppearanceHeader.Options.UseTextOptions = true;
            this.PlacesCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PlacesCount.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PlacesCount.Caption = "Зарезерв.";
            this.PlacesCount.FieldName = "FixCount";
            this.PlacesCount.Name = "PlacesCount";
            this.PlacesCount.OptionsColumn.AllowEdit = false;
            this.PlacesCount.Visible = true;
            this.PlacesCount.VisibleIndex = 5;
            this.PlacesCount.Width = 61;
            // 
            // ParticipantAppiontment
            // 
            this.ParticipantAppiontment.AppearanceCell.Options.UseTextOptions = true;
            this.ParticipantAppiontment.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParticipantAppiontment.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ParticipantAppiontment.AppearanceHeader.Options.UseTextOptions = true;
            this.ParticipantAppiontment.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParticipantAppiontment.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ParticipantAppiontment.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ParticipantAppiontment.Caption = "Распределено участников";
            this.ParticipantAppiontment.FieldName = "ParticipantAppiontment";
            this.ParticipantAppiontment.Name = "ParticipantAppiontment";
            this.ParticipantAppiontment.OptionsColumn.AllowEdit = false;
            this.ParticipantAppiontment.Visible = true;
            this.ParticipantAppiontment.VisibleIndex = 6;
            this.ParticipantAppiontment.Width = 73;
            // 
            // participantOtherExamGridColumn
            // 
            this.participantOtherExamGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.participantOtherExamGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.participantOtherExamGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.participantOtherExamGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.participantOtherExamGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.participantOtherExamGridColumn.Caption = "Распределено уч. по др. экзаменам";
            this.participantOtherExamGridColumn.FieldName = "ParticipantOtherExam";
            this.participantOtherExamGridColumn.Name = "participantOtherExamGridColumn";
            this.participantOtherExamGridColumn.OptionsColumn.AllowEdit = false;
            this.participantOtherExamGridColumn.Visible = true;
            this.participantOtherExamGridColumn.VisibleIndex = 7;
            // 
            // FAppointedToOtherExams
            // 
            this.FAppointedToOtherExams.AppearanceCell.Options.UseTextOptions = true;
            this.FAppointedToOtherExams.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FAppointedToOtherExams.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FAppointedToOtherExams.AppearanceHeader.Options.UseTextOptions = true;
            this.FAppointedToOtherExams.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FAppointedToOtherExams.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FAppointedToOtherExams.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.FAppointedToOtherExams.Caption = "Занято на др. экзаменах";
            this.FAppointedToOtherExams.FieldName = "AppointedToOtherExams";
            this.FAppointedToOtherExams.Name = "FAppointedToOtherExams";
            this.FAppointedToOtherExams.OptionsColumn.AllowEdit = false;
            this.FAppointedToOtherExams.Visible = true;
            this.FAppointedToOtherExams.VisibleIndex = 8;
            this.FAppointedToOtherExams.Width = 76;
            // 
            // CalcRealPlaceFree
            // 
            this.CalcRealPlaceFree.AppearanceCell.Options.UseTextOptions = true;
            this.CalcRealPlaceFree.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CalcRealPlaceFree.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.CalcRealPlaceFree.AppearanceHeader.Options.UseTextOptions = true;
            this.CalcRealPlaceFree.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CalcRealPlaceFree.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.CalcRealPlaceFree.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.CalcRealPlaceFree.Caption = "Свободно мест";
            this.CalcRealPlaceFree.FieldName = "CalcRealPlaceFree";
            this.CalcRealPlaceFree.Name = "CalcRealPlaceFree";
            this.CalcRealPlaceFree.OptionsColumn.AllowEdit = false;
            this.CalcRealPlaceFree.Visible = true;
            this.CalcRealPlaceFree.VisibleIndex = 9;
            this.CalcRealPlaceFree.Width = 76;
            // 
            // CalcFreeVerbalPlace
            // 
            this.CalcFreeVerbalPlace.Caption = "Свободно мест в аудиториях проведения";
            this.CalcFreeVerbalPlace.FieldName = "CalcFreeVerbalPlace";
            this.CalcFreeVerbalPlace.Name = "CalcFreeVerbalPlace";
            this.CalcFreeVerbalPlace.Visible = true;
            this.CalcFreeVerbalPlace.VisibleIndex = 12;
            // 
            // warningGridColumn
            // 
            this.warningGridColumn.FieldName = "Warning";
            this.warningGridColumn.MaxWidth = 20;
            this.warningGridColumn.Name = "warningGridColumn";
            this.warningGridColumn.Visible = true;
            this.warningGridColumn.VisibleIndex = 13;
            this.warningGridColumn.Width = 20;
            // 
            // toolTipController1
            // 
            this.toolTipController1.AllowHtmlText = true;
            this.toolTipController1.AutoPopDelay = 10000;
            this.toolTipController1.InitialDelay = 1000;
            this.toolTipController1.ReshowDelay = 500;
            this.toolTipController1.Rounded = true;
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController1.CalcSize += new DevExpress.Utils.ToolTipControllerCalcSizeEventHandler(this.toolTipController1_CalcSize);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "lock.png");
            // 
            // ParticipantsPPEAppointmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridPPE);
            this.Name = "ParticipantsPPEAppointmentControl";
            this.Size = new System.Drawing.Size(654, 255);
            ((System.ComponentModel.ISupportInitialize)(this.gridPPE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPPE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraGrid.GridControl gridPPE;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPPE;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn FVolume;
        private DevExpress.XtraGrid.Columns.GridColumn PlacesCount;
        private DevExpress.XtraGrid.Columns.GridColumn FAppointedToOtherExams;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraGrid.Columns.GridColumn VerbalPrepareVolume;
        private DevExpress.XtraGrid.Columns.GridColumn CalcFreeVerbalPlace;
        private DevExpress.XtraGrid.Columns.GridColumn participantOtherExamGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CalcRealPlaceFree;
        private DevExpress.XtraGrid.Columns.GridColumn MaxQueue;
        public DevExpress.XtraGrid.Columns.GridColumn ParticipantAppiontment;
        private DevExpress.XtraGrid.Columns.GridColumn columnAuditoryResevedCount;
        private DevExpress.XtraGrid.Columns.GridColumn writtenVolumeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn warningGridColumn;
    }
}

#pragma warning restore 1591
