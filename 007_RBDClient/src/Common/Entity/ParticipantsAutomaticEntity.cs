/*
 * Declares two small value-compared records used in automatic distribution. StationAutomaticEntity
 * names a station, school and class triple. ParticipantAutomaticEntity describes a free resource
 * with its class, type and amount, plus the station lists it may use or already occupies. Each
 * compares by value only through its typed IEquatable overload.
 */
using System;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Identifies a placement by station, school and class.
    /// </summary>
    public class StationAutomaticEntity : IEquatable<StationAutomaticEntity>
    {
        public Guid StationId { get; set; }
        public Guid SchoolId { get; set; }
        public string PClass { get; set; }


        #region IEquatable<StationAutomaticEntity> Members

        public bool Equals(StationAutomaticEntity obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            return Equals(obj.StationId, StationId) 
                && Equals(obj.PClass, PClass)
                && Equals(obj.SchoolId, SchoolId);
        }

        /// <summary>
        /// Defers to object.Equals, which is reference identity. Value comparison happens only
        /// through the typed overload, for example via
        /// EqualityComparer&lt;StationAutomaticEntity&gt;.Default.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Mixes the same three fields as the typed Equals, in a different order, using
        /// multiply-by-397 and XOR with wraparound allowed.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = PClass != null ? PClass.GetHashCode() : 0;
                result = (result * 397) ^ SchoolId.GetHashCode();
                result = (result * 397) ^ StationId.GetHashCode();

                return result;
            }
        }
        #endregion
    }
    
    /// <summary>
    /// One free resource of a given type and count for a class, with the stations it may go to and
    /// the ones already used for the current exam.
    /// </summary>
    public class ParticipantAutomaticEntity : IEquatable<ParticipantAutomaticEntity>
    {
        /// <summary>
        /// Id свободного ресурса
        /// </summary>
        public Guid ItemId { get; set; }
        /// <summary>
        /// Класс
        /// </summary>
        public string PClass { get; set; }
        /// <summary>
        /// Тип свободного ресурса
        /// </summary>
        public ParticipantAppointmentTypeOrder ItemType { get; set; }
        /// <summary>
        /// Кол-во ресурса
        /// </summary>
        public long ItemCount { get; set; }
        /// <summary>
        /// Доступные ППЭ
        /// </summary>
        public Guid[] AvaliblePPE { get; set; }
        /// <summary>
        /// ППЭ, в которых группа уже распределена на текущий экзамен
        /// </summary>
        public Guid[] OcupedPPE { get; set; }
        /// <summary>
        /// РУ регистрации
        /// </summary>
        public Guid PPERegistration { get; set; }

        #region IEquatable<ParticipantAutomaticEntity> Members

        public bool Equals(ParticipantAutomaticEntity obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // AvaliblePPE, OcupedPPE and PPERegistration are not compared. Two entities with
            // different station lists count as equal if these four fields match.
            return Equals(obj.ItemId, ItemId) 
                && Equals(obj.PClass, PClass)
                && Equals(obj.ItemType, ItemType)
                && obj.ItemCount == ItemCount;
        }

        #endregion

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Hashes the same four fields as the typed Equals. ItemCount is a long, so its hash folds
        /// both halves into an int.
        /// </summary>
        public override int GetHashCode()
        {
            int result = ItemId.GetHashCode();
            result = (result * 397) ^ (PClass != null ? PClass.GetHashCode() : 0);
            result = (result * 397) ^ ItemType.GetHashCode();
            result = (result * 397) ^ ItemCount.GetHashCode();

            return result;
        }
    }
}
