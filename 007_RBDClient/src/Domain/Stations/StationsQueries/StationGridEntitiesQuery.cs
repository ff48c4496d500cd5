/*
 * Builds the SQL that loads one grid row per station. Counts of live auditoriums, usable places
 * and voice-form auditoriums come from subqueries, and school, center, lock and station property
 * values come from left joins. The query text has three numbered slots that BeforeGetQuery fills
 * with optional WHERE fragments for the government, the area and the caller's filters. Properties
 * marked Parameter supply the named values such as :DeleteTypes and :OffLineStaff. Filters and
 * ShowBlockedByDate are read when the text and parameters are produced, so they should be set
 * before then.
 */
namespace RBD.Client.Domain.Stations.StationsQueries {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Client.Components;
    using Client.Domain.QueryObject;
    using RBD.Common.Enums;

    using RBD.Client.Common.Entity;
    using RBD.Client.Domain.Stations.StationsQueries.StationFilters;
    using RBD.Common;

    public class StationGridEntitiesQuery : ReportBaseQuery<StationsEntity> {
        /// <summary>
        /// Place and auditorium counts are computed live, while the stored sVolume and
        /// AuditoriumsCount columns are returned beside them under the ...Old aliases. The left
        /// joins keep stations that lack a school, center, lock or property row. COALESCE turns a
        /// missing offline flag into 0 and a missing lock into -1. The join to rbd_CurrentRegion
        /// keeps only governments whose region appears in that table.
        /// </summary>
        protected override string Query {
            get {
                return @"
                SELECT
					st.StationID as Id,                    
                    st.TimeZoneId as TimeZoneId, 
					st.StationCode as StationCode, 
					st.StationName as StationName, 
                    st.DeleteType as DeleteType,
					a.AreaCode as AreaCode, 
                    staff.PropertyValue as StaffAuditoryName,                   
                    cast(COALESCE(staffVideocontrol.PropertyValue, '0') as int) as IsOfflineStaffAuditoryInt,
					g.GovernmentCode as GovernmentCode, 
					st.StationAddress as StationAddress, 
					sc.SchoolCode as SchoolCode, 
					pc.PCenterCode as PCenterCode, 
					pc.PCenterName as PCenterName, 
					(SELECT COUNT(*) 
						FROM rbd_Places pl 
						JOIN rbd_Auditoriums au ON au.AuditoriumID = pl.AuditoriumID
						WHERE au.StationID = st.StationID
							AND au.DeleteType = 0
							AND pl.IsBad = 0) as sVolume,
                    st.sVolume as sVolumeOld,
					st.Phones as Phones, 
					(SELECT COUNT(*) 
						FROM rbd_Auditoriums au
						WHERE au.StationID = st.StationID
							AND au.DeleteType = 0) as AuditoriumsCountNeeded,
                    st.AuditoriumsCount as AuditoriumsCountNeededOld,
					g.GovernmentID as Government, 
					a.AreaID as Area, 
					pc.PCenterID as PCenter,
					sc.SchoolID as School, 
					cast(st.IsTOM as int) as IsTOMInt, 
					st.Mails as Mails, 
					g.GovernmentName as GovernmentName, 
					a.AreaName as AreaName, 
					sc.SchoolName as SchoolName,
                    cast(st.VideoControl as int) as VideoControlInt,  (SELECT COUNT(*) 
						FROM rbd_Auditoriums au
						WHERE au.StationID = st.StationID
							AND au.DeleteType = 0
							AND "
                + SqlHelper.FlagIsSet<ExamForm>("au.ExamForm",ExamForm.Voice)
                + @") as StandardVerbalCount,
                    COALESCE (lk.LockStatusCode, -1 ) as LockStatusCode
				FROM 
					rbd_Stations st 
				    join rbd_Governments g on st.GovernmentID=g.GovernmentID 
				    join rbd_CurrentRegion cr on g.RegionID=cr.ID 
				    join rbd_Areas a on st.AreaID=a.AreaID 
				    left join rbd_Schools sc on st.SchoolFK=sc.SchoolID 
				    left join rbd_PCenters pc on st.PCenterID=pc.PCenterID 	
                    LEFT JOIN rbd_locks lk ON lk.ObjectId = st.StationID
                    LEFT JOIN rbd_StationProperties staff on st.StationID = staff.StationID and staff.PropertyType = :StaffAuditoriumName
                    LEFT JOIN rbd_StationProperties staffVideocontrol on st.StationID = staffVideocontrol.StationID and staffVideocontrol.PropertyType = :OffLineStaff
				WHERE g.DeleteType = 0 
                    and st.DeleteType in (:DeleteTypes) 
                    {0} {1} {2}";
            }
        }

        /// <summary>
        /// A null id leaves its slot empty, so the query is not narrowed by that government or
        /// area.
        /// </summary>
        public StationGridEntitiesQuery(Guid? governmentId, Guid? areaId) {
            GovernmentId = governmentId;
            AreaId = areaId;
            Filters = new List<IStationQueryFilter>();
        }
        
        protected override void BeforeGetQuery() {
            // Slot 0 gets its fragment only when the id has a value, which keeps the :GovernmentId
            // placeholder out of the text when there is nothing to bind.
            SetStrParam(0, GovernmentId.HasValue, " and g.GovernmentID = :GovernmentId ");
            SetStrParam(1, AreaId.HasValue, " and a.AreaID = :areaID ");
            // Each filter's condition is wrapped in parentheses after "and", so an OR inside one
            // filter cannot widen the whole WHERE. For example, two filters returning A and B give
            // " and (A) \n and (B) ".
            SetStrParam(2, Filters.Any(), string.Join("\n", Filters.Select(x => string.Format(" and ({0}) ", x.GetWhereString())).ToArray()));
        }

        [Parameter]
        public Guid? GovernmentId { get; private set; }

        [Parameter]
        public Guid? AreaId { get; private set; }

        public bool ShowBlockedByDate { get; set; }
        
        /// <summary>
        /// Built anew on each read, so changing ShowBlockedByDate after construction changes the IN
        /// list.
        /// </summary>
        [Parameter]
        public DeleteType[] DeleteTypes {
            get {
                return GetDeleteTypes().ToArray();
            }
        }

        /// <summary>
        /// Live rows (None) are always listed. BlockedByDate rows are added only when
        /// ShowBlockedByDate is set. For example, with the flag off the IN list has a single value.
        /// </summary>
        private IEnumerable<DeleteType> GetDeleteTypes() {
            yield return DeleteType.None;

            if(ShowBlockedByDate) 
                yield return DeleteType.BlockedByDate;
        }
        
        /// <summary>
        /// This value and OffLineStaff choose which rbd_StationProperties rows the two property
        /// joins match.
        /// </summary>
        [Parameter]
        public StationPropertyType StaffAuditoriumName {
            get { return StationPropertyType.StaffAuditoryName; }
        }

        [Parameter]
        public StationPropertyType OffLineStaff {
            get { return StationPropertyType.IsOffLineStaff; }
        }

        /// <summary>
        /// The setter is private, so callers keep this list instance but can add filters to it
        /// before the query is built.
        /// </summary>
        public List<IStationQueryFilter> Filters { get; private set; }
    }
}
