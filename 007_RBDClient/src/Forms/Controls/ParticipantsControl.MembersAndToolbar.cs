/*
 * Backs the participant list screen: its grid checkbox column, the group-action toolbar, and the
 * mode-dependent enabling of the participant card's tabs and sub-panels. Selection lives in each
 * row's Choose flag; SelectedItems reads it back from the grid's data source. RunGroupAction lets
 * a group operation start only when that list is non-empty. Most operations open a modal dialog
 * and then refresh the view, either through the presenter's Refresh event or by re-reading the
 * selected tab. Property setters mirror the MOYO/OY numbers into the opusInfo and paramInfo
 * panels, and list getters turn a missing panel value into an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using RBD.Client.Domain;
using RBD.Common.EventArgs;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.MVP;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using System.Diagnostics.CodeAnalysis;
using Castle.ActiveRecord;
using RBD.Common.Interfaces;
using RBD.Client.Common.Enums;
using System.Data;
using RBD.Client.Forms.Controls.ParticipantControls.MVP;
using RBD.Client.Common;
using TORNETOR.Client.Dto;

namespace RBD.Client.Forms.Controls
{
    public partial class ParticipantsControl : ControlCommon.UserControlBasePager, IParticipants, IFilterControl, IParticipantAdditional, IParticipantOpusInfo
    {
        #region Members

        #region Events

        public event EventHandler<CustomEventArgs<bool>> OnParticipantDoublesOpen;
        public event EventHandler<CustomEventArgs<StationExamSubjectEntity>> OpenSingleAppoint;

        #endregion

        public bool GiaResultReadonly
        {
            set { paramInfo.GiaResultReadonly = value; }
        }

        public virtual bool GiaVisible
        {
            set { paramInfo.GiaVisible = value; }
        }

        /// <summary>
        /// The getter never returns null: a null list in the answers panel becomes a fresh empty
        /// list, so callers can enumerate without checking.
        /// </summary>
        public IList<AnswersMain> Answers
        {
            get
            {
                return participantAnswers.Answers ?? new List<AnswersMain>();
            }
            set { participantAnswers.Answers = value; }
        }

        /// <summary>
        /// Toggles the Choose flag of the row whose Choose cell was clicked. Clicks elsewhere,
        /// including headers and other columns, do nothing.
        /// </summary>
        private void gridControl1Choose_Click(object sender, EventArgs e)
        {
            // Clicks are ignored on a blocked tree node unless the user is Valnoren; the Valnoren role is
            // the only one that may toggle rows there.
            if (!Key.IsValnoren && IsActiveTreeNodeBlocked)
                return;

            // The hit test needs control-relative coordinates, so the screen mouse position is
            // converted first; CalcHitInfo receives a point in the grid control's space.
            var p = gridControl1.PointToClient(Control.MousePosition);
            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)participantView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit = participantView.CalcHitInfo(p);

            // InRowCell is false for clicks on headers, indicators or empty grid space, so
            // hit.Column and hit.RowHandle are read only when a real data cell was hit.
            if (hit != null && hit.InRowCell)
            {
                if (hit.Column.FieldName == "Choose")
                {
                    var r = view.GetRow(hit.RowHandle) as RbdParticipants;
                    // The value is written through the view rather than straight onto the entity,
                    // so the grid redraws the checkbox. UpdateSummary then recomputes the footer
                    // summaries over the new selection.
                    view.SetRowCellValue(hit.RowHandle, "Choose", !r.Choose);
                    participantView.UpdateSummary();
                }
            }
        }

        public ParticipantControls.SubjectsInfoControl ShortSubjectsInfo
        {
            get
            {
                return _shortSubjects;
            }
        }

        public ParticipantControls.SubjectsInfoControl ProfilingInfo
        {
            get
            {
                return _profilingSubjectsInfo;
            }
        }

        #endregion

        #region IParticipants Members
        
        public bool DeletedOnly { get; set; }

        public int? RegionNumber { get; set; }

        /// <summary>
        /// The pager of the participant list that opened this view (the mass input dialog hands it over).
        /// </summary>
        public FormCommon.IPager SetPager { get; set; }

        private Guid? _moyonum;
        private Guid? _oynum;

        /// <summary>
        /// The setter pushes the same value into opusInfo, paramInfo and the backing field in one
        /// chained assignment, keeping the panels in step with this control. The getter reads only
        /// the backing field.
        /// </summary>
        public Guid? MOYONumber
        {
            get { return _moyonum; }
            set { opusInfo.MOYONumber = paramInfo.MOYONumber = _moyonum = value; }
        }

        /// <summary>
        /// Reads back null when the doubles grid's data source is anything other than a
        /// ParticipantDublicationItemExt array.
        /// </summary>
        public ParticipantDublicationItemExt[] DoublesList 
        {
            get { return this.gridControlDoubles.DataSource as ParticipantDublicationItemExt[]; }
            set { this.gridControlDoubles.DataSource = value; }
        }
      
        public bool FromAnotherSchool
        {
            get { return paramInfo.FromAnotherSchool; }
            set { paramInfo.ApplyAnotherSchoolLogic(); }
        }

        /// <summary>
        /// Like Answers, Certs and Apells, the getter swaps a null panel list for an empty one.
        /// </summary>
        public IList<SheetComlpectEntity> SheetBlanks
        {
            get { return participantBlanks1.Blanks ?? new List<SheetComlpectEntity>(); }
            set { participantBlanks1.Blanks = value; }
        }

        public IList<ParticipantCertEntity> Certs
        {
            get { return participantCertsControl1.Certs ?? new List<ParticipantCertEntity>(); }
            set { participantCertsControl1.Certs = value; }
        }

        public IList<ParticipantAppels> Apells
        {
            get
            {
                return participantApellsInfo.Apells ?? new List<ParticipantAppels>();
            }
            set { participantApellsInfo.Apells = value; }
        }

        #region Methods


        /// <summary>
        /// Derives the participant category from the type code of the selected school. Codes 1–10
        /// give 1, 11 gives 2 and 12 gives 3; 13 and 14 clear the category. For example, a school
        /// of type 11 sets category 2. Any other code, or a school without a kind or type, leaves
        /// the current category unchanged. With no school selected, the category is cleared.
        /// </summary>
        public void CategoryAuthoSelect()
        {
            if (this.SchoolsSelected.HasValue)
            {
                // Find is called only once SchoolsSelected has a value. A null result is tolerated
                // by the check below.
                Domain.RbdSchools schooll = Domain.RbdSchools.Find(this.SchoolsSelected);
                if (schooll != null && schooll.SchoolKind != null && schooll.SchoolKind.SchoolTypeFK != null)
                {
                    switch (schooll.SchoolKind.SchoolTypeFK.SchoolTypeCode)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                            this.ParticipiantCategorySelected = 1;
                            break;
                        case 11:
                            this.ParticipiantCategorySelected = 2;
                            break;
                        case 12:
                            this.ParticipiantCategorySelected = 3;
                            break;
                        case 13:
                        case 14:
                            this.ParticipiantCategorySelected = null;
                            break;
                    }
                }
            }
            else
                this.ParticipiantCategorySelected = null;
        }

        public bool GiaLastYearEnabled
        {
            set { paramInfo.GiaLastYearEnabled = value; }
        }

        /// <summary>
        /// The base switch runs first, so CurrentMode, IsViewMode, IsEditMode and IsNewMode already
        /// reflect the new mode when the enable flags below are computed.
        /// </summary>
        public override void SwitchToMode(ControlMode mode)
        {
            base.SwitchToMode(mode);

            // Every call to DisableControls in this method gets this same list of names, both for
            // the whole tab control and for the four pages locked below.
            var disabledControlNamesDuringSave = new string[]
                {
                  "groupShortSubjects",
                  "examsInfo",
                  "gridControlExams",
                  "participantApellsInfo",
                  "participantBlanks1",
                  "participantAnswers",
                  "participantCertsControl1",
                  "btnSelect",
                  "groupProfilingSubjects",
                  "gcParticipantExamOnStation",
                  "gridControlDoubles",
                  "btPrintPass",
                  "btPrintOpusPass",
                  "gcParticipantOnOpus",
                  "bt_SelectAll",
                  "bt_UnselectAll",
                  "panelControl1",
                  "panelControl2",
                  "cb_block",
                  "doublesSimpleButton",
                  "additionalSimpleButton",
                  "bt_CommentEdit",
                  "ovzDocsSimpleButton"
                };

            xtraTabControl1.DisableControls(IsViewMode, disabledControlNamesDuringSave);

            // The school selector may be offered when no row is selected or the row has fewer than
            // two school links. For example, a participant linked to two schools while an OY
            // number is set gets a disabled selector.
            var showSelect = !IsRowSelected || SelectedRow.SchoolParticipants.Count < 2;
            // True only for a saved participant with at least one double; new rows never qualify.
            // It feeds the read-only lock below.
            var showDeleteSelect = IsRowSelected && !SelectedRow.IsNew &&
                (RbdParticipants.DoublesCount(SelectedRow.Id)) > 0;
            // Three conditions must all hold to enable the selector: not in view mode, the school
            // condition above (or no OY number), and the participant's school not locked.
            paramInfo.SchoolSelectorEnabled =
                CurrentMode != ControlMode.View
                    && (showSelect || !OYNumber.HasValue)
                    && !IsParticipantSchoolLockedToChange;
            paramInfo.btShowRegEnabled = CurrentMode != ControlMode.View;
            paramInfo.KlassEnabled = IsNewMode || IsEditMode;
            mainInfo.Enabled = IsNewMode || IsEditMode;
            // The name fields are locked only while editing a participant that is locked to
            // change. New participants are never locked here.
            mainInfo.LockFio = IsEditMode && IsParticipantLockedToChange;
            mainInfo.CurrentMode = CurrentMode;
            opusInfo.CurrentMode = CurrentMode;
            paramInfo.CurrentMode = CurrentMode;
            // The mode is set on paramInfo as a property and then also passed to its own
            // SwitchToMode, so the panel can rebuild its own state.
            paramInfo.SwitchToMode(mode);

            // The chained assignment gives the exams panel and both subject panels the same
            // enabled state.
            examsInfo.IsEnabled = _profilingSubjectsInfo.IsEnabled = _shortSubjects.IsEnabled = IsNewMode || IsEditMode;
            // A participant with doubles, edited by a non-Valnoren user after the main exam wave has
            // passed, gets four tab pages forced read-only on top of the earlier mode-based state.
            if (IsEditMode && !Key.IsValnoren && showDeleteSelect && DatExams.TodayLessLastExamMainWave() == false)
            { 
                // These calls run after the mode-based DisableControls above, so they override it
                // for these pages and make them read-only whatever the mode allowed.
                xtraTabPage1.DisableControls(true, disabledControlNamesDuringSave);
                xtraTabPage2.DisableControls(true, disabledControlNamesDuringSave);
                xtraTabPage6.DisableControls(true, disabledControlNamesDuringSave);
                xtraTabPage4.DisableControls(true, disabledControlNamesDuringSave);
            }

            // School users can never cancel an appointment, whatever the mode.
            cancelAppointment.Enabled = (IsNewMode || IsEditMode) && !Key.IsSchool;
            // The pass issue date column is editable only in edit mode, not in new mode.
            ExamPassIssueDateColumn.OptionsColumn.AllowEdit = IsEditMode;
            // для обновления списка на вкладке Работники при смене режима 
            gridViewStationWorkers.RefreshData();
        }

        public List<StationExamSubjectEntity> ParticipantExamsOnStation
        {
            // A null or differently typed data source reads back as an empty list.
            get { return gcParticipantExamOnStation.DataSource as List<StationExamSubjectEntity> ?? new List<StationExamSubjectEntity>(); }
            set { gcParticipantExamOnStation.DataSource = value; }
        }

        /// <summary>
        /// Returns only the station exams whose Choose flag is set, or an empty list when the grid
        /// holds no list of this type.
        /// </summary>
        public List<StationExamSubjectEntity> SelectedParticipantExamsOnStation
        {
            get
            {
                var participantExamsOnStation = gcParticipantExamOnStation.DataSource as List<StationExamSubjectEntity>;
                return participantExamsOnStation != null ? participantExamsOnStation.Where(x => x.Choose).ToList() : new List<StationExamSubjectEntity>();
            }
        }

        /// <summary>
        /// Mirrored into opusInfo and paramInfo exactly like MOYONumber.
        /// </summary>
        public Guid? OYNumber
        {
            get { return _oynum; }
            set { opusInfo.OYNumber = paramInfo.OYNumber = _oynum = value; }
        }

        public ParticipantOvzInfo OvzInfo
        {
            get { return paramInfo.OvzInfo; }
            set { paramInfo.OvzInfo = value; }
        }

        /// <summary>
        /// Passes the opus panel's school choice on to this control's own
        /// OnChooseParticipantOpusSchool subscribers, keeping the same sender and arguments.
        /// </summary>
        private void opusInfo_OnSelectParticipantOpusSchool(object sender, CustomEventArgs<SchoolExamSubjectEntity> e)
        {
            OnChooseParticipantOpusSchool(sender, e);
        }

        public event EventHandler<CustomEventArgs<SchoolExamSubjectEntity>> OnChooseParticipantOpusSchool;
        
        public event EventHandler<CustomEventArgs<ChoosingOpusDate>> OnChoosingParticipantOpusSchool;

        public event EventHandler<ChangingEventArgs> OnChangingGiaAllowed;
        public event EventHandler OnShowExamDecisions;
        #endregion

        #endregion

        /// <summary>
        /// Sets or clears Choose on every participant in the grid. SelectAll and UnselectAll call
        /// it directly, so it needs no prior selection.
        /// </summary>
        protected override void GridSelectAll(bool select)
        {
            // Outside the Valnoren role, group selection is allowed only on the user's own MSU tab; a
            // null MOYONumber counts as Guid.Empty and never matches.
            if (!Key.IsValnoren && (MOYONumber ?? Guid.Empty) != Key.MOYOId)
            {
                XtraMessageBox.Show(this, "Для проведения групповых операций перейдите на вкладку своего МСУ");
                return;
            }
            // The OY check applies only to school users, and runs after the MOYO check has been
            // passed or skipped.
            if (Key.IsSchool && OYNumber != Key.OYId)
            { 
                //Guid сравниваем поскольку Key.OYId != null всегда     
                XtraMessageBox.Show(this, "Для проведения групповых операций перейдите на вкладку своей ОО");
                return;
            }

            DataSourceParticipants
                .Do(p => p.Choose = select);

            // RefreshDataSource makes the grid redraw the flags that were changed directly on the
            // entities.
            gridControl1.RefreshDataSource();
        }

        /// <summary>
        /// Any data source other than RbdBinding&lt;RbdParticipants&gt;, including null, yields an
        /// empty list. Selection-based actions then see nothing selected.
        /// </summary>
        private List<RbdParticipants> DataSourceParticipants
        {
            get
            {
                return (gridControl1.DataSource as RbdBinding<RbdParticipants>)?.ToList() ??
                       new List<RbdParticipants>();
            }
        }

        /// <summary>
        /// Rebuilt on every read from the current Choose flags, so a value read after a dialog
        /// closes reflects any changes made meanwhile.
        /// </summary>
        public List<RbdParticipants> SelectedItems
        {
            get
            {
                return
                DataSourceParticipants.Where(
                        p => p.Choose)
                    .ToList();
            }
        }

        public void SetStatusColumnVisiblity(bool show)
        {
        }
        
        /// <summary>
        /// Opens the certificate check dialog for the selected participants. The presenter's
        /// Refresh event is routed to RaiseEventRefresh so the list reloads when the dialog reports
        /// changes.
        /// </summary>
        private void FbsCheck()
        {
            var presenter = new ParticipantCheckCertificatePresenter(
                                    typeof(ParticipantCheckCertificateDialog),
                                    SelectedItems);
            presenter.Refresh += RaiseEventRefresh;

            presenter.CurrentView.ShowDialog(this);
        }

        /// <summary>
        /// Same presenter-and-modal-dialog pattern as FbsCheck, for the block registry dialog.
        /// </summary>
        private void BlockRegistry()
        {
            var presenter = new ParticipantBlockRegistryPresenter(
                                    typeof(ParticipantBlockRegistryDialog),
                                    SelectedItems);
            presenter.Refresh += RaiseEventRefresh;

            presenter.CurrentView.ShowDialog(this);
        }

        /// <summary>
        /// Same pattern again, for mass GIA admission. The GiaAllowed toolbar action reaches it
        /// through RunGroupAction.
        /// </summary>
        private void MassGiaAllowed()
        {
            var presenter = new ParticipantMassGiaAllowedPresenter(
                                    typeof(ParticipantMassGiaAllowedDialog),
                                    SelectedItems);
            presenter.Refresh += RaiseEventRefresh;

            presenter.CurrentView.ShowDialog(this);
        }

        /// <summary>
        /// Удаление выбранных участников.
        /// </summary>
        private void gridDeleteAll()
        {
            try
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Вы действительно хотите удалить выбранных участников?", "Запрос на удаление",
                    MessageBoxButtons.YesNo) == DialogResult.No)
                    return;

                // The control stays disabled while the OnDeleteGroup subscribers handle the ids.
                // The finally block re-enables it even if a handler throws.
                this.Enabled = false;
                if (OnDeleteGroup != null)
                    OnDeleteGroup(this, new CustomEventArgs<Guid[]>(SelectedItems.Select(y => y.Id).ToArray()));
            }
            finally
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Registers toolbar actions after the base subscriptions. What gets registered depends on
        /// config stage flags, the user's role and the Remove/Update permissions. Every group
        /// action except SelectAll, UnselectAll and CheckUnblockedParticipants goes through
        /// RunGroupAction, which requires at least one selected participant.
        /// </summary>
        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();

            #region toolBar
            Toolbar.SetAction(ContentToolbarActions.MassInput, toolbar_ToolbarMass);
            Toolbar.SetAction(ContentToolbarActions.Search, ToolbarSearch);
            Toolbar.SetAction(ContentToolbarActions.FilterClear, ToolbarClearFilter);
            Toolbar.SetAction(ContentToolbarActions.FindDuplicates, toolbar_ToolbarFindDouble);
            // The CSV search is added only outside GIA-9 distribution, during the second-wave
            // stage, and with certificates enabled. All three conditions are needed.
            if (!RBD.Client.Forms.Controls.ControlCommon.UserControlBase.ConfigService.IsDistribGia9)
            {
                if (RBD.Client.Forms.Controls.ControlCommon.UserControlBase.ConfigService.IsSecondWaveStage
                    && RBD.Client.Forms.Controls.ControlCommon.UserControlBase.ConfigService.CertificateEnabled)
                    Toolbar.SetAction(ContentToolbarActions.FindParticipantByCsv, toolbar_ToolbarFindByCSV);
            }
            Toolbar.AddGroupAction(ContentToolbarActions.SelectAll, "Выделить все", (o, e) => this.GridSelectAll(true));
            Toolbar.AddGroupAction(ContentToolbarActions.UnselectAll, "Отменить выделение", (o, e) => this.GridSelectAll(false));
            if (this.AccessAllowed(Permissions.Remove))
                Toolbar.AddGroupAction(ContentToolbarActions.DeleteAll, "Удалить выделенные", (o, e) => this.RunGroupAction(this.gridDeleteAll));
            if (this.AccessAllowed(Permissions.Update))
                Toolbar.AddGroupAction(ContentToolbarActions.ExamRegistration, "Регистрация на экзамены", (o, e) => this.RunGroupAction(this.MassExamRegistration));
            if (this.AccessAllowed(Permissions.Update))
                Toolbar.AddGroupAction(ContentToolbarActions.AppointOpus, "Назначение на " + Resource.OpusName.ToLower(), (o, e) => this.RunGroupAction(this.MassOpusSchools));

            //удаляет распределение в ппэ
            if ((Key.IsValnoren || Key.IsMoyo) && this.AccessAllowed(Permissions.Update) && RBD.Client.Forms.Controls.ControlCommon.UserControlBase.ConfigService.IsPlanningStage)
            {
                Toolbar.AddGroupAction(ContentToolbarActions.CancelStation,
                                       "Отмена распределения в ППЭ",
                                       (o, e) => this.RunGroupAction(this.MassStationCancel));    
            }

            #region печать документа 
            // The first list collects print buttons and the second collects issue-date buttons.
            // Each list becomes its own toolbar section.
            var lstFormTypeButtons = new List<SubPassItem>();
            var lstEventTypeButtons = new List<SubPassItem>();

            if (RBD.Client.Forms.Controls.ControlCommon.UserControlBase.ConfigService.IsPlanningStage)
            {

                var btGia = new SubPassItem
                {
                    Action = ContentToolbarActions.PrintPass,
                    ActionName = "ГИА",
                    ActionHandler =
                        (o, e) => this.RunGroupAction(this.MassPassPrint)
                };

                lstFormTypeButtons.Add(btGia);
            }

            // The opus print button is added regardless of stage. The print section therefore
            // always has at least this entry, while the GIA print button joins it only in the
            // planning stage.
            var btOpus = new SubPassItem
            {
                Action = ContentToolbarActions.OpusPrintPass,
                ActionName = ContentToolbarActions.OpusPrintPass.GetDescription(),
                ActionHandler =
                    (o, e) => this.RunGroupAction(this.OpusMassPassPrint)
            };

            lstFormTypeButtons.Add(btOpus);

            // The opus issue-date entry is likewise unconditional. It goes into the second list,
            // ahead of the planning-stage pass issue-date entry.
            var btOpusIssueDate = new SubPassItem
            {
                Action = ContentToolbarActions.OpusPassIssueDate,
                ActionName = ContentToolbarActions.OpusPassIssueDate.GetDescription(),
                ActionHandler =
                    (o, e) => this.RunGroupAction(this.OpusMassPassIssueDate)
            };

            lstEventTypeButtons.Add(btOpusIssueDate);

            if (lstFormTypeButtons.Any())
                Toolbar.AddSection("Печать уведомлений", lstFormTypeButtons);
            #endregion печать документов
            #region Выдача документов

            if (RBD.Client.Forms.Controls.ControlCommon.UserControlBase.ConfigService.IsPlanningStage)
            {
                var btPassIssueDate = new SubPassItem
                {
                    Action = ContentToolbarActions.PassIssueDate,
                    ActionName = ContentToolbarActions.PassIssueDate.GetDescription(),
                    ActionHandler =
                        (o, e) => this.RunGroupAction(this.MassPassIssueDate)
                };
                    
                lstEventTypeButtons.Add(btPassIssueDate);
            }

            if (lstEventTypeButtons.Any())
                Toolbar.AddSection("Выдача уведомлений",
                    lstEventTypeButtons);
            #endregion Выдача документов
            #region Объединение дублей 
            // Merge cancellation is for Valnoren users only, and only when doubles merging is turned
            // on.
            if (Key.IsValnoren && RBD.Client.Forms.Controls.ControlCommon.UserControlBase.ConfigService.IsDoublesMerge)
            Toolbar.AddGroupAction(ContentToolbarActions.ParticipantsDoublesMergeCancel,
                "Отмена объединения дублей",
                (o, e) => this.RunGroupAction(this.ParticipantsDoublesMergeCancel));
            #endregion Объединение дублей 
            #region Сменить ОО
            Toolbar.AddGroupAction(ContentToolbarActions.ChangeOY,
                                        (o, e) => this.RunGroupAction(this.MassChangeOY));
            Toolbar.AddGroupAction(ContentToolbarActions.GiaAllowed,
                (o, e) => this.RunGroupAction(this.MassGiaAllowed));

            // Only Valnoren users see the unblocked-participant check, and only when date blocking
            // is enabled. It runs without any selection.
            if (Key.IsValnoren && ConfigService.BlockByDateEnabled)
                Toolbar.AddGroupAction(ContentToolbarActions.CheckUnblockedParticipants, 
                    (o, e) => this.CheckUnblockedParticipants());
            #endregion Сменить ОО
            #endregion
        }
        
        /// <summary>
        /// After the base filter is cleared, the status column visibility is reset to false.
        /// </summary>
        protected override void ToolbarClearFilter(object sender, EventArgs e)
        {
            base.ToolbarClearFilter(sender, e);

            SetStatusColumnVisiblity(false);
        }

        /// <summary>
        /// Central guard for group operations: the action runs only if at least one row has Choose
        /// set. Otherwise the user gets a message and nothing else happens.
        /// </summary>
        private void RunGroupAction(Action action)
        {
            if (SelectedItems.Count > 0)
            {
                action();
            }
            else
            {
                XtraMessageBox.Show(this, "Необходимо выбрать хотя бы одного участника");
            }
        }

        /// <summary>
        /// Hands the check to the OnCheckUnblockedParticipants subscribers with empty event
        /// arguments. No selection is passed.
        /// </summary>
        private void CheckUnblockedParticipants()
        {
            this.OnCheckUnblockedParticipants(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same presenter pattern as the other dialogs, used for cancelling double merges on the
        /// selected participants.
        /// </summary>
        private void ParticipantsDoublesMergeCancel()
        {
            var presenter = new ParticipantsMergeCancelPresenter(
                                    typeof(ParticipantsMergeCancelDialog),
                                    SelectedItems);
            presenter.Refresh += RaiseEventRefresh;

            presenter.CurrentView.ShowDialog(this);
        }

        /// <summary>
        /// The dialog gets the selected ids together with the current MOYO and OY numbers. Once it
        /// closes, the selected tab page is reloaded.
        /// </summary>
        private void MassOpusSchools()
        {
            new MassOpusSchoolsDialogPresenter(
              typeof(MassOpusSchoolsDialog), 
              SelectedItems.Select(x => x.Id).ToArray(),
              MOYONumber, OYNumber).ShowDialog(this);
              RefreshSelectedTabPage();
        }

        /// <summary>
        /// After the modal registration dialog closes, the selected tab is reloaded and exam counts
        /// are recomputed for the ids selected at that moment. SelectedItems is read again after
        /// the dialog, not before.
        /// </summary>
        private void MassExamRegistration()
        {
            new MassExamRegistrationPreseter(typeof(MassExamRegistrationDialog),
                SelectedItems.Select(x => x.Id).ToArray()).ShowDialog(this);
            RefreshSelectedTabPage();
            UpdateExamCount(SelectedItems.Select(x => x.Id).ToArray());
        }

        private void MassStationCancel()
        {
            // The selection is captured before the dialog opens. The same list is later checked
            // for the current row.
            var entities = SelectedItems;
            var dialog = new MassStationCancel {Participants = entities};

            // Nothing happens unless the dialog returns OK. The participants and exams passed on
            // are whatever the user kept in the dialog, not the whole captured selection.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var selectedParticipants = dialog.SelectedParticipantsId;
                var selectedexams =  dialog.SelectedExams;
                    
                if (OnCancelStationAppoint != null)
                {
                    this.Enabled = false;
                    OnCancelStationAppoint(selectedParticipants.ToArray(), selectedexams.ToArray());
                    // If the participant shown in the card was among those processed, its cached
                    // details are cleared and reloaded, so the card stops showing the cancelled
                    // appointment.
                    if (entities.Contains(SelectedRow))//если выделен участник на котором снимают назначение
                        ClearCacheAndPopulateInfo();
                    this.Enabled = true;
                }
            }
        }
    }
}
