using RBD.Client.Domain.Base;
using System;

namespace RBD.Client.Common.Entity {
    /// <summary>
    /// One row of a participant's answer-sheet set: the registration sheet is always present, and
    /// the two answer sheets are nullable because they can be absent.
    /// </summary>
    public class ParticipantBlankComplect : BaseGuidKey<ParticipantBlankComplect> {
        /// <summary>
        /// Идентификатор строки.
        /// </summary>
        public override Guid Id { get; set; }

        /// <summary>
        /// Идентификатор бланка регистрации.
        /// </summary>
        public Guid RSheetId { get; set; }

        /// <summary>
        /// Идентификатор бланка ответов 1.
        /// </summary>
        public Guid? ABSheetId { get; set; }

        /// <summary>
        /// Идентификатор бланка ответов 2.
        /// </summary>
        public Guid? CSheetId { get; set; }

        /// <summary>
        /// Идентификатор участника.
        /// </summary>
        public Guid ParticipantId { get; set; }

        /// <summary>
        /// Код ОО.
        /// </summary>
        public int SchoolCode { get; set; }

        /// <summary>
        /// Код ППЭ.
        /// </summary>
        public int StationCode { get; set; }

        /// <summary>
        /// Фамилия.
        /// </summary>
        public string Surname { private get; set; }

        /// <summary>
        /// Отчество.
        /// </summary>
        public string SecondName { private get; set; }

        /// <summary>
        /// Имя.
        /// </summary>
        public string Name { private get; set; }

        /// <summary>
        /// Класс (сортировка списка).
        /// </summary>
        public string PClass { get; set; }

        /// <summary>
        /// Код участника (сортировка списка).
        /// </summary>
        public string ParticipantCode { get; set; }

        /// <summary>
        /// ФИО.
        /// </summary>
        public string Fio { get {
            // Name parts are write-only and can be read only through this text; a null part leaves
            // an empty slot between the spaces.
            return string.Format("{0} {1} {2}", Surname, Name, SecondName);
        } }

        /// <summary>
        /// Серия документа.
        /// </summary>
        public string DocumentSeries { get; set; }

        /// <summary>
        /// Номер документа.
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Документ.
        /// </summary>
        public string Document { get {
            // Series and number are joined with a single space; if both are empty, the result is a
            // lone space and never null.
            return string.Format("{0} {1}", DocumentSeries, DocumentNumber);
        } }

        /// <summary>
        /// Вариант бланка 1 части.
        /// </summary>
        public int? Variant { get; set; }

        /// <summary>
        /// Номер бланка регистрации.
        /// </summary>
        public string SheetR { get; set; }

        /// <summary>
        /// Номер бланка ответов 1 части.
        /// </summary>
        public string SheetAB { get; set; }

        /// <summary>
        /// Номер бланка ответов 2 части.
        /// </summary>
        public string SheetC { get; set; }

        /// <summary>
        /// Количество дополнительных бланков ответов 2 части.
        /// </summary>
        public int AdditionalBlanksCount { get; set; }

        /// <summary>
        /// Дата экзамена.
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// Наименование предмета.
        /// </summary>
        public string SubjectName { get; set; }

        /// <summary>
        /// Наименование экзамена.
        /// </summary>
        public string ExamName { get {
            // ExamDate is parsed with the current culture on every read, so text that cannot be
            // parsed makes this getter throw, and null gives DateTime.MinValue.
            return string.Format("{0} ({1:dd.MM.yyyy})", SubjectName, Convert.ToDateTime(ExamDate));
        } }

        /// <summary>
        /// This is a shared sentinel instance that stands for "no set"; it should be compared by
        /// reference or by INull and never changed.
        /// </summary>
        public static readonly ParticipantBlankComplectNull NullObject = new ParticipantBlankComplectNull();
    }

    /// <summary>
    /// This marker type exists so callers can recognise the sentinel through INull.
    /// </summary>
    public class ParticipantBlankComplectNull : ParticipantBlankComplect, INull {
    }
}
