/*
 * Holds one station worker for a staffing-plan report. Raw fields are set from outside, and
 * read-only properties build display text from them. SchoolCode decides grouping and the job text:
 * with a code the worker falls under that school, without one under a shared group for other
 * workplaces.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class SWorkerPlanItem
    {
        #region Public

        public Guid? GovernmentId { get; set; }
        public int GovernmentCode { get; set; }
        public string GovernmentName { get; set; }
        public Guid StationWorkerId { get; set; }
        public int? StationWorkerCode { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        public string DocumentSeries { get; set; }
        public string DocumentNumber { get; set; }
        public string Phones { get; set; }
        public string Mails { get; set; }
        public string FIO
        {
            // Surname "A", Name "B" and an empty SecondName give "A B"; the middle part is only
            // appended when present.
            get { return Surname + " " + Name + (!string.IsNullOrEmpty(SecondName) ? " " + SecondName : string.Empty); }
        }
        public string Doc
        {
            // Series "12" and number "345" give "12-345"; a number alone gives "-345", and a
            // series alone has no dash.
            get { return ((!string.IsNullOrEmpty(DocumentSeries) ? DocumentSeries : string.Empty) + (!string.IsNullOrEmpty(DocumentNumber) ? "-" + DocumentNumber : string.Empty)).Trim(); }
        }
        public string Exams { get; set; }
        public virtual string SchoolGroupHeader
        {
            get { return SchoolCode.HasValue ? SchoolName : "Прочие места работы (не ОО)"; }
        }
        public string SchoolGroup
        {
            // Every worker without a SchoolCode shares the key "99999". In ordinal order the
            // "!!!!!"-prefixed school keys sort ahead of it.
            get { return SchoolCode.HasValue ? "!!!!!" + SchoolCode + " - " + SchoolName : "99999"; }
        }
        public int? SchoolCode { get; set; }
        public string SchoolName { get; set; }
        public string NotSchoolJob { get; set; }
        public virtual string WorkerJob
        {
            // Code 15 with name "X" gives "15 - X"; without a code, NotSchoolJob is returned as is
            // and may be null.
            get { return SchoolCode.HasValue ? SchoolCode.Value + " - " + SchoolName : NotSchoolJob; }
        }
        public string SchoolPosition { get; set; }
        public string LinkToStation { get; set; }
        public string Subjects { get; set; }
        public string SchoolPositionAndJob { get; set; }
        public string PhonesAndMails { get; set; }

        #endregion
    }
}
