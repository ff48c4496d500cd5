/*
 * Counts the workers on each station, by position code and role, for stations working on a given
 * exam date in the current region. Subquery A1 picks the distinct stations that have a non-deleted
 * worker on an exam of that date, and the exam itself when one is given. Subquery A2 unions two
 * grouped counts. Positions 2, 4 and 6 are limited to the given exam, while the other positions
 * are counted over every exam on that date. The inner join on StationId keeps only A2 rows for
 * stations found in A1. The overloads accept an exam, a date, or both, and all of them go through
 * GetWorkers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting.SharedData
{
    public static class WorkerOnStationExam
    {
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// When exam is null, no exam clause is added anywhere, so every exam held on examDate is
        /// included.
        /// </summary>
        private static List<WorkerOnStationExamItem> GetWorkers(int? exam, string examDate, Guid? governmentId, Guid? areaId)
        {
            // A worker counts once per station, position and role through the distinct count, even
            // when booked for several exams that day. The exam clause appears only in A1 and in
            // the first A2 branch.
            var query = new SimpleQuery<WorkerOnStationExamItem>(typeof(RbdStations), QueryLanguage.Sql,
                $@"

            select
                A2.StationID as StationId,
                A2.PositionCode,
                A2.PositionRole,
                A2.WorkersCount
            from
                (
                select
                    distinct ST.StationID
                from 
                    rbd_StationWorkers SW
                    inner join rbd_StationWorkerOnExam SWE on SWE.StationWorkerId = SW.StationWorkerID
                    inner join rbd_Stations ST on ST.StationID = SWE.StationId
                    inner join rbd_StationsExams SE on SE.StationsExamsID = SWE.StationsExamsID
                    inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                where 
                    ST.DeleteType = 0 and SW.DeleteType = 0
                    and ST.Region = :region and E.ExamDate = :examDate {(governmentId.HasValue ? " and ST.GovernmentID = :governmentId " : string.Empty)} {(areaId.HasValue ? " and ST.AreaID = :areaId " : string.Empty)} {(exam.HasValue ? " and E.ExamGlobalId = :exam " : string.Empty)}
                ) A1
                inner join 
                (
                select
                    ST.StationID,
                    WP.SWorkerPositionCode as PositionCode,
                    SWE.SWorkerRoleID as PositionRole,
                    count(distinct cast(SW.StationWorkerID as varchar(100))) as WorkersCount
                from 
                    rbd_StationWorkers SW
                    inner join rbd_StationWorkerOnExam SWE on SWE.StationWorkerId = SW.StationWorkerID
                    inner join rbd_Stations ST on ST.StationID = SWE.StationId
                    inner join rbd_StationsExams SE on SE.StationsExamsID = SWE.StationsExamsID
                    inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                    inner join rbdc_SWorkerPositions WP on WP.SWorkerPositionID = SWE.SWorkerPositionID
                where 
                    WP.SWorkerPositionCode in (2, 4, 6)
                    and ST.DeleteType = 0 and SW.DeleteType = 0
                    and ST.Region = :region and E.ExamDate = :examDate {(governmentId.HasValue ? " and ST.GovernmentID = :governmentId " : string.Empty)} {(areaId.HasValue ? " and ST.AreaID = :areaId " : string.Empty)} {(exam.HasValue ? " and E.ExamGlobalId = :exam " : string.Empty)}
                group by
                    ST.StationID,
                    WP.SWorkerPositionCode,
                    SWE.SWorkerRoleID


                union all


                select
                    ST.StationID,
                    WP.SWorkerPositionCode as PositionCode,
                    SWE.SWorkerRoleID as PositionRole,
                    count(distinct cast(SW.StationWorkerID as varchar(100))) as WorkersCount
                from 
                    rbd_StationWorkers SW
                    inner join rbd_StationWorkerOnExam SWE on SWE.StationWorkerId = SW.StationWorkerID
                    inner join rbd_Stations ST on ST.StationID = SWE.StationId
                    inner join rbd_StationsExams SE on SE.StationsExamsID = SWE.StationsExamsID
                    inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                    inner join rbdc_SWorkerPositions WP on WP.SWorkerPositionID = SWE.SWorkerPositionID
                where 
                    WP.SWorkerPositionCode not in (2, 4, 6)
                    and ST.DeleteType = 0 and SW.DeleteType = 0
                    and ST.Region = :region and E.ExamDate = :examDate {(governmentId.HasValue ? " and ST.GovernmentID = :governmentId " : string.Empty)} {(areaId.HasValue ? " and ST.AreaID = :areaId " : string.Empty)}
                group by
                    ST.StationID,
                    WP.SWorkerPositionCode,
                    SWE.SWorkerRoleID
                ) A2 on A2.StationId = A1.StationId

            ");

            // One SetParameter covers every place a name such as :region or :examDate occurs in
            // the SQL.
            query.SetParameter("examDate", examDate);
            query.SetParameter("region", Key.RegionCode);
            if (governmentId.HasValue) query.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue) query.SetParameter("areaId", areaId.Value);
            // Needed only when the exam clauses were added to A1 and to the first A2 branch.
            if (exam.HasValue) query.SetParameter("exam", exam.Value);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(WorkerOnStationExamItem)));

            // Execute returns an array, which is copied into a list for the callers.
            return query.Execute().ToList();
        }

        public static List<WorkerOnStationExamItem> GetAll(int exam, Guid? governmentId, Guid? areaId)
        {
            // Loads all exam records and filters them in memory. Max compares the date strings in
            // string order, and returns null when no record has this exam id.
            var maxExamDate = DatExams.FindAll().Where(x => x.ExamGlobalID == exam).Max(x => x.ExamDate);
            return GetWorkers(exam, maxExamDate, governmentId, areaId);
        }

        /// <summary>
        /// Counts workers for every exam held on the given date.
        /// </summary>
        public static List<WorkerOnStationExamItem> GetAll(string examDate, Guid? governmentId, Guid? areaId)
        {
            return GetWorkers(null, examDate, governmentId, areaId);
        }

        /// <summary>
        /// Passes both filters through unchanged; a null exam behaves like the date-only overload.
        /// </summary>
        public static List<WorkerOnStationExamItem> GetAll(int? exam, string examDate, Guid? governmentId, Guid? areaId)
        {
            return GetWorkers(exam, examDate, governmentId, areaId);
        }
    }
}
