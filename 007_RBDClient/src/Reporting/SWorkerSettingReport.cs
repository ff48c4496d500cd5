/*
 * Builds the station-worker setting report for a wave: one row per station and exam date, with the
 * names of workers holding a given position there that day and the subjects examined on that date.
 * GetItems runs three separate reads for stations, workers and subjects, then joins them in memory
 * by station ID and exam date and writes the results into the station rows it returns. The region
 * always comes from the current key, and the government, area and exam filters are optional.
 */
using System;
using System.Linq;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;

namespace RBD.Client.Reporting
{
    public class SWorkerSettingReport
    {
        private static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        /// <summary>
        /// DISTINCT collapses several exams at the same station on the same date into one row. An
        /// empty examIds array drops the exam filter, so all exams of the wave are included;
        /// otherwise the IDs are bound as an IN list through SetParameterList. Each optional clause
        /// in the format arguments must stay paired with its SetParameter call below.
        /// </summary>
        private static SWorkerSettingItem[] GetStations(int wave, int[] examIds, Guid? governmentId, Guid? areaId)
        {
            var sq = new SimpleQuery<SWorkerSettingItem>(
                typeof(RbdStations),
                QueryLanguage.Sql,
                string.Format(@"

            select
                distinct

                G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,
                
                ST.StationID as StationId,
                ST.StationCode,
                ST.StationName,

                E.ExamDate
            from
                rbd_StationsExams SE
                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                inner join rbd_Governments G on G.GovernmentID = ST.GovernmentID
                inner join rbd_Areas A on A.AreaID = ST.AreaID
            where
                ST.DeleteType = 0 and ST.REGION = :region and E.WaveCode = :wave
                {0} {1} {2}

            ",
                              governmentId.HasValue ? " and ST.GovernmentID = :governmentId " : string.Empty,
                              areaId.HasValue ? " and ST.AreaID = :areaId " : string.Empty,
                              examIds.Any() ? " and E.ExamGlobalId in (:ExamGlobalIds) " : string.Empty
                              )
                );
            sq.SetParameter("region", Key.RegionCode);
            sq.SetParameter("wave", wave);
            if (governmentId.HasValue) sq.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue) sq.SetParameter("areaId", areaId.Value);
            if (examIds.Any()) sq.SetParameterList("ExamGlobalIds", examIds);

            sq.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerSettingItem)));

            return sq.Execute();
        }

        /// <summary>
        /// Uses the same filters as GetStations so the rows line up for the in-memory join, and
        /// adds a match on the position code (not the position ID) of the worker's assignment on
        /// that exam. A worker appears once per exam assignment, so one person can come back
        /// several times for a single date.
        /// </summary>
        private static SWorkerSettingSWorkerItem[] GetSWorkers(int wave, int[] examIds, Guid? governmentId, Guid? areaId, int sWorkerPosition)
        {
            var sq = new SimpleQuery<SWorkerSettingSWorkerItem>(
                typeof(RbdStations),
                QueryLanguage.Sql,
                string.Format(@"

            select
	            ST.StationID as StationId,
                E.ExamDate,
                
                SW.Surname,
                SW.Name,
                SW.SecondName
            from
	            rbd_StationsExams SE
                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                inner join rbd_StationWorkerOnExam SWE on SWE.StationsExamsID = SE.StationsExamsID
                inner join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWE.SWorkerPositionID
                inner join rbd_StationWorkers SW on SW.StationWorkerID = SWE.StationWorkerId
            where
	            ST.DeleteType = 0 
                and ST.REGION = :region
                and E.WaveCode = :wave
                and SWP.SWorkerPositionCode = :position {0} {1} {2}

            ",
                              governmentId.HasValue ? " and ST.GovernmentID = :governmentId " : string.Empty,
                              areaId.HasValue ? " and ST.AreaID = :areaId " : string.Empty,
                              examIds.Any() ? " and E.ExamGlobalId in (:ExamGlobalIds) " : string.Empty
                              )
                );
            sq.SetParameter("region", Key.RegionCode);
            sq.SetParameter("position", sWorkerPosition);
            sq.SetParameter("wave", wave);
            if (governmentId.HasValue) sq.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue) sq.SetParameter("areaId", areaId.Value);
            if (examIds.Any()) sq.SetParameterList("ExamGlobalIds", examIds);

            sq.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerSettingSWorkerItem)));

            return sq.Execute();
        }

        /// <summary>
        /// Exam dates are kept on each subject so GetItems can pick the subjects held on a station
        /// row's date.
        /// </summary>
        private static SWorkerSettingSubjectItem[] GetSubjects(int[] examIds)
        {
            return DatExams.FindAll(examIds)
                    .Select(x => new SWorkerSettingSubjectItem
                    {
                        SubjectCode = x.SubjectCode.SubjectCode,
                        SubjectName = x.SubjectCode.SubjectName,
                        ExamDate = x.ExamDate
                    })
                    .ToArray();
        }

        public static SWorkerSettingItem[] GetItems(int wave, int[] examIds, Guid? governmentId, Guid? areaId, int sWorkerPosition)
        {
            var stations = GetStations(wave, examIds, governmentId, areaId);
            // OrderBy is lazy, so this ordering is applied again each time the loop below
            // enumerates sWorkers, while the database query itself has already run once.
            var sWorkers = GetSWorkers(wave, examIds, governmentId, areaId, sWorkerPosition).OrderBy(x => x.FIO);
            var subjects = GetSubjects(examIds).OrderBy(x => x.SubjectCode);
            foreach (var station in stations)
            {
                // Distinct removes the repeats that arise when a worker is assigned to several
                // exams at this station on this date. Example: rows A, A, B for the row's station
                // and date give "A\nB".
                var workers = sWorkers.Where(x => x.ExamDate == station.ExamDate && x.StationId == station.StationId).Select(x => x.FIO).Distinct().ToList();
                station.SWorkers = workers.Count == 0 ? string.Empty : string.Join("\n", workers.ToArray());
                // Subjects are matched by date only, not by station, so every station row for a
                // date lists all selected subjects held on that date.
                station.Exams = string.Join(", ", subjects.Where(x => x.ExamDate == station.ExamDate).Select(x => x.Subject).ToArray());
            }
            return stations;
        }
    }
}
