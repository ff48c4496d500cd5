namespace RBD.Client.Common.Entity
{
    using System;

    /// <summary>
    /// Простая сущность WorkerOnStation
    /// </summary>
    public class StationWorkerOnStationEntity : IEquatable<StationWorkerOnStationEntity>
    {
        /// <summary>
        /// Gets or sets Идентификатор рабочего места
        /// </summary>
        public Guid? StationId { get; set; }

        /// <summary>
        /// Gets or sets Идентификатор работника
        /// </summary>
        public Guid? StationWorkerId { get; set; }

        /// <summary>
        /// Gets or sets Идентификатор назначения
        /// </summary>
        public Guid? StationWorkerOnStationId { get; set; }

        /// <summary>
        /// Gets or sets Тип (Основной 0|Резерв 1)
        /// </summary>
        public int WorkerType { get; set; }

        /// <summary>
        /// Gets or sets Должность (Организатор 1|Член ГЭК 2)
        /// </summary>
        public int WorkerPosition { get; set; }

        #region Сравнение
        /// <summary>
        /// Сравнения
        /// </summary>
        /// <param name="obj">Объект</param>
        /// <returns>Результат сравнения</returns>
        public override bool Equals(object obj)
        {
            // The type check is exact, so derived instances never compare equal to this class.
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(StationWorkerOnStationEntity)) return false;
            return Equals((StationWorkerOnStationEntity)obj);
        }

        /// <summary>
        /// Сравнения
        /// </summary>
        /// <param name="other">Объект</param>
        /// <returns>Результат сравнения</returns>
        public bool Equals(StationWorkerOnStationEntity other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Null ids compare equal to null, so two unsaved assignments with matching type and
            // position are treated as duplicates.
            return other.StationId.Equals(StationId) && other.StationWorkerId.Equals(StationWorkerId) && other.StationWorkerOnStationId.Equals(StationWorkerOnStationId) && other.WorkerType == WorkerType && other.WorkerPosition == WorkerPosition;
        }

        /// <summary>
        /// Hash-код
        /// </summary>
        /// <returns>Результат</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // A null id hashes as 0 to stay consistent with Equals; the five fields are folded
                // in the same order each time.
                int result = StationId.HasValue ? StationId.Value.GetHashCode() : 0;
                result = (result * 397) ^ (StationWorkerId.HasValue ? StationWorkerId.Value.GetHashCode() : 0);
                result = (result * 397) ^ (StationWorkerOnStationId.HasValue ? StationWorkerOnStationId.Value.GetHashCode() : 0);
                result = (result * 397) ^ WorkerType;
                // WorkerType and WorkerPosition are small integers that are XORed in directly,
                // without hashing them first.
                result = (result * 397) ^ WorkerPosition;
                return result;
            }
        }
        #endregion
    }
}
