/*
 * Binds the PPE card's option checkboxes and selectors to the IPPECard properties, and manages the
 * station's auditorium list shown in gridView3. Adding, editing and viewing all go through one
 * auditorium dialog, which hands back a new list on OK. Deleting removes an entry only in memory,
 * after checks for locks, exam assignments and distributed participants or reserved places. Every
 * change to the list is followed by RecalcAuditoriumsData and RecalVerbalAuditoriumsData, which
 * keep the capacity totals in step with the list. The file also prints the PPE and auditorium
 * reports and starts creating a PPE from a chosen school.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using RBD.Common.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.StationEntities;
using RBD.Client.Common.Enums;
using RBD.Client.Domain.Queryes;
using RBD.Client.Services.Reporting;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Extensions;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Dialogs;
using Castle.ActiveRecord.Framework;

namespace RBD.Client.Forms.Controls
{
    // One SecureAccess per class: this piece's other-version attribute is kept as a comment; the class's is in PPECardControl.cs.
    // [SecureAccess(ObjectType = SecureObjectType.CardPPE, AvailablePermissions = Permissions.All, CanRestore = true)]
    public partial class PPECardControl : UserControlSbor, IPPECard, IShowMessage, ITabPageControl, ISourceControl<StationsEntity>
    {
        #region Параметры ППЭ

        /// <summary>
        /// Each of these flags reads and writes a checkbox directly, so the checkbox state is the
        /// only storage for the value.
        /// </summary>
        public bool CanUseEge 
        {
            get {
                return ebImplementationEGE.Checked;
            }
            set {
                ebImplementationEGE.Checked = value;
            }
        }
        public bool CanUseNationalLanguageAndLiterature
        {
            get
            {
                return ebImplementationNationalLanguageLiterature.Checked;
            }
            set
            {
                ebImplementationNationalLanguageLiterature.Checked = value;
            }
        }
        public bool CanUseGve
        {
            get
            {
                return ebImplementationGVE.Checked;
            }
            set
            {
                ebImplementationGVE.Checked = value;
            }
        }
        public bool CanPrintEvvetia
        {
            get
            {
                return chPrintEvvetia.Checked;
            }
            set
            {
                chPrintEvvetia.Checked = value;
            }
        }

        public bool CanScan
        {
            get
            {
                return chScanInPPe.Checked;
            }
            set
            {
                chScanInPPe.Checked = value;
            }
        }
        
        /// <summary>
        /// The Selected* values live in private fields, while the *Name setters are write-only and
        /// only push a display value into the matching selector. Setting one therefore does not
        /// change the other.
        /// </summary>
        public Guid SelectedGovernment { get { return selectedGovernment; } set { selectedGovernment = value; } }
        public INameEntity<Guid> GovernmentName { set { moyoSelector.SetSelectedValue(value); } }

        public Guid? SelectedSchool { get { return selectedSchool; } set { selectedSchool = value; } }
        public INameEntity<Guid> SchoolName { set { oySelector.SetSelectedValue(value); } }

        public INameEntity<Guid> AreaName { set { areaSelector.SetSelectedValue(value); } }
        public Guid SelectedArea { get { return selectedArea; } set { selectedArea = value; } }

        /// <summary>
        /// Reads the chosen item from the dropdown and returns null when nothing is selected. The
        /// setter writes EditValue directly, so a null clears the selection.
        /// </summary>
        public Guid? SelectedPCenter
        {
            get
            {
                var item = ddlPCenters.GetSelectedItem<Guid>();
                return item == null ? (Guid?)null : item.ID;
            }
            set { ddlPCenters.EditValue = value; }
        }

        #endregion

        #region кпд
        /// <summary>
        /// Subscriptions are stored in the private onDeleteAuditorium delegate field, so the class
        /// raises the event through that field.
        /// </summary>
        public event EventHandler<CustomEventArgs<RbdAuditoriums>> OnDeleteAuditorium
        {
            add { onDeleteAuditorium += value; }
            remove { onDeleteAuditorium -= value; }
        }
        #endregion

        /// <summary>
        /// Opens the auditorium dialog for the current station, selected auditorium and list,
        /// passing LockCode and IsHomePPE to the presenter. Only an OK result outside View mode
        /// applies changes. The dialog's list replaces AuditoriumsList wholesale, and the buttons
        /// and totals are then rebuilt from it.
        /// </summary>
        private void ShowAuditoriumDialog(ControlMode mode)
        {
            var controlPresenter = new AuditoriumDialogPresenter(typeof(AuditoriumDialog), mode,
                                                                 LockCode, IsHomePPE);
            DialogResult dlgResult = controlPresenter.ShowForm(this, StationId, SelectedAuditory, AuditoriumsList);
            if (dlgResult == DialogResult.OK && mode != ControlMode.View)
            {
                AuditoriumsList = controlPresenter.AuditoriumList;
                gridView3.RefreshData();

                // Enabled depends on the grid having rows and the card not being in View mode.
                // Visible depends only on the user's CardAudio permission for the matching action,
                // so a button can be visible but disabled.
                btnSaveEditAuditorium.Enabled = gridView3.RowCount > 0 && CurrentMode != ControlMode.View;
                btnSaveEditAuditorium.Visible = UserPrincipal.UserPermissions.AllowAccess(SecureObjectType.CardAudio, Permissions.Modify);

                btnDeleteAuditorium.Enabled = gridView3.RowCount > 0 && CurrentMode != ControlMode.View;
                btnDeleteAuditorium.Visible = UserPrincipal.UserPermissions.AllowAccess(SecureObjectType.CardAudio, Permissions.Delete);

                btnReportAuditorium.Enabled = gridView3.RowCount > 0;

                btnView.Enabled = gridView3.RowCount > 0;
                btnView.Visible = UserPrincipal.UserPermissions.AllowAccess(SecureObjectType.CardAudio, Permissions.Select);

                RecalcAuditoriumsData();
                RecalVerbalAuditoriumsData();
                // Counts only Special auditoriums. For example, a list of three auditoriums with
                // one Special gives 1.
                LimitPotencialAuditoriumsCountNeeded = AuditoriumsList.Count(x => x.LimitPotencial == LimitPotencial.Special);
            }
        }

        /// <summary>
        /// Sums usable capacity over all auditoriums, ignoring places flagged IsBad. Two
        /// auditoriums with 15 places (2 bad) and 10 places (none bad) give Volume 23.
        /// </summary>
        public void RecalcAuditoriumsData()
        {
            AuditoriumsCountNeeded = AuditoriumsList.Count;
            Volume = AuditoriumsList.Sum(x => x.Places.Count(z => z.IsBad == false));
        }

        public void RecalVerbalAuditoriumsData()
        {
            // Any auditorium whose ExamForm flags include Voice counts, even if it has other forms
            // too.
            VerbalAuditoriumsCountNeeded = AuditoriumsList.Count(x => x.ExamForm.ContainsFlag(ExamForm.Voice));

            // Verbal capacity is computed per auditorium from its good places, with the policy
            // applied separately for ordinary and Special auditoriums. The two partial sums are
            // then added together.
            var verbalCount = AuditoriumsList.Where(c => c.LimitPotencial != LimitPotencial.Special)
                                             .Sum(x => PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(
                                                 x.Places.Count(z => z.IsBad == false), LimitPotencial.None));

            var verbalCount_LimitPotencial_True = AuditoriumsList.Where(c => c.LimitPotencial == LimitPotencial.Special)
                                             .Sum(x => PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(
                                                 x.Places.Count(z => z.IsBad == false), LimitPotencial.Special));

            VerbalVolume = verbalCount + verbalCount_LimitPotencial_True;

            IsStandardVerbal = AuditoriumsList.Any(x => x.ExamForm.ContainsFlag(ExamForm.Voice));
        }

        private void btnAddAuditorium_Click(object sender, EventArgs e)
        {
            ShowAuditoriumDialog(ControlMode.Add);
        }

        private void btnSaveEditAuditorium_Click(object sender, EventArgs e)
        {
            ShowAuditoriumDialog(ControlMode.Edit);
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            ShowAuditoriumDialog(ControlMode.View);
        }

        /// <summary>
        /// Deletion is refused when the auditorium is locked or assigned to exams, or when the
        /// remaining auditoriums could not hold what is already distributed or reserved. Only then
        /// is the user asked to confirm.
        /// </summary>
        private void btnDeleteAuditorium_Click(object sender, EventArgs e)
        {
            if (SelectedAuditory != null)
            {
                // The grid selection is matched to the list entry by NotSavedGuid rather than by
                // reference. The handler exits quietly if no entry matches.
                var auditory = AuditoriumsList.SingleOrDefault(p => p.NotSavedGuid == SelectedAuditory.NotSavedGuid);
                if(auditory == null)
                    return;
                // A lock result that converts to true blocks deletion, and its description is
                // shown to the user.
                var locktype = Locker.IsAuditoriumLockedToDelete(auditory.AuditoriumID);
                if(locktype.AsBool())
                {
                    XtraMessageBox.Show(this, "Невозможно удалить аудиторию, так как она заблокирована: " + locktype.GetDescription(), "Наличие блокировок");
                    return;
                }

                // Any station-exam assignment of this auditorium blocks deletion. Each distinct
                // station exam is listed as wave, subject and date.
                var stationExamAuditories = RbdStationExamAuditory.FindAllByAuditory(auditory.AuditoriumID);
                if (stationExamAuditories.Length > 0)
                {
                    var examsList = stationExamAuditories.Select(c => c.StationExam).Distinct();
                    var message = "Удаление аудитории ППЭ невозможно.\n\nАудитория назначена на экзамены:\n";

                    foreach (var sEx in examsList)
                    {
                        message += string.Format("{0} - {1} - {2} г.\n", sEx.Exam.WaveObjectCode.WaveName, sEx.Exam.SubjectCode.SubjectName, Convert.ToDateTime(sEx.Exam.ExamDate).ToShortDate());
                    }
                    message += "\nДля удаления аудитории необходимо отменить её назначение на экзамены.";

                    if (XtraMessageBox.Show(this, message,
                                            "Внимание",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                        return;
                }

                // Starts as an empty array, so the Length check below is simply false when the
                // auditorium has no station.
                var checkExams = new RbdStationsExams[0];

                if(auditory.Station.HasValue)
                    checkExams = RbdStationsExams.FindAllByStations(new[] { auditory.Station.Value });

                if(checkExams.Length > 0 && SelectedAuditory.Station.HasValue)
                {
                    // The capacity the station would have without the selected auditorium. With
                    // sizes 15, 20 and 10, deleting the 10 leaves size 35, so 40 participants on
                    // one date would set notTrue.
                    int size = AuditoriumsList.Where(p => p.NotSavedGuid != SelectedAuditory.NotSavedGuid).Sum(c => c.Size);
                    
                    // Verbal capacity of the remaining auditoriums, computed from summed
                    // VerbalPlaceCount, once for ordinary and once for Special ones.
                    int verbalCount_LimitPotencialFalse = PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(
                                                 AuditoriumsList.Where(c => c.NotSavedGuid != SelectedAuditory.NotSavedGuid && c.LimitPotencial == LimitPotencial.None).Sum(x => x.VerbalPlaceCount), LimitPotencial.None);

                    var verbalCount_LimitPotencialTrue = PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(
                                                 AuditoriumsList.Where(c => c.NotSavedGuid != SelectedAuditory.NotSavedGuid && c.LimitPotencial == LimitPotencial.Special).Sum(x => x.VerbalPlaceCount), LimitPotencial.Special);

                    var notTrue = false;
                    var volumeNotTrue = false;

                    // Each exam date is checked on its own, because only exams on the same date
                    // compete for the same places.
                    var dates = checkExams.Select(c => c.Exam.ExamDate).Distinct();
                    string message = string.Empty;
                    foreach (var date in dates)
                    {
                        var exams = checkExams.Where(c => c.Exam.ExamDate == date);

                        if (!exams.Any())
                            continue;

                        // Counts participants distributed to all of this date's station exams and
                        // compares them with the remaining total size.
                        var partExams = RbdParticipantsExamsOnStation.FindAllByStationExams(exams.Select(c => c.Id).ToArray()).Length;
                        if (size < partExams)
                            notTrue = true;

                        // Only exams that DatExams.IsVoiceExam recognises count against the
                        // remaining verbal capacity.
                        var partVerbalExams = RbdParticipantsExamsOnStation.FindAllByStationExams(exams.Where(x => DatExams.IsVoiceExam(x.Exam.ExamGlobalID)).Select(c => c.Id).ToArray()).Length;
                        if (verbalCount_LimitPotencialTrue + verbalCount_LimitPotencialFalse < partVerbalExams)
                            notTrue = true;

                        // Reserved places are the PlacesCount values of this date's exams, with
                        // null values left out. They are compared with the remaining size.
                        var placeCountNoZero = exams.Where(c => c.PlacesCount != null).Sum(c => c.PlacesCount);

                        if (size < placeCountNoZero && placeCountNoZero != null)
                            volumeNotTrue = true;

                        // Once either flag is set it stays set, so this date and every later date
                        // add their exams that have reserved places or distributed participants to
                        // the message.
                        if (notTrue || volumeNotTrue)
                            foreach (var sEx in exams.Where(x => x.PlacesCount > 0 && x.PlacesCount != null || x.ParticipantsExamsOnStation.Count > 0))
                            {
                                message += string.Format("{0} - {1} - {2} г.\n", sEx.Exam.WaveObjectCode.WaveName, sEx.Exam.SubjectCode.SubjectName, Convert.ToDateTime(sEx.Exam.ExamDate).ToShortDate());   
                            }
                    }

                    // Dismissing the warning with OK ends the handler without deleting.
                    if (notTrue)
                    {
                        message = "В ППЭ распределены Участники на экзамены:\n" + message;

                        message += "\nДля удаления аудитории необходимо уменьшить количество распределенных участников.";

                        if (XtraMessageBox.Show(this, message,
                                                "Внимание",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                            return;
                    }

                    if (volumeNotTrue)
                    {
                        message = "В случае удаления аудитории вместимость ППЭ станет меньше количества мест зарезервированных на экзамены:\n" + message;

                        message += "\nДля удаления аудитории необходимо уменьшить количество зарезервированных мест.";
                        if (XtraMessageBox.Show(this, message,
                                                "Внимание",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                            return;
                    }
                }


                
                // Removal only changes the in-memory list. The change is persisted when the PPE is
                // saved, as the prompt tells the user.
                if (XtraMessageBox.Show(this, "Вы уверены, что хотите удалить Аудиторию?\nДля того чтобы изменения вступили в силу, необходимо сохранить ППЭ", "Подтверждение удаления",
                                        MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // The list is written back through the AuditoriumsList setter rather than only
                    // changed in place, then the grid and totals are refreshed.
                    var auditoriumList = AuditoriumsList;
                    auditoriumList.Remove(auditory);
                    AuditoriumsList = auditoriumList;
                    gridView3.RefreshData();

                    RecalcAuditoriumsData();
                    RecalVerbalAuditoriumsData();
                }
            }
        }


        /// <summary>
        /// Prints only when a card row is selected. PopulateInfoAllPages runs before the selected
        /// row and the auditorium list are passed to PPECardReport.
        /// </summary>
        protected override void OnPrintCardReport()
        {
            if (IsRowSelected)
            {
                PopulateInfoAllPages();
                new ReportingService().AddDataSource("obj", SelectedRow)
                           .AddDataSource("auditoriums", AuditoriumsList)
                           .ShowReport("PPECardReport", ParentForm);
            }
        }

        private void btnReportAuditorium_Click(object sender, EventArgs e)
        {
            // Uses the first selected grid row.
            var selectedAudit = gridView3.GetRow(gridView3.GetSelectedRows()[0]) as AuditoryEntity;

            if (selectedAudit != null)
            {
                // The report needs the stored auditorium record. If TryFind returns null, as for
                // an auditorium that has not been saved yet, the user is asked to save the PPE
                // first.
                var aud = RbdAuditoriums.TryFind(selectedAudit.AuditoriumID);

                if(aud != null)
                    ReportingService.AddDataSource("obj", aud)
                                    .ShowReport("AuditoriumCardReport", ParentForm);
                else
                    XtraMessageBox.Show(this, "Для просмотра отчета по аудитории сохраните изменения в ППЭ", "Требуется сохранение ППЭ",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #region IPPECard

        /// <summary>
        /// Both events are backed by private delegate fields, in the same way as
        /// OnDeleteAuditorium.
        /// </summary>
        public event EventHandler OnAddStationOu
        {
            add { onAddStationOu += value; }
            remove { onAddStationOu -= value; }
        }
        public event Action<bool>  OnShowBlockedByDate
        {
            add { onShowBlockedByDate += value; }
            remove { onShowBlockedByDate -= value; }
        }
        #endregion

        private void btnAddStationOU_Click(object sender, EventArgs e)
        {
            // Opens the school dictionary for the current MOYONumber in single-select mode, so at
            // most one school is chosen.
            var controlPresenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), MOYONumber, null);
            controlPresenter.View.AllowMultiselect = false;
            controlPresenter.View.FormTitle = "Cоздание ППЭ на основе выбранных ОО";
            // The form is hidden before ShowDialog, because WinForms does not allow a form that is
            // already visible to be shown modally.
            controlPresenter.CurrentView.Visible = false;
            if (controlPresenter.CurrentView.ShowDialog(this) == DialogResult.OK)
            {
                if (controlPresenter.Selections.Count > 0)
                {
                    // Any active column filter on the card grid is cleared before the new station
                    // is added.
                    if (!string.IsNullOrEmpty(GridView.ActiveFilterString))
                    {
                        GridView.ClearColumnsFilter();
                    }
                    // Subscribers are notified before OnInsertByOY runs with the first selected
                    // school.
                    onAddStationOu.Invoke(this, EventArgs.Empty);
                    var oyID = controlPresenter.Selections.FirstOrDefault();
                    if (oyID != null)
                    {
                        OnInsertByOY((Guid)oyID);
                    }
                }
            }
        }
    }
}
