/*
 * Lists every non-deleted auditorium with its station, area and government, the count of its
 * places not marked bad, the count of places of type 1, and its video control, limit and exam form
 * values, reading null as 0. The SQL carries three slots, {0} to {2}. BeforeGetQuery fills each
 * slot with an extra filter through SetStrParam, guarded by whether the matching constructor
 * argument was given, and the [Parameter] properties bind the values those filters name.
 */
using Castle.ActiveRecord;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain.QueryObject;
using System;

namespace RBD.Client.Reporting.ReportQueries
{
    public class ParamsVolumeAuditoriumsQuery : ReportBaseQuery<ParamsVolumeAuditoriumsItem>
    {
        /// <summary>
        /// Stations must not be null, because BeforeGetQuery reads its Length. An empty array
        /// leaves the station filter off, and a null government or area id leaves that filter off.
        /// </summary>
        public ParamsVolumeAuditoriumsQuery(Guid? governmentId, Guid? areaId, Guid[] stations)
        {
            GovernmentId = governmentId;
            AreaId = areaId;
            Stations = stations;
        }

        protected override string Query
        {
            get
            {
                // PlacesCount and VerbalPlacesCount are separate correlated counts. A place with
                // IsBad 1 and PlaceType 1 is left out of the first but still counted in the
                // second.
                return (@"select 
                        g.GovernmentID as GovernmentId,
	                    cast(G.GovernmentCode  as varchar(100)) as GovernmentCode,
	                    G.GovernmentName,
                        AR.AreaID as AreaId,
	                    cast(AR.AreaCode as varchar(100)) as AreaCode,
	                    AR.AreaName,
                        s.StationID as StationId,
	                    cast(S.StationCode as varchar(100)) as StationCode,
	                    S.StationName,
	                    cast(S.sVolume as varchar(100)) as sVolume,
	                    cast(a.AuditoriumCode  as varchar(100)) as AuditoriumCode,
                        a.AuditoriumName,
	                    (select COUNT(*) from rbd_places p where a.AuditoriumID = p.AuditoriumID and COALESCE(p.IsBad, 0) = 0) as PlacesCount,
	                    (select COUNT(*) from rbd_places p where a.AuditoriumID = p.AuditoriumID and COALESCE(p.PlaceType, 0) = 1) as VerbalPlacesCount,
                        coalesce(a.videocontrol, 0) as VideoControl,
	                    coalesce(a.LimitPotencial, 0) as LimitPotencial,
	                    coalesce(a.ExamForm, 0) as ExamFormInt

                        from rbd_Auditoriums A

                        inner join rbd_Stations S on A.StationID = S.StationID
                        inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                        inner join rbd_Areas AR on S.AreaID = AR.AreaID

                        Where a.DeleteType = 0 {0} {1} {2}");
            }
        }

        protected override void BeforeGetQuery()
        {
            SetStrParam(0, GovernmentId.HasValue, "and g.GovernmentID = :GovernmentId");
            SetStrParam(1, AreaId.HasValue, "and ar.AreaID = :AreaId");
            SetStrParam(2, Stations.Length > 0, "and s.StationId in (:Stations)");
        }

        [Parameter]
        public Guid? GovernmentId { get; private set; }

        [Parameter]
        public Guid? AreaId { get; private set; }

        [Parameter]
        public Guid[] Stations { get; private set; }
    }
}
