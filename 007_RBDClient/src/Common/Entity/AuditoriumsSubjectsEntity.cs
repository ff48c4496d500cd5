/*
 * Pairs an auditorium Guid with an integer subject code and gives the pair value equality. Two
 * instances with different ID values but the same auditorium and subject compare equal and hash
 * alike.
 */
using RBD.Client.Common.Entity;
using System;

namespace RBD.Client.Common.Entity
{    
    public class AuditoriumsSubjectsEntity : EntityState, IEquatable<AuditoriumsSubjectsEntity>
    {
        public Guid ID { get; set; }

        public Guid Auditorium { get; set; }

        public Int32 Subject { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact type must match, so an instance of a derived type never equals one of this
            // type, even with the same pair.
            if (obj.GetType() != typeof(AuditoriumsSubjectsEntity))
            {
                return false;
            }
            return Equals((AuditoriumsSubjectsEntity)obj);
        }

        public bool Equals(AuditoriumsSubjectsEntity other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return other.Auditorium.Equals(Auditorium) && other.Subject == Subject;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Both fields are mixed in with multiplier 397, and unchecked lets overflow wrap.
                // ID is left out, matching Equals.
                int result = 397 ^ Auditorium.GetHashCode();
                result = (result * 397) ^ Subject;
                return result;
            }
        }
    }
}
