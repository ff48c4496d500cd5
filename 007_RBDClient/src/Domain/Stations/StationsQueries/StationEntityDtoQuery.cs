/*
 * Builds a per-station summary of seating capacity. The SQL joins stations to their non-deleted
 * auditoriums and to places not marked bad. It groups by station and counts place rows by
 * auditorium form. BeforeGetQuery ties each of six optional filter slots in the text to a
 * condition. Results map to StationEntityDto by column alias.
 */
using System;
using System.Linq;
using RBD.Client.Components;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.StationsQueries
{
    public class StationEntityDtoQuery : ReportBaseQuery<StationEntityDto>
    {
        public bool VideoControlOnly { get; set; }

        public bool LimitAuditoriumsOnly { get; set; }

        public bool OnlyStationsWithLab { get; set; }

        [Parameter]
        public ExamForm ExecuteVerbal { get { return ExamForm.Voice; } }

        [Parameter]
        public ExamForm PreparationVerbal { get { return ExamForm.Preparation; } }

        [Parameter]
        public Guid[] GovernmentIds { get; set; }

        [Parameter]
        public Guid[] AreaIds { get; set; }

        [Parameter]
        public int[] OnlyAppointOnExamIds { get; set; }

        /// <summary>
        /// Empty arrays keep the Any() checks in BeforeGetQuery from failing on null; assigning
        /// null to one of these would make them throw.
        /// </summary>
        public StationEntityDtoQuery()
        {
            GovernmentIds = new Guid[0];
            AreaIds = new Guid[0];
            OnlyAppointOnExamIds = new int[0];
        }

        protected override string Query
        {
            get
            {
                // Every count is over place rows, not auditoriums: an auditorium with 10 good
                // places adds 10 to StandardVolume and, if IsLab, 10 to LabVolume.
                // ExecuteVerbalPlaceCount instead sums the PlaceType values of places in voice
                // auditoriums. WrittenVolume counts places whose auditorium has neither the voice
                // flag nor the preparation flag. COALESCE treats a NULL IsBad as a good place.
                return @"
                    SELECT s.StationID,
	                    s.StationCode,
	                    s.StationName,
	                    s.StationAddress,                
	                    s.StationFlags,
	                    cast(COUNT(*) as int) AS StandardVolume,
	                    cast(SUM(CASE WHEN " + SqlHelper.FlagIsSet("a.ExamForm", (int)ExamForm.Voice) + @" THEN p.PlaceType ELSE 0 END) as int) AS ExecuteVerbalPlaceCount,
	                    cast(SUM(CASE WHEN " + SqlHelper.FlagIsSet("a.ExamForm", (int)ExamForm.Preparation) + @" THEN 1 ELSE 0 END) as int) AS PrepareVerbalVolume,
	                    cast(SUM(CASE WHEN " + SqlHelper.FlagIsNotSet("a.ExamForm", (int)ExamForm.Voice) + @" AND " + SqlHelper.FlagIsNotSet("a.ExamForm", (int)ExamForm.Preparation) + @" THEN 1 ELSE 0 END) as int) AS WrittenVolume,
	                    cast(SUM(CAST(a.IsLab AS int)) as int) AS LabVolume
                    FROM rbd_stations s
                    JOIN rbd_Auditoriums a on a.StationID = s.StationID
                    JOIN rbd_Places p ON p.AuditoriumID = a.AuditoriumID
                    WHERE s.DeleteType = 0
	                    AND a.DeleteType = 0
	                    AND COALESCE(p.IsBad, 0) = 0
                        {0}
                        {1}
                        {2}
                        {3}
                        {4}
                        {5}
                    GROUP BY s.StationID,
	                    s.StationCode,
	                    s.StationName,
	                    s.StationAddress,                
	                    s.StationFlags";
            }
        }

        protected override void BeforeGetQuery()
        {
            // The auditorium filters in slots 2 to 4 act in WHERE before grouping, so they narrow
            // every count to matching auditoriums and drop stations with none. Slot 5 keeps
            // stations appointed to at least one listed exam.
            SetStrParam(0, GovernmentIds.Any(), " AND s.GovernmentID in (:GovernmentIds) ");
            SetStrParam(1, AreaIds.Any(), " AND s.AreaID in (:AreaIds) ");
            SetStrParam(2, LimitAuditoriumsOnly, " and a.LimitPotencial = 1 ");
            SetStrParam(3, VideoControlOnly, " and a.VideoControl = 1 ");
            SetStrParam(4, OnlyStationsWithLab, " and a.IsLab = 1 ");
            SetStrParam(5, OnlyAppointOnExamIds.Any(), @" AND EXISTS(SELECT * 
                                                                    FROM rbd_StationsExams se
		                                                            WHERE se.StationID = s.StationID
			                                                            AND se.ExamGlobalID IN (:OnlyAppointOnExamIds))");
        }
    }

    public class StationEntityDto
    {
        /// <summary>
        /// Property names match the column aliases of the query above.
        /// </summary>
        public Guid StationId { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public string StationAddress { get; set; }
        public StationFlags StationFlags { get; set; }
        public int StandardVolume { get; set; }
        public int ExecuteVerbalPlaceCount { get; set; }
        public int PrepareVerbalVolume { get; set; }
        public int WrittenVolume { get; set; }
        public int LabVolume { get; set; }
    }
}
