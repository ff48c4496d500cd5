/*
 * Describes one seat in an auditorium grid by row and column, with a bad flag and a place type. It
 * defines value equality so that seats can be compared and kept in hash sets such as
 * AuditoryEntity.Places.
 */
using System;
using RBD.Client.Common.Entity.StationEntities;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity
{
    public class AuditoryPlacesEntity : EntityState, IEquatable<AuditoryPlacesEntity>
    {
        public Guid PlacesID { get; set; }
        public Guid Auditorium { get; set; }
        public int Row { get; set; }
        public int Col { get; set; }
        public bool IsBad { get; set; }
        public PlaceType PlaceType { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The types must match exactly, so an instance of a derived type never equals this
            // one.
            if (obj.GetType() != typeof (AuditoryPlacesEntity)) return false;
            return Equals((AuditoryPlacesEntity) obj);
        }

        public bool Equals(AuditoryPlacesEntity other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return 
                other.PlacesID.Equals(PlacesID) &&
                other.Auditorium.Equals(Auditorium) && 
                other.Row == Row && 
                other.Col == Col && 
                other.IsBad.Equals(IsBad);
        }

        /// <summary>
        /// Hashes only Auditorium, Row and Col, which are a subset of the fields Equals compares,
        /// so equal seats always get equal hashes. PlaceType takes part in neither the hash nor
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 397 ^ Auditorium.GetHashCode();
                hashCode = (hashCode*397) ^ Row;
                hashCode = (hashCode * 397) ^ Col;
                return hashCode;
            }
        }
    }
}
