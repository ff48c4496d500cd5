/*
 * Holds one worker's seating assignment: a worker id fixed at construction, a settable station id
 * and a set of exam global ids. Equality and hashing use all three values, but ordering uses only
 * the exam set, so two instances can compare as 0 yet be unequal when worker or station differ.
 */
namespace RBD.Client.Services.SeatingServices.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using RBD.Client.Domain.Participants;

    public class WorkerAppoinEntitySeating : IEquatable<WorkerAppoinEntitySeating>, IComparable<WorkerAppoinEntitySeating>
    {
        private Guid workerId;
        private Guid stationId;
        private HashSet<int> examGlobalIds;

        /// <summary>
        /// Starts with an empty exam set, so comparison and hashing have a set to read unless a
        /// caller later assigns null.
        /// </summary>
        public WorkerAppoinEntitySeating()
        {
            this.ExamGlobalIds = new HashSet<int>();
        }

        public Guid WorkerId
        {
            get
            {
                return this.workerId;
            }

            private set
            {
                this.workerId = value;
            }
        }

        public WorkerAppoinEntitySeating(Guid workerId) : this()
        {
            this.WorkerId = workerId;
        }

        public Guid StationId
        {
            get
            {
                return this.stationId;
            }

            set
            {
                this.stationId = value;
            }
        }

        public HashSet<int> ExamGlobalIds
        {
            get
            {
                return this.examGlobalIds;
            }

            set
            {
                this.examGlobalIds = value;
            }
        }

        /// <summary>
        /// Orders by exam count first, then compares the sorted ids pair by pair. For example,
        /// {3,5} against {3,7} ties on count and on 3, then 5 &lt; 7 gives -1. {1,2,9} against
        /// {4,5} gives 1 on count alone. Expects other and both sets to be non-null.
        /// </summary>
        public int CompareTo(WorkerAppoinEntitySeating other)
        {
            if (this.ExamGlobalIds.Count > other.ExamGlobalIds.Count)
            {
                return 1;
            }

            if (this.ExamGlobalIds.Count < other.ExamGlobalIds.Count)
            {
                return -1;
            }

            var arr1 = this.ExamGlobalIds.OrderBy(x => x).ToArray();
            var arr2 = other.ExamGlobalIds.OrderBy(x => x).ToArray();
            // Counts are equal by this point, so indexing arr2 with arr1's length stays in range.
            for (int i = 0; i < arr1.Length; i++)
            {
                if (arr1.ElementAt(i) > arr2.ElementAt(i))
                {
                    return 1;
                }

                if (arr1.ElementAt(i) < arr2.ElementAt(i))
                {
                    return -1;
                }
            }

            return 0;
        }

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

            // Requires an exact type match, so an instance of a derived type never equals this
            // one.
            if (obj.GetType() != typeof(WorkerAppoinEntitySeating))
            {
                return false;
            }

            return this.Equals((WorkerAppoinEntitySeating)obj);
        }

        public bool Equals(WorkerAppoinEntitySeating other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return Equals(other.WorkerId, this.WorkerId) && other.StationId.Equals(this.StationId) && (other.ExamGlobalIds == null ? this.ExamGlobalIds == null : this.ExamGlobalIds != null && other.ExamGlobalIds.SetEquals(this.ExamGlobalIds));
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var result = this.WorkerId.GetHashCode();
                result = (result * 397) ^ this.StationId.GetHashCode();
                // Summing makes the hash independent of set order, which matches the SetEquals
                // test in Equals. Unchecked lets the sum and the multiplications wrap instead of
                // throwing.
                result = (result * 397) ^ (this.ExamGlobalIds != null ? this.ExamGlobalIds.Sum(z => z.GetHashCode()) : 0);
                return result;
            }
        }
    }
}
