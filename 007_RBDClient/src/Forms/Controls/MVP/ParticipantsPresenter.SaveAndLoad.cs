/*
 * Handles saving and loading participant records for the participants presenter: editing,
 * inserting, restoring a duplicate, showing lock details and building the list. Saves and inserts
 * copy the card's values from the view with FillFromView and FillFromViewOvzInfo inside an
 * ActiveRecord TransactionScope. They then clear PageController, log the change through
 * ParticipantLogService and refresh the grid row and the main tree. When NeedBlockedByDate holds,
 * the user must first confirm a letter-and-comment dialog, and its text is stored on the
 * participant's RbdLocks record. Building the list may first reset date blocks on participants
 * whose lock has been set to Unlocked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;

using QRCoder;
using RBD.AbbyyAuthorizer;
using RBD.Client.Common;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Extensions;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP.ParticipantExecutor;
using RBD.Client.Forms.Controls.MVP.RerocordCreators;
using RBD.Client.Forms.Dialogs;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Client.Services.LogServices;
using RBD.Client.Utils;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using RBD.Client.Properties;
using RBD.Client.Domain.Extensions;

namespace RBD.Client.Forms.Controls.MVP
{
    public partial class ParticipantsPresenter : PresenterSborPager<IParticipants, UserControlBase, RbdParticipants>
    {
        /// <summary>
        /// Returns false when the participant is null or the blocking dialog is not confirmed, and
        /// true otherwise. The steps run in order: dialog, transactional write, block or unblock,
        /// passport issue dates, log entry, then grid and tree refresh.
        /// </summary>
        protected bool SaveRecord(RbdParticipants participant)
        {
            if (participant == null)
                return false;

            // Guid.Empty means no school is selected; the check before the tree refresh also
            // requires a selected school, so an empty selection never triggers a tree update.
            var schoolId = View.SchoolsSelected.HasValue ? View.SchoolsSelected.Value : Guid.Empty;
            var oldSchoolId = Guid.Empty;
            // The stored school is read from the DTO before FillFromView alters the entity, so
            // oldSchoolId holds the value as it was before this save.
            var p = RbdParticipants.FindDtoById(participant.Id);
            if (p != null)
                oldSchoolId = p.SchoolRegistration;

            var letterCommentResult = new LetterCommentDialogResult();
            RbdLocks locks = null;
            // The letter-and-comment dialog is asked for only when date blocking applies and the
            // participant being saved has EGE exams on main dates; cancelling it aborts the save
            // before anything is written.
            if (NeedBlockedByDate && HaveEgeExamsOnMainDates(participant))
            {
                // If the participant has no lock yet, CreateParticipantLock makes one as Unlocked
                // with empty letter and comment, so the dialog always has a record to prefill and
                // the confirmed text has somewhere to go.
                locks = RbdLocks.FindByParticipant(participant.Id) ??
                        RbdLocks.CreateParticipantLock(participant.Id, "",
                            "", LockStatusType.Unlocked);
                var dialog = new BlockedByDateSaveDialog(_еxamBlockInfo, locks.DocumentNumber, locks.LockComment);
                letterCommentResult = dialog.Show(CurrentView);
                if (letterCommentResult.DialogResult!=DialogResult.Yes)
                    return false;
            }

            using (var trasScope = new TransactionScope())
            {
                // Refresh reloads the participant inside the transaction before personal-info
                // change detection and FillFromView apply the view values.
                participant.Refresh();
                bool isPersonalData = IParticipantsExtensions.IsChangedPersonalInfo(View);
                if (isPersonalData)
                    participant.PersonalInfoChanged();

                // locks is non-null only after the dialog was confirmed, so the letter and comment
                // are written in the same transaction as the participant.
                if (locks != null)
                {
                    locks.DocumentNumber = letterCommentResult.LetterText;
                    locks.LockComment = letterCommentResult.CommentText;
                    locks.SaveAndFlush();
                }

                // Called here with false, while InsertRecord passes true.
                participant = FillFromView(participant, false);
                FillFromViewOvzInfo(participant);

                participant.UpdateAndFlush();
                // Station-exam relations left empty after the update are removed within the same
                // transaction scope.
                RbdStationExamAuditory.DeleteAllEmptyRelations();
                RbdStationsExams.DeleteAllEmptyRelations();
            }

            PageController.Clear();

            bool lockblock = false;

            // For the distinct exam dates with wave code 3, BlockBySelectData runs at most once:
            // lockblock becomes true after the first block and stops further calls, and stays
            // false when IsBlockParticipant returns false.
            DatExams.FindAll()
                .Where(x => x.WaveCode == 3)
                .Select(x => x.ExamDate)
                .Distinct()
                .Do(x =>
                {
                    if (lockblock || !RbdPartcipantsExtensions.IsBlockParticipant(participant))
                        return;
                    BlockBySelectData(participant);
                    lockblock = true;
                });

            // When the view's Blocked flag differs from the stored one and no automatic block
            // happened, blockHandler is queued as asynchronous and refreshHandler as synchronous
            // in a wait window, which is shown as a dialog.
            if (View.Blocked != participant.Blocked && !lockblock)
            {
                EventHandler blockHandler = (a, b) =>
                {
                    if (View.Blocked)
                        BlockBySelectData(participant);
                    else
                        UnblockBySelectData(participant);
                };
                EventHandler refreshHandler = (a, b) => BuildList();

                var waitWindow = new WaitWindow();
                waitWindow.Add(WaitWindow.CallDelegateMethod.Asynh, blockHandler);
                waitWindow.Add(WaitWindow.CallDelegateMethod.Synh, refreshHandler);
                ShowDialog(waitWindow);
            }
            else if (View.Blocked && !lockblock && View.BlockedReason != participant.BlockedReason)
            {
                // Here the participant stays blocked and only the reason changed, so just
                // BlockedReason is written and flushed, without a wait window.
                participant.BlockedReason = View.BlockedReason;
                participant.UpdateAndFlush();
            }


            // Passport issue dates and the log entry are written after the transaction scope and
            // the block handling.
            SavePassportIssuedDates(participant);
            ParticipantLogService.Edit(participant);

            // The grid row is read again through FindEntityCard, so it shows the saved values
            // rather than the edited entity.
            View.UpdateRowGrid(RbdParticipants.FindEntityCard(participant.Id));
            if (View.SchoolsSelected.HasValue && oldSchoolId != schoolId)
            {
                // Example: moving a participant from school A to school B sends a tree update for
                // both A and B.
                var oldSchool = RbdSchools.Find(oldSchoolId);
                var newSchool = RbdSchools.Find(schoolId);


                MessagesService.CallMainTreeUpdate(oldSchool);
                MessagesService.CallMainTreeUpdate(newSchool);
            }

            return true;
        }

        /// <summary>
        /// Syncs RbdExamPassport issue dates with the two view lists, and writes nothing if either
        /// list is null. A row is kept when the participant's ParticipantsExams still contains its
        /// exam id and the row has a date. A kept row updates an existing pass with SetIssueDate or
        /// adds one with AddIssueDate; any other row deletes its existing pass. Example: a dated
        /// row with no pass leads to AddIssueDate, and an undated row with a pass leads to
        /// DeleteIssueDate.
        /// </summary>
        private void SavePassportIssuedDates(RbdParticipants participant)
        {


            if (View.ParticipantExamsOnStation == null ||
                View.ParticipantsOpusOnSchool == null)
                return;

            if (View.ParticipantExamsOnStation != null)
            {
                var examIds = View.ParticipantExamsOnStation.Select(x => x.ParticipantsExamsID);
                // The existing passes for all listed exam ids are loaded in one call and then
                // matched to each row by ParticipantExam.Id.
                var existingExamPasses = RbdExamPassport.GetIssueDate(examIds.ToArray());

                foreach (var entity in View.ParticipantExamsOnStation)
                {
                    var delete = participant.ParticipantsExams.Any(x => x.Id == entity.ParticipantsExamsID);
                    var pExamId = entity.ParticipantsExamsID;
                    var pass = existingExamPasses.FirstOrDefault(x => x.ParticipantExam.Id == pExamId);
                    if (entity.ExamPassIssueDate.HasValue && delete)
                    {
                        if (pass != null)
                            RbdExamPassport.SetIssueDate(pExamId, entity.ExamPassIssueDate.Value);
                        else
                            RbdExamPassport.AddIssueDate(pExamId, entity.ExamPassIssueDate.Value);
                    }
                    else
                    {
                        if (pass != null)
                            RbdExamPassport.DeleteIssueDate(pExamId);
                    }
                }
            }

            // School-level rows follow the same rules as the station rows above.
            if (View.ParticipantsOpusOnSchool != null)
            {
                var examIds = View.ParticipantsOpusOnSchool.Select(x => x.ParticipantsExamsID);
                var existingExamPasses = RbdExamPassport.GetIssueDate(examIds.ToArray());

                foreach (var entity in View.ParticipantsOpusOnSchool)
                {
                    var delete = participant.ParticipantsExams.Any(x => x.Id == entity.ParticipantsExamsID);
                    var pExamId = entity.ParticipantsExamsID;
                    var pass = existingExamPasses.FirstOrDefault(x => x.ParticipantExam.Id == pExamId);
                    if (entity.ExamPassIssueDate.HasValue && delete)
                    {
                        if (pass != null)
                            RbdExamPassport.SetIssueDate(pExamId, entity.ExamPassIssueDate.Value);
                        else
                            RbdExamPassport.AddIssueDate(pExamId, entity.ExamPassIssueDate.Value);
                    }
                    else
                    {
                        if (pass != null)
                            RbdExamPassport.DeleteIssueDate(pExamId);
                    }
                }
            }
        }

        /// <summary>
        /// ParticipantCreator looks for a duplicate to restore from the view. A restored
        /// participant goes through SaveRecord, including its blocking dialog, and is selected only
        /// when the save succeeds. It is returned even when SaveRecord returns false.
        /// </summary>
        protected override RbdParticipants TryToRestoreDuplicate()
        {
            var restoreParticipant = new ParticipantCreator().TryToRestoreDuplicate(View);
            if (restoreParticipant != null)
            {
                if (SaveRecord(restoreParticipant))
                {
                    View.SelectRow(restoreParticipant);
                }
            }
            return restoreParticipant;
        }

        protected override RbdParticipants CreateRecord()
        {
            // Only builds the participant from the view; InsertRecord is what persists it.
            return new ParticipantCreator().Create(View);
        }

        /// <summary>
        /// Falls back to the base lock display unless date blocking applies and either the
        /// participant is BlockedByDate or some of its exams are among the blocked exam ids.
        /// </summary>
        protected override void View_ShowLocks(object sender, EventArgs e)
        {
            var participantExamLockIds =
                RbdLocks.FindBlockedExamIdsByParticipant(SelectedRow.Id);
      
            // Exams are matched by ExamGlobalID against the lock ids; the resulting sequence is
            // lazy, so each Any() and the dialog evaluate it again.
            var blockbyDateEgeRegDates = SelectedRow.ParticipantsExams.Select(x => x.Exam)
               .Where(x => participantExamLockIds.Contains(x.ExamGlobalID))
               .Select(x => x.ToString());

            View.UpdateExamCount(new[] { SelectedRow.Id });

            if(!NeedBlockedByDate || (SelectedRow.DeleteType!=DeleteType.BlockedByDate && !blockbyDateEgeRegDates.Any()))
            {
                base.View_ShowLocks(sender, e);
                return;
            }

            var locksMessage = GetLocksList();
            var blocked = RbdLocks.FindByObjectIdAndType(SelectedRow.Id, ObjectTypeCode.PartRegField);


            // The message joins the general lock list, if there is one, with one line for each
            // kind of date block. A participant who is BlockedByDate and also has blocked
            // registrations gets both lines.
            var builder = new StringBuilder()
                .Append(locksMessage.HasMessages ? locksMessage.ToString() + "\n\n" : "")
                .Append(SelectedRow.DeleteType == DeleteType.BlockedByDate
                    ? "Участник заблокирован: внесение сведений после срока\n"
                    : "")
                .Append(blockbyDateEgeRegDates.Any()
                    ? "Регистрации участника заблокированы: внесение сведений после срока"
                    : "");
            var lockDialog = new BlockedByDateLocksInfo(
                builder.ToString(),
                blocked != null ? blocked.DocumentNumber : "",
                blocked != null ? blocked.LockComment : "", blockbyDateEgeRegDates);
            var result = lockDialog.Show(CurrentView);

            // The edited letter and comment are saved only when a PartRegField lock exists and the
            // dialog returns Yes; otherwise they are discarded.
            if (blocked != null && result.Result == DialogResult.Yes)
            {
                blocked.DocumentNumber = result.Letter;
                blocked.LockComment = result.Comment;
                blocked.SaveAndFlush();
            }
        }

        /// <summary>
        /// Under date blocking the new participant is always created as BlockedByDate and Locked
        /// once the dialog is confirmed. The dialog's info text depends on whether the participant
        /// has EGE exams on main dates. Returns false only when the dialog is cancelled.
        /// </summary>
        protected override bool InsertRecord(RbdParticipants participant)
        {
            var letterCommentResult = new LetterCommentDialogResult();
            if (NeedBlockedByDate)
            {
                var dialog = new BlockedByDateSaveDialog(
                    HaveEgeExamsOnMainDates(participant) ? _participantExamBlockInfo : _participantBlockInfo);
                letterCommentResult = dialog.Show(CurrentView);
                if (letterCommentResult.DialogResult != DialogResult.Yes)
                    return false;

                participant.DeleteType = DeleteType.BlockedByDate;
                participant.LockStatusCode = LockStatusType.Locked;
            }

            EventHandler att = (a, n) =>
            {
                // Insert and its log entry run together inside the wait window; the card's fields,
                // subjects and exams are written with the new participant in one transaction.
                using (new TransactionScope())
                {
                    participant = FillFromView(participant, true);
                    FillFromViewOvzInfo(participant);
                    participant.CreateAndFlush();
                }
                ParticipantLogService.New(participant);
            };
            // ExecuteSync runs the insert in a wait window and returns after it, so
            // SchoolRegistration is available to the steps below.
            WaitWindow.ExecuteSync(CurrentView, att);


            // Government and school are reloaded so the tree update sees their state after the
            // insert.
            var government = participant.SchoolRegistration.Government;
            var school = participant.SchoolRegistration;
            government.Refresh();
            school.Refresh();

            #region MessagesService

            MessagesService.CallMainTreeUpdate(school);

            #endregion

            PageController.Clear();

            // Counts are recalculated after the insert, before the grid row is refreshed.
            ParticipantExecutor.ParticipantRecountCount();

            View.UpdateRowGrid(RbdParticipants.FindEntityCard(participant.Id));

            return true;
        }        
        
        /// <summary>
        /// Clears cached card pages before the base rebuild, then mirrors the executor's
        /// DeletedOnly flag. The clear-filter control is enabled only while the executor is a
        /// ParticipantsFilter.
        /// </summary>
        protected override void BuildList()
        {
            PageController.Clear();

            base.BuildList();

            View.DeletedOnly = Executor.DeletedOnly;
            View.ClearFilterEnabled(Executor is ParticipantsFilter);
        }

        protected override IEnumerable<RbdParticipants> GetData()
        {
            return GetData(false);
        }

        /// <summary>
        /// The unlock check runs before Executor.Get, so participants reset by it already show
        /// their new state in this page. GetData() passes false, so the "nothing found" message
        /// appears only for callers that pass true.
        /// </summary>
        private IEnumerable<RbdParticipants> GetData(bool showAnswer)
        {
            CheckUnblokedParticipants(showAnswer);

            return Executor.Get(Pager);
        }

        /// <summary>
        /// Функция проверяет каких участников нужно разблокировать
        /// </summary>
        /// <summary>When the unlocked participants were last checked (at most every 10 minutes).</summary>
        private DateTime _lastChekLockStatus;

        void CheckUnblokedParticipants(bool showAnswer)
        {
            // Runs only on an VALNOREN key and at most once per ten minutes; the timestamp is updated
            // before the query, so a failing query is not retried until the next window.
            if (!Key.IsValnoren || _lastChekLockStatus.AddMinutes(10) >= DateTimeService.Now)
                return;
            _lastChekLockStatus = DateTimeService.Now;

            // Selects participants whose DeleteType is BlockedByDate while their lock row has
            // LockStatusCode Unlocked, meaning date-blocked participants whose lock has been
            // lifted.
            const string sql = @"SELECT p.ParticipantID
                        FROM rbd_Locks lk
                        LEFT JOIN rbd_Participants p ON lk.ObjectId = p.ParticipantID
                        WHERE p.DeleteType = :deleteTypeBlocked 
	                        AND lk.LockStatusCode = :lockStatusUnbloked";


            var queryGetLocksByParticipant = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql, sql);
            queryGetLocksByParticipant.SetParameter("deleteTypeBlocked", DeleteType.BlockedByDate);
            queryGetLocksByParticipant.SetParameter("lockStatusUnbloked", LockStatusType.Unlocked);

            var ids = queryGetLocksByParticipant.Execute();

            // The found participants are listed with name, birth date and document. Their
            // DeleteType is then reset to None, saved and flushed, so the next run no longer
            // returns them.
            if (ids.Length > 0)
            {
                var participants = RbdParticipants.FindAll(Expression.In("Id", ids));
                CurrentView.ShowScrollMessage("Принято решение о снятии блокировки с участников, заблокированных ранее по срокам:",
                    participants.Select(x => $@"{x.Fio.ToString()} {x.BirthDay.ToShortDate()} {x.Document.ToString()} "), "Внимание");

                participants.Do(x => x.DeleteType = DeleteType.None);
                participants.Do(x => x.Save());

                SessionFactory.Session.Flush();
            }
            else if (showAnswer)
            {
                CurrentView.ShowInfoMessage("Новых разблокированных участников не найдено.");
            }
        }


        void View_OnRefresh(object sender, EventArgs e)
        {
            BuildList();
        }

        /// <summary>
        /// Проверяет загружена ли вкладка Группы предметов
        /// </summary>
        /// <param name="participantId">Id Участника</param>
        private bool IsParticipantsProfilingSubjectTabLoaded(Guid participantId)
        {
            // Asks PageController whether the profile-subjects page for this participant has
            // already been loaded.
            return PageController.IsLoad(participantId, (int)ParticipantCardPages.ProfileSubj);
        }

        /// <summary>
        /// Проверяет загружена ли вкладка Предметы
        /// </summary>
        /// <param name="participantId">Id Участника</param>
        private bool IsParticipantsSubjectTabLoaded(Guid participantId)
        {
            // Asks PageController whether the reduced-subjects page for this participant has
            // already been loaded.
            return PageController.IsLoad(participantId, (int)ParticipantCardPages.ReducedSubj);
        }

        /// <summary>
        /// Установка доп.параметров из View
        /// Параметры, установленные из View, не являются неотьемлемой, а следовательно не входят в логику и не должны устанавливаться при каждом сохранении.
        /// </summary>
        private RbdParticipants FillFromViewOnlyAddParams(RbdParticipants participant)
            {
            // New participants are returned unchanged; only existing ones receive the extra flags,
            // SNILS number and comment from the view.
            if (participant.IsNew)
                return participant;
            
            participant.GiaAllowed = View.GiaAllowed;
            participant.HasValidTest = View.HaveValidTest;
            participant.FormationForeignState = View.FormationForeignState;
            participant.ClosedEducation = View.ClosedEducation;
            participant.Disability = View.Disability;
            participant.TwoSubjects = View.TwoSubjects;
            participant.Refugee = View.Refugee;
            participant.SnilsNumber = View.SnilsNumber;
            participant.SetComment(View.Comment);
            return participant;
        }

        /// <summary>
        /// Does nothing unless the ParticipantDocuments module is enabled. For the Pmpk and Invalid
        /// document types, only the first document of each type is handled. When the view flag is
        /// set, that document is created if missing, given its number and dates, and saved. When
        /// the flag is cleared, it is removed from the collection and deleted.
        /// </summary>
        void FillFromViewOvzInfo(RbdParticipants participant)
        {
            if (!Services.Modules.ParticipantDocuments)
                return;

            var pmpk = participant.Documents.FirstOrDefault(x => x.DocumentType == ParticipantDocumentType.Pmpk);
            if (View.OvzInfo.Pmpk)
            {
                if (pmpk == null)
                {
                    pmpk = new RbdParticipantDocuments
                    {
                        DocumentType = ParticipantDocumentType.Pmpk,
                        Participant = participant,
                        DocumentName = View.OvzInfo.PmpkNumber
                    };
                    participant.Documents.Add(pmpk);
                }

                // Number and dates are assigned on every save, so an existing document takes the
                // view's current values.
                pmpk.DocumentName = View.OvzInfo.PmpkNumber;
                pmpk.DateFrom = View.OvzInfo.PmpkIssueDate;
                pmpk.DateTo = View.OvzInfo.PmpkFinishingDate;
                pmpk.Save();
            }
            else
            {
                if (pmpk != null)
                {
                    participant.Documents.Remove(pmpk);
                    pmpk.Delete();
                }
            }

            var invalid = participant.Documents.FirstOrDefault(x => x.DocumentType == ParticipantDocumentType.Invalid);
            if (View.OvzInfo.Invalidnost)
            {
                if (invalid == null)
                {
                    invalid = new RbdParticipantDocuments
                    {
                        DocumentType = ParticipantDocumentType.Invalid,
                        Participant = participant,
                        DocumentName = View.OvzInfo.InvalidnostNumber
                    };
                    // A new Invalid document is saved once on creation and again after its dates
                    // are assigned.
                    invalid.Save();

                    participant.Documents.Add(invalid);
                }

                invalid.DocumentName = View.OvzInfo.InvalidnostNumber;
                invalid.DateFrom = View.OvzInfo.InvalidnostIssueDate;
                invalid.DateTo = View.OvzInfo.InvalidnostFinishingDate;
                invalid.Save();
            }
            else
            {
                if (invalid != null)
                {
                    participant.Documents.Remove(invalid);
                    invalid.Delete();
                }
            }
        }
    }
}
