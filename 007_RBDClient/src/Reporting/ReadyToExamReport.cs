/*
 * Builds the rows of an exam-readiness report, one per government or per area of the current
 * region. GetItems loads per-exam figures from SharedData collections and loads the region's
 * stations and schools by raw SQL. It fills each station and school with its own totals, then
 * rolls them up into the group rows from GetGovernments or GetAreas. Organizer shortages are not
 * read from SharedData; they come from a seating-algorithm run for the exam's date and test type.
 * All queries share the region code from the Key property, and the optional moyo and ate filters
 * are passed to each data source.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Transform;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Enums;
using static RBD.Client.BL.SWorkersSeatingAlgorithms;

namespace RBD.Client.Reporting
{
    class ReadyToExamReport
    {
        /// <summary>
        /// Resolved from the container on every access; its RegionCode limits every query below to
        /// one region.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        protected static StationReadyToExamItem[] GetStations(Guid? moyo, Guid? ate)
        {
            // The {0} and {1} slots only receive fixed filter text, and the Guid values go in as
            // named parameters. The column aliases must match StationReadyToExamItem property
            // names, because AliasToBean maps results by alias.
            SimpleQuery<StationReadyToExamItem> query = new SimpleQuery<StationReadyToExamItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"
            select 
	            ST.StationID as StationId,
                ST.GovernmentID as GovernmentId,
                ST.AreaID as AreaId
            from
                rbd_Stations ST
            where
                ST.DeleteType = 0 and ST.Region = :region {0} {1}
            ",
            moyo.HasValue ? " and ST.GovernmentID = :moyo " : string.Empty,
            ate.HasValue ? " and ST.AreaID = :ate " : string.Empty));
            query.SetParameter("region", Key.RegionCode);
            // A parameter is set only when its clause was appended, so the bound names always
            // match the names in the SQL text.
            if (moyo.HasValue) query.SetParameter("moyo", moyo.Value);
            if (ate.HasValue) query.SetParameter("ate", ate.Value);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(StationReadyToExamItem)));
            return query.Execute();
        }

        protected static SchoolReadyToExamItem[] GetSchools(Guid? moyo, Guid? ate)
        {
            // Same shape as GetStations, but schools keep their area in AreaFK, which is aliased
            // to AreaId so the area rollup can compare it with area group ids.
            SimpleQuery<SchoolReadyToExamItem> query = new SimpleQuery<SchoolReadyToExamItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"
            select 
	            S.SchoolID as SchoolId,
                S.GovernmentID as GovernmentId,
                S.AreaFK as AreaId
            from
                rbd_Schools S
            where
                S.DeleteType = 0 and S.Region = :region {0} {1}
            ", moyo.HasValue ? " and S.GovernmentID = :moyo " : string.Empty, ate.HasValue ? " and S.AreaFK = :ate " : string.Empty));
            query.SetParameter("region", Key.RegionCode);
            if (moyo.HasValue) query.SetParameter("moyo", moyo.Value);
            if (ate.HasValue) query.SetParameter("ate", ate.Value);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(SchoolReadyToExamItem)));
            return query.Execute();
        }

        protected static ReadyToExamItem[] GetGovernments(Guid? moyo)
        {
            // Governments are filtered by moyo only; ate does not narrow this group list.
            SimpleQuery<ReadyToExamItem> query = new SimpleQuery<ReadyToExamItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"
            select 
                G.GovernmentID as GroupId,
	            G.GovernmentCode as GroupCode,
                G.GovernmentName as GroupName
            from
	            rbd_Governments G
            where
                G.DeleteType = 0 and G.Region = :region {0}
            ", moyo.HasValue ? " and G.GovernmentID = :moyo " : string.Empty));
            query.SetParameter("region", Key.RegionCode);
            if (moyo.HasValue) query.SetParameter("moyo", moyo.Value);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ReadyToExamItem)));
            return query.Execute();
        }

        protected static ReadyToExamItem[] GetAreas(Guid? ate)
        {
            // Areas mark deletion with IsDeleted rather than DeleteType, and are filtered by ate
            // only.
            SimpleQuery<ReadyToExamItem> query = new SimpleQuery<ReadyToExamItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"
            select 
                A.AreaID as GroupId,
	            A.AreaCode as GroupCode,
                A.AreaName as GroupName
            from
	            rbd_Areas A
            where
                A.IsDeleted = 0 and A.Region = :region {0}
            ", ate.HasValue ? " and A.AreaID = :ate " : string.Empty));
            query.SetParameter("region", Key.RegionCode);
            if (ate.HasValue) query.SetParameter("ate", ate.Value);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ReadyToExamItem)));
            return query.Execute();
        }

        /// <summary>
        /// Returns one row per government or area. moyo and ate narrow both the source figures and
        /// the group list, and owner is only handed on to the seating search.
        /// </summary>
        public static ReadyToExamItem[] GetItems(Int32 exam, Guid? moyo, Guid? ate, ReportDataType reportKind, Control owner)
        {
            var WantPlaces = SharedData.WantPlaces.GetAll(exam, moyo, ate);
            var NotDistributes = SharedData.NotDistributed.GetAll(exam, moyo, ate).ToList();
            var ManagerWant = SharedData.ManagerWant.GetAll(exam, moyo, ate).ToList();
            var DirectorWant = SharedData.DirectorWant.GetAll(exam, moyo, ate).ToList();
            var NotSeat = SharedData.NotSeat.GetAll(exam, moyo, ate);
            var stations = GetStations(moyo, ate);
            var schools = GetSchools(moyo, ate);


            // This exam's ExamDate and TestTypeCode drive the seating search below; the exam
            // number itself is used later only to pick matching WorkerNeeded entries.
            var scheduleExam 
                = DatExams.Find(exam);

            // Stations excluded from automatic seating are passed on, and needs are computed only
            // for the organizers in the room (Organizer) on this exam's date and test type.
            var stationIds = SharedData.StationsWithoutAutomaticSeating.GetAll(scheduleExam.ExamDate, moyo, ate);
            ExamMainControlFake examFilter = new ExamMainControlFake(scheduleExam.ExamDate, moyo, ate, (TestTypeCode)scheduleExam.TestTypeCode);
            // Runs the seating search synchronously; each returned station carries its
            // WorkerNeeded list, which supplies ManagerWant for stations and for groups.
            var currentStations
                = SWorkersSeatingAlgorithms.FindStationsSync(new StationWorkerParams()
                {
                    examFilter = examFilter,
                    workerPositionCode = WorkerPositionCode.Organizer,
                    stationIds = stationIds
                }, owner);
            foreach (var item in stations)
            {
                // A station with no WantPlaces record gets null rather than 0, and the group
                // rollup treats the two differently. Example: two records with 2 and 3 give 5.
                item.WantPlaces = WantPlaces.Exists(x => x.StationId == item.StationId) ? WantPlaces.Where(x => x.StationId == item.StationId).Sum(y => y.WantPlaces) : new Int64?();
                // Counts only needs whose ExamIds include this exam. A station missing from the
                // search result sums to 0, never null.
                item.ManagerWant = currentStations.Where(x => x.StationID == item.StationId).Sum(x => x.WorkerNeeded.Where(y => y.ExamIds.Contains(exam)).Sum(y => y.NotEnough));
                item.DirectorWant = DirectorWant.Exists(x => x.StationId == item.StationId) ? DirectorWant.Where(x => x.StationId == item.StationId).Sum(y => y.DirectorWant) : new Int64?();
                // Both not-seated figures come from the same records, so they are either set
                // together or cleared together.
                if (NotSeat.Exists(x => x.StationId == item.StationId))
                {
                    item.NotSeat = NotSeat.Where(x => x.StationId == item.StationId).Sum(y => y.NotSeat);
                    item.NotSeatWithoutGiaAllowed = NotSeat.Where(x => x.StationId == item.StationId).Sum(y => y.NotSeatWithoutGiaAllowed);

                }
                else
                {
                    item.NotSeat = item.NotSeatWithoutGiaAllowed = null;
                }
            }


            foreach (var item in schools)
            {
                // Same null-versus-sum rule as for stations: a school with no record stays null.
                item.NotDistributed = NotDistributes.Exists(x => x.SchoolId == item.SchoolId) ?
                    NotDistributes.Where(x => x.SchoolId == item.SchoolId).Sum(y => y.NotDistributed) :
                    new Int64?();
            }
            ReadyToExamItem[] data;
            if (reportKind == ReportDataType.MOUO)
            {
                data = GetGovernments(moyo);
                foreach (ReadyToExamItem item in data)
                {
                    // A group value is null only when no station in the group has a value;
                    // otherwise Sum skips the nulls. Example: stations holding 3, null and 5 give
                    // a Count of 2 and a total of 8, while stations that are all null give null,
                    // not 0.
                    item.WantPlaces = stations.Count(x => x.WantPlaces.HasValue && x.GovernmentId == item.GroupId) != 0 ?
                     stations.Where(x => x.GovernmentId == item.GroupId).Sum(y => y.WantPlaces) :
                     new Int64?();
                    item.NotDistributed = schools.Count(x => x.NotDistributed.HasValue && x.GovernmentId == item.GroupId) != 0 ?
                          schools.Where(x => x.GovernmentId == item.GroupId).Sum(y => y.NotDistributed) :
                          new Int64?();
                    // Grouped by the GovernmentID on each seating-result station rather than
                    // through the stations array, and it yields 0 when nothing matches.
                    item.ManagerWant = currentStations.Where(x => x.GovernmentID == item.GroupId).Sum(x => x.WorkerNeeded.Where(y => y.ExamIds.Contains(exam)).Sum(y => y.NotEnough));
                    item.DirectorWant = stations.Count(x => x.DirectorWant.HasValue && x.GovernmentId == item.GroupId) != 0 ?
                          stations.Where(x => x.GovernmentId == item.GroupId).Sum(y => y.DirectorWant) :
                          new Int64?();
                    item.NotSeat = stations.Count(x => x.NotSeat.HasValue && x.GovernmentId == item.GroupId) != 0 ?
                          stations.Where(x => x.GovernmentId == item.GroupId).Sum(y => y.NotSeat) :
                          new Int64?();
                    item.NotSeatWithoutGiaAllowed = stations.Count(x => x.NotSeatWithoutGiaAllowed.HasValue && x.GovernmentId == item.GroupId) != 0 ?
                          stations.Where(x => x.GovernmentId == item.GroupId).Sum(y => y.NotSeatWithoutGiaAllowed) :
                          new Int64?();
                    // Counts the stations in the government whose DistributeExceeded flag is true,
                    // so a group with none gets 0.
                    item.DistributeExceeded = stations.Where(x => x.GovernmentId == item.GroupId).Count(x=> x.DistributeExceeded);
                }
            }
            else
            {
                // Any reportKind other than MOUO produces area rows.
                data = GetAreas(ate);
                foreach (ReadyToExamItem item in data)
                {
                    item.WantPlaces = stations.Count(x => x.WantPlaces.HasValue && x.AreaId == item.GroupId) != 0 ?
                     stations.Where(x => x.AreaId == item.GroupId).Sum(y => y.WantPlaces) :
                     new Int64?();
                    item.NotDistributed = schools.Count(x => x.NotDistributed.HasValue && x.AreaId == item.GroupId) != 0 ?
                          schools.Where(x => x.AreaId == item.GroupId).Sum(y => y.NotDistributed) :
                          new Int64?();
                    // The seating result is grouped by area by loading each station with
                    // RbdStations.Find and reading its Area. That is one lookup per current
                    // station for every area row, so the cost grows with areas times stations.
                    item.ManagerWant = currentStations.Where(x => RbdStations.Find(x.StationID).Area.Id == item.GroupId).Sum(x => x.WorkerNeeded.Where(y => y.ExamIds.Contains(exam)).Sum(y => y.NotEnough));
                    item.DirectorWant = stations.Count(x => x.DirectorWant.HasValue && x.AreaId == item.GroupId) != 0 ?
                          stations.Where(x => x.AreaId == item.GroupId).Sum(y => y.DirectorWant) :
                          new Int64?();
                    item.NotSeat = stations.Count(x => x.NotSeat.HasValue && x.AreaId == item.GroupId) != 0 ?
                          stations.Where(x => x.AreaId == item.GroupId).Sum(y => y.NotSeat) :
                          new Int64?();
                    item.NotSeatWithoutGiaAllowed = stations.Count(x => x.NotSeatWithoutGiaAllowed.HasValue && x.AreaId == item.GroupId) != 0 ?
                          stations.Where(x => x.AreaId == item.GroupId).Sum(y => y.NotSeatWithoutGiaAllowed) :
                          new Int64?();
                    item.DistributeExceeded = stations.Where(x => x.AreaId == item.GroupId).Count(x=>x.DistributeExceeded);
                }
            }
            // Only the group rows are returned; the per-station and per-school totals exist to
            // feed these rollups.
            return data;
        }
    }
}
