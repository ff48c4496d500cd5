using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Extensions;
using RBD.Client.Services;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Серия
    /// </summary>
    [Serializable, ActiveRecord("dat_Waves", Cache = CacheEnum.ReadWrite)]
    public class DatWaves : ActiveRecordBase<DatWaves>, ICloneable, IEquatable<DatWaves>
    {
        #region Свойства

        #region Первичный ключ

        /// <summary>
        /// Первичный ключ
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Identity, UnsavedValue = "-1")]
        public virtual int WaveGlobalID { get; set; }

        #endregion

        /// <summary>
        /// Код серии
        /// </summary>
        [Property("WaveCode")]
        public virtual int Code { get; set; }
        
        /// <summary>
        /// Код версии схемы
        /// </summary>
        [Property]
        public virtual decimal SchemeVersionID { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        [Property]
        public virtual string WaveName { get; set; }

        #endregion

        #region Время жизни

        protected static IDateTimeService DateTimeService
        {
            // Resolved from the container on every access, so tests can register their own clock.
            get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); }
        }

        /// <summary>
        /// Возвращает true - если последний экзамен серии прошел до сегодняшнего дня
        /// </summary>
        public static bool IsWaveInThePast(int waveCode)
        {
            // Test type 4 is the only one that counts here: the exam with the latest ExamDate
            // among those of this wave is taken, and the result rests only on that exam's
            // normalized date.
            var exam = DatExams.FindAll(x => x.WaveCode == waveCode && x.TestTypeCode == 4).OrderByDescending(x => x.ExamDate).FirstOrDefault();
            // False when the wave has no type-4 exam or that exam has no normalized date.
            // Comparison is strictly before today's date, so an exam held today is not yet in the
            // past.
            return exam != null && exam.ExamDateNormalize.HasValue && exam.ExamDateNormalize.Value < DateTimeService.Now.Date;
        }

        #endregion

        #region Кэш

        /// <summary>
        /// Кэш записей справочников
        /// </summary>
        public static CacheDictionary Cache
        {
            // Resolved on every access; the shared cache instance is owned by the container.
            get { return WinsdorContainer.GetContainer.Resolve<CacheDictionary>(); }
        }

        #endregion

        #region IEquatable<DatWaves> Members

        /// <summary>
        /// Сравнение со своим типом
        /// </summary>
        /// <param name="obj">Объект</param>
        /// <returns>True - конкретный объект</returns>
        public virtual bool Equals(DatWaves obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            
            // Identity rests only on WaveGlobalID, so two unsaved records, both at -1, compare
            // equal.
            return (obj.WaveGlobalID.Equals(WaveGlobalID));
        }

        #endregion

        #region Статические методы

        /// <summary>
        /// Выбирает имена серий
        /// </summary>
        /// <returns>Список имен серий</returns>
        public static List<INameEntity<int>> FindNameEntityAll()
        {
            // Type-3 exams are left out. If any other exams remain, only waves that have such an
            // exam are listed; with none, every wave is listed instead.
            var sql = DatExams.FindAll().Where(x => x.TestTypeCode != 3).ToArray();
            var query = sql.Any() ? sql.Select(x => x.WaveObjectCode).Distinct() : FindAll();
            // Ordered by Code; Code becomes the id and WaveName the shown text.
            return query.OrderBy(x => x.Code).ToNameEntity(x => x.Code, x => x.WaveName);
        }

        /// <summary>
        /// Подбирает дату экзамена по коду предмета
        /// </summary>
        /// <param name="subjectCode">Код предмета</param>
        /// <returns>Список ожидаемых дат экзаменов</returns>
        public static List<INameEntity<string>> FindExamDatesEntity(int subjectCode)
        {
            var criteria = DetachedCriteria
                .For<DatExams>()
                .Add(Restrictions.Eq("SubjectCode.SubjectCode", subjectCode));

            // ExamDate is projected twice, as both ID and Name, so each entry's id and caption are
            // the same date string. Duplicates are not removed.
            var projquery = new Castle.ActiveRecord.Queries.ProjectionQuery<DatExams, NameEntity<string>>(
                criteria, Projections.ProjectionList().Add(Projections.Property("ExamDate"), "ID")
                                                      .Add(Projections.Property("ExamDate"), "Name"));

            var list = projquery.Execute().Cast<INameEntity<string>>().ToList();
            return list;
        }

        /// <summary>
        /// Подбирает серию по дате
        /// </summary>
        /// <param name="examDate">
        /// Дата экзамена</param>
        /// <returns>Объект серия</returns>
        public static DatWaves FindWaweByDate(string examDate)
        {
            // Throws InvalidOperationException when no cached exam has exactly this date string;
            // when several match, the first one found decides the wave.
            return Cache.FindAll<DatExams>().First(x => x.ExamDate == examDate).WaveObjectCode;
        }
        
        #endregion
        
        #region Оверрайды и переопределения

        /// <summary>
        /// Переопределение метода класса Object
        /// </summary>
        /// <param name="obj">Ссылка на объект</param>
        /// <returns>True - объекты логически идентичны</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is DatWaves && Equals((DatWaves) obj);
        }

        /// <summary>
        /// Переопределение метода класса Object
        /// </summary>
        /// <returns>хэш-код текущего объекта</returns>
        public override int GetHashCode()
        {
            // Kept consistent with Equals: it is the same key that equality compares.
            return WaveGlobalID;
        }

        /// <summary>
        /// Выбирает все из базы
        /// </summary>
        public static HashSet<DatWaves> FindAll()
        {
            return Cache.FindAll<DatWaves>();
        }

        /// <summary>
        /// Производит поверхностное копирование
        /// </summary>
        public virtual object Clone()
        {
            // Shallow copy; since all fields are value types or strings, the copy shares no
            // mutable state.
            return MemberwiseClone();
        }

        /// <summary>
        /// переопределение ToString()
        /// </summary>
        /// <returns>представление в строковом формате</returns>
        public override string ToString()
        {
            // Null when WaveName is not set.
            return WaveName;
        }

        #endregion
    }
}
