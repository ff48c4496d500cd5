/*
 * Fills a seating-report view with one grid row per auditorium and an ordered series of text
 * warnings, then shows the view as a modal dialog. There are two entry points. The first takes
 * voice seating results and formats them through GenerateVerbalReport and ToGritEntities. The
 * second takes a station's SeatingReport, gets the station's data through GetReportItem, and
 * builds rows and warnings from it. When that report has no data for the station, GetReportItem
 * rebuilds it from an SQL query over already-seated auditoriums. Exam subjects, dates and test
 * types are read through DatExams lookups throughout.
 */
using RBD.Common.Enums;
using RBD.Client.Extensions;
namespace RBD.Client.Forms.Controls.Planning.MVP
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Castle.ActiveRecord.Queries;
    using Common;

    using Controllers.GridView;
    using Domain;
    using Domain.Participants;
    using Domain.SeatingQueries;
    using Domain.StationWorkers;
    using Extensions;
    using RBD.Client.MVP;
    using Properties;
    using Services;
    using Services.SeatingServices.Entity.Dto;
    using Services.SeatingServices.Entity;
    using Services.SeatingServices.Extensions;
    using Services.SeatingServices.Queries;

    using TrainingAuditoriumAppointments;

    /// <summary>
    /// Presenter for the IAutomaticSeatingReport view. Each public ShowForm overload writes
    /// everything to the view before ShowDialog is called, because the dialog blocks until the user
    /// closes it.
    /// </summary>
    public class AutomaticSeatingReportPresenter : RBD.Client.MVP.Presenter<IAutomaticSeatingReport, Form>
    {
        /// <summary>
        /// Lower bound on the station's total participants for the date, counting both newly and
        /// already seated. Only the station-report ShowForm checks it.
        /// </summary>
        private const int MinThresholdParticipantCount = 15;

        public AutomaticSeatingReportPresenter(Type form)
            : base(form) { }

        /// <summary>
        /// Builds a comma-joined subject label for an auditorium, ordered by subject code. Any exam
        /// of the Gve test type gets the short description of examFormatCode in parentheses. That
        /// one format code comes from the auditorium and is used for every Gve exam in the list.
        /// For example, exams with codes 2 and 1, where the second is Gve, give "name1,name2
        /// (short)". The separator has no space, unlike GetSubjectNames.
        /// </summary>
        private static string Subjects(IEnumerable<int> examId, int examFormatCode)
        {
            var subjects =
                DatExams.FromIds(examId)
                    .OrderBy(x => x.SubjectCode.SubjectCode)
                    .Select(
                        // ReSharper disable once ImplicitlyCapturedClosure
                        x =>
                            {
                                // Stays null for non-Gve exams, and string.Format renders null as
                                // empty, so those names get no suffix.
                                string codeFormat = null;
                                if (x.TestTypeCode == (int)TestTypeCode.Gve)
                                {
                                    codeFormat = string.Format(
                                        " ({0})",
                                        ((ExamFormatCode)examFormatCode).GetDescriptionShort());
                                }

                                return string.Format(
                                    "{0}{1}",
                                    x.SubjectCode.SubjectCodeName,
                                    codeFormat);
                            });

            // An empty id list yields an empty string.
            return string.Join(",", subjects.ToArray());
        }
        
        /// <summary>
        /// Voice seating variant. The view is filled from the results first, so the modal dialog
        /// opens with content already in place.
        /// </summary>
        public DialogResult ShowForm(IWin32Window owner, VoiceSeatingStationResults report)
        {
            GenerateVerbalReport(report);
            return CurrentView.ShowDialog(owner);
        }

        /// <summary>
        /// Collects the subject names of the given global exam ids and joins them with ", ". The
        /// names come in the order DatExams.FindAll returns them, not sorted. Ids with no matching
        /// exam are ignored, and an empty array gives an empty string.
        /// </summary>
        private string GetSubjectNames(int[] examGlobalIds)
        {
            var subjects = DatExams.FindAll()
                .Where(x => examGlobalIds.Contains(x.ExamGlobalID))
                .Select(x => x.SubjectCode.SubjectName).ToArray();
            return string.Join(", ", subjects);
        }

        /// <summary>
        /// Grid row for one auditorium. Equality is by value, which lets the station-report
        /// ShowForm collect rows in a HashSet.
        /// </summary>
        public class ReportItems : GridRowBase, IEquatable<ReportItems>
        {
            /// <summary>
            /// Номер назвния аудитории
            /// </summary>
            public string AuditoryName { get; set; }

            /// <summary>
            /// ID аудитории
            /// </summary>
            public Guid Auditory { get; set; }

            /// <summary>
            /// Предметы
            /// </summary>
            public string Subject { get; set; }

            /// <summary>
            /// Кол-во участников
            /// </summary>
            public int ParticipantCount { get; set; }

            /// <summary>
            /// Кол-во назначенных организаторов
            /// </summary>
            public int WorkerCount { get; set; }

            /// <summary>
            /// Сколько требуется организаторов
            /// </summary>
            public int WorkerNead { get; set; }

            /// <summary>
            /// Признак комплектности для назначения в аудиторию
            /// </summary>
            public bool IsComplete { get; set; }

            /// <summary>
            /// Уже рассажено участников
            /// </summary>
            public int AlreadySeat { get; set; }

            /// <summary>
            /// Shown through AuditoryTypeName, which re-reads the enum description on every access.
            /// </summary>
            public RBD.Common.Enums.AuditoriumTypes AuditoryType { get; set; }
            public string AuditoryTypeName { get { return AuditoryType.GetDescription(); } }

            public string PreparationAuditoriumCodes { get; set; }

            /// <summary>
            /// Returns false for null, true for the same reference, and otherwise compares fields
            /// only when obj is exactly ReportItems. Because of the exact type check, derived row
            /// types never compare equal to a ReportItems.
            /// </summary>
            public override bool Equals(
                object obj)
            {
                if (ReferenceEquals(null, obj))
                {
                    return false;
                }

                if (ReferenceEquals(this, obj))
                {
                    return true;
                }

                return obj.GetType() == typeof(ReportItems) && Equals((ReportItems)obj);
            }

            /// <summary>
            /// Compares the name, auditorium id, subject, participant and worker counts, the
            /// required-worker count and the completeness flag. AlreadySeat, AuditoryType and
            /// PreparationAuditoriumCodes play no part, so rows that differ only in those are
            /// equal. Since the auditorium Guid is compared, rows of different auditoriums never
            /// match.
            /// </summary>
            public bool Equals(
                ReportItems other)
            {
                if (ReferenceEquals(null, other))
                {
                    return false;
                }

                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                return Equals(other.AuditoryName, AuditoryName) && other.Auditory.Equals(Auditory)
                       && Equals(other.Subject, Subject) && other.ParticipantCount == ParticipantCount
                       && other.WorkerCount == WorkerCount && other.WorkerNead == WorkerNead
                       && other.IsComplete.Equals(IsComplete);
            }

            /// <summary>
            /// Combines the same seven fields Equals compares, multiplying by 397 and XOR-ing at
            /// each step, so equal rows always hash the same. Null strings add 0.
            /// </summary>
            public override int GetHashCode()
            {
                var result = AuditoryName != null ? AuditoryName.GetHashCode() : 0;
                result = (result * 397) ^ Auditory.GetHashCode();
                result = (result * 397) ^ (Subject != null ? Subject.GetHashCode() : 0);
                result = (result * 397) ^ ParticipantCount;
                result = (result * 397) ^ WorkerCount;
                result = (result * 397) ^ WorkerNead;
                result = (result * 397) ^ IsComplete.GetHashCode();
                return result;
            }
        }

        /// <summary>
        /// Lazily maps voice-seating auditorium entities to grid rows. Each row runs its own
        /// GetSubjectNames lookup over all exams. IsComplete is true only when no more workers are
        /// needed. AlreadySeat keeps its default of 0.
        /// </summary>
        private IEnumerable<ReportItems> ToGritEntities(IEnumerable<AuditoriumAppoinEntity> entities)
        {
            foreach (var item in entities)
            {
                yield return new ReportItems
                {
                    Auditory = item.AuditoriumId,
                    AuditoryName = item.AuditoryName,
                    AuditoryType = item.AuditoryType,
                    IsComplete = item.WorkerNeed == 0,
                    ParticipantCount = item.ParticipantCount,
                    Subject = GetSubjectNames(item.ExamGlobalIds),
                    WorkerCount = item.WorkerCount,
                    WorkerNead = item.WorkerNeed,
                    PreparationAuditoriumCodes = item.PreparationAuditoriumCodes,            
                };
            }
        }

        /// <summary>
        /// Writes the voice-seating summary to the view. Each message goes through a separate
        /// NotSeatReport assignment, in this order: totals, seat deficits, worker count, worker
        /// remarks, missing positions, specialization and schedule conflicts, the GEK check,
        /// unseated participant lists, and the movement-control limit. View.Setup(true) runs last,
        /// after rows and messages are set.
        /// </summary>
        private void GenerateVerbalReport(VoiceSeatingStationResults report)
        {
            // ToList runs the lazy mapping once, here, so the view receives a materialised list.
            View.SeatResult = ToGritEntities(report.AuditoryItems).ToList();
            View.NotSeatReport = string.Format("Участников рассажено: {0}", report.ParticipantSeatedCount);
            View.NotSeatReport = string.Format("Аудиторий проведения: {0}", report.VoiceAuditoriumsCount);

            View.NotSeatReport = string.Format("Аудиторий подготовки: {0}", report.VoiceTrainingCount);

            // False sorts before true, so deficits in conducting auditoriums come before
            // preparation ones. Within each group they are ordered by LimitPotencial, then by exam
            // id.
            foreach (var dp in report.DeficitPlaces.OrderBy(x => x.IsPreparation).ThenBy(x => x.LimitPotencial).ThenBy(x => x.ExamGlobalId))
            {
                // Subject name is looked up per deficit through DatExams.Find on the deficit's
                // exam id.
                var subjectName = DatExams.Find(dp.ExamGlobalId).SubjectCode.SubjectName;
                var prepPublString = dp.IsPreparation ? "подготовки" : "проведения";
                // Only the Special limit adds a suffix; every other limit leaves the line ending
                // at the place count.
                var limit = dp.LimitPotencial == LimitPotencial.Special ? " Специализированный" : string.Empty;
                View.NotSeatReport = string.Format(
                    "Недостаточно мест в аудиториях {0} на экзамен по предмету {1}: {2}{3}",
                    prepPublString,
                    subjectName,
                    dp.PlaceCount,
                    limit);
            }

            View.NotSeatReport = string.Format("Организаторов в аудитории: {0}", report.WorkersInAuditoriumCount);

            // Remarks are added as a single string from ToFullString, and only when the remarks
            // object reports messages.
            if (report.WorkerRemarks.HasMessages)
            {
                View.NotSeatReport = report.WorkerRemarks.ToFullString();
            }

            // The header is written only when at least one mandatory position is missing. Each
            // missing position's enum description then follows on its own assignment.
            if (report.MissingWorkerPositions.Any())
            {
                View.NotSeatReport = "В ППЭ не назначены обязательные должности:";
                foreach (var i in report.MissingWorkerPositions)
                {
                    View.NotSeatReport = i.GetDescription();
                }
            }

            if (report.WorkersSpecializationWarnings.Any())
            {
                View.NotSeatReport = "В ППЭ назначены работники с совпадающей предметной специализацией:";
                foreach (var s in report.WorkersSpecializationWarnings)
                {
                    View.NotSeatReport = string.Format(
                        "{0} - {1} {2} {3} - {4} - {5}",
                        s.SWorkerPositionName,
                        s.Surname,
                        s.Name,
                        s.SecondName,
                        s.SubjectCode,
                        s.SubjectName);
                }
            }

            if (report.WorkerInHolidays.Any())
            {
                View.NotSeatReport = "В ППЭ назначены работники которые противоречат графику работы:";
                foreach (var worker in report.WorkerInHolidays)
                {
                    View.NotSeatReport = string.Format(
                        "{0} ({1})",
                        worker.GetFullName(),
                        worker.SWorkerPositionName);
                }
            }
            
            // Skipped in GIA-9 distribution mode. Only an authorized GEK count of exactly 1
            // triggers the message, so a count of 0 adds nothing here.
            if (!ServicesPresenter.ConfigService.IsDistribGia9 && report.AuthorizedGekCount == 1)
            {
                View.NotSeatReport = "В ППЭ назначено меньше двух членов ГЭК.";
            }
            
            if (report.ParticipantWithoutGiaAllowed.Any())
            {
                View.NotSeatReport = "В ППЭ не рассажены участники без допуска к ГИА";
                View.NotSeatReport = GetTexByListPartisipantEntities(report.ParticipantWithoutGiaAllowed);
            }

            if (report.ParticipantWithNegativeDesion.Any())
            {
                View.NotSeatReport = "В ППЭ по решению не рассажены участники";
                View.NotSeatReport = GetTexByListPartisipantEntities(report.ParticipantWithNegativeDesion);
            }

            // The null check comes before Any, so a report without voice auditorium data skips
            // this message instead of calling Any on null.
            if (report.VoiceAuditoriums != null && report.VoiceAuditoriums.Any())
            {
                // Takes the largest number of entries among the dictionary's values. For example,
                // values holding 1 and 3 entries give 3, and because 3 > 1 the plural form
                // "аудиторий" is chosen.
                var maxVoicePerPreparation = report.VoiceAuditoriums.Max(x => x.Value.Count());
                View.NotSeatReport = string.Format(
                    "Контроль перемещения: до {0} {1} подготовки на одну аудиторию проведения",
                    maxVoicePerPreparation,
                    maxVoicePerPreparation > 1 ? "аудиторий" : "аудитории");
            }

            View.Setup(true);
        }

        /// <summary>
        /// Station-report variant. Rows and warnings come from GetReportItem, or a single fallback
        /// message when it returns null, then the dialog is shown. Warnings are written in this
        /// order: unseated participants, the participant threshold, technology, GEK, unseated
        /// participant lists, mandatory positions, specialization and schedule conflicts, laborant
        /// and expert shortages, and the 25-per-auditorium limit.
        /// </summary>
        public DialogResult ShowForm(
            IWin32Window owner,
            SeatingReport stationReport,
            Guid stationId,
            DateTime? examDate,
            TestTypeCode testType)
        {
            // The nullable exam date becomes the string form that GetReportItem compares with
            // DatExams.ExamDate.
            var stationReportItem = GetReportItem(stationId, stationReport, examDate.ToExamDateString(), testType);
            if (stationReportItem != null)
            {
                // В ППЭ меньше 15 участников по всем экзаменам на дату
                var participantsSum = stationReportItem.Auditory.Sum(x => x.ParticipantsSeatAllExams + x.AlreadySeat);

                // A HashSet relies on ReportItems value equality; because the auditorium id is
                // part of that equality, each auditorium gives its own row.
                var items = new HashSet<ReportItems>();
                foreach (var aud in stationReportItem.Auditory)
                {
                    // ParticipantCount sums the seats of all exam appointments in the auditorium.
                    // The required-organizer count drives both WorkerNead and IsComplete, so a row
                    // is complete exactly when no organizers are lacking.
                    var reportItem =
                        new ReportItems
                            {
                                Auditory = aud.AuditoryId,
                                AuditoryName = aud.AuditoryCode,
                                ParticipantCount =
                                    aud.AuditoryAppoint.Sum(x => x.ParticipantsSeat),
                                Subject = Subjects(aud.ExamGlobalId, aud.ExamFormatCode),
                                WorkerCount = aud.GetWorkers(WorkerPositionCode.Organizer).Count,
                                WorkerNead = aud.OrganizatorInAuditoriumNotEnough,
                                IsComplete = aud.OrganizatorInAuditoriumNotEnough == 0,
                                AlreadySeat = aud.AlreadySeat
                            };

                    // Above 25 seated participants the ParticipantCount cell gets a hint listing
                    // each appointment as "subject(count)", one per line. For example,
                    // appointments of 20 and 8 give a sum of 28, which adds the hint.
                    if (reportItem.ParticipantCount > 25)
                    {
                        var exHints =
                            aud.AuditoryAppoint.Select(
                                x =>
                                string.Format(
                                    "{0}({1})",
                                    DatExams.Find(x.ExamGlobalId).SubjectCode.SubjectName,
                                    x.ParticipantsSeat))
                                .ToArray();

                        var hint = string.Join(";\n", exHints);
                        reportItem.Hints["ParticipantCount"] = string.Format(
                            "В аудиторию распределено более {0} участников на экзамены:\n{1}.",
                            25,
                            hint);
                    }

                    items.Add(reportItem);
                }
                
                // Setup(false) is called before the rows are assigned here, whereas the voice
                // variant calls Setup(true) after its data.
                View.Setup(false);
                View.SeatResult = items;
                // Unseated participant details are gathered only when seating for the station is
                // not marked Complete.
                if (stationReportItem.Complete != SeatingCompleteStatus.Complete)
                {
                    // Если есть неразмещенные участники, выводим данные об этом в отчете
                    var participantInfo = stationReport.ParticipantInfo(stationId);
                    if (participantInfo.Any(x => x.ParticipantCount > 0))
                    {
                        // Keeps entries with a positive count and groups them by limit, exam and
                        // format, summing each group. For example, two entries with the same key
                        // and counts 3 and 2 become one "5 уч." item.
                        var notEnableUsers =
                        participantInfo.Where(x => x.ParticipantCount > 0)
                            .GroupBy(
                                p =>
                                new { p.LimitPotencial, p.ExamGlobalId, p.ExamFormatCode })
                            .Select(
                                g =>
                                new
                                {
                                    Key = g.Key,
                                    ParticipantMissingCount = g.Sum(x => x.ParticipantCount)
                                })
                            .ToArray();

                        // All groups go into one message line. Each item has the count, the
                        // subject code name with the format suffix for Gve exams, then the limit
                        // description, and ends with two spaces.
                        View.NotSeatReport =
                            string.Format(
                                "Не рассажено участников: {0}\n",
                                notEnableUsers.Aggregate(
                                    string.Empty,
                                    (total, next) =>
                                    total
                                    +
                                    string.Format(
                                        "{0} уч.; {1}{3}; {2}  ",
                                        next.ParticipantMissingCount,
                                        DatExams.Find(next.Key.ExamGlobalId).SubjectCode.SubjectCodeName,
                                        next.Key.LimitPotencial.GetDescription(),
                                        DatExams.Find(next.Key.ExamGlobalId).TestTypeCode == (int)TestTypeCode.Gve
                                            ? string.Format(
                                                " ({0})",
                                                ((ExamFormatCode)next.Key.ExamFormatCode).GetDescriptionShort())
                                            : string.Empty)));
                    }
                }

                // For example, auditoriums with 10+2 and 1+0 participants sum to 13, below 15, so
                // this warning is added. The sum is taken from all auditoriums before any rows are
                // built.
                if (participantsSum < MinThresholdParticipantCount)
                {
                    View.NotSeatReport = string.Format(
                        "В ППЭ меньше {0} участников по всем экзаменам на дату.",
                        MinThresholdParticipantCount);
                }

                // The missing-technology warning applies only to Ege exams and only outside GIA-9
                // distribution mode.
                if (stationReportItem.IsRequiredTechnology && !ServicesPresenter.ConfigService.IsDistribGia9 && testType == TestTypeCode.Ege)
                {
                    View.NotSeatReport = "Не выбрана технология для экзаменов.";
                }

                // The GEK warning here needs print or scan technology, Ege, non-GIA-9 mode, and
                // exactly one appointed GEK member.
                if (stationReportItem.IsPrintOrScanTechnology 
                    && !ServicesPresenter.ConfigService.IsDistribGia9 
                    && testType == TestTypeCode.Ege 
                    && stationReportItem.WorkerGekAppointedCount == 1)
                {
                    View.NotSeatReport = "В ППЭ назначено меньше двух членов ГЭК.";
                }

                // Each of the two participant lists is written as a header line followed by one
                // multi-line block from GetTexByListPartisipantEntities.
                if (stationReportItem.ParticipantsWithoutGiaAllowed.Any())
                {
                    View.NotSeatReport = "В ППЭ не рассажены участники без допуска к ГИА";
                    View.NotSeatReport =
                        GetTexByListPartisipantEntities(stationReportItem.ParticipantsWithoutGiaAllowed);
                }

                if (stationReportItem.ParticipantsWithNegativeDecisions.Any())
                {
                    View.NotSeatReport = "В ППЭ по решению  не рассажены участники";
                    View.NotSeatReport = GetTexByListPartisipantEntities(stationReportItem.ParticipantsWithNegativeDecisions);
                }
                
                // Аварийный вывод сообщения
                if (
                !((stationReportItem.WorkerGekAppointedCount > 0) &&
                  stationReportItem.IsWorkerManagerAppointed &&
                  !stationReportItem.IsChemicalExpertAppointIncomplete()))
                {
                    View.NotSeatReport = "В ППЭ не назначены обязательные должности:";
                }

                // One line per missing item follows the header above. The header's condition is
                // true exactly when at least one of these three checks holds, so the header never
                // stands alone.
                if (stationReportItem.WorkerGekAppointedCount == 0)
                    View.NotSeatReport = WorkerPositionCode.GekMember.GetDescription();
                if (!stationReportItem.IsWorkerManagerAppointed)
                    View.NotSeatReport = WorkerPositionCode.Manager.GetDescription();
                if (stationReportItem.IsChemicalExpertAppointIncomplete())
                    View.NotSeatReport = "менее 2-х экспертов, оценивающий лаб.раб. по химии";

                if (stationReportItem.WorkersSpecializationWarnings.Any())
                {
                    View.NotSeatReport = "В ППЭ назначены работники с совпадающей предметной специализацией:";
                    foreach (var s in stationReportItem.WorkersSpecializationWarnings)
                    {
                        View.NotSeatReport = string.Format(
                            "{0} - {1} {2} {3} - {4} - {5}",
                            s.SWorkerPositionName,
                            s.Surname,
                            s.Name,
                            s.SecondName,
                            s.SubjectCode,
                            s.SubjectName);
                    }
                }

                if (stationReportItem.WorkerInHolidays.Any())
                {
                    View.NotSeatReport = "В ППЭ назначены работники которые противоречат графику работы:";
                    foreach (var worker in stationReportItem.WorkerInHolidays)
                    {
                        View.NotSeatReport = string.Format(
                            "{0} ({1})",
                            worker.GetFullName(),
                            worker.SWorkerPositionName);
                    }
                }

                // Laborant and expert shortages are reported separately, each only when its count
                // is positive.
                if (stationReportItem.NotEnoughLaborants > 0)
                {
                    string massageToOut = string.Format("Не хватает работников в должности '{0}' в количестве {1}",
                                               WorkerPositionCode.Laborant.GetDescription(),
                                               stationReportItem.NotEnoughLaborants);
                    View.NotSeatReport = massageToOut;
                }

                if (stationReportItem.NotEnoughInterlocutor > 0)
                {
                    string massageToOut = string.Format("Не хватает работников в должности '{0}' в количестве {1}",
                                               WorkerPositionCode.Expert.GetDescription(),
                                               stationReportItem.NotEnoughInterlocutor);
                    View.NotSeatReport = massageToOut;
                }

                // The 25-per-auditorium message needs both an incomplete seating status and the
                // station's warning flag.
                if (stationReportItem.Complete != SeatingCompleteStatus.Complete && stationReportItem.WarningPlaceUsesMoreThanFifteen)
                {
                    View.NotSeatReport =
                        string.Format("Рассадка более {0} участников ГИА в аудиторию ППЭ невозможна. Назначьте дополнительные аудитории или распределите часть участников ГИА в другие ППЭ", 25);
                }
            }
            else
            {
                // A null result from GetReportItem means neither the report nor the fallback query
                // had data for the station.
                View.NotSeatReport =
                    "По данному ППЭ рассадка не проводилась. Возможная причина - отсутствие назначенных аудиторий.\n";
            }

            var dialogResult = CurrentView.ShowDialog(owner);

            return dialogResult;
        }

        /// <summary>
        /// Formats one line per participant and joins the lines with "\n". Each line has the full
        /// name, the exam's subject code with the Gve format suffix, the exam date and the wave
        /// code, with each exam looked up by the participant's exam id. An empty list gives an
        /// empty string.
        /// </summary>
        private string GetTexByListPartisipantEntities(IList<ParticipantExamStationEntity> participantsWithoutGiaAllowed)
        {
            return string.Join("\n", (participantsWithoutGiaAllowed.Select(x =>
            {
                var exam = DatExams.Find(x.ExamGlobalID);
                // The exam format is shown only for ГВЭ (Gve) exams; other exams get an empty suffix.
                // TrimEnd removes trailing spaces when the last formatted fields are empty.
                var codeFormat = exam.TestTypeCode == (int)TestTypeCode.Gve ? string.Format(" ({0})", x.ExamFormatCode.GetDescriptionShort()) : string.Empty;
                return string.Format("Участник {0} {1} {2} - {3}{4} {5} ({6})", 
                    x.Surname, x.Name, x.SecondName, 
                    exam.SubjectCode, codeFormat, exam.ExamDate, exam.WaveObjectCode).TrimEnd();
            })).ToArray());
        }

        /// <summary>
        /// Returns the station's seating info from the report. When the report has none, it builds
        /// one from an SQL query of already-seated auditoriums for the date, test type and
        /// organizer position. If that query returns no rows, the method returns null.
        /// </summary>
        private static StationEntitySeating GetReportItem(
            Guid StationId,
            SeatingReport stationReport,
            string date,
            TestTypeCode testType)
        {

            StationEntitySeating stationReportItem;
            stationReportItem = stationReport.StationInfo(StationId);

            if (stationReportItem == null)
            {
                // The SQL rows are mapped by column alias onto AuditoryEntityAlreadySeatingDto
                // properties. That mapping is why the DTO's property names must match the query's
                // aliases.
                var q =
                    new SimpleQuery<AuditoryEntityAlreadySeatingDto>(
                        typeof(RbdAuditoriums),
                        QueryLanguage.Sql,
                        AuditoryQuery.AuditoryAlreadySeat);
                q.SetParameter("date", date);
                q.SetParameter("StationID", StationId);
                q.SetParameter("TestTypeCode", (int)testType);
                q.SetParameter("SWorkerPositionID", (int)WorkerPositionCode.Organizer);
                q.SetResultTransformer(
                    NHibernate.Transform.Transformers.AliasToBean(
                        typeof(AuditoryEntityAlreadySeatingDto)));
                var stationReportForActiveRecord = q.Execute();
                if (stationReportForActiveRecord.Length > 0)
                {
                    // Starts with one GEK member, the manager appointed and 2 chemical experts.
                    // The loop below overwrites the GEK count and can only clear the manager flag.
                    // The chemical expert count is not changed after this.
                    stationReportItem =
                        new StationEntitySeating
                            {
                                WorkerGekAppointedCount = 1,

                                IsWorkerManagerAppointed = true,

                                ChemicalExpertAppointed = 2
                            };
                    stationReportItem.StationId = StationId;

                    // The query returns one row per auditorium and exam pair. This dictionary
                    // merges rows of the same auditorium into one entity with several
                    // appointments.
                    var dict = new Dictionary<Guid, AuditoryEntitySeating>();

                    foreach (var itemSatation in stationReportForActiveRecord)
                    {
                        AuditoryEntitySeating aud = null;
                        if (dict.ContainsKey(itemSatation.AuditoryId))
                        {
                            aud = dict[itemSatation.AuditoryId];
                        }
                        else
                        {
                            // Workers are created only the first time an auditorium id appears.
                            // They are placeholder organizers and laborants in the counts from
                            // that first row, so worker counts on later rows for the same
                            // auditorium are not added again.
                            aud = new AuditoryEntitySeating();
                            aud.AuditoryAppoint = new HashSet<AuditoryAppointSeating>();
                            aud.AuditoryId = itemSatation.AuditoryId;
                            aud.Workers = new HashSet<WorkerEntitySeating>();
                            aud.AuditoryCode = itemSatation.AuditoryCode;
                            for (var i = 0; i < itemSatation.StationWorker; i++)
                            {
                                var workerItem = WorkerEntitySeating.CreateOrganizator();
                                aud.Workers.Add(workerItem);
                            }

                            for (var i = 0; i < itemSatation.LaborantsAppointed; i++)
                            {
                                aud.Workers.Add(
                                    new WorkerEntitySeating { Position = WorkerPositionCode.Laborant });
                            }
                        }

                        // Every row, new auditorium or not, adds one exam appointment with its
                        // seated count.
                        aud.AuditoryAppoint.Add(
                            new AuditoryAppointSeating(aud)
                                {
                                    ExamGlobalId = itemSatation.tmp_ExamGlobalId,
                                    ParticipantsSeat = itemSatation.ParticipantsSeat
                                });
                        // On repeat rows aud is the instance already stored under this id, so the
                        // dictionary keeps one entity per auditorium.
                        if (dict.ContainsKey(itemSatation.AuditoryId))
                        {
                            dict[itemSatation.AuditoryId] = aud;
                        }
                        else
                        {
                            dict.Add(itemSatation.AuditoryId, aud);
                        }

                        // Assigned on every row, so the station keeps the GEK value of the last
                        // row read.
                        stationReportItem.WorkerGekAppointedCount = itemSatation.IsWorkerGekAppointed;

                        // Есть ли назначенные работники с технологическими ролями
                        stationReportItem.IsPrintOrScanTechnology =
                            itemSatation.PrintEvvetiaTechnology + itemSatation.ScanInPpeTechnology > 0;

                        // The AND-assignment keeps the flag true only while every row reports a
                        // nonzero manager value. One zero row clears it for good.
                        stationReportItem.IsWorkerManagerAppointed &= itemSatation.IsWorkerManagerAppointed != 0;
                    }

                    stationReportItem.Auditory = dict.Values.ToList();
                    // Both participant queries use all exams on the date, whatever their test
                    // type, limited to this station.
                    stationReportItem.ParticipantsWithoutGiaAllowed =
                        new ParticipantsWithoutGiaAllowed(
                            DatExams.FindAll(x => x.ExamDate == date).Select(x => x.ExamGlobalID).ToArray(),
                            new[] { StationId }).Execute();
                    stationReportItem.ParticipantsWithNegativeDecisions =
                        new ParticipantsWithNegativeDecisions(
                            DatExams.FindAll(x => x.ExamDate == date).Select(x => x.ExamGlobalID).ToArray(),
                            new[] { StationId }).Execute();
                    // Unlike the participant queries, specialization warnings are checked only for
                    // exams of the requested test type on the date.
                    var examsOnDate = DatExams.FindAll(x => x.ExamDate == date);
                    var specialExamArray = examsOnDate
                        .Where(x => x.TestTypeCode == (int)testType)
                        .Select(x => x.ExamGlobalID).ToArray();
                    stationReportItem.WorkersSpecializationWarnings =
                        new GetStationWorkerPositionWithSpecQuery(specialExamArray, new[] { StationId }).Execute().ToList();
                }
            }

            return stationReportItem;
        }

        /// <summary>
        /// Pairs a subject label with a count of participants not seated, kept as a long.
        /// </summary>
        public class ReportNotSeatParticipant
        {
            public string Subject { get; set; }

            public long ParticipantNotSeat { get; set; }
        }
    }
}
