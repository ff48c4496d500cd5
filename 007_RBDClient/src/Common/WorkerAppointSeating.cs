using System;

namespace RBD.Client.Common
{
    /// <summary>
    /// Информация о назначении ППЭ работникам
    /// </summary>
    public class WorkerAppointSeating: IEquatable<WorkerAppointSeating>
    {
        /// <summary>
        /// Аудитория
        /// </summary>
        public Guid Auditory { get; set; }

        /// <summary>
        /// Станция
        /// </summary>
        public Guid StationID { get; set; }

        #region Реализация IEquatable<WorkerAppointSeating>
        /// <summary>
        /// Реализация Equals для корректной работы после преобразования в список
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Equals(WorkerAppointSeating obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Equality is the auditory and station pair, used for set and distinct operations.
            return obj.Auditory.Equals(Auditory) && obj.StationID.Equals(StationID);
        }

        /// <summary>
        /// Переопределение Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type check, matching the typed Equals.
            if (obj.GetType() != typeof (WorkerAppointSeating)) return false;
            return Equals((WorkerAppointSeating) obj);
        }

        /// <summary>
        /// Переопределения GetHashCode для корректной работы со множествами
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return (Auditory.GetHashCode()*397) ^ StationID.GetHashCode();
        }
        #endregion
    }
}
