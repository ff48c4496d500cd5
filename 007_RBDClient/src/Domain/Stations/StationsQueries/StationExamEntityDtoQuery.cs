/*
 * Lists one row per station-exam appointment on a given exam date, optionally limited to
 * government and area IDs. Each row carries counts of assigned workers, seated participants and
 * distributed participants. It also holds a mixed-language flag and a bitmask of exam technologies
 * taken from appointment properties. Results map to StationExamEntityDto by column alias.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.StationsQueries
{
    public class StationExamEntityDtoQuery : ReportBaseQuery<StationExamEntityDto>
    {
        public bool LimitParticipantsOnly { get; set; }

        [Parameter]
        public Guid[] GovernmentIds { get; set; }

        [Parameter]
        public Guid[] AreaIds { get; set; }

        [Parameter]
        public string ExamDate { get; set; }

        [Parameter]
        public StationExamPropertyType IsMixedLingvo { get { return StationExamPropertyType.IsMixedLingvo; } } 

        /// <summary>
        /// ExamDate gets no default here and is bound as :ExamDate, so callers must set it.
        /// </summary>
        public StationExamEntityDtoQuery()
        {
            GovernmentIds = new Guid[0];
            AreaIds = new Guid[0];
        }

        protected override string Query
        {
            get
            {
                // MixedLingvo uses a LEFT JOIN, so an appointment without that property reads as
                // '0' and becomes 0. TechnologiesFlags adds the PropertyType codes 1, 2 and 4
                // whose value is '1' to form a bitmask: types 1 and 4 set give 5, and none set
                // gives 0 through COALESCE. Each type must appear at most once per appointment for
                // the sum to stay a valid mask.
                return @"
                    SELECT se.StationID,
	                    se.ExamGlobalID,
	                    se.PlacesCount,
	                    cast(se.LockOnStation as int) LockOnStation,
                        CAST(COALESCE(sep.PropertyValue, '0') AS INT) AS MixedLingvo,

	                    (SELECT COUNT(*)
	                    FROM rbd_StationWorkerOnExam swoe
	                    WHERE swoe.StationsExamsID = se.StationsExamsID) AS WorkerCount,

	                     COALESCE((SELECT CAST(SUM(p.PropertyType) as INTEGER)
	                        FROM rbd_StationsExamsProperties p 
	                        WHERE p.StationsExamsID = se.StationsExamsID
                                AND p.PropertyType IN (1, 2, 4)
		                        AND p.PropertyValue = '1'), 0) as TechnologiesFlags,

	                    (SELECT COUNT(*)
	                    FROM rbd_ParticipantsExamPStation peps
	                    WHERE peps.StationsExamsID = se.StationsExamsID) AS SeatParticipantCount,

	                    (SELECT COUNT(*)
	                    FROM rbd_ParticipantsExamsOnStation peos
	                    JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
	                    JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
	                    WHERE peos.StationsExamsID = se.StationsExamsID
		                    {2}) AS DistributedParticipantCount

                    FROM rbd_StationsExams se
                    JOIN rbd_Stations s ON se.StationID = s.StationID
                    JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID 
                    LEFT JOIN rbd_StationsExamsProperties sep ON se.StationsExamsID = sep.StationsExamsID AND sep.PropertyType = :IsMixedLingvo
                    where ex.ExamDate = :ExamDate
	                    {0}
	                    {1}";
            }
        }

        protected override void BeforeGetQuery()
        {
            SetStrParam(0, GovernmentIds.Any(), " AND s.GovernmentID in (:GovernmentIds) ");
            SetStrParam(1, AreaIds.Any(), " AND s.AreaID in (:AreaIds) ");
            // The p in this slot is the rbd_Participants alias inside the
            // DistributedParticipantCount subquery, so LimitParticipantsOnly narrows only that
            // count and leaves the rows and other counts unchanged.
            SetStrParam(2, LimitParticipantsOnly, " and p.LimitPotencial = 1 ");
        }
    }

    public class StationExamEntityDto
    {
        public Guid StationId { get; set; }
        public int ExamGlobalId { get; set; }
        public int PlacesCount { get; set; }
        public int LockOnStation { get; set; }
        public int WorkerCount { get; set; }
        /// <summary>
        /// Receives the summed property codes as ExamTechnology flags.
        /// </summary>
        public ExamTechnology TechnologiesFlags { get; set; }
        public int SeatParticipantCount { get; set; }
        public int DistributedParticipantCount { get; set; }
        public int MixedLingvo { get; set; }
    }
}
