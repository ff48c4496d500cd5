/*
 * Holds a worker's station ID, a government ID and three name parts. Equality compares the station
 * ID and the three names, and the hash code is built from the same four fields, so GovernmentID
 * never affects either.
 */
using System;

namespace RBD.Client.Common.Entity
{
    public class WorkersAppointmentBaseEntity : IEquatable<WorkersAppointmentBaseEntity>
    {
        /* ID на станции */
        public Guid StationWorkerID { get; set; }
        public Guid GovernmentID { get; set; }

        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }

        public string Fio
        {
            // A null part becomes an empty string, so parts "A", "B" and null give "A B " with a
            // trailing space.
            get { return string.Format("{0} {1} {2}", Surname, Name, SecondName); }
        }

        #region IEquatable<..> implementation

        public override bool Equals(object obj)
        {
            if(ReferenceEquals(null, obj))
            {
                return false;
            }
            if(ReferenceEquals(this, obj))
            {
                return true;
            }
            // An exact type match is required, so an object of any derived type compares unequal
            // when this override runs.
            if(obj.GetType() != typeof(WorkersAppointmentBaseEntity))
            {
                return false;
            }
            return Equals((WorkersAppointmentBaseEntity) obj);
        }

        public bool Equals(WorkersAppointmentBaseEntity other)
        {
            if(ReferenceEquals(null, other))
            {
                return false;
            }
            if(ReferenceEquals(this, other))
            {
                return true;
            }
            return other.StationWorkerID.Equals(StationWorkerID) && Equals(other.Surname, Surname) &&
                   Equals(other.Name, Name) && Equals(other.SecondName, SecondName);
        }

        public override int GetHashCode()
        {
            int result = StationWorkerID.GetHashCode();
            // Each step multiplies by 397 and XORs in the next field, with a null string counting
            // as 0; overflow wraps in the default unchecked context.
            result = (result*397) ^ (Surname != null ? Surname.GetHashCode() : 0);
            result = (result*397) ^ (Name != null ? Name.GetHashCode() : 0);
            result = (result*397) ^ (SecondName != null ? SecondName.GetHashCode() : 0);
            return result;
        }

        #endregion
    }
}
