namespace RBD.Client.Common.Entity
{
    using System;

    using global::RBD.Common.Enums;

    using global::RBD.Common.Extensions;

    using global::RBD.Common.Interfaces;

    /// <summary>
    /// Класс для отображения экзаменов в пункте проведения экзаменов
    /// </summary>
    public partial class StationExamSubjectEntity : IChooseExtension, IExamBinding
    {
        /// <summary>
        /// Gets or sets идентификатор назначенного на пункт проведения экзамена
        /// </summary>
        public Guid ParticipantsExamsID { get; set; }

        /// <summary>
        /// Gets or sets идентификатор экзамена пункта проведения экзаменов
        /// </summary>
        public Guid ParticipantsExamsOnStationId { get; set; }

        /// <summary>
        /// Gets or sets идентификатор пункта проведения экзамена
        /// </summary>
        public Guid StationId { get; set; }

        /// <summary>
        /// Gets or sets код предмета
        /// </summary>
        public int ExamGlobalID { get; set; }

        /// <summary>
        /// Gets or sets наименование предмета
        /// </summary>
        public string SubjectName { get; set; }

        /// <summary>
        /// Gets or sets код предмета
        /// </summary>
        public int SubjectCode { get; set; }

        /// <summary>
        /// Gets or sets день экзамена
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// Gets or sets код периода
        /// </summary>
        public int WaveCode { get; set; }

        /// <summary>
        /// Gets or sets нименование периода
        /// </summary>
        public string WaveName { get; set; }

        /// <summary>
        /// Gets or sets наименование ППЭ
        /// </summary>
        public string StationName { get; set; }

        /// <summary>
        /// Gets or sets код ППЭ
        /// </summary>
        public int StationCode { get; set; }

        /// <summary>
        /// Gets or sets код типа экзамена
        /// </summary>
        public int TestTypeCode { get; set; }

        /// <summary>
        /// Gets or sets идентификатор аудитории проведения
        /// </summary>
        public Guid AuditoriumID { get; set; }

        /// <summary>
        /// Gets or sets код аудитории проведения
        /// </summary>
        public string AuditoriumCode { get; set; }

        /// <summary>
        /// Gets or sets номер ряда рассадки
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// Gets or sets номер колонки рассадки
        /// </summary>
        public int Col { get; set; }

        /// <summary>
        /// Gets or sets направленность варианта
        /// </summary>
        public AuditoriumDirection OrganizerOrder { get; set; }

        /// <summary>
        /// Gets Наименование рассации
        /// </summary>
        private string PlaceName
        {
            // Row and Col are handed to SeatingPlaceEntity.GetPlaceString unchanged, so the seat
            // text follows whatever format that helper uses.
            get { return SeatingPlaceEntity.GetPlaceString(Row, Col); }
        }

        /// <summary>
        /// Gets Свойство для отображения рассадки
        /// </summary>
        public string Seating
        {
            get
            {
                // An empty AuditoriumID means no seat has been assigned, so the column stays blank
                // instead of showing a code with an empty place, for example "101 (A3)" only when
                // seated.
                return AuditoriumID != Guid.Empty ? string.Format("{0} ({1})", AuditoriumCode, PlaceName) : string.Empty;
            }
        }

        /// <summary>
        /// Gets свойство отобажния кода ппэ
        /// </summary>
        public string StationCodeString
        {
            get
            {
                // A code of zero is treated as "no station" and shown blank, so a real station
                // code of 0 could never be displayed.
                return StationCode == 0 ? string.Empty : StationCode.ToString();
            }
        }

        /// <summary>
        /// Gets Свойство отображения дня экзамена
        /// </summary>
        public string ExDate
        {
            get
            {
                // ExamDate is stored as a string and converted for display by the ToDateString
                // extension, so any parsing rules and null handling come from that extension.
                return ExamDate.ToDateString();
            }
        }

        #region Implementation of IChooseExtension

        /// <summary>
        /// Свойство выбора нескольких назначений на ППЭ
        /// </summary>
        public bool Choose { get; set; }
        #endregion

        /// <summary>
        /// Gets or sets Последняя дата печати экзаменационного паспорта
        /// </summary>
        public DateTime? ExamPassLastPrintDate { get; set; }

        /// <summary>
        /// Gets or sets статус экзаменационного паспорта
        /// </summary>
        public int? ExamPassStatus { get; set; }

        /// <summary>
        /// Gets Инфомрация об экзаменационном паспорте
        /// </summary>
        public string ExamPassInfo
        {
            get
            {
                // Both the status and the print date must be present; if either one is null the
                // column is empty rather than showing half the information.
                return !ExamPassStatus.HasValue || !ExamPassLastPrintDate.HasValue ? string.Empty : RBD.Client.Domain.RbdExamPassport.GetExamPassTypeString(ExamPassStatus.Value) + " " + ExamPassLastPrintDate.Value.ToShortDate();
            }
        }

        /// <summary>
        /// Дата выдачи бланков
        /// </summary>
        public DateTime? ExamPassIssueDate { get; set; }

        /// <summary>
        /// Тип
        /// </summary>
        public string TestTypeName
        {
            get
            {
                // The type name is looked up again on every read from TestTypeCode, so a grid
                // binding calls into DatTestTypesHelper once per refresh of each row.
                return RBD.Client.Domain.DatTestTypesHelper.GetTestTypeName(this.TestTypeCode);
            }
        }

        /// <summary>
        /// Gets or sets Форма сдачи
        /// </summary>
        public GiaForm GiaForm { get; set; }

        /// <summary>
        /// Gets or sets Форма проведения
        /// </summary>
        public ExamFormatCode ExamFormatCode { get; set; }
    }
}
