/*
 * Report row that extends a worker plan item with the worker's assigned station and that station's
 * school, the worker's own school, the station position, and the exam date and subject. It also
 * replaces the job and school header texts shown in the report.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class PL06Item : SWorkerPlanItem
    {
        /// <summary>
        /// ППЭ назначения работника и ОО, при которой ППЭ (строки группируются по работнику и ППЭ)
        /// </summary>
        public System.Guid StationId { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public System.Guid? SchoolId { get; set; }

        public int? WorkerSchoolCode { get; set; }
        public string WorkerSchoolName { get; set; }

        public override string WorkerJob
        {
            get
            {
                // With a school code such as 123 and name "Gym" this gives "123 - Gym". Without a
                // code it falls back to the inherited NotSchoolJob text.
                return WorkerSchoolCode.HasValue ?
                    string.Format("{0} - {1}", WorkerSchoolCode, WorkerSchoolName) : NotSchoolJob;
            }
        }

        public override string SchoolGroupHeader
        {
            // When the station has no school code, the header is a fixed text saying that no
            // school is set for the station.
            get { return SchoolCode.HasValue ? SchoolName : "ОО не определено для ППЭ"; }
        }
        public int SWorkerPositionCode { get; set; }
        public string SWorkerPositionName { get; set; }

        public string ExamDate { get; set; }
        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }
    }
}
