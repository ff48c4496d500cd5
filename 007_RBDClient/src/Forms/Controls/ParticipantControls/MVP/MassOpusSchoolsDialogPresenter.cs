/*
 * Assigns a batch of participants to one chosen exam and, optionally, to a chosen school.
 * ShowDialog fills the view with upcoming exams and shows it. The view's Register event validates
 * the input, then a wait window runs one transaction that loads the participants by id, passes
 * each through AddParticipantExamsOnSchools and saves it. Two YesNoDefault objects live for the
 * whole batch, so a conflict answer can carry over to later participants. Messages for skipped
 * participants are merged into one set and shown in a summary box at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Dialogs;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.ParticipantControls.MVP
{
    public class MassOpusSchoolsDialogPresenter : Presenter<IMassOpusSchools, Form>
    {
        /// <summary>
        /// Participant ids to process; they are loaded together by one FindAll call inside the
        /// transaction.
        /// </summary>
        private readonly Guid[] _participantIds;
        /// <summary>
        /// Resolved from the container on every access rather than cached; its IsMoyo and IsSchool
        /// flags decide which scope checks apply.
        /// </summary>
        protected IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
        /// <summary>
        /// Prefills the view's MOYONumber and OYNumber and subscribes to Register, which is the
        /// only path into the assignment logic.
        /// </summary>
        public MassOpusSchoolsDialogPresenter(Type form, Guid[] participantIds, Guid? numberMsu, Guid? numberSchool)
            : base(form)
        {
            View.MOYONumber = numberMsu;
            View.OYNumber = numberSchool;
            _participantIds = participantIds;
            View.Register += View_Register;
        }

        private void View_Register()
        {
            if (!Validate()) return;

            // Declared outside the delegate so the summary after ShowDialog can read what the
            // delegate collected; the HashSet collapses identical messages.
            var errors = new HashSet<string>();
            EventHandler action = delegate
                                      {
                                          // All participant saves share this one scope.
                                          using (new TransactionScope())
                                          {
                                              // Created once per batch, not per participant: when
                                              // Default is set, the stored DialogResult is used
                                              // instead of asking again.
                                              var questSameSubjects = new YesNoDefault();
                                              var questOldSchools = new YesNoDefault();

                                              foreach (var participant in RbdParticipants.FindAll(_participantIds))
                                              {
                                                  errors.UnionWith(AddParticipantExamsOnSchools(participant, questSameSubjects, questOldSchools));
                                                  // Save runs even when the participant was skipped or
                                                  // the user declined a question.
                                                  participant.Save();
                                              }
                                          }
                                      };
            base.ShowDialog(new WaitWindow().Add(WaitWindow.CallDelegateMethod.Synh, action));

            var msg = "Назначение участников завершено.";
            if (errors.Any()) msg += "\n\nОдин или несколько участников были пропущены:\n" + string.Join("\n", errors.ToArray());
            XtraMessageBox.Show(CurrentView, msg, string.Format("Назначение на {0}",  Resource.OpusName.ToLower()),
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns skip messages; an empty set means the participant was assigned or the user
        /// answered No. Checks run in order: registration scope, same-subject question,
        /// school-change question, same-date clash, locating or creating the exam record, scope of
        /// its existing schools, then the school assignment.
        /// </summary>
        private IEnumerable<string> AddParticipantExamsOnSchools(RbdParticipants participant, YesNoDefault questSameSubjects, YesNoDefault questOldSchools)
        {
            var errors = new HashSet<string>();
            if (Key.IsMoyo && !participant.SchoolRegistration.Government.Id.Equals(Key.MOYOId))
            {
                errors.Add(string.Format("Участник {0} зарегистрирован в другом МСУ: {1} - {2}.", participant.Fio, Key.MOYO.GovernmentCode, Key.MOYO.GovernmentName));
                return errors;
            }
            else if (Key.IsSchool && !participant.SchoolRegistration.Id.Equals(Key.OYId))
            {
                errors.Add(string.Format("Участник {0} зарегистрирован в другой ОО: {1} - {2}.", participant.Fio, Key.OY.SchoolCode, Key.OY.SchoolName));
                return errors;
            }
            // Finds another exam on the same date, e.g. a maths exam on the same day as the chosen
            // physics exam, which blocks the assignment further down.
            var participantsExamsSameDateDifferent = participant.ParticipantsExams.ToList()
                .Where(x => x.Exam.ExamDate == View.ExamForAdd.ExamDate).Where(x => x.Exam.ExamGlobalID != View.ExamForAdd.ExamGlobalID);
            var participantSameSubjects = participant.ParticipantsExams
                .Where(x => x.Exam.ExamGlobalID != View.ExamForAdd.ExamGlobalID && x.Exam.SubjectCode == View.ExamForAdd.SubjectCode);
            var sameParticipantsExams = participant.ParticipantsExams.Where(x => x.Exam.ExamGlobalID == View.ExamForAdd.ExamGlobalID);
            // Asks only when the participant sits this subject under a different exam and does not
            // already have the chosen exam.
            if (participantSameSubjects.Any() && !sameParticipantsExams.Any())
            {
                var namingOnSubject = participantSameSubjects.First();
                var quest = string.Format("Участник {0} назначен на {1} на {2}. Добавить назначение на {3} на {4}? ", participant.Fio,
                      namingOnSubject.Exam.SubjectCode.SubjectCodeName,
                      namingOnSubject.Exam.ExamDateParsed,
                      View.ExamForAdd.SubjectCode.SubjectCodeName,
                      View.ExamForAdd.ExamDateParsed);
                // Declining returns the still-empty set, so the participant is left unchanged and
                // no message is added.
                if (!((questSameSubjects.Default ? questSameSubjects.DialogResult : questSameSubjects.Show("Конфликт", quest, CurrentView)) == DialogResult.Yes)) return errors;
            }
            // Applies only when another school is chosen and the participant already has this exam
            // at a school other than the selected one.
            var participantRebaseExamsOnSchool = participant.ParticipantsExams
                .Where(x => x.Exam.ExamGlobalID == View.ExamForAdd.ExamGlobalID && View.IsAnotherOO && x.ParticipantsExamsOnSchool.Any(y => y.School.Id != View.SchoolSelectedId));
            if (participantRebaseExamsOnSchool.Any())
            {
                var namingOnSchools = participantRebaseExamsOnSchool.First();
                var quest = string.Format("Участник {0} назначен на {1} на {2} в {3} . Изменить назначение на {4} на {5} в {6}? ", participant.Fio,
                  namingOnSchools.Exam.SubjectCode.SubjectCodeName,
                  namingOnSchools.Exam.ExamDateParsed,
                  namingOnSchools.ParticipantsExamsOnSchool.First().School.ShortName,
                  View.ExamForAdd.SubjectCode.SubjectCodeName,
                  View.ExamForAdd.ExamDateParsed, RbdSchools.Find(View.SchoolSelectedId).ShortName);
                if (!((questOldSchools.Default ? questOldSchools.DialogResult : questOldSchools.Show("Конфликт", quest, CurrentView)) == DialogResult.Yes)) return errors;
            }
            // Checked after the questions, so the user may answer Yes and the participant is still
            // skipped here.
            if (participantsExamsSameDateDifferent.Any())
            {
                errors.Add(
                    string.Format(
                        "Участник {0} уже назначен на эту дату для сдачи экзамена по предмету: {1}.",
                        participant.Fio, string.Join(", ", participantsExamsSameDateDifferent.Select(x => x.Exam.SubjectCode.SubjectName).ToArray())));
                return errors;
            }
            // Reuses the participant's existing record for this exam; otherwise creates one from
            // the exam found by its global id.
            var newExamParticipant = 
                participant.ParticipantsExams.All(x => x.Exam.ExamGlobalID != View.ExamForAdd.ExamGlobalID) 
                ? participant.AddExam(DatExams.Find(View.ExamForAdd.ExamGlobalID))
                : participant.ParticipantsExams.FirstOrDefault(x => x.Exam.ExamGlobalID == View.ExamForAdd.ExamGlobalID);
            // A null record ends processing without a message.
            if (newExamParticipant == null) return errors;
            // Rejects the record if any school it already holds lies outside the current key's
            // scope.
            if (Key.IsMoyo && newExamParticipant.ParticipantsExamsOnSchool.Any(x => !x.School.Government.Id.Equals(Key.MOYOId)))
            {
                errors.Add(string.Format("Участник {0} назначен в ОО {1} - {2} в другом МСУ: {3} - {4}.", participant.Fio, Key.OY.SchoolCode, Key.OY.SchoolName, Key.MOYO.GovernmentCode, Key.MOYO.GovernmentName));
                return errors;
            }
            else if (Key.IsSchool && newExamParticipant.ParticipantsExamsOnSchool.Any(x => !x.School.Id.Equals(Key.OYId)))
            {
                errors.Add(string.Format("Участник {0} назначен в другой ОО {1} - {2}.", participant.Fio, Key.OY.SchoolCode, Key.OY.SchoolName));
                return errors;
            }
            // Uses the selected school when IsAnotherOO is set, otherwise the participant's
            // registration school.
            newExamParticipant.AddExamOnSchool(RbdSchools.TryFind(View.IsAnotherOO ? View.SchoolSelectedId : participant.SchoolRegistration.Id));
            return errors;
        }
        
        /// <summary>
        /// Collects every input problem first, so a missing exam and a missing school are reported
        /// together in one box.
        /// </summary>
        private bool Validate()
        {
            var errors = new HashSet<string>();

            if (View.ExamForAdd == null)
            {
                errors.Add("Не выбран экзамен");
            }
            if (View.IsAnotherOO && !View.SchoolSelectedId.HasValue)
            {
                errors.Add("Не выбрана ОО");
            }

            if (errors.Any())
            {
                XtraMessageBox.Show(CurrentView, string.Join("\n", errors.ToArray()), string.Format("Назначение на {0}", Resource.OpusName.ToLower()),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Lists only exams dated after DateTimeService.Now, each shown as subject name plus date,
        /// with ExamGlobalID as its id.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            var participantsExamsOnSchool = RbdParticipantsExamsOnSchool.FindSchoolExamSubjectEntities(Guid.Empty);
            var filterParticipantsExamsOnSchool = participantsExamsOnSchool.Where(x => x.ExamDate.ToDate() > DateTimeService.Now);

            View.ParticipantsOpusOnSchool = filterParticipantsExamsOnSchool
                .Select(item => new NameEntity<int>() { ID = item.ExamGlobalID, Name = string.Format("{0} {1}", item.SubjectName, item.ExDate) }).Cast<INameEntity<int>>().ToList();
            return CurrentView.ShowDialog(owner);
        }
    }
}
