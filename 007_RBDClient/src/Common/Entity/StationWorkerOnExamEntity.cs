namespace RBD.Client.Common.Entity
{
    using System;

    /// <summary>
    /// Класс для работников ГЭК
    /// </summary>
    public class StationWorkerOnExamEntity : IEquatable<StationWorkerOnExamEntity>
    {
        /// <summary>
        /// Gets or sets Идентификатор ГЭК на экзамен
        /// </summary>
        public Guid StationWorkerOnExamID { get; set; }

        /// <summary>
        /// Gets or sets Идентификатор ГЭК на ППЭ
        /// </summary>
        public Guid StationWorkerOnStationID { get; set; }

        /// <summary>
        /// Gets or sets Идентификатор ППЭ на экзамен
        /// </summary>
        public Guid StationsExamsID { get; set; }

        /// <summary>
        /// Gets or sets Должность работника (Организатор = 1, Руководитель = 2)
        /// </summary>
        public int WorkerPosition { get; set; }

        #region Сравнения
        /// <summary>
        /// Сравнения на равенство
        /// </summary>
        /// <param name="obj">Объект</param>
        /// <returns>Результат сравнения</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The type check is exact, so derived instances never compare equal to this class.
            if (obj.GetType() != typeof(StationWorkerOnExamEntity)) return false;
            return Equals((StationWorkerOnExamEntity)obj);
        }

        /// <summary>
        /// Сравнения на равенство
        /// </summary>
        /// <param name="other">Объект</param>
        /// <returns>Результат сравнения</returns>
        public bool Equals(StationWorkerOnExamEntity other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // All four fields take part, so the same assignment with a different position counts
            // as a separate entry.
            return other.StationWorkerOnExamID.Equals(StationWorkerOnExamID) && other.StationWorkerOnStationID.Equals(StationWorkerOnStationID) && other.StationsExamsID.Equals(StationsExamsID) && other.WorkerPosition == WorkerPosition;
        }

        /// <summary>
        /// Хэш-код
        /// </summary>
        /// <returns>Результат</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // The fields are combined in the same set as Equals, so objects that are equal
                // also get equal hashes as HashSet and Dictionary require.
                int result = StationWorkerOnExamID.GetHashCode();
                result = (result * 397) ^ StationWorkerOnStationID.GetHashCode();
                result = (result * 397) ^ StationsExamsID.GetHashCode();
                result = (result * 397) ^ WorkerPosition;
                return result;
            }
        }
        #endregion
    }
}
