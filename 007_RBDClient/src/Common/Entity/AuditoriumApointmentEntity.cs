using System;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Record for assigning an auditorium to an exam at a station. The *Int setters take flag
    /// values as integers; any positive value means true, and zero or a negative value means false.
    /// </summary>
    public class AuditoriumApointmentEntity : ChooseBaseEntity
    {
        private Guid stationsExamsID;
        /// <summary>
        /// Идентификатор связи типа экзамена со стаацией экзамена;
        /// </summary>
        public Guid StationsExamsID
        {
            get { return stationsExamsID; }
            set { stationsExamsID = value; }
        }

        private Guid stationID;
        /// <summary>
        /// Идентификатор станции экзамена;
        /// </summary>
        public Guid StationID
        {
            get { return stationID; }
            set { stationID = value; }
        }
        /// <summary>
        /// Идентификатор аудитории;
        /// </summary>
        private Guid auditoriumID;
        public Guid AuditoriumID
        {
            get { return auditoriumID; }
            set { auditoriumID = value; }
        }

        private Guid? stationExamAuditoryID;
        /// <summary>
        /// Идентификатор распределения аудиторий по экзаменам;
        /// </summary>
        public Guid? StationExamAuditoryID
        {
            get { return stationExamAuditoryID; }
            set { stationExamAuditoryID = value; }
        }

        private LimitPotencial limitPotencial;
        /// <summary>
        /// Граничная мощность;
        /// </summary>
        public LimitPotencial LimitPotencial
        {
            get { return limitPotencial; }
            set { limitPotencial = value; }
        }

        private int examGlobalID;
        /// <summary>
        /// Идентификатор экзамена;
        /// </summary>
        public int ExamGlobalID
        {
            get { return examGlobalID; }
            set { examGlobalID = value; }
        }

        private string auditoriumCode;
        /// <summary>
        /// Номер аудитории;
        /// </summary>
        public string AuditoriumCode
        {
            get { return auditoriumCode; }
            set { auditoriumCode = value; }
        }

        private string auditoriumName;
        /// <summary>
        /// Название аудитории;
        /// </summary>
        public string AuditoriumName
        {
            get { return auditoriumName; }
            set { auditoriumName = value; }
        }

        private int volume;
        /// <summary>
        /// Количество мест;
        /// </summary>
        public int Volume
        {
            get { return volume; }
            set { volume = value; }
        }

        private int placesCount;
        /// <summary>
        /// Количество занятых мест;
        /// </summary>
        public int PlacesCount
        {
            get { return placesCount; }
            set { placesCount = value; }
        }

        /// <summary>
        /// Количество свободных мест;
        /// </summary>
        public int FreePlaces
        {
            // Can be negative if PlacesCount is greater than Volume, for example 30 − 32 = −2. No
            // clamping is done here.
            get { return Volume - PlacesCount; }
        }

        /// <summary>
        /// Блокировка аудитории для экзамена;
        /// </summary>
        public int IsAuditoriumLockedInt
        {
            // Write-only property. Reading the flag is done through IsAuditoriumLocked.
            set
            {
                isAuditoriumLocked = value > 0;
            }
        }

        private bool isAuditoriumLocked;
        /// <summary>
        /// Блокировка аудитории для экзамена;
        /// </summary>
        public bool IsAuditoriumLocked
        {
            get { return isAuditoriumLocked; }
            set { isAuditoriumLocked = value; }
        }

        /// <summary>
        /// Запланированно использование в выбранный для экзамена день-связан с получением количества свободных мест, взято на будующее;
        /// </summary>
        public int UsedOthersOnThisDayInt
        {
            set
            {
                // Write-only property. Reading the flag is done through UsedOthersOnThisDay.
                usedOthersOnThisDay = value > 0;
            }
        }
        private bool usedOthersOnThisDay;
        /// <summary>
        /// Запланированно использование в выбранный для экзамена день-связан с получением количества свободных мест, взято на будующее;
        /// </summary>
        public bool UsedOthersOnThisDay
        {
            get { return usedOthersOnThisDay; }
            set { usedOthersOnThisDay = value; }
        }
        private bool isLab;
        /// <summary>
        /// Является ли аудитория лабораторией - пренадлежит выборке аудиторий доступных для экзамена;
        /// </summary>
        public bool IsLab
        {
            get { return isLab; }
            set { isLab = value; }
        }
        /// <summary>
        /// Является ли аудитория лабораторией;
        /// </summary>
        public int IsLabInt
        {
            set
            {
                // Write-only property, sharing its field with IsLab, so whichever of the two is
                // set last wins.
                isLab = value > 0;
            }
        }
        /// <summary>
        /// Необходимо ли для аудитории видия наблюдение;
        /// </summary>
        private bool videoControl;

        /// <summary>
        /// Необходимо ли для аудитории видия наблюдение;
        /// </summary>
        public bool VideoControl
        {
            get { return videoControl; }
            set { videoControl = value; }
        }
        /// <summary>
        /// Необходимо ли для аудитории видия наблюдение;
        /// </summary>
        public int VideoControlInt
        {
            set
            {
                // Write-only property, sharing its field with VideoControl, so whichever of the
                // two is set last wins.
                videoControl = value > 0;
            }
        }
    }
}
