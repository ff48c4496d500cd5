/*
 * Describes a worker for seating: subject codes, station exam appointments, school of work,
 * position and flags. Value equality covers the subject-code set, worker id, exam set, school id
 * and IsApplay, while Position, IsFightSeat and WorkerRole are ignored. The hash code uses the
 * same fields except the exam set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices.Entity {
    public class WorkerEntitySeating : IEquatable<WorkerEntitySeating> {

        /// <summary>
        /// Starts both sets empty so a new instance can be filled without first creating them.
        /// </summary>
        public WorkerEntitySeating() {
            StationExams = new HashSet<WorkerAppoinEntitySeating>();
            SubjectCodeProfile = new HashSet<int>();
        }

        /// <summary>
        /// Only Position is set. Ids stay Guid.Empty and both sets stay empty.
        /// </summary>
        public static WorkerEntitySeating CreateOrganizator() {
            return new WorkerEntitySeating {
                Position = WorkerPositionCode.Organizer
            };
        }

        public HashSet<int> SubjectCodeProfile { get; set; }
        public Guid StationWorkerId { get; set; }
        public HashSet<WorkerAppoinEntitySeating> StationExams { get; set; }
        public Guid WorkInSchool { get; set; }
        public bool IsApplay { get; set; }
        public bool IsFightSeat { get; set; }
        public WorkerPositionCode Position { get; set; }
        public WorkerRoleCode? WorkerRole { get; set; }

        #region equals and compare

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) {
                return false;
            }
            if (ReferenceEquals(this, obj)) {
                return true;
            }
            // Requires the exact type, so an instance of a derived class never equals one of this
            // class here.
            if (obj.GetType() != typeof(WorkerEntitySeating)) {
                return false;
            }
            return Equals((WorkerEntitySeating)obj);
        }

        public bool Equals(WorkerEntitySeating other) {
            if (ReferenceEquals(null, other)) {
                return false;
            }
            if (ReferenceEquals(this, other)) {
                return true;
            }
            // Both HashSets are compared through object.Equals, which for HashSet means reference
            // equality. Two workers are therefore equal only when they share the same set
            // instances, not merely sets with equal contents.
            return Equals(other.SubjectCodeProfile, SubjectCodeProfile) && other.StationWorkerId.Equals(StationWorkerId) && Equals(other.StationExams, StationExams) && other.WorkInSchool.Equals(WorkInSchool) &&
                   other.IsApplay.Equals(IsApplay);
        }

        public override int GetHashCode() {
            // unchecked lets the multiply-by-397 steps wrap around on overflow instead of
            // throwing.
            unchecked {
                // Summing the element hashes makes the start value independent of set order. For
                // codes {1, 2} it starts at 3, since an int hashes to itself, and each later field
                // is mixed in by multiplying by 397 and XOR-ing.
                int result = SubjectCodeProfile != null ? SubjectCodeProfile.Sum(x => x.GetHashCode()) : 0;
                result = (result * 397) ^ StationWorkerId.GetHashCode();
                result = (result * 397) ^ WorkInSchool.GetHashCode();
                result = (result * 397) ^ IsApplay.GetHashCode();
                return result;
            }
        }
        #endregion
    }
}
