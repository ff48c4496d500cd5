using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;

namespace RBD.Client.Common.Entity
{
    using RBD.Client.Domain.Queryes;
    using DatSubjectsExtensions = RBD.Client.Domain.Extensions.DatSubjectsExtensions;
    using RBD.Common.Enums;
    using RBD.Common.Interfaces;

    /// <summary>
    /// Сущность заполнения экзамена во вкладке Назначение ППЭ.
    /// </summary>
    public class PPEAppointmentEntity : IChooseExtension
    {
        /// <summary>
        /// Filled with the exam date and the per-exam registration totals; the number 15 is written
        /// into the text, not taken from a constant.
        /// </summary>
        const string WarningFormat =
            "В ППЭ на экзамены {0}\nраспределено меньше 15-ти\nучастников.\nРаспределено всего участников:\n{1}.";

        const string MoreTrueVolumeMsg =
            "В ППЭ на экзамены распределено больше {0}-ти участников на аудиторию.\nРассадка в ППЭ невозможна.";

        public Guid StationID { get; set; }
        
        public Guid SchoolBaseStation { get; set; }

        /// <summary>
        /// Код ППЭ.
        /// </summary>
        public int Code { get; set; }
        
        /// <summary>
        /// Название ППЭ.
        /// </summary>
        public string Name { get; set; } 

        /// <summary>
        /// Код, название ППЭ.
        /// </summary>
        public string CodeName   {
            get { return String.Format("{0}-{1}",Code,Name);}
        }

        /// <summary>
        /// Кол-во участников, назначенных в пунк.
        /// </summary>
        public int ParticipantAppiontment { get; set; }

        /// <summary>
        /// Кол-во не полностью вошедших в ППЭ.
        /// </summary>
        public int ParticipantOtherExam { get; set; }

        /// <summary>
        /// Кол-во не полностью вошедших в ППЭ.
        /// </summary>
        public int ParticipantOtherVoiceExam { get; set; }

        /// <summary>
        /// Занятых мест.
        /// </summary>
        public int Volume { get; set; }

        /// <summary>
        /// Занятых мест.
        /// </summary>
        public int WrittenVolume { get; set; }

        /// <summary>
        /// Занятых мест.
        /// </summary>
        public int VolumeLab { get; set; }

        /// <summary>
        /// Всего мест.
        /// </summary>
        public int TrueVolume { get; set; }

        /// <summary>
        /// Write-only: the raw capacity passes through
        /// PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume, and only the derived value is
        /// kept in VerbalVolume.
        /// </summary>
        public int VerbalVolumeOrginal
        {
            set
            {
                VerbalVolume = PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(value);
            }
        }
        
        /// <summary>
        /// Вместимость аудиторий для устной реч.
        /// </summary>
        public int VerbalVolume { get; set; }

        /// <summary>
        /// Кол-во мест для проведения инструктажа
        /// </summary>
        public int PrepareVolume { get; set; }

        /// <summary>
        /// Кол-во назначенных мест для экзамена.
        /// </summary>
        public int FixStationPlaces { get; set; }

        /// <summary>
        /// Кол-во назначенных мест по аудитории для экзамена.
        /// </summary>
        public int FixCount { get; set; }

        /// <summary>
        /// Код ППЭ, на который заблокирована экспорт участников.
        /// </summary>
        public int? LockOnStation { get; set; }

        /// <summary>
        /// Пункт имеет назначения идущие на выгрузку.
        /// </summary>
        public bool IsLockExport
        {
            // A null LockOnStation compares as false, so this is true only for a positive code;
            // the HasValue check adds nothing to the result.
            get { return LockOnStation > 0 && LockOnStation.HasValue; }
        }

        /// <summary>
        /// Пункт уже имеет какие либо назначения.
        /// </summary>
        public bool AlreadyAppointed
        {
            // True for any assigned code, zero included, so a point can be already appointed
            // without being export-locked.
            get { return LockOnStation.HasValue; }
        }

        /// <summary>
        /// Кол-во аудиторий для регистрированных.
        /// </summary>
        public int AuditoryResevedCount { get; set; }

        /// <summary>
        /// Реальное вып. место для усл.эк после распределения.
        /// </summary>
        public int CalcRealPlaceFree
        {
            get
            {
                // Precedence: reserved auditoriums win over fixed places, which win over total
                // volume. For example, with Volume 30, AppointedToOtherExams 10 and
                // ParticipantAppiontment 5, the result is 15. It may be negative when the point is
                // over-filled.
                if (AuditoryResevedCount > 0)
                {
                    return AuditoryResevedCount - ParticipantAppiontment;
                }
                else if (FixCount>0)
                {
                    return FixCount - ParticipantAppiontment;
                }
                return Volume - (AppointedToOtherExams + ParticipantAppiontment);
            }    
        }
        
        public string VerbalPrepareVolume
        {
            get { return string.Format("{0} / {1}",VerbalVolume,PrepareVolume); }
        }

        /// <summary>
        /// Реальное вып. место для усл.эк после распределения.
        /// </summary>
        public int CalcFreeVerbalPlace
        {
            // Oral free places ignore the written volume. For example, 20 - 8 - 4 gives 8.
            get { return VerbalVolume - ParticipantAppiontment - ParticipantOtherVoiceExam ; }
        }

        public int CalcRealPlaceFreeLab
        {
            get 
            {
                // Without fixed places, the lab limit is the smaller of the general free seats and
                // the lab seats left.
                return FixCount > 0
                           ? FixCount - ParticipantAppiontment
                           : Math.Min(Volume - (AppointedToOtherExams + ParticipantAppiontment),
                                      VolumeLab - ParticipantAppiontment);
            }
        }

        public bool NotChooseTechnology
        {
            // Voice subjects never count as missing a technology, even when Technologies is None.
            get { return Technologies == ExamTechnology.None && !DatSubjectsExtensions.VoiceSubjectCodes.Contains(SubjectCode); }
        }

        /// <summary>
        /// Кол-во участников распределенных на другие экзамены.
        /// </summary>
        public int AppointedToOtherExams { get; set; }

        public int IsStationLockedInt
        {
            set
            {
                // Any positive value counts as locked; zero and negative values count as unlocked.
                IsStationLocked = value > 0;
            }
        }

        public bool IsStationLocked { get; set; }

        public string WarningText
        {
            get
            {
                return GetWarningText();
            }
        }

        private string GetSubjectListText() {
            // Totals are summed per exam across all schools, so each exam appears once in the
            // list.
            var groupedBySubject = from item in StationRegistrationCountList
                group item
                    by item.ExamGlobalID;
            var groupedStationExamDate = groupedBySubject.Select(gr => new StationRegistrationCount {
                ExamGlobalID = gr.Key,
                RegistrationCount = gr.Sum(x => x.RegistrationCount) });
            return string.Join(";\n", groupedStationExamDate.Select(x => x.ToString()).ToArray());
        }

        private string GetInfoText()
        {
            // With no registration list, or none for this exam, the breakdown is empty and the
            // warning holds only the main message.
            if (StationRegistrationCountList == null) return string.Empty;
            var schoolsBySubject = StationRegistrationCountList.Where(x => x.ExamGlobalID == ExamGlobalId);
            if (!schoolsBySubject.Any()) return string.Empty;
            var schoolsInfo = string.Join(";\n", schoolsBySubject.Select(x => x.RegistrationSchoolCountText()).ToArray());
            return string.Format("Из них:\n{0}.", schoolsInfo);
        }

        private string GetWarningText()
        {
            string warningText = GetInfoText();
            if (Warning == WarningType.LessThanFifteen && StationRegistrationCountList != null && StationRegistrationCountList.Any())
            {
                // Takes the date from the first list entry, so this runs only when
                // StationRegistrationCountList is non-empty.
                string examDate = DatExams.Find(StationRegistrationCountList.First().ExamGlobalID).ExamDate;
                if (!string.IsNullOrEmpty(warningText))
                {
                    warningText += "\n";
                }
                warningText += String.Format(WarningFormat, examDate, GetSubjectListText());
            }

            if (Warning == WarningType.MoreTrueVolume)
            {
                if (!String.IsNullOrEmpty(warningText))
                {
                    warningText += "\n";
                }
                // The per-auditorium limit of 25 is fixed here. It is not taken from TrueVolume.
                warningText += String.Format(MoreTrueVolumeMsg,25);
            }

            return warningText;
        }


        public WarningType Warning
        {
            get
            {
                // Order matters: going over capacity hides the too-few check. The range 1..14
                // counts both this exam and other exams, while Info needs only participants
                // appointed to this exam.
                if (ParticipantAppiontment > TrueVolume)
                    return WarningType.MoreTrueVolume;
                if (ParticipantAppiontment + ParticipantOtherExam < 15 && ParticipantAppiontment + ParticipantOtherExam > 0)
                    return WarningType.LessThanFifteen;
                else if (ParticipantAppiontment > 0)
                    return WarningType.Info;
                return WarningType.None;
            }
        }

        /// <summary>
        /// Максимальная очередь по устной речи. 
        /// </summary>
        public int MaxQueue
        {
            get
            {
                // Guards the division below: with no voice capacity there is no queue.
                if (VerbalVolume == 0) return 0;
                var queueCount = PreparationAuditoryVolumePolicy.GetVoiceQueueCount();
                // Seats per queue. For example, VerbalVolume 12 with 3 queues gives 4 seats per
                // queue, and 10 participants give ceil(10/4) = 3.
                var f = (float)VerbalVolume / queueCount;
                float p = ParticipantAppiontment;
                int e = (int)Math.Ceiling(p / f);
                return e;
            }
        }

        public ExamTechnology Technologies { get; set; }

        private int RegistrationCount
        {
            get
            {
                if (StationRegistrationCountList == null) return 0;
                return
                    StationRegistrationCountList.Where(x => x.ExamGlobalID == ExamGlobalId)
                        .Sum(x => x.RegistrationCount);
            }
        }

        /// <summary>
        /// Кол-во мест ниже 25 и выше 15.
        /// </summary>
        public int LessThanFifteen { private get; set; }

        /// <summary>
        /// Показывает меньше ли кол-во участников определенное значение.
        /// </summary>
        public bool IsLessThanFifteen
        {
            // Only the sign is used; the count itself cannot be read from outside.
            get { return LessThanFifteen > 0; }
        }

        /// <summary>
        /// Для расчета сводки по ППЭ (Зарегистрированно)
        /// </summary>
        public List<StationRegistrationCount> StationRegistrationCountList { get; set; }

        public int ExamGlobalId { get; set; }

        public int SubjectCode { get; set; }

        public bool Choose { get; set; }
    }

    public static class PPEAppointmentEntityExtensions
    {
        /// <summary>
        /// The written-and-oral form takes the smaller of CalcRealPlaceFree and the oral free places; it does not use
        /// CalcRealPlaceFreeLab.
        /// </summary>
        public static int GetFreeVolume(this PPEAppointmentEntity station, GiaForm giaForm) {
            switch (giaForm)
            {
                    case GiaForm.Verbal:
                    return station.CalcFreeVerbalPlace;
                    case GiaForm.StandardAndVoice:
                        return Math.Min(station.CalcRealPlaceFree, station.CalcFreeVerbalPlace);
                default:
                    return station.CalcRealPlaceFree;
            }
        }
    }
}
