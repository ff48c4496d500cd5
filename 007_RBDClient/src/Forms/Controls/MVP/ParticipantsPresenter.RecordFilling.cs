/*
 * Copies the participant form into an RbdParticipants entity and brings its linked records in line
 * with what the form selects. FillFromView sets the scalar fields and dictionary references first.
 * It then syncs subject and profiling-subject links, calls UpdateExams and
 * UpdateParticipantExamsOnSchools, and finally updates school participant links. UpdateExams
 * compares the participant's exam rows with the exams that the view's SubjectExamEntityList
 * resolves to, through GetDeletedExams and GetAddedExams. Some steps delete and flush rows at
 * once, while others only change collections that later Save calls persist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Nested;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.MVP
{
    public partial class ParticipantsPresenter : PresenterSborPager<IParticipants, RBD.Client.Forms.Controls.ControlCommon.UserControlBase, RbdParticipants>
    {
        /// <summary>
        /// Changes the given participant and returns it, or the instance returned by
        /// FillFromViewOnlyAddParams. View.BirthDay must have a value, because .Value throws
        /// otherwise. Passing create as true forces the subject and profiling-subject sync even
        /// when those tabs were never loaded.
        /// </summary>
        private RbdParticipants FillFromView(RbdParticipants participant, bool create)
        {
            // Устанавливаем свойства

            participant.SchoolOutcoming = View.OutcomingSchool.HasValue ? RbdSchools.Find(View.OutcomingSchool) : null;

            participant.Fio.Name = View.ParticipantName;
            participant.Fio.Surname = View.Surname;
            participant.Fio.SecondName = View.SecondName;
            participant.Document.DocumentNumber = View.DocumentNumber;
            participant.Document.DocumentSeries = View.DocumentSeries;
            participant.Sex = View.Sex;
            participant.Citizenship = RbdcDictionary<RbdcCitizenship>.Find(View.CitizenshipSelected);

            // The ?? operator binds tighter than ?:. A graduate with a valid test takes
            // SelectedRegionAnother. Anyone else takes SelectedRegion, or the key's RegionCode
            // when that is null. Example: Graduate, HaveValidTest false, SelectedRegion null gives
            // a lookup of Key.RegionCode.
            participant.FinishRegion = RbdRegions.Find(
                View.ParticipiantCategorySelected == (int)ParticipantCategory.Graduate && View.HaveValidTest
                ? View.SelectedRegionAnother
                : View.SelectedRegion ?? ServicesPresenter.Key.RegionCode
            );
            participant.Document.DocumentType = !View.DocumentTypeSelected.HasValue ? null : RbdcDictionary<RbdcDocumentTypes>.Find(View.DocumentTypeSelected.Value);
            participant.BirthDay = View.BirthDay.Value;
            participant.PClass = View.PClass;
            participant.LimitPotencial = View.LimitPotencialTypeSelected;
            participant.Gia = View.Gia;
            participant.GiaAccept = View.GiaResultSelected;
            participant.ParticipantCategory = !View.ParticipiantCategorySelected.HasValue ? null : RbdcDictionary<RbdcParticipantCategories>.Find(View.ParticipiantCategorySelected.Value);
            participant.Study = View.EducationFormSelected.HasValue ? RbdcDictionary<RbdcStudy>.Find(View.EducationFormSelected) : null;
            // The outgoing school name follows the same graduate-with-valid-test rule as the
            // region, and every other case stores an empty string.
            participant.SchoolOutcomingName = View.ParticipiantCategorySelected == (int)ParticipantCategory.Graduate && View.HaveValidTest ? View.SchoolOutcomingName : string.Empty;
            participant.SchoolRegistration = RbdSchools.TryFind(View.SchoolsSelected);
            // An auth code is generated only for new records and only under the Moyo or Valnoren key.
            if (participant.IsNew)
            {
                if (ServicesPresenter.Key.IsMoyo || ServicesPresenter.Key.IsValnoren)
                {
                    participant.GenerateAuthCode();
                }
            }
            participant.Gia = View.Gia;
            participant = FillFromViewOnlyAddParams(participant);

            // Since && binds tighter than ||, the sync runs when the subjects are unlocked and
            // their tab is loaded, or on create, or for the mass-add control.
            if (!View.IsParticipantSubjectsLocked.AsBool() && IsParticipantsSubjectTabLoaded(participant.Id) || create
                // Массовое добавление
                || View is ParticipantMassControl)
            {
                // сперва сравнить сохраненные с тем что на вьюхе и удалить не выбранное
                RbdParticipantsSubject[] subjectsInDb = RbdParticipantsSubject
                    .FindAllByParticipant(participant.Id);
                // Subject codes already in the database are captured here, so the add loop below
                // skips them.
                int[] sInDb = subjectsInDb
                    .Select(c => c.Subject.SubjectCode)
                    .ToArray();
                // Rows whose code is no longer selected are removed from the collection and
                // deleted with an immediate flush. Example: stored codes {1,2} and selected codes
                // {2,5} delete 1, add 5 and leave 2 alone.
                foreach (RbdParticipantsSubject exclude in subjectsInDb.Where(c => !View.ShortSubjectsSelected.Contains(c.Subject.SubjectCode)))
                {
                    participant.ParticipantsSubjects.Remove(exclude);
                    exclude.DeleteAndFlush();
                }
                // New links are only added to the collection and reach the database with a later
                // Save.
                foreach (int subjectSelectedCode in View.ShortSubjectsSelected.Where(aSubject => !sInDb.Contains(aSubject)))
                {
                    int code = subjectSelectedCode;
                    var subject = new RbdParticipantsSubject
                    {
                        Subject = DatSubjects.Find(code),
                        Participant = participant
                    };
                    participant.ParticipantsSubjects.Add(subject);
                }
            }

            // Same diff as for subjects, applied to profiling subjects and governed by their own
            // lock and tab-loaded check.
            if (!View.IsParticipantProfSubjectsLocked.AsBool() && IsParticipantsProfilingSubjectTabLoaded(participant.Id) || create
                // Массовое добавление
                || View is ParticipantMassControl)
            {
                RbdParticipantsProfilingSubject[] subjectsInDb = RbdParticipantsProfilingSubject
                  .FindAllByParticipant(participant.Id);
                int[] sInDb = subjectsInDb
                    .Select(c => c.Subject.SubjectCode)
                    .ToArray();
                foreach (RbdParticipantsProfilingSubject exclude in subjectsInDb.Where(c => !View.ProfilingSubjectsSelected.Contains(c.Subject.SubjectCode)))
                {
                    participant.ParticipantsProfilingSubjects.Remove(exclude);
                    exclude.DeleteAndFlush();
                }
                foreach (int subjectSelectedCode in View.ProfilingSubjectsSelected.Where(aSubject => !sInDb.Contains(aSubject)))
                {
                    int code = subjectSelectedCode;
                    var subject = new RbdParticipantsProfilingSubject
                    {
                        Subject = DatSubjects.Find(code),
                        Participant = participant
                    };
                    participant.ParticipantsProfilingSubjects.Add(subject);
                }
            }

            // Exams are updated before the exams-on-school pass, so that pass sees the exam
            // collection after additions and deletions.
            UpdateExams(participant);
            UpdateParticipantExamsOnSchools(participant, create);

            // Saved again only when the school participant links actually changed (none chosen: the
            // registration-places dialog was not opened, the links stay).
            if (View.SchoolParticipantsIds != null && participant.UpdateSchoolParticipants(View.SchoolParticipantsIds))
                participant.Save();

            return participant;
        }

        /// <summary>
        /// Both the deleted and added sets are computed before anything changes, so each reflects
        /// the participant's exams on entry.
        /// </summary>
        private void UpdateExams(RbdParticipants participant)
        {
            var deletedExams = GetDeletedExams(participant);
            var addedExams = GetAddedExams(participant);

            UpdateEditedGveExams(participant);

            // Finds which added exams already have history rows for this participant, and only
            // exams without history can get a new lock below.
            int[] examInDb = RbdParticipantsExamsHistory
                .FindByParticipantAndExams(participant.Id, addedExams.Select(x => x.ExamGlobalID).ToArray())
                .Select(x => x.Exam.ExamGlobalID).ToArray();

            foreach (var delExam in deletedExams)
            {
                // Station rows that reference the exam being removed are deleted first, before the
                // participant exam row itself.
                var criteria = DetachedCriteria.For<RbdParticipantsExamsOnStation>("RbdParticipantsExamsOnStation")
                     .CreateCriteria("ParticipantExam")
                     .Add(Restrictions.Eq("Exam.ExamGlobalID", delExam.Exam.ExamGlobalID))
                     .Add(Restrictions.Eq("Participant", delExam.Participant));
                var deleteorder1 = ActiveRecordBase<RbdParticipantsExamsOnStation>.FindAll(criteria);
                if (deleteorder1.Length > 0)
                    ActiveRecordBase<RbdParticipantsExamsOnStation>.DeleteAll(deleteorder1.Select(x => x.Id));

                RbdParticipantsExams exam = participant.ParticipantsExams.FirstOrDefault(e => e == delExam);
                if (exam != null)
                {
                    participant.ParticipantsExams.Remove(exam);
                    exam.DeleteAndFlush();
                }
            }
            // Saves after the deletions and before the new exam rows are attached.
            participant.Save();
            foreach (DatExams exam in addedExams)
            {
                var pe = new RbdParticipantsExams()
                   {
                        Exam = exam,
                        Participant = participant,
                   };
                FillFormatCode(pe);

                participant.ParticipantsExams.Add(pe);

                // A lock is created only when date blocking is on, the exam has no history row and
                // the exam allows locking.
                if (NeedBlockedByDate && !examInDb.Contains(exam.ExamGlobalID) && exam.CanLocked)
                {
                    var @lock = RbdLocks.CreateParticipantExamLock(participant.Id, exam.ExamGlobalID);
                    @lock.Save();
                }
            }
            participant.Save();
        }

    

        /// <summary>
        /// Only Gve exams get a format code, taken from the view entry with the same subject code.
        /// Without an entry, or with a null code, the exam keeps its current value.
        /// </summary>
        private void FillFormatCode(RbdParticipantsExams ex)
        {
            if (ex.Exam.TestTypeCode != (int)TestTypeCode.Gve) return;

            var subject = View.SubjectExamEntityList.FirstOrDefault(x => x.SubjectCode == ex.Exam.SubjectCode.SubjectCode);

            if (subject == null) return;

            var examFormatCode = subject.ExamFormatCode;

            if (examFormatCode != null)
                ex.ExamFormatCode = (ExamFormatCode)examFormatCode;
        }

        /// <summary>
        /// Registers the selected exam-on-school pairs and then unregisters exams whose school is
        /// no longer selected.
        /// </summary>
        private void UpdateParticipantExamsOnSchools(RbdParticipants participant, bool isCreate)
        {
            foreach (SchoolExamSubjectEntity participantOpusOnSchool in ((IParticipantOpus)View).SelectedParticipantOpusOnSchool)
            {
                RbdParticipantsExams participantExam;
                // Only persisted exams, with a non-empty Id, count as already present. An exam
                // without a persisted match is added through AddExam.
                if (participant.ParticipantsExams.Where(x => x.Id != Guid.Empty).All(x => x.Exam.ExamGlobalID != participantOpusOnSchool.ExamGlobalID))
                    participantExam = participant.AddExam(DatExams.Find(participantOpusOnSchool.ExamGlobalID));
                else
                    participantExam = participant.ParticipantsExams.FirstOrDefault(x => x.Exam.ExamGlobalID == participantOpusOnSchool.ExamGlobalID);

                if (participantExam != null && participantOpusOnSchool.SchoolId != null)
                {
                    participantExam.AddExamOnSchool(RbdSchools.TryFind(participantOpusOnSchool.SchoolId));
                }
            }

            var marks = new List<int>();

            // Result marks are gathered only when creating with consolidation enabled. On edit the
            // list stays empty, so every unselected school exam is unregistered.
            if (isCreate && ServicesPresenter.ConfigService.IsConsolidationEnabled)
            {
                // Maps the participant's test results to exam ids by subject code and exam date.
                // The LEFT JOIN yields null where no exam matches, and those nulls are dropped
                // below.
                var q = @"SELECT e.ExamGlobalID 
                                FROM res_HumanTests ht
                                LEFT JOIN dat_Exams e ON ht.SubjectCode = e.SubjectCode AND ht.ExamDate = e.ExamDate
                                WHERE ParticipantFK = :id";
                
                var query = new SimpleQuery<int?>(typeof(DatExams), QueryLanguage.Sql, q);
                
                query.SetParameter("id", participant.Id);
                
                marks = query.Execute().Where(x => x.HasValue).Select(x => x.Value).ToList();
            }

            // Exams on schools whose school id is absent from the current selection are
            // unregistered from the participant, except exams that already have result marks.
            foreach (SchoolExamSubjectEntity schoolExamSubjectEntity in ((IParticipantOpus)View).ParticipantsOpusOnSchool
                .Where(x => !((IParticipantOpus)View).SelectedParticipantOpusOnSchool
                                                             .Select(selected => selected.SchoolId)
                                                             .ToList()
                                                             .Contains(x.SchoolId)))
            {
                var examsID = schoolExamSubjectEntity.ParticipantsExamsID;
                // An exam present in the marks list is kept even though its school was deselected.
                if (!marks.Any(m => m == schoolExamSubjectEntity.ExamGlobalID))
                    participant.UnregisterExam(schoolExamSubjectEntity.ExamGlobalID);
            }
        }

        /// <summary>
        /// Selects the first document type with a non-zero ID. A non-empty list whose entries all
        /// have ID 0 makes First throw.
        /// </summary>
        private void PopulateDocumentTypeDefaults()
        {
            var dtList = View.DocumentType;
            if (dtList != null && dtList.Count > 0)
            {
                View.DocumentTypeSelected =
                    dtList.Where(x => x.ID != 0)
                        .First().ID;
            }
        }

        /// <summary>
        /// Returns true when some newly added, unblocked exam has no registration history. History
        /// ids that are also blocked are treated as unregistered. Example: added {10,11,12},
        /// unblocked {10,11}, history {10}, blocked {10} gives registered {} and the result true.
        /// </summary>
        private bool HaveEgeExamsOnMainDates(RbdParticipants participant)
        {
            var unBlockedExamsID = RbdLocks.FindUnBlockedExamIdsByParticipant(participant.Id);
            var blockedExamsId = RbdLocks.FindBlockedExamIdsByParticipant(participant.Id);

            var examsID = GetAddedExams(participant).Where(x => unBlockedExamsID.Contains(x.ExamGlobalID)).Select(x => x.ExamGlobalID).ToArray();

            var registeredExamsID = new HashSet<int>(RbdParticipantsExamsHistory.FindByParticipantAndExams(participant.Id, examsID)
                                                                  .Select(x => x.Exam.ExamGlobalID));
            registeredExamsID.ExceptWith(blockedExamsId);
            return examsID.Except(registeredExamsID).Any();
        }

        /// <summary>
        /// Resolves the view's exam list and keeps the exams no participant exam refers to.
        /// ParticipantsExams must not be null here, because ToList is called on it.
        /// </summary>
        private IEnumerable<DatExams> GetAddedExams(RbdParticipants participant)
        {
            var addedExams = new List<DatExams>();
            var subjectsAdded = DatExams.FindAll(View.SubjectExamEntityList.ToList()).ToList();

            foreach (DatExams exam in subjectsAdded)
            {
                if (!participant.ParticipantsExams.ToList().Exists(e => e.Exam == exam))
                {
                    addedExams.Add(exam);
                }
            }

            return addedExams;
        }

        /// <summary>
        /// Updates the format code only on Gve exams the participant already has. Exams added in
        /// this pass get their code from FillFormatCode instead.
        /// </summary>
        private void UpdateEditedGveExams(RbdParticipants participant)
        {
            var examsWithFormatCode = new List<RBD.Client.Common.Entity.Tuple<DatExams, ExamFormatCode>>();
            var exams = View.SubjectsExamsList.Where(x => x.Exams.Any()).ToList();

            foreach (var subject in exams)
            {
                examsWithFormatCode.AddRange(subject.Exams.Where(x => x.TestTypeCode == (int)TestTypeCode.Gve).Select(x => 
                                                    new RBD.Client.Common.Entity.Tuple<DatExams, ExamFormatCode>(
                                                        DatExams.Find(x.ExamId), (ExamFormatCode)(x.ExamFormatCode))));
            }

            foreach (var examWithFormatCode in examsWithFormatCode)
            {
                RbdParticipantsExams exam = participant.ParticipantsExams.ToList().FirstOrDefault(e => e.Exam == examWithFormatCode.X1);

                if (exam != null)
                {
                    exam.ExamFormatCode = examWithFormatCode.X2;
                }
            }
        }

        /// <summary>
        /// Loads the participant's exams when the collection is null, so later code can rely on it.
        /// </summary>
        private IEnumerable<RbdParticipantsExams> GetDeletedExams(RbdParticipants participant)
        {
            var deletedExams = new List<RbdParticipantsExams>();
            var subjectsAdded = DatExams.FindAll(View.SubjectExamEntityList.ToList()).ToList();

            if (participant.ParticipantsExams == null)
                participant.ParticipantsExams = new List<RbdParticipantsExams>(RbdParticipantsExams.FindAllByParticipant(participant.Id));

            // Only exams that pass NotOpusExamsFilter are considered, and locked exams are
            // skipped, so neither kind is ever returned for deletion.
            foreach (RbdParticipantsExams exam in participant.ParticipantsExams.Where(RbdParticipantsExams.NotOpusExamsFilter))
            {
                if (Locker.IsParticipantExamLocked(participant.Id, exam.Exam.ExamGlobalID, exam.Exam.ExamDate).AsBool())
                    continue;

                if (!subjectsAdded.Exists(e => e == exam.Exam))
                    deletedExams.Add(exam);
            }
            return deletedExams;
        }
    }
}
