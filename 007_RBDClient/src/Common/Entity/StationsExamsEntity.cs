namespace RBD.Client.Common.Entity
{
    using System;

    /// <summary>
    /// Класс для пунктов проведения экзаменов
    /// </summary>
    public class StationsExamsEntity : IEquatable<StationsExamsEntity>
    {
        /// <summary>
        /// Gets or sets Код ППЭ (ГИА)
        /// </summary>
        public Guid? StationId { get; set; }

        /// <summary>
        /// Gets or sets Идентификатор пункта проведения
        /// </summary>
        public Guid? StationsExamsId { get; set; }

        /// <summary>
        /// Gets or sets Код предмета
        /// </summary>
        public int ExamGlobalId { get; set; }

        #region Сравнение
        /// <summary>
        /// Сравнение данных
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns>Результат сравнения</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The type check is exact, so subclasses are never equal to this class or to each
            // other.
            if (obj.GetType() != typeof(StationsExamsEntity)) return false;
            return Equals((StationsExamsEntity)obj);
        }

        /// <summary>
        /// Сравнение данных
        /// </summary>
        /// <param name="other">StationsExamsEntity</param>
        /// <returns>Результат сравнения</returns>
        public bool Equals(StationsExamsEntity other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Nullable Guid Equals treats two nulls as equal, so two records with no ids match
            // when their ExamGlobalId is the same.
            return other.StationId.Equals(StationId) && other.StationsExamsId.Equals(StationsExamsId) && other.ExamGlobalId == ExamGlobalId;
        }

        /// <summary>
        /// Получение hash-кода
        /// </summary>
        /// <returns>Hash-код</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // A null id contributes 0, which is consistent with Equals treating two nulls as
                // equal.
                int result = StationId.HasValue ? StationId.Value.GetHashCode() : 0;
                result = (result * 397) ^ (StationsExamsId.HasValue ? StationsExamsId.Value.GetHashCode() : 0);
                result = (result * 397) ^ ExamGlobalId;
                return result;
            }
        }
        #endregion
    }
}
