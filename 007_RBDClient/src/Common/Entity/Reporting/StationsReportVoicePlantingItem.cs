using System;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.Reporting {
    /// <summary>
    /// Система назначений участников экзамена и распределений по аудиториям
    /// </summary>
    public class StationsReportVoicePlantingItem {
        /// <summary>
        /// Ппункт приема экзамена.
        /// </summary>
        public Guid StationId { get; set; }
        /// <summary>
        /// Код экзамена.
        /// </summary>
        public Int32 ExamGlobalId { get; set; }
        /// <summary>
        /// Дата экзамена.
        /// </summary>
        public string ExamDate { get; set; }
        /// <summary>
        /// Код экзамена по предмету.
        /// </summary>
        public Int32 SubjectCode { get; set; }
        /// <summary>
        /// Сокращенное наименование предмета.
        /// </summary>
        public string SubjectName { get; set; }
        /// <summary>
        /// Номер очереди.
        /// </summary>
        public Int32 QueueNumber { get; set; }

        /// <summary>
        /// Идентификатор ОУ участника.
        /// </summary>
        public Guid SchoolId { get; set; }
        /// <summary>
        /// Регистрационный номер ОУ участника.
        /// </summary>
        public Int32 SchoolCode { get; set; }
        /// <summary>
        /// Наименование ОУ участника.
        /// </summary>
        public string SchoolName { get; set; }
        /// <summary>
        /// Класс.
        /// </summary>
        public string PClass { get; set; }

        /// <summary>
        /// Идентификатор участника.
        /// </summary>
        public Guid ParticipantId { get; set; }
        /// <summary>
        /// Фамилия участника.
        /// </summary>
        public string Surname { get; set; }
        /// <summary>
        /// Имя участника.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Отчество участника.
        /// </summary>
        public string SecondName { get; set; }
        /// <summary>
        /// Форма проведения экзамена.
        /// </summary>
        public ExamForm ExamForm { get; set; }
        /// <summary>
        /// Количество рабочих мест.
        /// </summary>
        public Int32 PlacesCount { get; set; }
        /// <summary>
        /// Количество рабочих мест организаторов и помощников в аудитории с записью.
        /// </summary>
        public Int32 WorkerPlacesCountInVoice { get; set; }

        /// <summary>
        /// Полное имя участника.
        /// </summary>
        public string FIO {
            // The second name and its leading space are added only when it is not null or empty. A
            // null Surname or Name becomes empty text, but the space between them is always kept.
            get {
                return Surname + " " + Name + (!string.IsNullOrEmpty(SecondName) ? 
                        " " + SecondName : string.Empty);
            }
        }

        /// <summary>
        /// Серия документа участника, удостоверяющего его личность
        /// </summary>
        public string DocumentSeries { get; set; }

        /// <summary>
        /// Номер документа участника, удостоверяющего его личность
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Идентификатор письменной аудитории участника экзамена
        /// </summary>
        public Guid AuditoriumId { get; set; }
        /// <summary>
        /// Шифр письменной аудитории участника экзамена
        /// </summary>
        public string AuditoriumCode { get; set; }
        /// <summary>
        /// Наименование письменной аудитории участника экзамена
        /// </summary>
        public string AuditoriumName { get; set; }

        /// <summary>
        /// Идентификатор аудитории для проведения процедур в устном формате
        /// </summary>
        public Guid VoiceAuditoriumId { get; set; }
        /// <summary>
        /// Шифр аудитории для проведения процедур в устном формате
        /// </summary>
        public string VoiceAuditoriumCode { get; set; }
        /// <summary>
        /// Наименование аудитории для проведения процедур в устном формате
        /// </summary>
        public string VoiceAuditoriumName { get; set; }

        /// <summary>
        /// Признак распределения в резервный день.
        /// </summary>
        public Int32 IsPreparation { get; set; }
        /// <summary>
        /// Шифр аудиторного распределения в рабочих днях (резервных).
        /// </summary>
        public string WrittenAuditoriumCode { get; set; }

        /// <summary>
        /// Шифр письменной аудитории участника экзамена или пустая строка.
        /// </summary>
        public string Auditorium {
            // This never returns null, so bound report columns show an empty cell rather than
            // needing a null check.
            get {
                return !string.IsNullOrEmpty(AuditoriumCode) ? AuditoriumCode : string.Empty;
            }
        }

        /// <summary>
        /// Очередность распределения.
        /// </summary>
        public Int32? OrganizerOrder { get; set; }
        /// <summary>
        /// Ряд посадочного места участника.
        /// </summary>
        public Int32 Row { get; set; }
        /// <summary>
        /// Парта посадочного места участника.
        /// </summary>
        public Int32 Col { get; set; }
        /// <summary>
        /// Признак 'Внимание!'
        /// </summary>
        public bool? IsBad { get; set; }

        /// <summary>
        /// Номер распределенного места.
        /// 01:A
        /// 02:D
        /// </summary>
        public string Place {
            // The seat is shown only once OrganizerOrder has a value. Otherwise this is empty even
            // when Row and Col are set. The desk comes first and is not zero-padded, so Col 1 and
            // Row 2 give "1:Б".
            get {
                return OrganizerOrder.HasValue ? string.Format("{0}:{1}", Col, Letter(Row)) : string.Empty;
            }
        }
        /// <summary>
        /// This is the numeric twin of Place, under the same OrganizerOrder rule and in the same
        /// desk-then-row order. Col 1 and Row 2 give "1:2". Keep both in step when the format
        /// changes.
        /// </summary>
        public string NumberPlace {
            get {
                return OrganizerOrder.HasValue ? string.Format("{0}:{1}", Col, Row) : string.Empty;
            }
        }

        /// <summary>
        /// Row letters are chosen by position in this string, 1-based, so row 1 gives "А" and row 3
        /// gives "В". Adding or removing a character moves the letter of every row after it.
        /// </summary>
        private static string _alpha = "АБВГДЕЖЗИКЛМНОПРОСТУФХЦЧШЩЫЭЮЯ";
        /// <summary>
        /// Row values from 1 to the string length, 30, give a letter. Zero, negative and larger
        /// values come back as their digits, so row 31 gives "31" and row 0 gives "0".
        /// </summary>
        public static string Letter(Int32 val) {
            return (val >= 1 && val <= _alpha.Length) ? _alpha[val - 1].ToString() : val.ToString(); 
        }

        /// <summary>
        /// ФИО распределенного за аудиторию
        /// </summary>
        public string ManagerFIO { get; set; }
        /// <summary>
        /// Лимитный потенциал мест участников в письменной аудитории
        /// </summary>
        public Int32 VoiceLimitPotencial { get; set; }
    }
}
