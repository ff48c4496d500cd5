namespace RBD.Client.Common.Entity
{
    public partial class StationExamSubjectEntity
    {
        /// <summary>
        /// Blanks of the participant on the exam's day in the database (answer sheets and tests,
        /// as the participant locker counts them); filled by the query.
        /// </summary>
        public int PrintCount { get; set; }

        /// <summary>
        /// Places the appointment holds in the seating (either seating table); filled by the query.
        /// </summary>
        public int Used { get; set; }

        /// <summary>
        /// The subject of the pass issue, shown beside the issue date when known; the pass rows of
        /// this database keep only the date, so no query fills it.
        /// </summary>
        public PassIssueSubject ExamPassIssueSubject { get; set; }

        public class PassIssueSubject
        {
            public string FullName { get; set; }
        }
    }
}
