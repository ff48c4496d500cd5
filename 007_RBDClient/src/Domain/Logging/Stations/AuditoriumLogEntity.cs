/*
 * Holds one row of an auditorium's change history together with the inherited log fields; the
 * Description attributes attach Russian captions to properties. ExamForm is stored as a single
 * flag value, and the three ExamForm booleans are read-only views derived from it.
 */
using System;
using System.ComponentModel;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Logging.Stations
{
    public class AuditoriumLogEntity : BaseLogEntity
    {
        public Guid AuditoriumId { get; set; }
        public string AuditoriumCode { get; set; }
        [Description("Наименование аудитории")]
        public string AuditoriumName { get; set; }
        [Description("Количество рядов")]
        public int RowsCount { get; set; }
        [Description("Количество мест в ряду")]
        public int ColsCount { get; set; }
        [Description("Расположение рядов в аудитории")]
        public AuditoriumDirection OrganizerOrder { get; set; }
        [Description("Признак удаления")]
        public DeleteType DeleteType { get; set; }
        [Description("Принцип рассадки")]
        public LimitPotencial LimitPotencial { get; set; }
        public ExamForm ExamForm { get; set; }
        [Description("Используется на экзамене в форме ГВЭ")]
        public bool ExamFormGve => ExamForm.ContainsFlag(ExamForm.Gve);
        [Description("Используется на экзамене в устной форме как аудитория проведения")]
        public bool ExamFormVoice => ExamForm.ContainsFlag(ExamForm.Voice);
        [Description("Используется на экзамене в устной форме как аудитория подготовки")]
        public bool ExamFormPreparation => ExamForm.ContainsFlag(ExamForm.Preparation);
        [Description("Online видеонаблюдение")]
        public bool VideoControl { get; set; }
        [Description("Может использоваться в качестве лаборатории")]
        public bool IsLab { get; set; }
    }
}
