/*
 * Builds the rows of a report on station workers for a set of exams in the current region,
 * optionally narrowed by government, area, stations and worker positions. GetItems is the entry
 * point. For the Prikrepnoy worker type it reads workers linked to stations. For any other type it
 * reads workers assigned to exams and adds two things to each row: the subjects of their exam
 * assignments, and a flag telling whether the same worker is also linked to that station. In both
 * cases every row then receives the worker's exam-type subjects. Each private query builds native
 * SQL through Castle ActiveRecord, binds the region code from Key and maps columns onto DTOs by
 * alias.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Enums;
using NHibernate.Transform;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain.Queryes;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// All members are static and hold no state, so each GetItems call runs all of its queries
    /// afresh.
    /// </summary>
    public class SWorkerExReport
    {
        /// <summary>
        /// Resolved from the Windsor container on every access, so each query reads the region code
        /// again when it binds it.
        /// </summary>
        private static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        /// <summary>
        /// Returns one row per worker-to-station link with WorkerType 0. Stations must have
        /// DeleteType 0, belong to the region and hold at least one of the given exams. Subquery B
        /// narrows the stations through format slots 0 and 1. Subquery C reads the links and
        /// applies the position and station filters through slots 2 and 3. LinkToStation is fixed
        /// at 1. Positions and stationIds must not be null, since LINQ is called on both; empty
        /// lists add no filter.
        /// </summary>
        private static SWorkerExItem[] GetWorkerOnStation(List<int> positions, int[] examIds, Guid? governmentId, Guid? areaId, Guid[] stationIds)
        {
            // A position of -1 stands for "no position". It is dropped from the IN list and
            // switches on an IS NULL test instead. The remaining ids are ints, so they are written
            // into the SQL text directly rather than bound.
            var sPositions = String.Join(",", positions.Where(x => x != -1).Select(x => x.ToString()).ToArray());
            // Example: positions [3, -1, 5] give sPositions "3,5" and isNull true, so slot 2
            // becomes "and (SWS.SWorkerPositionID in (3,5) or SWS.SWorkerPositionID is null)".
            // [-1] alone gives "and SWS.SWorkerPositionID is null", and an empty list gives no
            // position filter.
            var isNull = positions.Where(x => x == -1).Count() > 0;

            // Each optional filter is spliced into the text only when its value is present, and
            // its named parameter is bound below under the same condition. Changing one side
            // without the other leaves NHibernate with an unset or unknown named parameter, which
            // fails the query.
            var query = new SimpleQuery<SWorkerExItem>(typeof(RbdStations), QueryLanguage.Sql, String.Format(@"
            select
	            G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,
                
                ST.StationID as StationId,
                ST.StationCode,
                ST.StationName,

                C.StationWorkerID as StationWorkerId,
                C.StationWorkerCode,
                C.Surname,
                C.Name,
                C.SecondName,
                        
                C.DocumentSeries,
                C.DocumentNumber,
                        
                C.SWorkerPositionCode,
                C.SWorkerPositionName,

                1 as LinkToStation,                        

                C.SchoolCode,
                C.SchoolName,
                C.NotSchoolJob,
                C.SchoolPosition
            from
                rbd_Stations ST
	            inner join 
                (
                    select
                        distinct
                        ST.StationID
                    from
                        rbd_Stations ST
                        inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                        inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                    where
                        ST.DeleteType = 0 and ST.REGION = :region and E.ExamGlobalId in (:ExamGlobalIds) {0} {1}
                ) B on B.StationID = ST.StationID
                inner join
                (
                    select
                        SWS.StationId,

                        SW.StationWorkerID,
                        SW.StationWorkerCode,
                        SW.Surname,
                        SW.Name,
                        SW.SecondName,
                        
                        SW.DocumentSeries,
                        SW.DocumentNumber,
                        
                        SWP.SWorkerPositionCode,
                        SWP.SWorkerPositionName,
                        
                        S.SchoolCode,
                        S.SchoolName,
                        SW.NotSchoolJob,
                        SW.SchoolPosition
                    from
                        rbd_StationWorkers SW
                        left join rbd_Schools S on S.SchoolID = SW.SchoolID
                        inner join rbd_StationWorkerOnStation SWS on SWS.StationWorkerId = SW.StationWorkerID
                        left join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWS.SWorkerPositionID
                    where
                        SWS.WorkerType = 0 {2} {3}
                ) C on C.StationID = ST.StationID
                inner join rbd_Governments G on G.GovernmentID = ST.GovernmentID
                inner join rbd_Areas A on A.AreaID = ST.AreaID

            ", governmentId.HasValue ? " and ST.GovernmentID = :governmentId " : string.Empty,
               areaId.HasValue ? " and ST.AreaID = :areaId " : string.Empty, 
               sPositions.Length > 0 ? "and (SWS.SWorkerPositionID in (" + sPositions + ") " + (isNull ? "or SWS.SWorkerPositionID is null" : string.Empty) + ")" : (isNull ? "and SWS.SWorkerPositionID is null" : string.Empty), 
               stationIds.Any() ? " and SWS.StationId IN (:stationIds)" : string.Empty));

            // The region is tested only in subquery B, so workers are kept only through stations
            // of this region.
            query.SetParameter("region", Key.RegionCode);
            query.SetParameterList("ExamGlobalIds", examIds);

            if (governmentId.HasValue)
                query.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue)
                query.SetParameter("areaId", areaId.Value);
            if (stationIds.Any())
                query.SetParameterList("stationIds", stationIds);
            
            // AliasToBean sets SWorkerExItem properties by the names of the returned columns, so
            // every selected column or alias must match a settable property.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerExItem)));
            return query.Execute();
        }

        /// <summary>
        /// Narrows stations the same way as GetWorkerOnStation, but takes the worker rows from exam
        /// assignments limited to the given exams, and adds role and auditorium code. LinkToStation
        /// comes back as 0 and is recomputed by GetItems. The DISTINCT in subquery C merges a
        /// worker's assignments at one station that agree on every selected column. For example,
        /// two exams with the same position, role and auditorium code yield one row, while a
        /// different position yields a second row.
        /// </summary>
        private static SWorkerExItem[] GetWorkerOnExam(List<int> positions, int[] examIds, Guid? governmentId, Guid? areaId, Guid[] stationIds)
        {
            // Same -1 convention as in GetWorkerOnStation, applied here to SWE.SWorkerPositionID.
            var sPositions = String.Join(",", positions.Where(x => x != -1).Select(x => x.ToString()).ToArray());
            var isNull = positions.Where(x => x == -1).Count() > 0;
            
            // QueryBase.Top is concatenated into the literal before String.Format runs, so the
            // whole text is the format string. The AuditoriumCode subselect takes one auditorium
            // from any of the worker's assignments at the same station on the same exam date, not
            // only from the current row's exam. Per the embedded note, in a mixed exam the
            // auditorium organizer is assigned on the written exam.
            var query = new SimpleQuery<SWorkerExItem>(typeof(RbdStations), QueryLanguage.Sql, String.Format(@"
            select
	            G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,
                
                ST.StationID as StationId,
                ST.StationCode,
                ST.StationName,

                C.StationWorkerID as StationWorkerId,
                C.StationWorkerCode,
                C.Surname,
                C.Name,
                C.SecondName,
                        
                C.DocumentSeries,
                C.DocumentNumber,
                        
                C.SWorkerPositionCode,
                C.SWorkerPositionName,

				C.SWorkerRoleCode,
				C.SWorkerRoleName,

                0 as LinkToStation,                        

                C.SchoolCode,
                C.SchoolName,
                C.NotSchoolJob,
                C.SchoolPosition,
                C.AuditoriumCode
            from
                rbd_Stations ST
	            inner join 
                (
                    select
                        distinct
                        ST.StationID
                    from
                        rbd_Stations ST
                        inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                        inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                    where
                        ST.DeleteType = 0 and ST.REGION = :region and E.ExamGlobalId in (:ExamGlobalIds) {0} {1}
                ) B on B.StationID = ST.StationID
                inner join
                (
                    select
        	            distinct
                        SWE.StationId,

                        SW.StationWorkerID,
                        SW.StationWorkerCode,
                        SW.Surname,
                        SW.Name,
                        SW.SecondName,
                        
                        SW.DocumentSeries,
                        SW.DocumentNumber,
                        
                        SWP.SWorkerPositionCode,
                        SWP.SWorkerPositionName,
                        
						swr.SWorkerRoleCode,
						swr.SWorkerRoleName,

                        S.SchoolCode,
                        S.SchoolName,
                        SW.NotSchoolJob,
                        SW.SchoolPosition,

                        /* Для смешанного экзамена организатор в ауд назначается на письменный экзамен */
                        (select " + QueryBase.Top + @" 1 a2.AuditoriumCode
	                    from rbd_StationWorkerOnExam swoe2
	                    join rbd_StationsExams se2 on se2.StationsExamsID = swoe2.StationsExamsID
	                    join dat_Exams e2 on e2.ExamGlobalID = se2.ExamGlobalID
	                    join rbd_Auditoriums a2 on a2.AuditoriumID = swoe2.AuditoriumID
	                    where e2.ExamDate = E.ExamDate
		                    and se2.StationID = SE.StationID
		                    and swoe2.StationWorkerId = SWE.StationWorkerId) AuditoriumCode

                    from
                        rbd_StationWorkers SW
                        left join rbd_Schools S on S.SchoolID = SW.SchoolID
                        inner join rbd_StationWorkerOnExam SWE on SWE.StationWorkerId = SW.StationWorkerID
                        inner join rbd_StationsExams SE on SE.StationsExamsID = SWE.StationsExamsID
                        inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                        left join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWE.SWorkerPositionID
                        LEFT JOIN rbdc_SWorkerRoles swr ON SWE.SWorkerRoleID = swr.SWorkerRoleID
                        left join rbd_Auditoriums a on a.AuditoriumID = swe.AuditoriumID
                    where
                        E.ExamGlobalId IN (:ExamGlobalIds) {2} {3}
                ) C on C.StationID = ST.StationID
                inner join rbd_Governments G on G.GovernmentID = ST.GovernmentID
                inner join rbd_Areas A on A.AreaID = ST.AreaID

            ", governmentId.HasValue ? " and ST.GovernmentID = :governmentId " : string.Empty,
               areaId.HasValue ? " and ST.AreaID = :areaId " : string.Empty,
               sPositions.Length > 0 ? "and (SWE.SWorkerPositionID in (" + sPositions + ") " + (isNull ? "or SWE.SWorkerPositionID is null" : string.Empty) + ")" : (isNull ? "and SWE.SWorkerPositionID is null" : string.Empty), 
               stationIds.Any() ? " and SWE.StationId IN (:stationIds)" : string.Empty));

            // The region is bound here but used only in subquery B; the exam-assignment subquery
            // has no region test of its own.
            query.SetParameter("region", Key.RegionCode);
            query.SetParameterList("ExamGlobalIds", examIds);

            if (governmentId.HasValue)
                query.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue)
                query.SetParameter("areaId", areaId.Value);
            if (stationIds.Any())
                query.SetParameterList("stationIds", stationIds);

            query.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerExItem)));
            return query.Execute();
        }

        /// <summary>
        /// Returns one row per exam assignment, keyed by station and worker, with that exam's
        /// subject; GetItems uses it to fill each row's Exams. Unlike the worker queries, it tests
        /// the region on the assignment itself (SWE.Region) and keeps only assignments whose
        /// position code is 2, 4 or 6. The inner join to positions means assignments without a
        /// position never appear. The user's selected positions do not affect it.
        /// </summary>
        private static SWorkerExExam[] GetExams(int[] examIds, Guid? governmentId, Guid? areaId, Guid[] stationIds)
        {
            var query = new SimpleQuery<SWorkerExExam>(typeof(RbdStations), QueryLanguage.Sql, String.Format(@"
            select
	            SE.StationID as StationId,
                SWE.StationWorkerId as StationWorkerId,
                S.SubjectCode,
                S.SubjectName
            from 
	            rbd_StationsExams SE
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                inner join dat_Subjects S on S.SubjectCode = E.SubjectCode
                inner join rbd_StationWorkerOnExam SWE on SWE.StationsExamsID = SE.StationsExamsID
                inner join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWE.SWorkerPositionID
            where
	            SWE.Region = :region and E.ExamGlobalId IN (:ExamGlobalIds)
                    and SWP.SWorkerPositionCode in (2, 4, 6) {0} {1} {2}
            ", governmentId.HasValue ? " and ST.GovernmentID = :governmentId " : string.Empty,
            areaId.HasValue ? " and ST.AreaID = :areaId " : string.Empty,
            stationIds.Any() ? " and ST.StationId IN (:stationIds)" : string.Empty));

            query.SetParameter("region", Key.RegionCode);
            query.SetParameterList("ExamGlobalIds", examIds);

            if (governmentId.HasValue)
                query.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue)
                query.SetParameter("areaId", areaId.Value);
            if (stationIds.Any())
                query.SetParameterList("stationIds", stationIds);

            query.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerExExam)));
            return query.Execute();
        }

        /// <summary>
        /// Loads every worker of the region together with their subjects of the Exam test type,
        /// regardless of the report's filters; GetItems matches them to rows in memory. A subject
        /// link is included when IsDeleted is null or any value other than 1.
        /// </summary>
        private static SWorkerExSubject[] GetSWorkerSubjects()
        {
            var query = new SimpleQuery<SWorkerExSubject>(typeof(RbdStationWorkers), QueryLanguage.Sql, String.Format(@"
            select
	            SW.StationWorkerID as StationWorkerId,
	            S.SubjectCode,
	            S.SubjectName
            from
                rbd_StationWorkers SW
                inner join rbd_StationWorkersSubjects SWS on SW.StationWorkerID = SWS.StationWorkerID
                inner join dat_Subjects S on S.SubjectCode = SWS.SubjectCode
            where
	            (SWS.IsDeleted is null or SWS.IsDeleted <> 1) 
                and SW.Region = :region
                and S.TestTypeCode = :testTypeCode
            "));

            query.SetParameter("region", Key.RegionCode);
            // The enum is bound by its integer value.
            query.SetParameter("testTypeCode", (int)SubjectTestType.Exam);
            
            query.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerExSubject)));
            return query.Execute();
        }

        /// <summary>
        /// Prikrepnoy (attached to the station) uses the station list directly. Any other worker
        /// type uses exam assignments enriched with exam subjects and the station-link flag, which
        /// costs two extra queries.
        /// </summary>
        public static SWorkerExItem[] GetItems(List<int> selectedPositions, int[] examIds, Guid? governmentId, Guid? areaId, StationWorkerType sWorkerType, Guid[] stationIds)
        {
            SWorkerExItem[] arr;

            // Rows on this branch keep LinkToStation 1 from the SQL, and Exams is left unset.
            if (sWorkerType == StationWorkerType.Prikrepnoy)
            {
                arr = GetWorkerOnStation(selectedPositions, examIds, governmentId, areaId, stationIds);
            }
            else
            {
                arr = GetWorkerOnExam(selectedPositions, examIds, governmentId, areaId, stationIds);
                
                // Both extra queries use the same filters as the worker query. Because onStation
                // is also read with the selected positions, a worker linked to the station under
                // an unselected position counts as not linked.
                var exams = GetExams(examIds, governmentId, areaId, stationIds);
                var onStation = GetWorkerOnStation(selectedPositions, examIds, governmentId, areaId, stationIds).ToList();
                
                foreach (var item in arr)
                {
                    // Each row scans the whole exam list. Example: a worker at station S with two
                    // assignment rows whose Subject values are A and B gets Exams "A, B". A worker
                    // with no matching rows, such as one whose position code is outside 2, 4 and
                    // 6, gets an empty string.
                    item.Exams = String.Join(", ", exams.Where(x => x.StationId == item.StationId && x.StationWorkerId == item.StationWorkerId).Select(x => x.Subject).ToArray());
                    // Overwrites the 0 returned by GetWorkerOnExam. The flag is 1 when the same
                    // worker has a station link of WorkerType 0 at the same station.
                    item.LinkToStation = onStation.Exists(x => x.StationWorkerId == item.StationWorkerId && x.StationId == item.StationId) ? 1 : 0;
                }
            }

            // Loaded once and shared by the rows of both branches.
            var subjects = GetSWorkerSubjects();

            foreach (var item in arr)
            {
                // Matched by worker only, not by station, so every row of one worker carries the
                // same subject list.
                item.SWorkerSubjects = String.Join(", ", subjects.Where(x => x.StationWorkerId == item.StationWorkerId).Select(x => x.Subject).ToArray());        
            }

            return arr;
        }
    }
}
