/*
 * Holds one subject's row for an auditorium, with its codes, name, place count and choose and lock
 * flags. Write-only integer setters turn numeric values into those flags.
 */
namespace RBD.Client.Common.Entity
{
    public class AuditoriumSubjectsEntity : ChooseBaseEntity
    {

        public int ChooseInt
        {
            // Only exactly 1 sets Choose, so 0, 2 and -1 all clear it.
            set { Choose = (value == 1); }
        }

        public System.Guid? StationExamAuditoryID { get; set; }

        public System.Guid? StationsExamsID { get; set; }

        public int ExamGlobalID { get; set; }

        public int SubjectCode { get; set; }

        public string SubjectName { get; set; }

        public string SubjectCodeName
        {
            get
            {
                // For example, SubjectCode 7 and SubjectName "A" give "7-A".
                return SubjectCode + "-" + SubjectName;
            }
        }

        public int PlacesCount { get; set; }

        public int IsSubjectLockedInt
        {
            set { IsSubjectLocked = value > 0; }
        }
        public bool IsSubjectLocked { get; set; }
    }
}
