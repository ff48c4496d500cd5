/*
 * Validates a participant before saving and asks the user to confirm risky exam changes, showing
 * its results in DevExpress message boxes. IsValid first collects field errors into one
 * MessageList and shows them together. It then asks for confirmations and compares the edited exam
 * list with the original one, querying station assignments through NHibernate criteria and a
 * scalar check query. When an exam edit is blocked, the original exam list is put back on the
 * participant. IsChangedPersonalInfo separately reports whether the stored row's name, school,
 * class and document fields differ from the form, using a private comparer that trims strings.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Extensions;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Criterion;
using RBD.Client;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Participants;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Interfaces;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using RBD.Common.Interfaces;
using RBD.Resources.Wrapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors.Controls;
using ParticipantRegistrationGveChangeEntity = RBD.Client.Domain.Participants.ParticipantRegistrationGveChangeEntity;

namespace RBD
{
    /// <summary>
    /// Holds the save-time checks for the participant edit form as extension methods on
    /// IParticipants. Services are pulled from WinsdorContainer through properties rather than kept
    /// in fields.
    /// </summary>
    public static class IParticipantsExtensions
    {
        /// <summary>
        /// TestTypeCode value whose exams get the format-change capacity check below; exams of
        /// other test types skip that check.
        /// </summary>
        private const int GveTestTypeCode = 5;

        /// <summary>
        /// Returns true only when every check passes and the user accepts every prompt. The work
        /// runs in phases: field errors are gathered and shown together, then comes the
        /// duplicate-name prompt, then exam checks that compare SubjectExamEntityList with
        /// OriginalExamEntityList. A blocking exam check shows a warning, copies
        /// OriginalExamEntityList back into SubjectExamEntityList and returns false, so the user's
        /// exam edits on the form are undone.
        /// </summary>
        public static bool IsValid(this IParticipants participant, UserControlBase control)
        {
            var rezult = new MessageList();
            if (string.IsNullOrEmpty(participant.Surname))
            {
                rezult.Add("Фамилия не заполнена");
            }

            // Checked only when a SNILS number is given. The pattern accepts exactly eleven
            // digits, so a value with dashes or spaces, or one with ten digits, fails.
            if (!string.IsNullOrEmpty(participant.SnilsNumber)
                && (!new Regex(@"^\d{11}$").IsMatch(participant.SnilsNumber)
                    || participant.SnilsNumber.Length != 11))
            {
                rezult.Add("Номер СНИЛС должен состоять из 11-ти цифр");
            }

            if (string.IsNullOrEmpty(participant.ParticipantName))
            {
                rezult.Add("Имя не заполнено");
            }
            if (!participant.ParticipantName.IsFullNameCyrillic()
                || !participant.SecondName.IsFullNameCyrillic()
                || !participant.Surname.IsFullNameCyrillic())
            {
                rezult.Add("ФИО может содержать только символы кириллицы, пробел, дефис");
            }


            if (participant.SchoolsSelected != null)
            {
                var school = RbdSchools.Find(participant.SchoolsSelected.Value);

                if ((school != null) && school.IsVirtualSchool)
                {
                    if (participant.ParticipiantCategorySelected == null)
                        rezult.Add("Не указана категория участника");
                }
            }
            // When BirthDay is null, both lifted comparisons are false, so a missing date passes
            // this range test and is reported by the null check further down instead. A date more
            // than 150 years before today fails, and so does any date after today.
            if (DateTime.Today.AddYears(-150) > participant.BirthDay || participant.BirthDay > DateTime.Today)
            {
                rezult.Add("Не правильно указана дата рождения");
            }
            // The selected document type applies its own rules to series and number; an empty
            // result adds nothing.
            rezult.AddRange(participant.DocumentTypeSelected.CheckDocument(participant.DocumentSeries, participant.DocumentNumber));

            // This runs for every school, so a virtual school with no category produces both this
            // message and the one above.
            if (participant.ParticipiantCategorySelected == null)
                rezult.Add("Необходимо указать категорию участника!");

            if (participant.Sex == null)
            {
                rezult.Add("Пол не указан");
            }
            if (string.IsNullOrEmpty(participant.PClass))
            {
                rezult.Add("Класс не указан");
            }
            if (participant.EducationFormSelected == null)
            {
                rezult.Add("Необходимо указать форму обучения участника");
            }
            if(participant.SubjectExamEntityList.Any())
            {
                foreach (var subjectExamEntity in participant.SubjectExamEntityList)
                {
                    // Flags an exam whose chosen state disagrees with having a date: chosen with
                    // an empty ExamDate, or not chosen but dated. Each mismatching exam adds its
                    // own copy of the same message.
                    if (subjectExamEntity.Choose == string.IsNullOrEmpty(subjectExamEntity.ExamDate))
                    {
                        rezult.Add("Экзамены не заполнены");
                    }
                }
            }

            if (participant.HaveValidTest && string.IsNullOrEmpty(participant.SchoolOutcomingName) &&
                participant.ParticipiantCategorySelected == (int)ParticipantCategory.Graduate)
            {
                rezult.Add("Не указан код ОО, в которой получен зачёт");
            }
            if (participant.BirthDay == null)
            {
                rezult.Add("Дата рождения не заполнена");
            }

            if (participant.SchoolsSelected == null)
            {
                rezult.Add("Не выбрано образовательное учреждение на вкладке Параметры");
            }

            // Only opus rows dated today or later need a school; past rows are ignored. ExDate
            // goes through DateTime.Parse, which throws FormatException on text it cannot read.
            if (participant.SelectedParticipantOpusOnSchool.Any(x =>
                (!x.SchoolId.HasValue || x.SchoolId.Equals(Guid.Empty)) && DateTime.Parse(x.ExDate) >= DateTime.Today))
            {
                rezult.Add($"Не выбрано образовательное учреждение на вкладке {Resource.OpusName} для выбранных экзаменов.");
            }

            // A current-year graduate is refused at a registration point (a virtual school) and accepted at his school.
            if (participant.ParticipiantCategorySelected == (int)ParticipantCategory.Graduate &&
                participant.SchoolsSelected != null &&
                RbdSchools.TryFind(participant.SchoolsSelected).IsVirtualSchool)
            {
                rezult.Add("Выпускник текущего года не может быть зарегистрирован в спец. пункте.");
            }
            // Matching document data blocks the save, unlike a name match below, which only asks
            // for confirmation.
            if (RbdParticipants.ExistsByPassport(participant.DocumentTypeSelected, participant.DocumentSeries, participant.DocumentNumber, participant.ParticipantId))
            {
                rezult.Add("Участник с такими паспортными данными уже существует");
            }

            // All collected messages appear in one box, and the method stops here, before any
            // confirmation or exam check.
            if (rezult.HasMessages)
            {
                XtraMessageBox.Show(rezult.ToString());
                return false;
            }
            // A matching full name is only a warning: Yes continues, and any other answer cancels
            // the save.
            if (RbdParticipants.ExistsByName(participant))
            {
                var ank = XtraMessageBox.Show(control, "Участник с таким ФИО уже существует.\nВы уверены что хотите сохранить?",
                                      "Предупреждение!",
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ank != DialogResult.Yes) return false;
            }

            // isChanged and StrMessage are shared by the steps below. The header lines start every
            // exam warning, and lines appended later build the final OK/Cancel prompt.
            bool isChanged = false;
            var StrMessage = new StringBuilder();
            StrMessage.AppendLine("Участник распределен в ППЭ для сдачи экзаменов:");
            StrMessage.AppendLine("");
            var ParticipantExamsOnStationToRemove = new List<SubjectExamEntity>();
            if (participant.OriginalExamEntityList != null)
            {
                foreach (var exam in participant.OriginalExamEntityList)
                {
                    // An original exam counts as removed when no current exam has the same
                    // ExamDate, SubjectCode and WaveCode; ExamId is not compared here.
                    if (!participant.SubjectExamEntityList.ToList().Exists(
                        x => x.ExamDate == exam.ExamDate && 
                        x.SubjectCode == exam.SubjectCode && 
                        x.WaveCode == exam.WaveCode))
                    {
                        // Removing a wave-3 exam that is on a station is refused unless
                        // Key.IsValnoren, and such exams are added to the message. Every other
                        // removed exam is queued for the station lookup.
                        if (!Key.IsValnoren && exam.WaveCode == 3 && exam.OnStation)
                        {
                            isChanged = true;
                            StrMessage.AppendLine((string.Format("Снятие с ППЭ {0} дополнительного этапа возможно только на уровне РЦОИ.", exam.SubjectCodeName)));
                        }
                        else
                            ParticipantExamsOnStationToRemove.Add(exam);
                    }
                }
                // A single refused removal cancels the whole save and restores the original exam
                // list.
                if(isChanged)
                {
                    XtraMessageBox.Show(control, StrMessage.ToString(), "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    participant.SubjectExamEntityList = participant.OriginalExamEntityList;
                    return false;
                }
                // New exams have no original with the same ExamId, so Any finds nothing for them.
                // Only existing exams whose format changed reach the check query.
                foreach (var exam in participant.SubjectExamEntityList.Where(x => x.TestTypeCode == GveTestTypeCode))
                {
                    var isFormatChanged = participant.OriginalExamEntityList.Where(x => x.ExamId == exam.ExamId).Any(x => x.ExamFormatCode != exam.ExamFormatCode);
                    if(isFormatChanged)
                    {
                        var participantRegistrationGveChangeEntity =
                            new ParticipantRegistrationGveChangeCheck(participant.ParticipantId.Value, exam.ExamId, (ExamFormatCode)exam.ExamFormatCode).ExecuteScalar();
                        // The change is refused only when the check returns a row that is
                        // distributed and has zero empty places; a null result lets it through.
                        if (participantRegistrationGveChangeEntity != null &&
                            participantRegistrationGveChangeEntity.IsDistributed &&
                            participantRegistrationGveChangeEntity.EmptyPlaces == 0)
                        {
                            var message = string.Format("Невозможно изменить форму экзамена {0} ({1}), т.к. в ППЭ недостаточно мест на форму {2}",
                                                        exam.SubjectCodeName, exam.ExamDate, ((ExamFormatCode)exam.ExamFormatCode).GetDescription());
                            XtraMessageBox.Show(control, message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            participant.SubjectExamEntityList = participant.OriginalExamEntityList;
                            return false;
                        }
                    }
                }
            }
            var examIds = participant.SubjectExamEntityList.Select(x => x.ExamId).ToArray();
            // keptExams holds only the original exams still selected. The paired-part checks look
            // only here, so a part being added in the same edit is never treated as already
            // present. If OriginalExamEntityList is null, keptExams starts empty.
            var keptExams = participant.OriginalExamEntityList?.ToList() ?? new List<SubjectExamEntity>();
            keptExams.RemoveAll(x => !examIds.Contains(x.ExamId));
            // Runs only for a saved participant (non-empty id) who has removed exams. The criteria
            // joins each station record to its ParticipantExam and keeps the records for this
            // participant's removed exams.
            if (participant.ParticipantId.GetValueOrDefault() != Guid.Empty && ParticipantExamsOnStationToRemove.Count > 0)
            {
                var exams = DatExams.FindAll(ParticipantExamsOnStationToRemove);
                var rezExm = DetachedCriteria.For<RbdParticipantsExamsOnStation>("RbdParticipantsExamsOnStation").CreateCriteria("ParticipantExam")
                    .Add(Restrictions.And(Restrictions.In("Exam", exams), Restrictions.Eq("Participant.Id", participant.ParticipantId.Value)));
                var peofstt = RbdParticipantsExamsOnStation.FindAll(rezExm);

                // Under voice seating with GIA-9 distribution, removing an on-station lingvo exam
                // is blocked while its paired part is still kept. Parts pair on the same date, the
                // same test type and an equal SubjectCode % 50 % 20; for example, 29 and 49 both
                // give 9.
                if (Key.IsVoiceSeating() && ConfigService.IsDistribGia9)
                {
                    var examsToCheck = ParticipantExamsOnStationToRemove.Where(x => x.OnStation).Where(x => x.SubjectCode.IsLingvo()).ToArray();
                    foreach (var exam in examsToCheck)
                    {
                        var parts = keptExams.Where(x => x.ExamDate == exam.ExamDate)
                                        .Where(x => x.TestTypeCode == exam.TestTypeCode)
                                        .Where(x => x.SubjectCode % 50 % 20 == exam.SubjectCode % 50 % 20)
                            .FirstOrDefault();
                        if (parts != null)
                        {
                            StrMessage.AppendLine(string.Format("{0} - {1}", exam.SubjectCodeName, exam.ExamDate));
                            StrMessage.AppendLine(string.Format("{0} - {1}", parts.SubjectCodeName, parts.ExamDate));
                            StrMessage.AppendLine("Удаление регистрации на одну из частей экзамена заблокировано для участников, которые распределены на обе части экзамена в один в ППЭ.");
                            XtraMessageBox.Show(control, StrMessage.ToString(), "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            participant.SubjectExamEntityList = participant.OriginalExamEntityList;
                            return false;
                        }
                    }
                }

                // Each station record found is listed and sets isChanged, so the user is asked to
                // confirm at the end instead of being blocked.
                foreach (var exam in peofstt)
                {
                    isChanged = true;
                    StrMessage.AppendLine(string.Format("{0} - {1} - {2} г.", exam.Exam.WaveObjectCode.WaveName,
                                                            exam.Exam.SubjectCode.SubjectName,
                                                            Convert.ToDateTime(exam.Exam.ExamDate).ToShortDate()));
                }
            
                if (peofstt.Length > 0) StrMessage.AppendLine("Вы действительно хотите изменить данные об экзаменах участника?");
            }

            // New exams are found by ExamId, unlike the removals above. A null original list makes
            // every current exam new.
            var originalExamIds = (participant.OriginalExamEntityList ?? Enumerable.Empty<SubjectExamEntity>()).Select(x => x.ExamId).ToArray();
            var newExams = participant.SubjectExamEntityList.Where(x => !originalExamIds.Contains(x.ExamId)).ToArray();

            // Only an existing participant can have earlier results to check.
            if(participant.ParticipantId != null)
            {
                foreach (var exam in newExams)
                {
                    // GetInvalidResultExam returns the id of an earlier exam in the same subject
                    // whose result blocks this registration, or null. Answering No cancels the
                    // save without restoring the original exam list.
                    var examId = Locker.GetInvalidResultExam(participant.ParticipantId.Value, exam.SubjectCode);
                    if (examId != null)
                    {
                        var invalidExamResult = DatExams.Find(examId.Value);
                        var invalidExam = invalidExamResult.SubjectCode.SubjectName + " " + invalidExamResult.ExamDate;
                        var exm = exam.SubjectName + " " + exam.ExamDate;
                        var message = string.Format("Участник был удален без права пересдачи с экзамена: {0}.\nЗарегистрировать участника на экзамен: {1}?", invalidExam, exm);
                        if (XtraMessageBox.Show(control, message, "Внимание", MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            return false;
                        }
                    }
                }
            }
            
            // Mirrors the removal check: adding one lingvo part is blocked when the kept paired
            // part, matched the same way, is already on a station. Excluding the same ExamId stops
            // an exam from pairing with itself.
            if (Key.IsVoiceSeating() && ConfigService.IsDistribGia9)
            {
                foreach (var exam in newExams)
                {
                    if (exam.SubjectCode.IsLingvo())
                    {
                        var parts = keptExams.Where(x => x.ExamId != exam.ExamId)
                            .Where(x => x.ExamDate == exam.ExamDate)
                                            .Where(x => x.TestTypeCode == exam.TestTypeCode)
                                            .Where(x => x.SubjectCode % 50 % 20 == exam.SubjectCode % 50 % 20)
                            .FirstOrDefault();
                        if (parts != null && parts.OnStation)
                        {
                            StrMessage.AppendLine(string.Format("{0} - {1}", parts.SubjectCodeName, parts.ExamDate));
                            StrMessage.AppendLine("Добавление регистрации на одну из частей экзамена заблокировано для участников, которые распределены в ППЭ на другую часть.");
                            XtraMessageBox.Show(control, StrMessage.ToString(), "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            participant.SubjectExamEntityList = participant.OriginalExamEntityList;
                            return false;
                        }
                    }
                }
            }

            // isChanged can only be true here because of station records found above, since the
            // wave-3 branch has already returned. Cancel restores the original exam list.
            if (isChanged)
            {
                if (XtraMessageBox.Show(control, StrMessage.ToString(), "Внимание", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    participant.SubjectExamEntityList = participant.OriginalExamEntityList;
                    return false;
                }
            }               
            participant.SubjectExamEntityList = participant.SubjectExamEntityList; 

            // True tells the caller the save may go ahead.
            return true;
        }

        /// <summary>
        /// Resolved from the container on every read; only OpusName is used, in the opus school
        /// message.
        /// </summary>
        private static IWrapper Resource
        {
            get { return WinsdorContainer.GetContainer.Resolve<IWrapper>(); }
        }

        /// <summary>
        /// A null or new row returns false because there is no stored data to compare. Each
        /// comparison goes through the private Equals below, which trims strings, so " A" and "A"
        /// count as equal.
        /// </summary>
        public static bool IsChangedPersonalInfo(IParticipants view)
        {
            var participant = view.SelectedRow;
            if (participant == null || participant.IsNew) return false;
            // A missing SchoolRegistration maps to a null id, so it matches a null
            // SchoolsSelected.
            var schoolMbId = participant.SchoolRegistration == null ? (Guid?)null : participant.SchoolRegistration.Id;
            return !Equals(participant.Fio.Name, view.ParticipantName)
                   || !Equals(participant.Fio.Surname, view.Surname) 
                   || !Equals(participant.Fio.SecondName, view.SecondName) 
                   || !Equals(schoolMbId, view.SchoolsSelected) 
                   || !Equals(participant.PClass, view.PClass)
                   || !Equals(participant.Document.DocumentType.DocumentTypeCode, view.DocumentTypeSelected)
                   || !Equals(participant.Document.DocumentNumber, view.DocumentNumber)
                   || !Equals(participant.Document.DocumentSeries, view.DocumentSeries);
        }

        /// <summary>
        /// Unqualified Equals calls in this class bind to this method rather than the inherited
        /// object.Equals. Two nulls are equal, and one null is not. Strings compare after Trim. A
        /// boxed int or Guid passes the nullable type tests, so those compare by value. Any other
        /// pair, including mixed types such as a string and an int, throws NotImplementedException.
        /// </summary>
        private static bool Equals(object obj1, object obj2)
        {
            if (obj1 == null || obj2 == null) return obj1 == obj2;
            if (obj1 is string && obj2 is string) return obj1.ToString().Trim() == obj2.ToString().Trim();
            if (obj1 is int? && obj2 is int?) return (int?)obj1 == (int?)obj2;
            if (obj1 is Guid? && obj2 is Guid?) return (Guid?)obj1 == (Guid?)obj2;

            throw new NotImplementedException("Не реализована поддержка этого типа");
        }

        #region WinsdorContainer

        /// <summary>
        /// Key, ConfigService and Locker are never cached; each read asks the container again.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
        private static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }
        private static ILocker Locker
        {
            get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); }
        }
        #endregion
    }
}
