using System;

namespace RBD.Client.Services.SeatingServices
{
    /// <summary>
    /// One auditorium's share of a station exam in automatic seating: the seated count is kept
    /// beside it (in the seating dictionaries), the number of organizers the room needs in
    /// WorkersNeed. Two results are the same entry when station, exam, auditorium and subject agree,
    /// so seats given to one room for one exam add up in one entry.
    /// </summary>
    public class AutomaticAppointmentResult : IEquatable<AutomaticAppointmentResult>
    {
        public Guid Station { get; set; }

        public Guid StationExam { get; set; }

        public int ExamGlobalId { get; set; }

        public int SubjectCode { get; set; }

        public string SubjectName { get; set; }

        public Guid Auditory { get; set; }

        public int WorkersNeed { get; set; }

        public bool Equals(AutomaticAppointmentResult other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.Station == Station
                   && other.ExamGlobalId == ExamGlobalId
                   && other.Auditory == Auditory
                   && other.SubjectCode == SubjectCode;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AutomaticAppointmentResult);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = Station.GetHashCode();
                hash = (hash * 397) ^ ExamGlobalId;
                hash = (hash * 397) ^ Auditory.GetHashCode();
                return (hash * 397) ^ SubjectCode;
            }
        }
    }
}

namespace RBD.Client.Common
{
    using RBD.Client.Services.SeatingServices;

    /// <summary>
    /// Places already set by hand in an auditorium of a station exam (read from the database), so
    /// that automatic seating counts them in with its own.
    /// </summary>
    public class AutomaticAppointmentAlreadySeat : AutomaticAppointmentResult
    {
        public int ParticipantCount { get; set; }

        public Guid StationExamAuditory { get; set; }
    }
}
