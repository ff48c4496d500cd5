/*
 * Builds the SQL for a report of auditorium and usable place counts for each non-deleted station,
 * with its government and area. Counts are given in total, without the LimitPotencial flag, for
 * the voice and preparation exam forms, and with video control. BeforeGetQuery passes the optional
 * government and area filters to SetStrParam for the {0} and {1} slots. The [Parameter] properties
 * line up by name with the placeholders, including three fixed enum values that the verbal columns
 * compare against.
 */
using System;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Common.Entity.Reporting;
using RBD.Common.Enums;
using RBD.Client.Components;

namespace RBD.Client.Reporting.ReportQueries
{
    public class StationPlacesReportQuery : ReportBaseQuery<StationPlacesItem>
    {
        /// <summary>
        /// A null id leaves that level unfiltered.
        /// </summary>
        public StationPlacesReportQuery(Guid? governmentId, Guid? areaId)
        {
            GovernmentId = governmentId;
            AreaId = areaId;
        }

        [Parameter]
        public Guid? GovernmentId { get; private set; }
        [Parameter]
        public Guid? AreaId { get; private set; }


        /// <summary>
        /// These are fixed values, not constructor input: ExecuteVerbal is ExamForm.Voice,
        /// PreparationVerbal is ExamForm.Preparation and PlaceTypeVerbal is PlaceType.Verbal.
        /// </summary>
        [Parameter]
        public ExamForm ExecuteVerbal { get { return ExamForm.Voice; } }
        [Parameter]
        public PlaceType PlaceTypeVerbal { get { return PlaceType.Verbal; } }
        [Parameter]
        public ExamForm PreparationVerbal { get { return ExamForm.Preparation; } }

        protected override string Query
        {
            get
            {
                // Inside the subqueries the alias a means rbd_Auditoriums; in the outer query it
                // means rbd_Areas, which the area filter relies on. The place counts treat flags
                // differently. AllPlaces keeps IsBad 0 or null, while VerbalPlaces needs IsBad
                // exactly 0, IsDeleted 0 or null and the verbal place type. For an auditorium with
                // 10 places, 2 with IsBad 1 and 1 with IsBad null, AllPlaces adds 8 and
                // VerbalPlaces at most 7. PrepareVerbalPlaces does not test PlaceType.
                return @"select
                    s.StationID as StationId,
                    cast(s.StationCode as varchar(100)) as StationCode,
                    s.StationName,
                    g.GovernmentID as GovernmentId,
                    cast(g.GovernmentCode as varchar(100)) as GovernmentCode,
                    g.GovernmentName,
                    a.AreaID as AreaId,
                    cast(a.AreaCode as varchar(100)) as AreaCode,
                    a.AreaName,
	                (SELECT COUNT(*) 
		                FROM rbd_Auditoriums a 
		                WHERE a.StationID = s.StationID
			                AND a.DeleteType = 0) AS AllCount,
	                (SELECT COUNT(*) 
		                FROM rbd_Auditoriums a 
		                JOIN rbd_Places p ON p.AuditoriumID = a.AuditoriumID
		                WHERE a.StationID = s.StationID
			                AND COALESCE(p.IsBad, 0) = 0
			                AND a.DeleteType = 0) AS AllPlaces,
	                (SELECT COUNT(*) 
		                FROM rbd_Auditoriums a 
		                WHERE a.StationID = s.StationID
			                AND a.LimitPotencial = 0
			                AND a.DeleteType = 0) AS MainCount,
	                (SELECT COUNT(*) 
		                FROM rbd_Auditoriums a 
		                JOIN rbd_Places p ON p.AuditoriumID = a.AuditoriumID
		                WHERE a.StationID = s.StationID
			                AND a.LimitPotencial = 0
			                AND COALESCE(p.IsBad, 0) = 0
			                AND a.DeleteType = 0) AS MainPlaces,
	                (select COUNT(*)
						from rbd_Auditoriums a
						where a.StationID = s.StationID
							and " + SqlHelper.FlagIsSet("a.ExamForm", ":ExecuteVerbal") + @" 
							AND a.DeleteType = 0) AS VerbalCount,
					(select COUNT(*)
						from rbd_Auditoriums a
						join rbd_Places p on a.AuditoriumID = p.AuditoriumID 
							and p.IsBad = 0 
							AND COALESCE(p.IsDeleted, 0) = 0 
							and p.PlaceType =:PlaceTypeVerbal
						where a.StationID = s.StationID
							and " + SqlHelper.FlagIsSet("a.ExamForm", ":ExecuteVerbal") + @" 
							and a.DeleteType = 0) as VerbalPlaces,
					(select COUNT(*)
						from rbd_Auditoriums a
						where a.StationID = s.StationID
							and " + SqlHelper.FlagIsSet("a.ExamForm", ":PreparationVerbal") + @" 
							AND a.DeleteType = 0) AS PrepareVerbalCount,
					(select COUNT(*)
						from rbd_Auditoriums a
						join rbd_Places p on a.AuditoriumID = p.AuditoriumID 
							and p.IsBad = 0 
							AND COALESCE(p.IsDeleted, 0) = 0 							
						where a.StationID = s.StationID
							and " + SqlHelper.FlagIsSet("a.ExamForm", ":PreparationVerbal") + @" 
							and a.DeleteType = 0) as PrepareVerbalPlaces,
	                (SELECT COUNT(*) 
		                FROM rbd_Auditoriums a 
		                WHERE a.StationID = s.StationID
			                AND a.DeleteType = 0
                            AND a.VideoControl = 1) AS VideoCount,
	                (SELECT COUNT(*) 
		                FROM rbd_Auditoriums a 
		                JOIN rbd_Places p ON p.AuditoriumID = a.AuditoriumID
		                WHERE a.StationID = s.StationID
			                AND COALESCE(p.IsBad, 0) = 0
			                AND a.DeleteType = 0
                            AND a.VideoControl = 1) AS VideoPlaces
                from rbd_Stations s
                inner join rbd_Governments g on g.GovernmentID = s.GovernmentID
                inner join rbd_Areas a on a.AreaID = s.AreaID
                WHERE s.DeleteType = 0 {0} {1}";
            }
        }

        /// <summary>
        /// Passes each filter with its HasValue flag: slot 0 is for government and slot 1 for area,
        /// matching {0} and {1} in Query.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(0, GovernmentId.HasValue, "and g.GovernmentID = :GovernmentId");
            SetStrParam(1, AreaId.HasValue, "and a.AreaID = :AreaId");
        }
    }
}
