/*
 * Runs the participant stage of import format checking. Check walks the participants, participant
 * exams, participant properties and station assignments in the shared DataSourceManager.DataSource
 * and sets flags such as IsBroken, IsLocked, BlockedByDate and CryticalPlanningChanges on those
 * import entities, adding messages through AddInfo and AddWarning. Every step changes that one
 * data source in place, so later steps see the flags and deletions set by earlier ones. The sender
 * type in WizardSettings decides which steps run, and date locking runs only when Key.IsValnoren
 * is true and DatLockDates reports a lock. Blocking a participant by date carries on to its exams
 * and their station assignments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Core;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Interfaces;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Validators;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    /// <summary>
    /// Apart from Check, CorrectProperties and Name, the members are static and read
    /// DataSourceManager.DataSource directly, so they can also be called without an instance.
    /// </summary>
    public class ParticipantsFormatChecker : FormatCheckerBase
    {
        public override void Check()
        {
            // Active entities, minus those with DeleteType.OldDeletedPrevious, are gathered once
            // here for the change, obsolescence and code-change checks further down. Only the
            // branch for senders other than RegionLocal uses them.
            var participantsToProcess = DataSourceManager.DataSource.Participants.Where(ActiveImportEntityFilter)
                .Where(c => c.Item.DeleteType != DeleteType.OldDeletedPrevious).Validate();

            // LocksCorrector runs for every sender except Search and RegionLocal, and it runs
            // before duplicate checking and the property corrections.
            if ((WizardSettings.Sender != ImportSenderType.Search) && (WizardSettings.Sender!=ImportSenderType.RegionLocal))
            {
                LocksCorrector.ApplyParticipantsLocks(DataSourceManager.DataSource);
            }

            // Duplicate checking covers the whole Participants list rather than the filtered set,
            // using the DuplicateCheck setting from ConfigService.
            CheckersExtensions.CheckersExtensions.CheckDuplicates(DataSourceManager.DataSource.Participants, ConfigService.DuplicateCheck);

            CorrectProperties(DataSourceManager.DataSource);

            // RegionLocal imports skip every comparison against database state: changes,
            // obsolescence, code changes and personal data.
            if (WizardSettings.Sender != ImportSenderType.RegionLocal)
            {
                participantsToProcess.CheckChanged();
                participantsToProcess.CheckObsolete();
                participantsToProcess.CheckCodeChanged();

                CheckPersonalDataChanged();
            }

            // These checks run for every sender. Each one filters the data source again on its own
            // instead of using participantsToProcess.
            CheckWithoutExams();
            CheckDeletedExams();
            CheckExamsTestTypeCodes();
            CheckCryticalPlanningChanges();
            CheckBirthday();

            if (WizardSettings.Sender == ImportSenderType.TornetorDrffImport)
                CheckHasValidTestCsv();

            // The participant lock and the participant exam lock are tested separately, so either
            // one can be active without the other.
            if (Key.IsValnoren)
            {
                if (DatLockDates.IsDateLock(ObjectTypeCode.Participant))
                {
                    CheckBlockedByDateParticipants();
                }
                
                if (DatLockDates.IsDateLock(ObjectTypeCode.ParticipantExam))
                {
                    CheckBlockedByDateParticipantExams();
                }
            }

            // Property correction is skipped for Search imports. CheckLockedParticipants and
            // CorrectDropout run for every sender, after all of the flags above are set.
            if (WizardSettings.Sender != ImportSenderType.Search)
                ParticipantsPropertiesCorrector.CorrectParticipantsProperties(DataSourceManager.DataSource);
            
            ParticipantsPropertiesCorrector.CheckLockedParticipants(DataSourceManager.DataSource);

            CorrectDropout(DataSourceManager.DataSource);

            if (WizardSettings.Sender == ImportSenderType.TornetorDrffImport)
            {
                DataSourceManager.DataSource.ParticipantsExams.CheckParticipantRegistrations();
            }
        }

        public override string Name
        {
            // The count is the full size of Participants, including entries that the checks filter
            // out.
            get { return string.Format("Участники (Кол-во: {0})", DataSourceManager.DataSource.Participants.Count); }
        }

        private static ILocker Locker
        {
            // The locker is resolved from the container on each access and is never cached.
            get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); }
        }

        /// <summary>
        /// Marks each deleted CommingForeignLanguageExam property whose import source is
        /// SourceType.Default as broken. Properties from other source types, and properties that
        /// are not deleted, are left as they are.
        /// </summary>
        private void CorrectProperties(ImportDataSource source)
        {
            source.ParticipantProperties
                .Where(x => x.Item.Property == ParticipantPropopertyType.CommingForeignLanguageExam)
                .Where(x => x.ImportSource.SourceType == SourceType.Default)
                .Where(x => x.IsDeleted)
                .Do(x => x.IsBroken = true);
        }

        /// <summary>
        /// Handles participants that the import deletes with ForcedDeleting and that already exist
        /// in the database. If the stored row has DeleteType.None, the entity becomes a changed
        /// deletion. If the stored row already has any other DeleteType, the entity is locked
        /// instead. Both paths add the same message, and participants with no DbItem are ignored.
        /// </summary>
        public static void CorrectDropout(ImportDataSource source)
        {
            foreach (var p in source.Participants.Where(c=>c.Item.DeleteType == DeleteType.ForcedDeleting && c.DbItem!=null))
            {
                if (p.DbItem.DeleteType == DeleteType.None)
                {
                    p.IsChanged = true;
                    p.IsDeleted = true;
                }
                else
                {
                    p.IsLocked = true;
                }
                
                p.AddInfo("Был помечен как выбывший из-за наличия результатов");
            }
        }

        /// <summary>
        /// Breaks each ready, non-deleted participant exam whose exam TestTypeCode is missing from
        /// the codes that ToTestTypeCodes derives from the participant's Gia value. Exams with
        /// TestTypeCode 3 are never checked. For example, if the codes are {1}, an exam with code 2
        /// is broken, while exams with code 1 or 3 pass.
        /// </summary>
        public static void CheckExamsTestTypeCodes()
        {
            var participantExams = DataSourceManager.DataSource.ParticipantsExams.Where(c => c.ReadyToImport && !c.IsDeleted)
                .Where(c => c.Item.ExamDto.TestTypeCode != 3)
                .Where(c => !c.Item.ParticipantDto.Gia.ToTestTypeCodes().Contains(c.Item.ExamDto.TestTypeCode));

            foreach (var c in participantExams)
            {
                c.IsBroken = true;
                c.AddInfo(string.Format("Форма ГИА - {0} не указана для участника", c.Item.GiaName));
            }
        }

        /// <summary>
        /// Flags participants that have no ready, non-deleted participant exam. The participant ids
        /// of those exams go into a HashSet first, so each participant check is a set lookup
        /// instead of a scan over all exams.
        /// </summary>
        public static void CheckWithoutExams()
        {
            var participants =
                DataSourceManager.DataSource.Participants.Where(
                    c => c.IsNotBrokenHidden && !c.IsDeletedPermanently && !(c.Item.DeleteType == DeleteType.OldDeletedPrevious));

            var participantsIds = new HashSet<Guid>();
            participantsIds.UnionWith(DataSourceManager.DataSource.ParticipantsExams.Where(c => c.ReadyToImport && !c.IsDeleted).Select(c => c.Item.Participant).Distinct());

            var result = participants.Where(c => !participantsIds.Contains(c.DtoId));
            foreach (var r in result)
            {
                r.ParticipantWithoutExams = true;
                r.AddInfo("Без экзаменов");
            }
        }

        /// <summary>
        /// Compares FIO, DocumentSeries and DocumentNumber with the stored row. Participants
        /// without a DbItem, such as new ones, are never flagged, and the result is a warning
        /// rather than a break.
        /// </summary>
        public static void CheckPersonalDataChanged()
        {
            var participants =
                DataSourceManager.DataSource.Participants.Where(
                    c => c.IsNotBrokenHidden && !c.IsDeletedPermanently && !(c.Item.DeleteType == DeleteType.OldDeletedPrevious));

            var result = participants.Where(c => c.DbItem != null && (c.Item.FIO != c.DbItem.FIO
                                                                      || c.Item.DocumentSeries != c.DbItem.DocumentSeries
                                                                      || c.Item.DocumentNumber != c.DbItem.DocumentNumber));
            foreach (var r in result)
            {
                r.ParticipantPersonalDataChanged = true;
                r.AddWarning("Изменены перс. данные", false);
            }
        }

        /// <summary>
        /// Flags a participant when at least one ready participant exam of theirs is marked
        /// deleted.
        /// </summary>
        public static void CheckDeletedExams()
        {
            var participants =
                DataSourceManager.DataSource.Participants.Where(
                    c => c.IsNotBrokenHidden && !c.IsDeletedPermanently && !(c.Item.DeleteType == DeleteType.OldDeletedPrevious));

            var deletedpeIds = new HashSet<Guid>();
            deletedpeIds.UnionWith(DataSourceManager.DataSource.ParticipantsExams.Where(c => c.ReadyToImport && c.IsDeleted).Select(c => c.Item.Participant).Distinct());

            var result = participants.Where(c => deletedpeIds.Contains(c.DtoId) && !c.IsDeletedPermanently);
            foreach (var r in result)
            {
                r.ParticipantWithDeletedExams = true;
                r.AddInfo("С удаленными экзаменами");
                // Each deleted exam that is not permanently deleted is listed with its date and
                // subject name. With and Return fall back to "---" when ExamDto or SubjectDto is
                // null.
                foreach (var peItem in DataSourceManager.DataSource.ParticipantsExams.Where(c => c.Item.Participant == r.DtoId && c.ReadyToImport && c.IsDeleted && !c.IsDeletedPermanently))
                    r.AddInfo(string.Format("Удалённый экзамен: {0} - {1}", peItem.Item.With(c => c.ExamDto).Return(c => c.ExamDate, "---"),
                        peItem.Item.With(c => c.ExamDto).With(c => c.SubjectDto).Return(c => c.SubjectName, "---")));
            }
        }

        /// <summary>
        /// Sets CryticalPlanningChanges in three passes, each building id sets first so the later
        /// filters are set lookups.
        /// </summary>
        public static void CheckCryticalPlanningChanges()
        {
            var participants =
                DataSourceManager.DataSource.Participants.Where(
                    c => c.IsNotBrokenHidden && !c.IsDeletedPermanently && !(c.Item.DeleteType == DeleteType.OldDeletedPrevious));

            // First pass: ready participants with any kind of deletion who still have a station
            // assignment are flagged.
            var deletedParticipantsIds = new HashSet<Guid>();
            deletedParticipantsIds.UnionWith(participants.Where(c => c.ReadyToProcess && c.IsAnyDeleted)
                .Select(c => c.DtoId));

            var deletedPEOS = new HashSet<Guid>();
            deletedPEOS.UnionWith(
                DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(
                    c => deletedParticipantsIds.Contains(c.Item.Participant))
                    .Select(c => c.Item.Participant));
            foreach (var p in DataSourceManager.DataSource.Participants.Where(c => deletedPEOS.Contains(c.DtoId) && !c.IsDeletedPermanently))
            {
                p.CryticalPlanningChanges = true;
                p.AddInfo("Удалены распределенные в ППЭ");
            }

            // Second pass: a ready station assignment that points to a deleted participant exam
            // flags its participant. The match goes through the ParticipantsExamsDto objects
            // themselves, so it depends on that type's equality.
            var deletedWithExamsPEOS = new HashSet<Guid>();
            var deletedPE = new HashSet<ParticipantsExamsDto>();
            deletedPE.UnionWith(
                DataSourceManager.DataSource.ParticipantsExams
                    .Where(c => c.ReadyToProcess && c.IsDeleted)
                    .Select(c => c.Item));

            deletedWithExamsPEOS.UnionWith(
                DataSourceManager.DataSource.ParticipantsExamsOnStation
                    .Where(c => c.ReadyToProcess && deletedPE.Contains(c.Item.ParticipantExamDto))
                    .Select(c => c.Item.Participant));
            foreach (var p in DataSourceManager.DataSource.Participants.Where(c => deletedWithExamsPEOS.Contains(c.DtoId) && !c.IsDeletedPermanently))
            {
                p.CryticalPlanningChanges = true;
                p.AddInfo("Удалены экзамены распределенные в ППЭ");
            }

            // Third pass: every participant exam of a participant with HasHiddenDeletion is
            // flagged, whatever its ready or deleted state.
            var planningChangesIds = new HashSet<Guid>();
            planningChangesIds.UnionWith(DataSourceManager.DataSource.Participants.Where(c => c.HasHiddenDeletion).Select(c => c.DtoId));
            foreach (var pe in DataSourceManager.DataSource.ParticipantsExams.Where(c => planningChangesIds.Contains(c.Item.Participant)))
            {
                pe.CryticalPlanningChanges = true;
            }
        }

        /// <summary>
        /// Breaks participants whose birth date is later than DateTimeService.Now. The comparison
        /// includes time of day, so a birth date of today at midnight passes.
        /// </summary>
        public static void CheckBirthday()
        {
            var participants =
                DataSourceManager.DataSource.Participants.Where(
                    c => c.IsNotBrokenHidden && !c.IsDeletedPermanently && !(c.Item.DeleteType == DeleteType.OldDeletedPrevious));

            foreach (var participant in participants)
            {
                if (participant.Item.BirthDay > DateTimeService.Now)
                {
                    participant.IsBroken = true;
                    participant.AddInfo("Некорректная дата рождения");
                }
            }
        }

        /// <summary>
        /// Applies only when the participant has a NewForingLanguageAdmit property whose value is
        /// exactly "1".
        /// </summary>
        public static void CheckHasValidTestCsv()
        {
            var participants =
                DataSourceManager.DataSource.Participants.Where(
                    c => c.IsNotBrokenHidden && !c.IsDeletedPermanently && !(c.Item.DeleteType == DeleteType.OldDeletedPrevious));

            foreach (var participant in participants)
            {
                // If several properties match, only the first one is used. The search is linear
                // per participant, so the cost grows with participants times properties.
                var forTornetor =
                    DataSourceManager.DataSource.ParticipantProperties.FirstOrDefault(
                        x => x.Item.Participant == participant.Item.DtoID
                             && x.Item.Property ==
                             ParticipantPropopertyType.NewForingLanguageAdmit);
                if (forTornetor != null)
                {
                    if (forTornetor.Item.PValue == "1")
                    {
                        var hasValidTest =
                            DataSourceManager.DataSource.ParticipantProperties.FirstOrDefault(
                                x => x.Item.Participant == participant.Item.DtoID
                                     && x.Item.Property ==
                                     ParticipantPropopertyType.NewHasValidTest);
                        // Breaks the participant only when there is no outgoing school name and
                        // the valid-test property is missing or does not equal "1".
                        if (string.IsNullOrEmpty(participant.Item.SchoolOutcomingName) && (hasValidTest == null || hasValidTest.Item.PValue != "1"))
                        {
                            participant.IsBroken = true;
                            participant.AddInfo(
                                "Снятие признака \"Есть действующий зачёт\" невозможно, т.к. участник имеет признак \"Допуск к ГИА\"");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A new participant is always blocked. An existing participant is blocked when the import
        /// does not delete it and the stored row is already BlockedByDate or deleted.
        /// </summary>
        public static void CheckBlockedByDateParticipants()
        {
            var participants =
                DataSourceManager.DataSource.Participants.Where(
                    c => c.IsNotBrokenHidden && !c.IsDeletedPermanently && !(c.Item.DeleteType == DeleteType.OldDeletedPrevious)).ToArray();

            foreach (var participant in participants)
            {
                if (participant.IsNew)
                {
                    MarkParticipantBlockedByDate(participant);
                }

                if (participant.DbItem != null)
                {
                    if (!participant.Item.IsDeleted)
                    {
                        if (participant.DbItem.DeleteType == DeleteType.BlockedByDate || participant.DbItem.IsDeleted)
                        {
                            MarkParticipantBlockedByDate(participant);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only non-broken, not permanently deleted exams whose ExamDto is lockable are considered.
        /// </summary>
        public static void CheckBlockedByDateParticipantExams()
        {
            var participantExams = DataSourceManager.DataSource.ParticipantsExams
                .Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently)
                .Where(x => x.Item.ExamDto.IsLockableExam())
                .ToArray();

            foreach (var participantExam in participantExams)
            {
                // A new registration is blocked unless RbdParticipantsExamsHistory shows the
                // participant was already registered on that exam.
                if (participantExam.IsNew)
                {
                    var participantId = participantExam.Item.Participant;
                    var examId = participantExam.Item.Exam;

                    var wasRegistered = RbdParticipantsExamsHistory.ParticipantWasRegisteredOnExam(participantId, examId);
                    if (!wasRegistered)
                    {
                        MarkParticipantExamBlockedByDate(participantExam);
                        ExcludeParticipantExamPlaning(participantExam);
                    }
                }

                // This check is independent of the one above: any registration that the Locker
                // reports as locked by date is blocked as well, whether new or not.
                if (Locker.IsParticipantExamLockByDate(participantExam.Item.Participant, participantExam.Item.Exam))
                {
                    MarkParticipantExamBlockedByDate(participantExam);
                    ExcludeParticipantExamPlaning(participantExam);
                }
            }
        }

        /// <summary>
        /// Sets DeleteType to BlockedByDate on the imported item itself, and then handles every
        /// exam of the participant. Station assignments are locked for all of those exams, but only
        /// lockable exams are themselves marked as blocked.
        /// </summary>
        private static void MarkParticipantBlockedByDate(ImportParticipantEntity participant)
        {
            participant.Item.DeleteType = DeleteType.BlockedByDate;
            participant.BlockedByDate = true;
            participant.AddInfo("Заблокирован по срокам внесения");

            var participantExams = DataSourceManager.DataSource.ParticipantsExams
                .Where(x => x.Item.Participant == participant.DtoId)
                .ToArray();

            foreach (var participantExam in participantExams)
            {
                if (participantExam.Item.ExamDto.IsLockableExam())
                {
                    MarkParticipantExamBlockedByDate(participantExam);
                }

                ExcludeParticipantExamPlaning(participantExam);
            }
        }

        private static void MarkParticipantExamBlockedByDate(ImportEntity<ParticipantsExamsDto> participantExam)
        {
            participantExam.BlockedByDate = true;
            participantExam.AddInfo("Заблокирован по срокам внесения");
        }

        /// <summary>
        /// Locks each station assignment whose participant and exam ids both match the given
        /// participant exam. These locks come with a warning rather than a break.
        /// </summary>
        private static void ExcludeParticipantExamPlaning(ImportEntity<ParticipantsExamsDto> participantExam)
        {
            var participantId = participantExam.Item.Participant;
            var examGlobalId = participantExam.Item.Exam;

            var peops = DataSourceManager.DataSource.ParticipantsExamsOnStation
                .Where(x => x.Item.Participant == participantId)
                .Where(x => x.Item.Exam == examGlobalId).ToArray();

            peops.ForEach(
                x =>
                {
                    x.IsLocked = true;
                    x.AddWarning("Связано с заблокированным участником по срокам внесения", false);
                });
        }
    }
}
