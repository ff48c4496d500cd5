/*
 * Builds a seating control report with one row for each station exam of the chosen exams. Each row
 * holds station and government details, the subject, counts of distributed and seated
 * participants, the latest seating date and the latest journal time of report code 99. Optional
 * station, government and area conditions fill placeholders {0} to {2} through BeforeGetQuery, and
 * results are read into SeatingControlReportItem.
 */
using System;
using System.Linq;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.SeatingQueries
{
    public class SeatingControlReportQuery : ReportBaseQuery<SeatingControlReportItem>
    {
        protected override string Query
        {
            get
            {
                // DistributedTotal counts every participant exam placed on the station exam, and
                // DistributedLimit counts only those whose participant has LimitPotencial = 1.
                // SeatedManual and SeatedAuto count distinct participants with a seat, split by
                // IsManual, where NULL is taken as 0 (auto). ReportPrintDate matches by station,
                // exam date and test type, so every subject on that date shows the same value.
                return @"select s.StationId,
	                    s.StationCode,
	                    s.StationName,
	                    g.GovernmentCode,
	                    g.GovernmentName,
	                    sbj.SubjectCode,
	                    sbj.SubjectName,

	                    (select count(*)
	                    from rbd_ParticipantsExamsOnStation peos 
	                    where peos.StationsExamsID = se.StationsExamsID) DistributedTotal,

	                    (select count(*)
	                    from rbd_ParticipantsExamsOnStation peos
	                    join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
	                    join rbd_Participants p on pe.ParticipantId = p.ParticipantId
		                    and p.LimitPotencial = 1
		                    and peos.StationsExamsID = se.StationsExamsID) DistributedLimit,

	                    (select count(DISTINCT pe.ParticipantID)
	                    from rbd_ParticipantsExamsOnStation peos
	                    join orlv_ParticipantsExamPStation peps on peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID
	                    join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
		                    and coalesce(peps.IsManual, 0) = 1
		                    and peos.StationsExamsID = se.StationsExamsID) SeatedManual,

                        (select count(DISTINCT pe.ParticipantID)
	                    from rbd_ParticipantsExamsOnStation peos
	                    join orlv_ParticipantsExamPStation peps on peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID
	                    join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
		                    and coalesce(peps.IsManual, 0) = 0
		                    and peos.StationsExamsID = se.StationsExamsID) SeatedAuto,

						(select MAX(sp.CreateDate)
	                    from rbd_ParticipantsExamsOnStation peos
	                    join orlv_ParticipantsExamPStation peps on peos.ParticipantsExamsOnStationID = peps.ParticipantsExamsOnStationID
						JOIN dbo.rbd_SeatingProperty sp ON sp.PExamPlacesOnStationID = peps.PExamPlacesOnStationID
						WHERE peos.StationsExamsID = se.StationsExamsID) SeatingDate,

						(SELECT MAX(r.CreateDate)
						FROM dbo.rbd_ReportJournal r
						WHERE ReportCode = 99
							AND r.StationID = s.StationID
							AND r.ExamDate = e.ExamDate
							AND r.TestTypeCode = e.TestTypeCode) ReportPrintDate

                    from rbd_Stations s
                    join rbd_Governments g on g.GovernmentId = s.GovernmentId
                    join rbd_StationsExams se on se.StationID = s.StationID
                    join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
                    join dat_Subjects sbj on sbj.SubjectCode = e.SubjectCode
                    where e.ExamGlobalID in (:ExamGlobalIds)
	                    {0}
	                    {1}
	                    {2}";
            }
        }

        protected override void BeforeGetQuery()
        {
            // The station condition is requested only for a non-null, non-empty list, while the
            // government and area conditions need only a value.
            SetStrParam(0, StationIds != null && StationIds.Any(), "and s.StationId in (:StationIds)");
            SetStrParam(1, GovernmentId.HasValue, "and s.GovernmentID = :GovernmentId");
            SetStrParam(2, AreaId.HasValue, "and s.AreaID = :AreaId");
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }
        [Parameter]
        public Guid[] StationIds { get; set; }
        [Parameter]
        public Guid? GovernmentId { get; set; }
        [Parameter]
        public Guid? AreaId { get; set; }
    }

    /// <summary>
    /// One report row per station exam; the property names mirror the SQL column aliases.
    /// </summary>
    public class SeatingControlReportItem
    {
        /// <summary>
        ///     Уникальный идентификатор ППЭ
        /// </summary>
        public Guid StationId { get; set; }

        /// <summary>
        ///     Номер ППЭ
        /// </summary>
        public int StationCode { get; set; }

        /// <summary>
        ///     Название ППЭ
        /// </summary>
        public string StationName { get; set; }

        public int GovernmentCode { get; set; }
        public string GovernmentName { get; set; }

        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }

        /// <summary>
        /// Distributed counts count participant exam rows, while the Seated counts count distinct
        /// participants.
        /// </summary>
        public int DistributedTotal { get; set; }
        public int DistributedLimit { get; set; }
        public int SeatedManual { get; set; }
        public int SeatedAuto { get; set; }
        /// <summary>
        /// Null when no seating property is recorded for the station exam, because MAX over no rows
        /// gives NULL.
        /// </summary>
        public DateTime? SeatingDate { get; set; }
        /// <summary>
        /// Null when no report 99 has been journaled for that station, exam date and test type.
        /// </summary>
        public DateTime? ReportPrintDate { get; set; }
    }
}
