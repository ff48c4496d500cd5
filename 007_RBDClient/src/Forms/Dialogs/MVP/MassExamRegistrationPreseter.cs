/*
 * Registers or unregisters a fixed set of participants, in bulk, for the exams chosen in the view.
 * The view's Register and Unregister events drive View_Register and View_Unregister. Each loads
 * the selected exams and runs the per-participant work in one ActiveRecord TransactionScope inside
 * a WaitWindow, then shows a summary. AddExams checks eligibility and same-subject and same-date
 * conflicts, may switch to a reserve exam, drops superseded registrations through RemoveExams and
 * records locks when date blocking applies. The nullable resolve fields keep a conflict answer
 * across participants for the presenter's lifetime once the user marks it as default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Extensions;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Extensions;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Client.MVP;
using RBD.Common.Enums;
using NHCriterion  = NHibernate.Criterion;
using Container = Castle.Windsor.IWindsorContainer;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Dialogs.MVP {

	public class MassExamRegistrationPreseter : Presenter<IMassExamRegistration, Form> {
		
		/// <summary>
		/// Carries the letter details and comment entered in BlockedByDateSaveDialog into AddExams;
		/// it stays null when that dialog was not needed.
		/// </summary>
		class LockMetaData {
			
			public string letter { get; set; }
			
			public string comment { get; set; }

		}
		
		/// <summary>
		/// Participants are reloaded by these ids inside each transaction rather than held as
		/// entities.
		/// </summary>
		private readonly Guid[] _participantIds;
		
		/// <summary>
		/// Stays null until the user answers the station-conflict question with Default set; from
		/// then on that answer is reused for every later conflict without asking.
		/// </summary>
		private bool? _resolveConflict;
	
		private bool? _resolveSameDateConflict;
	
		/// <summary>
		/// Same remembering rule as _resolveConflict, but for an existing future registration on
		/// the same subject at a different date.
		/// </summary>
		private bool? _resolveOneSubjectConflict;
	
		/// <summary>
		/// Backing cache for BlockedParticipantIds.
		/// </summary>
		private HashSet<Guid> _blockedParticipantIds;
		
		/// <summary>
		/// Shown by BlockedByDateSaveDialog when NeedBlockNewParticipantExam returns any exam.
		/// </summary>
		private readonly string _еxamBlockInfo = "Срок внесений сведений в РИС истёк.\n\n" + "Новые регистрации участников на экзамены будут заблокированы.\n\n" + "Вы можете ввести реквизиты письма и комментарий.";

		public MassExamRegistrationPreseter(Type form, Guid[] participantIds) : base(form) {
			_participantIds = participantIds;
			// The two bulk operations run only in response to these view events.
			View.Register += View_Register;
			View.Unregister += View_Unregister;
		}

		/// <summary>
		/// The handler sets has_skipped_exams, and the summary reads it only after ShowDialog
		/// returns for the wait window.
		/// </summary>
		void View_Unregister() {
			var newExams = DatExams.FindAll(View.SubjectExamEntityList.ToList()).ToList();
			var has_skipped_exams = false;
			EventHandler handler = (obj, e) => {
				using (var trans = new TransactionScope()) {
					foreach (var participant in RbdParticipants.FindAll(_participantIds)) {
						if (!RemoveExams(participant, newExams))
							has_skipped_exams = true;
						participant.Save();
					}
				}
			};
			WaitWindow dialog = new WaitWindow();
			dialog.Add(WaitWindow.CallDelegateMethod.Synh, handler);
			base.ShowDialog(dialog);
			var message = "Отмена регистрации участников завершена.";
			if (has_skipped_exams)
				message += "\nРегистрации на некоторые даты были пропущены из-за наличия блокировок";
			XtraMessageBox.Show(CurrentView, message, "Регистрация на экзамены", MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Returns the ExamGlobalIDs of exams with CanLocked, but only when config enables date
		/// blocking, Key.IsValnoren holds and DatLockDates reports a participant date lock;
		/// otherwise it returns an empty array, so nothing is locked.
		/// </summary>
		private int[] NeedBlockNewParticipantExam(IEnumerable<DatExams> exams) {
			if (ConfigService.BlockByDateEnabled && Key.IsValnoren && DatLockDates.IsDateLock(ObjectTypeCode.Participant))
				return exams.Where(x => x.CanLocked).Select(x => x.ExamGlobalID).ToArray();
			return new int[0];
		}

		void View_Register() {

			// Get all the exams for registration
			var newExams = DatExams.FindAll(View.SubjectExamEntityList.ToList()).ToList();
			
			// Get an exam format codes for ГВЭ exams
			var examsFormatCodes = new Dictionary<int, int>();
			// Format codes come only from ГВЭ subjects that have exams; if an exam id appears
			// twice, the first format seen is kept.
			foreach (var subject in View.SubjectsExamsList.Where(x => x.TestTypeCode == (int)RBD.Common.Enums.TestTypeCode.Gve && x.Exams.Any())) {
				foreach (var exam in subject.Exams) {
					if (!examsFormatCodes.ContainsKey(exam.ExamId))
						examsFormatCodes.Add(exam.ExamId, exam.ExamFormatCode);
				}
			}
			
			LockMetaData letterComment = null;
			// The check runs once for the whole selection, before any data changes. Any result
			// other than Yes cancels the entire registration.
			if (NeedBlockNewParticipantExam(newExams).Length > 0) {
				var d = new BlockedByDateSaveDialog(_еxamBlockInfo, "", "");
				var result = d.Show(CurrentView);
				if (result.DialogResult != DialogResult.Yes)
					return;
				letterComment = new LockMetaData {
					comment = result.CommentText,
					letter = result.LetterText
				};
			}

			// A set, so a message produced for many participants appears only once in the summary.
			var errors = new HashSet<string>();
			EventHandler handler = (obj, e) =>
			{
				using (var trans = new TransactionScope())
				{
					foreach (var participant in RbdParticipants.FindAll(_participantIds))
					{
						// examsFormatCodes is shared across participants, and AddExams may add
						// reserve-exam entries to it.
						errors.UnionWith(AddExams(participant, newExams, letterComment, examsFormatCodes));
						participant.Save();
					}
				}
			};
			WaitWindow dialog = new WaitWindow();
			dialog.Add(WaitWindow.CallDelegateMethod.Synh, handler);
			base.ShowDialog(dialog);
			
			var message = "Регистрация участников завершена.";
			if (errors.Any())
			{
				message += "\n\nОдин или несколько участников были пропущены:\n" + String.Join("\n", errors.ToArray());
			}
			XtraMessageBox.Show(CurrentView, message, "Регистрация на экзамены", MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Removes the participant's registrations whose ExamGlobalID matches one of newExams. It
		/// returns false only when at least one match was kept because it is locked.
		/// </summary>
		private bool RemoveExams(RbdParticipants participant, List<DatExams> newExams) {
			var has_skipped_exams = false;
			var delExams = new List<RbdParticipantsExams>();
			
			foreach (var exam in participant.ParticipantsExams) {
				if (newExams.Exists(x => x.ExamGlobalID == exam.Exam.ExamGlobalID)) {
					// Locked registrations stay in place and only set the returned flag.
					if (Locker.IsParticipantExamLocked(participant.Id, exam.Exam.ExamGlobalID, exam.Exam.ExamDate).AsBool())
						has_skipped_exams = true;
					else
						delExams.Add(exam);
				}
			}
			
			// Station assignments for the same exam and participant must be handled before the
			// registration itself can be deleted.
			foreach (var delExam in delExams) {
				var stations = RbdParticipantsExamsOnStation.FindAll(
					NHCriterion.DetachedCriteria
						.For<RbdParticipantsExamsOnStation>("RbdParticipantsExamsOnStation")
						.CreateCriteria("ParticipantExam").Add(NHCriterion.Restrictions.Eq("Exam.ExamGlobalID", delExam.Exam.ExamGlobalID))
						.Add(NHCriterion.Restrictions.Eq("Participant", delExam.Participant)));
				if (stations.Length > 0) {
					// Under voice seating, a same-date, same-test-type registration of another
					// exam counts as a matching part when both subject codes give the same value
					// mod 50 mod 20; for example, 9 and 29 both give 9.
					if (ConfigService.IsDistribGia9 && delExam.Exam.IsLingvo() && TORNETOR.Client.Dto.Extensions.KeyCodeExtensions.IsVoiceSeating(Key))
					{
						var examOnAnotherPart = delExam.Participant.ParticipantsExams
							.Where(x => x.Exam.ExamDate == delExam.Exam.ExamDate &&
							            x.Exam.TestTypeCode == delExam.Exam.TestTypeCode &&
							            x.Exam.ExamGlobalID != delExam.Exam.ExamGlobalID)
							.FirstOrDefault(x => (x.Exam.SubjectCode.SubjectCode % 50 % 20) == (delExam.Exam.SubjectCode.SubjectCode % 50 % 20));
						// When the matching part already has a station assignment, this deletion
						// is skipped with a warning; this skip does not change the returned flag.
						if (examOnAnotherPart != null && examOnAnotherPart.ParticipantsExamsOnStation.Any())
						{
							var message = $"Участник распределен в ППЭ для сдачи экзамена:\n{examOnAnotherPart.Exam}\n"+
							              "Удаление регистрации на одну из частей экзамена заблокировано для участников, которые распределены на обе части экзамена в один в ППЭ.";
							XtraMessageBox.Show(CurrentView, message, "Регистрация на экзамены", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							continue;
						}
					}

					bool response;
					// Asks only when no remembered answer exists.
					if (!_resolveConflict.HasValue)
					{
						var dialog = new YesNoDefault();
						var list = string.Join("\n", stations.Select(x => x.Exam.ToString()).ToArray());
						var message = $"Участник распределен в ППЭ для сдачи экзаменов:\n{list}\n" +
						              "Вы действительно хотите изменить данные об экзаменах участника?";
						response = (dialog.Show("Конфликт", message, CurrentView) == DialogResult.Yes);
						// The answer is remembered only when the dialog's Default is set;
						// otherwise the next conflict asks again.
						if (dialog.Default)
						{
							_resolveConflict = response;
						}
					}
					else
					{
						response = _resolveConflict.Value;
					}
					// Answering No keeps both the registration and its station assignments.
					if (!response)
					{
						continue;
					}
					// Station rows are deleted first so that no assignment is left pointing at a
					// deleted registration.
					RbdParticipantsExamsOnStation.DeleteAll(stations.Select(x => x.Id).ToArray());
				}

				var exams = participant.ParticipantsExams;
				// The registration is looked up again in the live collection so that the same
				// object is removed from it and deleted, keeping collection and database in step.
				var relExam = exams.FirstOrDefault(x => x.Exam.ExamGlobalID == delExam.Exam.ExamGlobalID);
				if (relExam != null)
				{
					participant.ParticipantsExams.Remove(relExam);
					relExam.DeleteAndFlush();
				}
			}
			return !has_skipped_exams;
		}
		
		/// <summary>
		/// Loaded on first access and then reused for all participants in this presenter.
		/// </summary>
		private HashSet<Guid> BlockedParticipantIds => _blockedParticipantIds ??
		                                               (_blockedParticipantIds = new HashSet<Guid>(
			                                               RbdParticipantProperties.GetBlockedParticipantIds()));

		/// <summary>
		/// Decides which selected exams one participant can get and returns error texts for
		/// rejected ones. New exams are queued and written at the end, after superseded
		/// registrations have been removed.
		/// </summary>
		private IEnumerable<string> AddExams(RbdParticipants participant, IEnumerable<DatExams> newExams,
			LockMetaData letterAndComment, Dictionary<int, int> examsFormatCodes)
		{
			var errors             = new HashSet<string>();
			var newParticipantExams = new List<DatExams>();
			var delExams           = new List<RbdParticipantsExams>();
			var resolveOnSubject   = false;

			foreach (var exam in newExams)
			{
				// Exams the participant already has are skipped silently.
				if (participant.ParticipantsExams.Any(x => x.Exam.ExamGlobalID == exam.ExamGlobalID))
					continue;

				if (exam.WaveCode == (int) WaveCode.WaveDopWithSelfEducation && BlockedParticipantIds.Contains(participant.Id))
				{
					errors.Add("- Участник заблокирован и регистрация на доп. этап запрещена");
				}
				else
				{
					// ToGia gives a flag value, and every bit of it must be set in
					// participant.Gia.
					var testType = exam.TestTypeCode.ToGia();
					if ((participant.Gia & testType) != testType)
					{
						errors.Add("- Выбранная форма экзамена не была установлена участнику для сдачи экзамена");
					}
					else if (Locker.IsParticipantInvalidResult(participant.Id, exam.SubjectCode.SubjectCode))
					{
						// A participant with an invalid result on this subject gets an error, and
						// the exam is not registered.
						var frio = participant.Fio.ToString();
						errors.Add(String.Format("- {0} удален без права пересдачи, заблокирована регистрация - {1} {2}.\nВыполнение операции доступно только через карточку участника", frio, exam.SubjectCode.SubjectName, exam.ExamDate));
					}
					else
					{
						// Only registrations whose ExamDateNormalize is now or later count as
						// conflicts; past ones are ignored.
						var exmWithSameSubject = participant.ParticipantsExams
							.Where(x => x.Exam.ExamDateNormalize >= DateTimeService.Now)
							.Where(x => x.Exam.SubjectCode.SubjectCode == exam.SubjectCode.SubjectCode)
							.Where(x => x.Exam.ExamDate != exam.ExamDate)
							.ToArray();
						if (exmWithSameSubject.Any())
						{
							if (!_resolveOneSubjectConflict.HasValue)
							{
								var dialog = new YesNoDefault();
								var oldExam = exmWithSameSubject.First().Exam;
								var subjectMessage = $"Участник {participant.Fio} зарегистрирован на {exam.SubjectCode.SubjectCodeName}({oldExam.ExamDateParsed}). Изменить дату экзамена? ";
								// resolveOnSubject is declared outside the loop, so a value set
								// here lingers into later exams; the check at the end also tests
								// exmWithSameSubject, which guards that.
								resolveOnSubject = dialog.Show("Конфликт", subjectMessage, CurrentView) == DialogResult.Yes;
								if (dialog.Default)
									_resolveOneSubjectConflict = resolveOnSubject;
							}
							else
							{
								resolveOnSubject = _resolveOneSubjectConflict.Value;
							}
							// Old same-subject registrations are queued for removal only on Yes;
							// on No, the check at the end keeps the new exam from being
							// registered.
							if (resolveOnSubject)
								delExams.AddRange(exmWithSameSubject);
						}

						var examForRegister = exam;
						var examsOnThisDay = ExamsOnSameDate(participant, examForRegister).ToList();
						
						// Adding one part is refused with a warning when the matching part on that
						// day already has a station assignment.
						if (ConfigService.IsDistribGia9 && exam.IsLingvo() && TORNETOR.Client.Dto.Extensions.KeyCodeExtensions.IsVoiceSeating(Key))
						{
							var registeredLingvaOnThisDay = examsOnThisDay
								.Where(x => x.Exam.TestTypeCode == exam.TestTypeCode)
								.FirstOrDefault(x => (x.Exam.SubjectCode.SubjectCode % 50 % 20) == (exam.SubjectCode.SubjectCode % 50 % 20));
							if (registeredLingvaOnThisDay != null && registeredLingvaOnThisDay.ParticipantsExamsOnStation.Any())
							{
								var subjectMessage = $"Участник {participant.Fio} зарегистрирован на {exam.SubjectCode.SubjectCodeName}({exam.ExamDateParsed}).\n"+ 
								              "Добавление регистрации на одну из частей экзамена заблокировано для участников, которые распределены в ППЭ на другую часть.";
								XtraMessageBox.Show(CurrentView, subjectMessage, "Регистрация на экзамены", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								continue;
							}
						}

						// Matching parts of the same language exam are dropped from the same-day
						// list, so they don't count as a date clash. For example, adding 29 while
						// 9 of the same test type is on that day is not a conflict.
						if (ConfigService.IsDistribGia9 && exam.IsLingvo())
							examsOnThisDay.RemoveAll(x => (x.Exam.SubjectCode.SubjectCode % 50 % 20) == (exam.SubjectCode.SubjectCode % 50 % 20) && x.Exam.TestTypeCode == exam.TestTypeCode);

						var message = new MessageList();
						if (examsOnThisDay.Any())
						{
							// On a date clash, only main exams get a reserve substitute, and in
							// the WaveDopWithSelfEducation wave only when Key.IsSchool holds.
							examForRegister = null;
							message.Add($"Участник {participant.Fio} уже назначен на эту дату для сдачи экзамена по предмету: {String.Join(", ", examsOnThisDay.Select(x => x.Exam.SubjectCode.SubjectName).ToArray())}.");
							
							if ((exam.WaveCode != (int) WaveCode.WaveDopWithSelfEducation || Key.IsSchool) && exam.ExamType == ExamType.Main) {
								examForRegister = exam.GetRezervedExam();
								if (examForRegister != null) {
									// If the participant already holds the reserve exam, this exam
									// is skipped without any message.
									if (participant.ParticipantsExams.Any(x => x.Exam.ExamGlobalID == examForRegister.ExamGlobalID)) {
										continue;
									}
									message.Add($"\nДля экзамена по предмету {exam.SubjectCode.SubjectName} будет автоматически установлена резервная дата {examForRegister.ExamDate}");
									// Clashes on the reserve date only add a warning; they do not
									// stop the registration.
									examsOnThisDay = ExamsOnSameDate(participant, examForRegister).ToList();

									// Carries the ГВЭ format chosen for the main exam over to
									// its reserve exam unless the user chose one for the reserve
									// exam directly.
									var rezervedExamFormatCode = examForRegister.TestTypeCode == (int) RBD.Common.Enums.TestTypeCode.Gve && examsFormatCodes.ContainsKey(exam.ExamGlobalID) && !examsFormatCodes.ContainsKey(examForRegister.ExamGlobalID)
										? examsFormatCodes[exam.ExamGlobalID]
										: (int?) null;
									if (rezervedExamFormatCode.HasValue)
									{
										// The ContainsKey check above keeps a second participant
										// from adding the same key twice.
										examsFormatCodes.Add(examForRegister.ExamGlobalID, rezervedExamFormatCode.Value);
									}

									if (examsOnThisDay.Any())
									{
										message.Add($"\nВнимание на резервную дату {examForRegister.ExamDate} у участника уже выбраны экзамены по предметам: {String.Join(", ", examsOnThisDay.Select(x => x.Exam.SubjectCode.SubjectName).ToArray())}");
									}
								}
							}
							
							// The message is shown per participant and per clashing exam, so a
							// large selection can produce many dialogs.
							DevExpress.XtraEditors.XtraMessageBox.Show(CurrentView, message.ToString(), "Регистрация на экзамены", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

							// No reserve date exists, so only this exam is skipped and its
							// same-subject registrations are kept.
							if (examForRegister == null) {
								delExams.RemoveAll(x => exmWithSameSubject.Contains(x));
								continue;
							}
						}

						// An exam is registered only if it has no same-subject conflict or the
						// user agreed to replace the old date.
						if (!exmWithSameSubject.Any() || resolveOnSubject)
							newParticipantExams.Add(examForRegister);
					}
				}
			}
			
			if (delExams.Any()) {
				// Removal goes through RemoveExams, so locked registrations stay and station
				// conflicts may prompt. Refresh then reloads the participant so its collection
				// reflects the deletions.
				RemoveExams(participant, delExams.Select(x => x.Exam).ToList());
				participant.Refresh();
			}
			
			var needLockExams = NeedBlockNewParticipantExam(newParticipantExams);
			
			// Exams already found in RbdParticipantsExamsHistory for this participant are excluded
			// from new exam locks.
			var existExamLocks = RbdParticipantsExamsHistory.
				FindByParticipantAndExams(participant.Id, newParticipantExams.Select(x => x.ExamGlobalID).ToArray())
				.Select(x => x.Exam.ExamGlobalID).ToArray();
			needLockExams = needLockExams.Except(existExamLocks).ToArray();

			RbdLocks lockMetaData = null;
			// A lock record is written only when letter and comment were collected. An existing
			// record gets them appended after ';', so letter "A" then "B" gives "A;B".
			if (needLockExams.Any() && letterAndComment != null) {
				lockMetaData = RbdLocks.FindByParticipant(participant.Id);
				if (lockMetaData == null)
					lockMetaData = RbdLocks.CreateParticipantLock(participant.Id, letterAndComment.letter, letterAndComment.comment, LockStatusType.InProcess);
				else {
					lockMetaData.DocumentNumber += ";" + letterAndComment.letter;
					lockMetaData.LockComment += ";" + letterAndComment.comment;
				}
				lockMetaData.SaveAndFlush();
			}
			
			// Each new registration gets its ГВЭ format when one is known and an exam lock when
			// needed, and the participant is flushed once per exam.
			foreach (var registerExam in newParticipantExams) {
				var exam = new RbdParticipantsExams {
					Exam = registerExam,
					Participant = participant
				};
				if (registerExam.TestTypeCode == (int) RBD.Common.Enums.TestTypeCode.Gve && examsFormatCodes.ContainsKey(registerExam.ExamGlobalID))
					exam.ExamFormatCode = (ExamFormatCode) examsFormatCodes[registerExam.ExamGlobalID];
				participant.ParticipantsExams.Add(exam);

				if (needLockExams.Contains(registerExam.ExamGlobalID)) {
					var examLock = RbdLocks.CreateParticipantExamLock(participant.Id, registerExam.ExamGlobalID);
					examLock.Save();
				}
				participant.SaveAndFlush();
			}

			return errors;
		}

		/// <summary>
		/// Returns the participant's other registrations with exactly the same ExamDate. It filters
		/// a ToList snapshot lazily, so callers call ToList on the result.
		/// </summary>
		private IEnumerable<RbdParticipantsExams> ExamsOnSameDate(RbdParticipants participant, DatExams exam)
		{
			return participant.ParticipantsExams.ToList().Where(x => x.Exam.ExamDate == exam.ExamDate && x.Exam.ExamGlobalID != exam.ExamGlobalID);

		}

		#region Implementation of IForm

		/// <summary>
		/// Shows the current view modally over the given owner.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner) {
			return CurrentView.ShowDialog(owner);
		}

		#endregion
	}
}
