using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Объект для передачи данных
    /// </summary>
    public class ExamInfoEntity : IEquatable<ExamInfoEntity>
    {
        /// <summary>
        /// Идентификатор (нужен для идентификации записи для DevExpress.Lookup)
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Глобальный код экзамена
        /// </summary>
        public int ExamId { get; set; }

        /// <summary>
        /// Строковое представление даты экзамена
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// Нормализованная дата экзамена
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Код предмета
        /// </summary>
        public int SubjectCode { get; set; }

        /// <summary>
        /// Наименование предмета
        /// </summary>
        public string SubjectName { get; set; }

        /// <summary>
        /// Код волны
        /// </summary>
        public int WaveCode { get; set; }

        /// <summary>
        /// Наименование волны
        /// </summary>
        public string WaveName { get; set; }

        /// <summary>
        /// Тип экзамена
        /// </summary>
        public ExamType ExamTypeName { get; set; }

        /// <summary>
        /// Формат наименования волны, даты и типа экзамена
        /// </summary>
        public string WaveExamDateString => $"{WaveName} - {ExamDate} ({ExamTypeName.GetDescription()})";

        /// <summary>
        /// Доступен для сдачи?
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Отмечен флажком?
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// Код формы экзамена
        /// </summary>
        public int TestTypeCode { get; set; }

        /// <summary>
        /// Блокировка
        /// </summary>
        public int LockByDate { get; set; }

        /// <summary>
        /// Код экзамена
        /// </summary>
        public int ExamFormatCode { get; set; }

        public override int GetHashCode()
        {
            // Hashes only ExamId, matching Equals, so two entries for the same exam with different
            // dates, waves or Ids land in one HashSet slot and count as one.
            return ExamId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact type check rather than "is", so a derived instance never equals a base one
            // and symmetry holds.
            if (obj.GetType() != typeof(ExamInfoEntity)) return false;
            return Equals((ExamInfoEntity) obj);
        }

        public bool Equals(ExamInfoEntity other)
        {
            // Identity is ExamId alone; Selected, Enabled and the display fields are ignored, so
            // Contains or Distinct treats a ticked and an unticked copy of one exam as equal.
            return other != null && ExamId == other.ExamId;
        }

        public override string ToString()
        {
            // Returns the display string so a lookup that falls back to ToString shows wave, date
            // and exam type.
            return WaveExamDateString;
        }
    }

    /// <summary>
    /// Методы расширения по конвертации объектов
    /// </summary>
    public static class ExamInfoExtensions
    {
        /// <summary>
        /// Конвертация в ExamInfoEntity
        /// </summary>
        /// <param name="exams">Экзамены перс. дела</param>
        /// <returns>Список ExamInfoEntity</returns>
        public static List<ExamInfoEntity> ToExamInfoList(this HashSet<DatExams> exams)
        {
            // Sorted by the raw ExamDate rather than ExamDateNormalize, so the list order follows
            // the stored date value. Each call gives every item a fresh Id, so Ids from two calls
            // never match even for the same exam; ExamId is the stable key.
            return exams
                .OrderBy(x => x.ExamDate)
                .Select(c => new ExamInfoEntity
                {
                    Id = Guid.NewGuid(),
                    ExamId = c.ExamGlobalID,
                    ExamDate = c.ExamDate.ToDateString(),
                    Date = c.ExamDateNormalize,
                    SubjectCode = c.SubjectCode.SubjectCode,
                    SubjectName = c.SubjectCode.SubjectName,

                    WaveCode = c.WaveCode,
                    WaveName = c.WaveObjectCode.WaveName,
                    ExamTypeName = c.ExamType,
                    TestTypeCode = c.TestTypeCode,

                    ExamFormatCode = c.SubjectCode.SubjectCode == DatSubjects.GveRussianSubjectCode ? 4 : 0
                }).ToList();
        }

        /// <summary>
        /// Конвертация из SubjectExamEntity к ExamInfoEntity
        /// </summary>
        /// <param name="entity">Экзамен</param>
        /// <returns>ExamInfoEntity</returns>
        public static ExamInfoEntity ToExamInfo(this SubjectExamEntity entity)
        {
            // Id is left as Guid.Empty and Enabled and Selected as false, and SubjectName is not
            // copied; callers needing a distinct Id or a subject name must set them.
            return new ExamInfoEntity
            {
                ExamId = entity.ExamId,
                ExamDate = entity.ExamDate,
                WaveName = entity.WaveName,
                WaveCode = entity.WaveCode,
                ExamTypeName = entity.ExamTypeName,
                Date = entity.ExamDate.ToDate(),
                TestTypeCode = entity.TestTypeCode,
                SubjectCode = entity.SubjectCode,
                LockByDate = entity.LockByDate,
                ExamFormatCode = entity.ExamFormatCode
            };
        }
    }
}
