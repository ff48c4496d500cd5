/*
 * Identifies one participant's exam record by participant id, participant-exam id and global exam
 * id, and gives it value equality over those three fields. The string setters let text sources
 * fill the Guid ids.
 */
using System;
using NHibernate.Criterion;
using RBD.Client.Domain;
using NHibernate;
using Castle.ActiveRecord;


namespace RBD.Client.Common.Entity
{
    public class ParticipantExamsEntity : IEquatable<ParticipantExamsEntity>
    {
        /// <summary>
        /// Null or empty text is ignored and keeps the current value. Text that is not a valid Guid
        /// makes the Guid constructor throw FormatException.
        /// </summary>
        public string ParticipantIdString
        {
            set { if (!string.IsNullOrEmpty(value)) ParticipantId = new Guid(value); }
        }

        public string ParticipantExamsIdString
        {
            set
            {

                if (!string.IsNullOrEmpty(value)) ParticipantExamsId = new Guid(value);
            }
        }
        public Guid? ParticipantId { get; set; }
        public Guid? ParticipantExamsId { get; set; }
        public int ExamGlobalId { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Uses an exact type check, so an instance of a derived class never equals this one.
            if (obj.GetType() != typeof(ParticipantExamsEntity)) return false;
            return Equals((ParticipantExamsEntity)obj);
        }

        public bool Equals(ParticipantExamsEntity other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.ParticipantId.Equals(ParticipantId)
                   && other.ParticipantExamsId.Equals(ParticipantExamsId)
                   && other.ExamGlobalId == ExamGlobalId;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The unchecked block lets the multiplication overflow wrap, and each null id adds
                // 0. With both ids null and ExamGlobalId 5, the result is ((0*397)^0)*397^5 = 5.
                int result = ParticipantId.HasValue ? ParticipantId.Value.GetHashCode() : 0;
                result = (result * 397) ^ (ParticipantExamsId.HasValue ? ParticipantExamsId.Value.GetHashCode() : 0);
                result = (result * 397) ^ ExamGlobalId;
                return result;
            }
        }
    }
}
