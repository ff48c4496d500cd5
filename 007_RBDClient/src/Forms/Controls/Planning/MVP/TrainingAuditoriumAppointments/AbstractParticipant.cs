/*
 * Identifies a participant by a school Guid and a class string, and compares instances by value
 * through IEquatable: two are equal when both fields match, and a null argument is never equal.
 */
using System;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class AbstractParticipant : IEquatable<AbstractParticipant>
    {
        public Guid SchoolId { get; set; }
        public string PClass { get; set; }

        public AbstractParticipant(Guid schoolId, string pClass)
        {
            this.SchoolId = schoolId;
            this.PClass = pClass;
        }

        public bool Equals(AbstractParticipant other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(other.SchoolId, this.SchoolId) && other.PClass == this.PClass;
        }
    }
}
