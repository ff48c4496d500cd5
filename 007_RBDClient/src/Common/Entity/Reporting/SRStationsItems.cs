/*
 * Holds the row and metadata classes behind station reports: one row per seated participant, one
 * per station worker, per-auditorium summaries, station images and dates tied to a station and
 * exam. Most members are plain settable properties. The computed properties build display text
 * from them on every read, so they reflect the current field values and nothing is cached. The
 * report attribute describes a report and fills in its defaults in its constructor.
 */
using System;
using System.Collections.Generic;

using RBD.Client.Domain.Queryes;
using RBD.Client.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.Reporting {
    /// <summary>
    /// One participant's seat for one exam at a station, combining the exam, school, document,
    /// auditorium and seat fields into one flat row.
    /// </summary>
    public class StationsReportPlantingItem
    {
        /// <summary>
        /// Lookup string for Letter: row number N maps to the character at index N-1.
        /// </summary>
        private static string _alpha = "АБВГДЕЖЗИКЛМНОПРСТУФХЦЧШЩЫЭЮЯ";
        
        public Guid StationId { get; set; }

        public Int32 ExamGlobalId { get; set; }

        public string ExamDate { get; set; }

        public Int32 SubjectCode { get; set; }

        public string SubjectName { get; set; }

        public int QueueNumber { get; set; }

        public Guid SchoolId { get; set; }

        public Int32 SchoolCode { get; set; }

        public string SchoolName { get; set; }

        public string PClass { get; set; }

        public Guid ParticipantId { get; set; }

        public string Surname { get; set; }

        public string Name { get; set; }

        public string SecondName { get; set; }

        public ExamForm ExamForm { get; set; }

        public int PlacesCount { get; set; }

        public int VoicePlacesCount { get; set; }
        
        public int IsPreparation { get; set; }

        /// <summary>
        /// Computed on every read from VoicePlacesCount through PreparationAuditoryVolumePolicy, so
        /// changing VoicePlacesCount changes this value too.
        /// </summary>
        public long WorkerPlacesCountInVoice
        {
            get
            {
                return PreparationAuditoryVolumePolicy.GetWorkPlaceCount(VoicePlacesCount);
            }
        }

        /// <summary>
        /// Surname and Name are always joined with one space, and SecondName is appended only when
        /// it is non-empty, so "Surname Name" gets no trailing space.
        /// </summary>
        public string FIO => Surname + " " + Name + (!string.IsNullOrEmpty(SecondName) ? " " + SecondName : string.Empty);

        public string DocumentSeries { get; set; }

        public string DocumentNumber { get; set; }

        public Guid AuditoriumId { get; set; }

        public string AuditoriumCode { get; set; }

        public string AuditoriumName { get; set; }

        public int AuditoriumLimitPotencial { get; set; }

        public ExamFormatCode AuditoriumFormatCode { get; set; }

        /// <summary>
        /// Write and Oral get fixed Russian labels. Any other code falls back to the enum's
        /// description through GetDescription.
        /// </summary>
        public string AuditoriumFormatName
        { 
            get
            {
                switch(AuditoriumFormatCode)
                {
                    case ExamFormatCode.Write: return "письменная";
                    case ExamFormatCode.Oral: return "устная";
                    default: return AuditoriumFormatCode.GetDescription();
                }
            }
        }

        public Guid VoiceAuditoriumId { get; set; }

        public string VoiceAuditoriumCode { get; set; }

        public string VoiceAuditoriumName { get; set; }

        public string TrainingAuditoriumCode { get; set; }

        /// <summary>
        /// Turns a null AuditoriumCode into an empty string so report cells never receive null.
        /// </summary>
        public string Auditorium => !string.IsNullOrEmpty(AuditoriumCode) ? AuditoriumCode : string.Empty;
       
        public int? OrganizerOrder { get; set; }

        public int Row { get; set; }

        public int Col { get; set; }

        public bool? IsBad { get; set; }

        /// <summary>
        /// Both seat strings are empty until OrganizerOrder has a value. With Col 3 and Row 2,
        /// Place gives "3:" plus the second character of _alpha, while NumberPlace gives "3:2".
        /// </summary>
        public string Place => OrganizerOrder.HasValue ? string.Format("{0}:{1}", Col, Letter(Row)) : string.Empty;

        public string NumberPlace => OrganizerOrder.HasValue ? string.Format("{0}:{1}", Col, Row) : string.Empty;

        public string ManagerFIO { get; set; }

        /// <summary>
        /// Values from 1 to the length of _alpha become a letter. Anything else, including 0,
        /// negatives and overly large rows, is returned as digits, so Letter(0) is "0" and
        /// Letter(100) is "100".
        /// </summary>
        public static string Letter(int val)
        {
            return (val >= 1 && val <= _alpha.Length) ? _alpha[val - 1].ToString() : val.ToString();
        }
        
    }

    public class SRWorkerItem
    {
        /// <summary>
        /// A single shared static instance. Its setters are public, so a change made through one
        /// reference is seen by every user of Empty.
        /// </summary>
        public static SRWorkerItem Empty = new SRWorkerItem();

        public Guid StationId { get; set; }

        public Guid AuditoriumId { get; set; }

        public string AuditoriumCode { get; set; }

        /// <summary>
        /// Adds " - " after the code so the result can prefix other text directly, and is empty
        /// when there is no code.
        /// </summary>
        public string Auditorium
        {
            get
            {
                return !string.IsNullOrEmpty(AuditoriumCode) ? AuditoriumCode + " - " : 
                    string.Empty;
            }
        }

        public string ExamDate { get; set; }

        public int? ExamGlobalId { get; set; }
        
        public Guid StationWorkerId { get; set; }

        public string Surname { get; set; }

        public string Name { get; set; }

        public string SecondName { get; set; }

        public string DocumentSeries { get; set; }

        public string DocumentNumber { get; set; }

        public string SWorkerRoleName { get; set; }

        public string Document => DocumentExtensions.GetDocumentName(DocumentSeries, DocumentNumber);

        public string FIO => FioExtensions.GetShortName(Surname, Name, SecondName);

        public string FullFIO => FioExtensions.GetFullName(Surname, Name, SecondName);

        public int SWorkerPositionCode { get; set; }

        public string SWorkerPositionName { get; set; }

        public int? SchoolCode { get; set; }

        public string SchoolName { get; set; }

        public string NotSchoolJob { get; set; }

        /// <summary>
        /// Priority order: SchoolCode as digits if present, otherwise NotSchoolJob if non-empty,
        /// otherwise an empty string.
        /// </summary>
        public string MainJobPlace {
            get
            {
                return SchoolCode.HasValue ? SchoolCode.Value.ToString() :
                    !string.IsNullOrEmpty(NotSchoolJob) ? NotSchoolJob :
                    string.Empty;
            }
        }

        public string SchoolPosition { get; set; }

        public int PrecedingYear { get; set; }

        public int Seniority { get; set; }

        public string OrganizationRoleName { get; set; }
    }

    /// <summary>
    /// Report metadata. The constructor sets defaults: one copy, common group, all forms, checked,
    /// seating required, and exam type Other. Code is left null, and CommonByExamDate and
    /// ByAuditoriumCount are left false.
    /// </summary>
    public class ReportInfoAttribute : Attribute
    {
        public ReportInfoAttribute()
        {
            Count = 1;
            WithoutSeating = false;
            Type = ReportGroupType.Common;
            SConfiguration = ShowConfiguration.AllForms;
            Checked = true;
            AllowedExaminationType = ExaminationType.Other;
        }

        public string Code { get; set; }
        
        public int Count { get; set; }

        public ReportGroupType Type { get; set; }

        public ShowConfiguration SConfiguration { get; set; }
        
        public bool WithoutSeating { get; set; }

        public bool Checked { get; set; }

        public ExaminationType AllowedExaminationType { get; set; }

        public bool CommonByExamDate { get; set; }

        /// <summary> Делть разные шаблоны и названия в зависимости от количество аудиторий на пункте 
        /// </summary>
        public bool ByAuditoriumCount { get; set; }
    }

    /// <summary>
    /// Pairs an image string with an optional loaded Image object; the two are independent setters.
    /// </summary>
    public class StationImageItem
    {
        public string Img { get; set; }

        public System.Drawing.Image ImageObj { get; set; }
    }


    /// <summary>
    /// Per-auditorium summary for one exam: seated-participant count, subject text and the workers
    /// assigned inside the room.
    /// </summary>
    public class AudSubjects
    {       
        public int ExamGlobalId { get; set; }

        public Guid AuditoriumId { get; set; }

        public string AuditoriumCode { get; set; }

        public string AuditoriumName { get; set; }

        public int PlantingPeople { get; set; }

        public string Subjects { get; set; }

        public List<SRWorkerItem> InsideAudManagers { get; set; }
    }

    /// <summary>
    /// Links a station and exam to a creation timestamp.
    /// </summary>
    public class PlantingDates
    {
        public Guid StationID { get; set; }

        public Int32 ExamGlobalID { get; set; }

        public DateTime CreateDate { get; set; }
    }
}
