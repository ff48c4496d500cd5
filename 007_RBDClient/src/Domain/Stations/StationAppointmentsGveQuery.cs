/*
 * Builds the SQL for the GVE station appointment report, one StationAppointmentGveOnExam row per
 * station. The exam id array is bound into every subquery. Optional government and area filters go
 * into the {0} and {1} slots before the query text is read. Only stations with at least one
 * participant distributed to one of the given exams are returned.
 */
namespace RBD.Client.Domain.Stations
{
    using System.Linq;
    using QueryObject;

    public class StationAppointmentsGveQuery : ReportBaseQuery<StationAppointmentGveOnExam>
    {
        public StationAppointmentsGveQuery(int[] examGlobalIds,ISeatingGveParams parameters, System.Guid[] governmentIds,System.Guid[] areaIds)
        {
            this.ExamGlobalIds = examGlobalIds;
            this.GovernmentIds = governmentIds;
            this.AreaIds = areaIds;
        }


        /// <summary>
        /// Bound as :OrganizerInAuditoriumID so that OrganizatorsCount counts only workers in the
        /// Organizer position.
        /// </summary>
        [Parameter]
        public RBD.Common.Enums.WorkerPositionCode OrganizerInAuditoriumID
        {
            get
            {
                return RBD.Common.Enums.WorkerPositionCode.Organizer;
            }
        }


        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        protected override string Query
        {
            get
            {
                // The ids are cast and counted DISTINCT, so a participant or worker seated on
                // several of the listed exams at one station counts once. Files are counted with
                // COUNT(*), so each file row counts.
                return @"SELECT s.StationID,
	                s.StationCode,
	                s.StationName,
	                (SELECT COUNT(DISTINCT CAST(pe.ParticipantID AS VARCHAR(50)))
		                FROM rbd_ParticipantsExamsOnStation peos
		                JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
		                JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
		                WHERE se.ExamGlobalID IN (:ExamGlobalIds)
                            AND se.StationID = s.StationID) AS DistributedCount,
	                (SELECT COUNT(DISTINCT CAST(swoe.StationWorkerId AS VARCHAR(50)))
		                FROM rbd_StationWorkerOnExam swoe
		                JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
		                WHERE se.ExamGlobalID IN (:ExamGlobalIds)
                            AND se.StationID = s.StationID
			                AND swoe.SWorkerPositionID = :OrganizerInAuditoriumID) AS OrganizatorsCount,
	                (SELECT COUNT(*)
		                FROM rbd_StationsExamsFiles sef
		                JOIN rbd_StationsExams se ON se.StationsExamsID = sef.StationsExamsID
		                WHERE se.ExamGlobalID IN (:ExamGlobalIds)
                            AND se.StationID = s.StationID) AS LoadedFilesCount
                FROM rbd_Stations s
                WHERE EXISTS(SELECT * 
		                FROM rbd_StationsExams se 
                        /* Распределены участники */
                        JOIN rbd_ParticipantsExamsOnStation peos ON se.StationsExamsID = peos.StationsExamsID
		                WHERE se.StationID = s.StationID
                            AND se.ExamGlobalID IN (:ExamGlobalIds))
                    {0} {1}";
            }
        }

        /// <summary>
        /// Each filter clause is passed to SetStrParam with its slot number and whether the
        /// matching array has any ids. An empty array therefore leaves the report unrestricted by
        /// government or area.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            this.SetStrParam(0, this.GovernmentIds.Any(), "and s.GovernmentID IN (:GovernmentIds)");
            this.SetStrParam(1, this.AreaIds.Any(), "and s.AreaID IN (:AreaIds)");            
        }


        [Parameter]
        public System.Guid[] GovernmentIds { get; private set; }


        [Parameter]
        public System.Guid[] AreaIds { get; private set; }
    }
}
