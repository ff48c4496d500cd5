/*
 * Builds the rows of a station-worker certificate report. Each row pairs a worker with certificate
 * status and number, the stations and exam dates the worker is appointed to, equipment counts and
 * a voice-exam flag. GetItems runs five independent reads, each filtered by the region from Key
 * and by the caller's optional exam, government and position filters. It then joins the results in
 * memory by StationWorkerId and StationCode. Station rows must receive their Exams text before the
 * worker loop reads it, so the two loops in GetItems run in that order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.Data;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using NHibernate.Criterion;
using NHibernate;
using RBD.Client.Domain;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Controls;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// ¬едомость проверки удостоверений
    /// </summary>
    public class CertificateControlReport
    {
        /// <summary>
        /// Resolved from the container on every access; every query takes its region code from this
        /// value.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Returns one row per worker, with certificate data and government, filtered by wave, test
        /// type and the optional filters. A null governmentId adds no government filter, while
        /// Guid.Empty selects stations with no government. An empty examIds adds no exam filter.
        /// </summary>
        private static SWorkerCertControlItem[] GetWorkers(
            int wave, int[] examIds, Guid? governmentId, int? sWorkerPosition, TestTypeCode curTestTypeCode)
        {
            // The format slots are, in order, the government clause, the exam-list clause and the
            // position clause. The joins to appointments and certificates can give several rows
            // per worker, which the last statement collapses.
            var query = new SimpleQuery<SWorkerCertControlItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"

            select
	            distinct
                G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                                
                SW.StationWorkerID as StationWorkerId,
                SW.StationWorkerCode,
                SW.Surname,
                SW.Name,
                SW.SecondName,
                                        
                SW.DocumentSeries,
                SW.DocumentNumber,
                               
                coalesce(CI.CertificateStatusID, '') as CertificateStatusID,
                c.RegNumber as CertificateRegNumber,
         
                S.SchoolCode,
                S.SchoolName,
                SW.NotSchoolJob,
                SW.SchoolPosition,
                SWE.CreateDate as AppointDate
            from
	            rbd_StationWorkers SW
                left join rbd_Schools S on S.SchoolID = SW.SchoolID
                left join rbd_CertificatesIssued CI ON CI.StationWorkerId = SW.StationWorkerId
                left join rbd_Certificates c on c.CertificateID = ci.CertificateID
                inner join rbd_StationWorkerOnExam SWE on SWE.StationWorkerId = SW.StationWorkerID
                inner join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWE.SWorkerPositionID
                inner join rbd_StationsExams SE on SE.StationsExamsID = SWE.StationsExamsID
                inner join rbd_Stations ST ON ST.StationId = SE.StationId
                left join rbd_Governments G on G.GovernmentID = ST.GovernmentID
                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
            where SW.REGION = :region 
                and E.WaveCode = :wave
                and E.TestTypeCode = :testTypeCode
                {0} {1} {2}

            ",
            governmentId.HasValue ?
            (governmentId.Value == Guid.Empty ? 
            " and ST.GovernmentID is null " :
            " and ST.GovernmentID = :governmentId ") :
            string.Empty,
            examIds.Any() ? " and E.ExamGlobalId IN (:ExamGlobalIds) " : string.Empty,
            sWorkerPosition.HasValue ? " and SWP.SWorkerPositionCode = :position " : string.Empty));
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("wave", wave);
            query.SetParameter("testTypeCode", (int)curTestTypeCode);
            // Bound only for a non-empty Guid, matching the clause chosen above, because the "is
            // null" variant has no :governmentId placeholder.
            if (governmentId.HasValue && governmentId.Value != Guid.Empty)
                query.SetParameter("governmentId", governmentId.Value);
            if (examIds.Any())
                query.SetParameterList("ExamGlobalIds", examIds);
            if (sWorkerPosition.HasValue)
                query.SetParameter("position", sWorkerPosition.Value);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerCertControlItem)));

            // Keeps, for each worker, the row from the appointment with the latest CreateDate. For
            // example, appointments created on two dates give only the later row. Ties keep the
            // row that came first in the query result, since OrderByDescending is stable. GroupBy
            // keeps workers in order of first appearance.
            return query.Execute().GroupBy(x => x.StationWorkerId).Select(g => g.OrderByDescending(x => x.AppointDate).First()).ToArray();
        }

        /// <summary>
        /// Lists, for each worker and station, every exam held at that station on a date when the
        /// worker has an appointment there. Appointments with position codes 2, 4 and 6 are
        /// excluded. Only the inner query B applies region, wave and the optional filters; the
        /// outer query matches any exam of the same test type at that station and date.
        /// </summary>
        private static SWorkerPlanExamItem[] GetExamOnDate(
            int wave, int[] examIds, Guid? governmentId, int? sWorkerPosition, TestTypeCode curTestTypeCode)
        {
            // The slot order here is exam list, government, position, which differs from the other
            // queries. All three clauses land inside subquery B.
            var query = new SimpleQuery<SWorkerPlanExamItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"
            select
                distinct
                SE.StationID as StationId,
                B.StationWorkerId as StationWorkerId,
                                
                E.ExamDate,
                S.SubjectCode,
                S.SubjectName
            from
	            rbd_StationsExams SE
                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
	            inner join dat_Subjects S on S.SubjectCode = E.SubjectCode
                inner join 
                (
                    select 
                        distinct
                        SW.StationWorkerID,
                        SWE.StationId,
                        E.ExamDate
                    from
                        rbd_StationWorkerOnExam SWE 
                        inner join rbd_StationWorkers SW on SW.StationWorkerID = SWE.StationWorkerId
                        inner join rbd_StationsExams SE on SE.StationsExamsID = SWE.StationsExamsID
                        inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                        inner join dat_Subjects S on S.SubjectCode = E.SubjectCode
                        inner join rbd_Stations ST ON ST.StationId = SE.StationId
                        inner join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWE.SWorkerPositionID
                    where
                        SWP.SWorkerPositionCode not in (2, 4, 6)
                        and E.TestTypeCode = :testTypeCode
	                    and SE.REGION = :region and E.WaveCode = :wave
                        {0} {1} {2}
                ) B on B.StationId = SE.StationID and E.ExamDate = B.ExamDate
                        and E.TestTypeCode = :testTypeCode

            ",
            examIds.Any() ? " and E.ExamGlobalId in (:ExamGlobalIds) " : string.Empty,
                governmentId.HasValue ?
            (governmentId.Value == Guid.Empty ?
            " and ST.GovernmentID is null " :
            " and ST.GovernmentID = :governmentId ") :
            string.Empty,
            sWorkerPosition.HasValue ? " and SWP.SWorkerPositionCode = :position " : string.Empty));
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("wave", wave);
            query.SetParameter("testTypeCode", (int)curTestTypeCode);
            if (governmentId.HasValue && governmentId.Value != Guid.Empty)
                query.SetParameter("governmentId", governmentId.Value);
            if (examIds.Any())
                query.SetParameterList("ExamGlobalIds", examIds);
            if (sWorkerPosition.HasValue)
                query.SetParameter("position", sWorkerPosition.Value);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerPlanExamItem)));

            return query.Execute();
        }

        /// <summary>
        /// Counts, per station code, how many of its station-exam rows carry property type 1
        /// (PRINTKIM) and type 2 (SKAN). Unmatched left joins give nulls, which COUNT skips. With
        /// one property row per type, a station with three exams, two of them with type 1, gets
        /// PRINTKIM = 2. Wave and test type are not applied here.
        /// </summary>
        private static StationTechnologiesItem[] GetStationsExamsTechnologies(int[] examIds, Guid? governmentId)
        {
            // Here slot {1} holds the exam clause and {0} the government clause.
            var query = new SimpleQuery<StationTechnologiesItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"
           SELECT  S.StationCode, COUNT(SEP1.PropertyType) AS PRINTKIM, COUNT(SEP2.PropertyType) AS SKAN FROM rbd_Stations S

            INNER JOIN rbd_StationsExams SE ON SE.StationID = S.StationID
            LEFT JOIN rbd_StationsExamsProperties SEP1 ON SEP1.StationsExamsID = SE.StationsExamsID AND SEP1.PropertyType = 1
            LEFT JOIN rbd_StationsExamsProperties SEP2 ON SEP2.StationsExamsID = SE.StationsExamsID AND SEP2.PropertyType = 2

            WHERE S.REGION = :region AND S.DeleteType = :dtype {1} {0}

            GROUP BY S.StationCode",
            governmentId.HasValue ?
            (governmentId.Value == Guid.Empty ?
            " and S.GovernmentID is null " :
            " and S.GovernmentID = :governmentId ") :
            string.Empty,
            examIds.Any() ? " and SE.examglobalid in (:exams) " : string.Empty));
            query.SetParameter("region", Key.RegionCode);
            if (examIds.Any())
                query.SetParameterList("exams", examIds);
            // Limits the result to stations whose DeleteType equals DeleteType.None.
            query.SetParameter("dtype", DeleteType.None);
            if (governmentId.HasValue && governmentId.Value != Guid.Empty)
                query.SetParameter("governmentId", governmentId.Value);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(StationTechnologiesItem)));

            return query.Execute();
        }

        /// <summary>
        /// Returns one row per distinct combination of worker, position and station for
        /// appointments matching the wave, test type and optional filters.
        /// </summary>
        private static SWorkerPlanStationItem[] GetStations(
            int wave, int[] examIds, Guid? governmentId, int? sWorkerPosition, TestTypeCode curTestTypeCode)
        {
            var query = new SimpleQuery<SWorkerPlanStationItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"

            select
                distinct
	            SWE.StationWorkerId as StationWorkerId,

	            SWP.SWorkerPositionCode,
                SWP.SWorkerPositionName,
                
                ST.StationID as StationId,
                ST.StationCode,
                ST.StationName
            from
	            rbd_StationWorkerOnExam SWE 
                inner join rbd_StationWorkers SW on SW.StationWorkerID = SWE.StationWorkerId
                inner join rbd_StationsExams SE on SE.StationsExamsID = SWE.StationsExamsID
                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                inner join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWE.SWorkerPositionID
            where SWE.REGION = :region 
                and E.WaveCode = :wave
                and E.TestTypeCode = :testTypeCode
                {0} {1} {2}

            ",
            governmentId.HasValue ?
            (governmentId.Value == Guid.Empty ? 
            " and ST.GovernmentID is null " :
            " and ST.GovernmentID = :governmentId ") :
            string.Empty,
            examIds.Any() ? " and E.ExamGlobalId in (:ExamGlobalIds) " : string.Empty,
            sWorkerPosition.HasValue ? " and SWP.SWorkerPositionCode = :position " : string.Empty));
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("wave", wave);
            query.SetParameter("testTypeCode", (int)curTestTypeCode);
            if (governmentId.HasValue && governmentId.Value != Guid.Empty)
                query.SetParameter("governmentId", governmentId.Value);
            if (examIds.Any())
                query.SetParameterList("ExamGlobalIds", examIds);
            if (sWorkerPosition.HasValue)
                query.SetParameter("position", sWorkerPosition.Value);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerPlanStationItem)));

            return query.Execute();
        }

        /// <summary>
        /// Returns the station codes of stations that hold any of the given exams for which
        /// DatExams.IsVoiceExam is true. This query has no region filter, and a code appears once
        /// per matching station-exam row.
        /// </summary>
        private static List<int> GetVoiceStations(int[] examIds)
        {
            var list = new List<int>();

            foreach (var item in examIds)
                if (DatExams.IsVoiceExam(item))
                    list.Add(item);

            // With no voice exams, an empty list is returned without querying, so the WHERE clause
            // below is present whenever the query runs.
            if (!list.Any())
                return new List<int>();

            var query = new SimpleQuery<int>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"
            SELECT S.StationCode FROM rbd_StationsExams SE

            INNER JOIN rbd_Stations S ON SE.StationID = S.StationID
            
            {0}
            ",
            list.Any() ? "WHERE SE.ExamGlobalID in (:exams)" : ""));

            if (list.Any())
                query.SetParameterList("exams", list);
                
            return query.Execute().ToList();
        }

        /// <summary>
        /// Entry point: gathers all five data sets with the same filters and fills the derived
        /// fields of each worker row.
        /// </summary>
        public static SWorkerCertControlItem[] GetItems(
            int wave, int[] examIds, Guid? governmentId, int? sWorkerPosition, TestTypeCode curTestTypeCode)
        {
            var workers = GetWorkers(wave, examIds, governmentId, sWorkerPosition, curTestTypeCode);

            // Sorts by position code, then by station code parsed as a number. This order sets the
            // sequence of blocks in LinkToStation and decides which station FirstOrDefault picks
            // in the worker loop. The sequence is lazy and is re-sorted on each enumeration, but
            // it yields the same objects, so Exams values set in the first loop remain visible
            // later.
            var stations = GetStations(wave, examIds, governmentId, sWorkerPosition, curTestTypeCode)
                .OrderBy(x => x.SWorkerPositionCode).ThenBy(x => Convert.ToInt32(x.StationCode));

            // Dates ascend and subjects follow subject code order, which fixes the order of dates
            // and subjects in the Exams text.
            var exams = GetExamOnDate(wave, examIds, governmentId, sWorkerPosition, curTestTypeCode)
                .OrderBy(x => x.ExamDate).ThenBy(x => x.SubjectCode);

            // Not filtered by wave or test type, unlike the appointment queries.
            var technologies = GetStationsExamsTechnologies(examIds, governmentId);

            var voices = GetVoiceStations(examIds);

            foreach (var station in stations)
            {
                var stations_exams = new List<SWorkerPlanExamItem>();

                // Keeps only exam rows for this exact worker and station pair, so each station
                // block lists just that appointment's dates.
                stations_exams = exams.Where(x => x.StationId == station.StationId && x.StationWorkerId == station.StationWorkerId).ToList();

                var dates = stations_exams.Select(x => x.ExamDate).Distinct();

                var ex = new List<string>();

                foreach (var date in dates)
                {
                    // Produces one entry per date, with that date's subjects in parentheses. For
                    // example, two subjects on one date and one on another become "date1 (A, B);
                    // date2 (C)" after the join below.
                    ex.Add(Convert.ToDateTime(date).ToShortDate() + " (" + string.Join(", ", stations_exams.Where(x => x.ExamDate == date).Select(x => x.Subject).ToArray()) + ")");
                }

                station.Exams = string.Join("; ", ex.ToArray());
            }

            foreach (var worker in workers)
            {
                // A missing government becomes Guid.Empty, the same value the filters use to mean
                // "no government".
                worker.GovernmentId = !worker.GovernmentId.HasValue ? Guid.Empty : worker.GovernmentId;

                // Builds an HTML fragment with one labelled station-and-exams block per station
                // row of this worker, separated by double line breaks.
                worker.LinkToStation = string.Join("<br><br>", stations.Where(x => x.StationWorkerId == worker.StationWorkerId)
                    .Select(x => "<b>ППЭ:</b> " + x.Station + "<br><b>Экзамены:</b> " + x.Exams).ToArray());

                // Uses only the worker's first station in the sort order above. If no technology
                // row has that code, FirstOrDefault gives the type's default value.
                worker.printkim = technologies.Where(y => y.StationCode == stations.Where(x => x.StationWorkerId == worker.StationWorkerId).Select(x => x.StationCode).FirstOrDefault())
                                .Select(y => y.PRINTKIM)
                                .FirstOrDefault();

                worker.skan = technologies.Where(y => y.StationCode == stations.Where(x => x.StationWorkerId == worker.StationWorkerId).Select(x => x.StationCode).FirstOrDefault())
                                .Select(y => y.SKAN)
                                .FirstOrDefault();

                // Sets the flag only when that same first station is among the voice-exam
                // stations; otherwise voice keeps its existing value.
                if (voices.Contains(stations.Where(x => x.StationWorkerId == worker.StationWorkerId).Select(x => x.StationCode).FirstOrDefault()))
                    worker.voice = 1;

                // The raw status ID is cast to CertificateStatus and turned into display text with
                // GetDescription.
                worker.CertificateStatusName = ((CertificateStatus)worker.CertificateStatusID).GetDescription();
            }

            // Returns the array from GetWorkers, whose elements were filled in place by the loop
            // above.
            return workers;
        }
    }
}
