/*
 * Builds the rows of a station-worker report for one wave and test type, with optional filters by
 * government, station, school, exam list and worker position. GetWorkers returns one flat row for
 * each worker, station, position and exam, and GetSubjects returns the subjects linked to each
 * worker. GetItems merges the two into one row for each worker and station. It fills that row's
 * text fields with HTML fragments, and every value from the database is HTML-encoded before it is
 * inserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Reporting
{
    public class Pl06aReport
    {
        /// <summary>
        /// Выгружает список работников ППЭ
        /// </summary>
        private static PL06Item[] GetWorkers(int wave, int[] examIds, Guid? governmentId, Guid? schoolId, Guid? stationId,
            int? sWorkerPosition, TestTypeCode curTestTypeCode)
        {
            // The five placeholders take optional AND clauses. A Guid filter with a value of
            // Guid.Empty becomes an "is null" test and binds no parameter, so a caller can ask for
            // stations that have no government or no school. A null filter adds no clause at all.
            var query = new SimpleQuery<PL06Item>(typeof (RbdStations), QueryLanguage.Sql, 
                 string.Format(
            @" select
            	ST.StationID as StationId,
				ST.StationCode,
				ST.StationName,
			
				SG.GovernmentID as GovernmentId,
				SG.GovernmentCode as GovernmentCode,
				SG.GovernmentName as GovernmentName,
				
				SS.SchoolID as SchoolId,
				SS.SchoolCode as SchoolCode,
				SS.SchoolName as SchoolName,

                SW.StationWorkerID as StationWorkerId,
                SW.StationWorkerCode,
                SW.Surname,
                SW.Name,
                SW.SecondName,
				
                SW.DocumentSeries,
                SW.DocumentNumber,

                S.SchoolCode as WorkerSchoolCode,
                S.SchoolName as WorkerSchoolName,
                SW.NotSchoolJob,
                SW.SchoolPosition,
                SW.Phones,
                SW.Mails,

	            SWP.SWorkerPositionCode,
                SWP.SWorkerPositionName,
                E.ExamDate,
                SB.SubjectCode,
                SB.SubjectName
            from
	            rbd_StationWorkers SW
                left join rbd_Governments G on G.GovernmentID = SW.GovernmentID
	            left join rbd_Schools S on S.SchoolID = SW.SchoolID
                inner join rbd_StationWorkerOnExam SWE on SWE.StationWorkerId = SW.StationWorkerID
                inner join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWE.SWorkerPositionID
                inner join rbd_StationsExams SE on SE.StationsExamsID = SWE.StationsExamsID
                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
				inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_Stations ST on ST.StationID = SE.StationID
				inner join rbd_Governments SG on SG.GovernmentID = ST.GovernmentID
				left join rbd_Schools SS on SS.SchoolID = ST.SchoolFK
            where E.WaveCode = :wave
                and E.TestTypeCode = :testTypeCode
                {0} {1} {2} {3} {4}

            ",
                             governmentId.HasValue
                                 ? (governmentId.Value == Guid.Empty ? " and ST.GovernmentID is null " : " and ST.GovernmentID = :governmentId ")
                                 : string.Empty,
                             stationId.HasValue
                                 ? (stationId.Value == Guid.Empty ? " and ST.StationID is null " : " and ST.StationID = :stationId ")
                                 : string.Empty,
                             schoolId.HasValue
                                 ? (schoolId.Value == Guid.Empty ? " and ST.SchoolFK is null " : " and ST.SchoolFK = :schoolId ")
                                 : string.Empty,
                             examIds.Any()
                                 ? " and E.ExamGlobalId IN (:ExamGlobalIds) "
                                 : string.Empty,
                             sWorkerPosition.HasValue
                                 ? " and SWP.SWorkerPositionCode = :position "
                                 : string.Empty
                    ));

            // Each named parameter is bound only when its clause was written into the SQL above,
            // so the conditions here must stay the same as those in the format arguments.
            query.SetParameter("wave", wave);
            query.SetParameter("testTypeCode", (int)curTestTypeCode);
            // The Guid.Empty case is skipped here because its clause uses "is null" and has no
            // :governmentId placeholder.
            if (governmentId.HasValue && (governmentId.Value != Guid.Empty))
                query.SetParameter("governmentId", governmentId.Value);
            if (stationId.HasValue && (stationId.Value != Guid.Empty))
                query.SetParameter("stationId", stationId.Value);
            if (schoolId.HasValue && (schoolId.Value != Guid.Empty))
                query.SetParameter("schoolId", schoolId.Value);
            // An empty examIds array leaves out the IN clause, so every exam in the wave is
            // included rather than none.
            if (examIds.Any())
                query.SetParameterList("ExamGlobalIds", examIds);
            if (sWorkerPosition.HasValue)
                query.SetParameter("position", sWorkerPosition.Value);

            // AliasToBean sets each PL06Item property from the result column with the same name,
            // so a column alias changed in the SQL must match a property name.
            query.SetResultTransformer(Transformers.AliasToBean(typeof (PL06Item)));
            return query.Execute();
        }

        /// <summary>
        /// Выгружает список всех предметов по ППЭ
        /// </summary>
        private static SWorkerPlanSubjectItem[] GetSubjects(int wave, int[] examIds, Guid? governmentId, Guid? schoolId, Guid? stationId,
            int? sWorkerPosition, TestTypeCode curTestTypeCode)
        {
            // Returns distinct pairs of worker and subject from rbd_StationWorkersSubjects, which
            // is a different list from the exam subjects in GetWorkers. Here the test type is
            // checked on the subject, not on the exam. The filters are applied in a different
            // placeholder order, which changes nothing because every clause is an AND.
            var query = new SimpleQuery<SWorkerPlanSubjectItem>(typeof(RbdStations), QueryLanguage.Sql,
                string.Format(@"
             select 
                distinct
                SWE.StationWorkerID as StationWorkerId,
                SWS.SubjectCode,
                S.SubjectName
            from
                rbd_StationWorkerOnExam SWE 
                inner join rbd_StationWorkersSubjects SWS on SWS.StationWorkerID = SWE.StationWorkerId
                inner join dat_Subjects S on S.SubjectCode = SWS.SubjectCode
                inner join rbd_StationsExams SE on SE.StationsExamsID = SWE.StationsExamsID
                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                inner join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWE.SWorkerPositionID
				inner join rbd_Stations ST on ST.StationID = SE.StationID
            where E.WaveCode = :wave
                    and S.TestTypeCode = :testTypeCode
                {0} {1} {2} {3} {4}

            ",
                             examIds.Any()
                                 ? " and E.ExamGlobalId in (:ExamGlobalIds) "
                                 : string.Empty,
                             governmentId.HasValue
                                 ? (governmentId.Value == Guid.Empty ? " and ST.GovernmentID is null " : " and ST.GovernmentID = :governmentId ")
                                 : string.Empty,
                             schoolId.HasValue
                                 ? (schoolId.Value == Guid.Empty ? " and ST.SchoolFK is null " : " and ST.SchoolFK = :schoolId ")
                                 : string.Empty,
                             stationId.HasValue
                                 ? (stationId.Value == Guid.Empty ? " and ST.StationID is null " : " and ST.StationID = :stationId ")
                                 : string.Empty,
                             sWorkerPosition.HasValue
                                 ? " and SWP.SWorkerPositionCode = :position "
                                 : string.Empty
                                 ));

            // The same rule applies as in GetWorkers: Guid.Empty filters and an empty exam list
            // write no placeholder, so they bind nothing.
            query.SetParameter("testTypeCode", (int) curTestTypeCode);
            query.SetParameter("wave", wave);
            if (governmentId.HasValue && (governmentId.Value != Guid.Empty))
                query.SetParameter("governmentId", governmentId.Value);
            if (stationId.HasValue && (stationId.Value != Guid.Empty))
                query.SetParameter("stationId", stationId.Value);
            if (schoolId.HasValue && (schoolId.Value != Guid.Empty))
                query.SetParameter("schoolId", schoolId.Value);
            if (examIds.Any())
                query.SetParameterList("ExamGlobalIds", examIds);
            if (sWorkerPosition.HasValue)
                query.SetParameter("position", sWorkerPosition.Value);

            query.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerPlanSubjectItem)));
            return query.Execute();
        }

        /// <summary>
        /// Takes stationId before schoolId, but passes them to both helpers in their own order,
        /// with schoolId first.
        /// </summary>
        public static PL06Item[] GetItems(int wave, int[] examIds, Guid? governmentId, Guid? stationId, Guid? schoolId,
            int? sWorkerPosition, TestTypeCode curTestTypeCode)
        {
            var workers = GetWorkers(wave, examIds, governmentId, schoolId, stationId, sWorkerPosition, curTestTypeCode);
            // Groups subject rows by worker and sorts each group by SubjectCode, so that one
            // worker's subjects can be looked up while the rows are merged.
            var subjects =
                GetSubjects(wave, examIds, governmentId, schoolId, stationId, sWorkerPosition, curTestTypeCode)
                    .GroupBy(x => x.StationWorkerId)
                    .ToDictionary(x => x.Key, x => x.OrderBy(s => s.SubjectCode));

            // A worker who works at two stations produces two result rows, one for each station.
            // Only the first flat row of each group is kept and filled in, and the other rows are
            // read only to build LinkToStation.
            var result = workers.GroupBy(x => new { x.StationWorkerId, x.StationId }).Select(x =>
                {
                    var firstItem = x.First();

                    // Группировка атрибутов
                    var school = new List<string>();
                    school.Add("<p>");
                    if (!String.IsNullOrEmpty(firstItem.SchoolPosition))
                    {
                        school.Add(String.Format("<b>Должность:</b> {0}", WebUtility.HtmlEncode(firstItem.SchoolPosition)));
                    }
                    if (!String.IsNullOrEmpty(firstItem.WorkerJob))
                    {
                        school.Add(String.Format("<b>Место работы:</b> {0}", WebUtility.HtmlEncode(firstItem.WorkerJob)));
                    }
                    school.Add("</p>");
                    // The p tags are list entries, so they are joined with line breaks too. With
                    // both fields empty the result is "<p><br></p>", and with only a position it
                    // is "<p><br>…position…<br></p>".
                    firstItem.SchoolPositionAndJob = String.Join("<br>", school.ToArray());

                    var phones = new List<string>();
                    phones.Add("<p>");
                    if (!String.IsNullOrEmpty(firstItem.Phones))
                    {
                        phones.Add(WebUtility.HtmlEncode(firstItem.Phones));
                    }
                    if (!String.IsNullOrEmpty(firstItem.Mails))
                    {
                        phones.Add(WebUtility.HtmlEncode(firstItem.Mails));
                    }
                    phones.Add("</p>");
                    firstItem.PhonesAndMails = String.Join("<br>", phones.ToArray());
                    // A station with no school, reached through the left join on SchoolFK, shows
                    // code 0 and "-" in place of empty values.
                    if (!firstItem.SchoolId.HasValue)
                    {
                        firstItem.SchoolCode = 0;
                        firstItem.SchoolName = "-";
                    }

                    firstItem.Subjects = "<p>";
                    // A worker with no linked subjects has no key in the dictionary, so the list
                    // is left empty instead of failing the lookup.
                    firstItem.Subjects += subjects.ContainsKey(firstItem.StationWorkerId) ? String.Join("<br>", subjects[firstItem.StationWorkerId].Select(s => WebUtility.HtmlEncode(s.Subject)).ToArray()) : String.Empty;
                    firstItem.Subjects += "</p>";

                    firstItem.LinkToStation = "<p>";
                    // Builds one block for each position the worker holds at this station, with
                    // blocks separated by a blank line. Inside a block, exams are grouped by date
                    // and the subject names for each date are listed in order of SubjectCode.
                    firstItem.LinkToStation += String.Join("<br><br>", x.GroupBy(a => a.SWorkerPositionCode).Select(a =>
                        {
                            var exams = a.GroupBy(b => b.ExamDate).Select(b =>
                                {
                                    // For example, two rows on one date with subject codes 7 and 1
                                    // become "date (name of 1, name of 7)".
                                    var bx = b.OrderBy(g => g.SubjectCode).Select(g => WebUtility.HtmlEncode(g.SubjectName)).ToArray();
                                    return String.Format("{0} ({1})", b.Key, String.Join(", ", bx));
                                });
                            // The position code and name are taken from the group's first row,
                            // since every row in the group has the same SWorkerPositionCode.
                            return String.Format("<b>Должность в ППЭ:</b> {0} - {1}<br><b>Экзамены:</b> {2}", 
                                a.First().SWorkerPositionCode, 
                                WebUtility.HtmlEncode(a.First().SWorkerPositionName), 
                                String.Join("; ", exams.ToArray()));
                        }).ToArray());
                    firstItem.LinkToStation += "</p>";

                    // Returns the first row itself, changed in place, not a copy.
                    return firstItem;
                }).ToArray();

            return result;
        }
    }
}
