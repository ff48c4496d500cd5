/*
 * Builds the rows of a report on how exams are run at exam stations. GetItems first collects the
 * codes of stations holding voice exams, then loads one row per station with counts of three
 * property types, then loads the station and auditorium pairs. It merges all three by StationCode:
 * voice stations get a flag, and each station gets a sorted list of its auditorium codes. The
 * region code comes from the container through Key.
 */
namespace RBD.Client.Reporting
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Castle.ActiveRecord.Queries;
    using TORNETOR.Client.Dto.Interfaces;
    using NHibernate.Transform;
    using RBD.Client.Common.Entity.Reporting;
    using RBD.Client.Domain;
    using RBD.Common.Enums;

    /// <summary>
    /// Модель Технология проведения экзаменов в ППЭ
    /// </summary>
    public class StationExamsTechnology
    {
        private static List<StationExamsTechnologyItem> GetAppointment(int[] examIds, Guid? governmentId, Guid? areaId)
        {
            // The inner query groups the region's non-deleted stations for the chosen exams by
            // code and name. Each LEFT JOIN, with COUNT, tallies rows of one property type, 1, 2
            // or 4, as PRINTKIM, SKAN and Paper. The outer query joins back to stations,
            // governments and areas by StationCode to add codes and names. The {0} and {1} slots
            // insert only fixed filter text, so no argument value is pasted into the SQL.
            var result = new SimpleQuery<StationExamsTechnologyItem>(typeof(RbdStations), QueryLanguage.Sql,
                     string.Format(@"
            SELECT 
                G.GovernmentCode, 
                G.GovernmentName,
                A.AreaCode,
                A.AreaName, 
                ST.StationCode, 
                ST.StationName,
                ST.PRINTKIM, 
                ST.SKAN,
                ST.Paper
            FROM (
            SELECT  S.StationCode, S.StationName, COUNT(SEP1.PropertyType) AS PRINTKIM, COUNT(SEP2.PropertyType) AS SKAN,
                COUNT(SEP4.PropertyType) AS Paper
            FROM rbd_Stations S
            INNER JOIN rbd_StationsExams SE ON SE.StationID = S.StationID
            LEFT JOIN rbd_StationsExamsProperties SEP1 ON SEP1.StationsExamsID = SE.StationsExamsID AND SEP1.PropertyType = 1
            LEFT JOIN rbd_StationsExamsProperties SEP2 ON SEP2.StationsExamsID = SE.StationsExamsID AND SEP2.PropertyType = 2
            LEFT JOIN rbd_StationsExamsProperties SEP4 ON SEP4.StationsExamsID = SE.StationsExamsID AND SEP4.PropertyType = 4

            WHERE S.REGION = :region AND S.DeleteType = :dtype and SE.examglobalid in (:exams)

            GROUP BY S.StationCode, S.StationName

            ) AS ST

            INNER JOIN rbd_Stations S ON ST.StationCode = S.StationCode
            INNER JOIN rbd_Governments G ON S.GovernmentID = G.GovernmentID
            INNER JOIN rbd_Areas A ON A.AreaID = S.AreaID 

            WHERE 1=1 {0} {1}

            ORDER BY G.GovernmentCode, A.AreaCode, ST.StationCode", areaId.HasValue ? " and A.AreaId = :areaId " : string.Empty, governmentId.HasValue ? " and G.GovernmentID = :governmentId " : string.Empty));

            // Every named parameter in the SQL must be bound. The two optional ones below are set
            // under the same HasValue checks that added their placeholders.
            result.SetParameter("region", Key.RegionCode);
            result.SetParameter("dtype", (int)DeleteType.None);
            // SetParameterList expands :exams into the IN list, one value per exam id.
            result.SetParameterList("exams", examIds);
            if (areaId.HasValue) result.SetParameter("areaId", areaId.Value);
            if (governmentId.HasValue) result.SetParameter("governmentId", governmentId.Value);
            // AliasToBean fills StationExamsTechnologyItem properties by column alias, so each
            // selected alias must match a property name.
            result.SetResultTransformer(Transformers.AliasToBean(typeof(StationExamsTechnologyItem)));
            return result.Execute().ToList();
        }

        private static StationAuditoriumTechnologyItem[] GetAppointmentAuditoriums(int[] examIds, Guid? governmentId, Guid? areaId)
        {
            // DISTINCT returns each station and auditorium pair once, even when the auditorium is
            // assigned to several of the chosen exams. Only the deletion, exam, area and
            // government filters apply here.
            var result = new SimpleQuery<StationAuditoriumTechnologyItem>(typeof(RbdStations), QueryLanguage.Sql,

                    string.Format(@"
            select distinct s.StationCode,
	            a.AuditoriumCode
            from rbd_stations s
            join rbd_StationsExams se on se.StationID = s.StationID
            join rbd_StationExamAuditory sea on sea.StationsExamsID = se.StationsExamsID
            join rbd_Auditoriums a on a.AuditoriumID = sea.AuditoriumID
            WHERE S.DeleteType = :dtype 
	            and SE.examglobalid in (:exams)
	            {0} {1}", areaId.HasValue ? " and s.AreaID = :areaId " : string.Empty, governmentId.HasValue ? " and s.GovernmentID = :governmentId " : string.Empty));

            result.SetParameter("dtype", (int)DeleteType.None);
            result.SetParameterList("exams", examIds);
            if (areaId.HasValue) result.SetParameter("areaId", areaId.Value);
            if (governmentId.HasValue) result.SetParameter("governmentId", governmentId.Value);
            result.SetResultTransformer(Transformers.AliasToBean(typeof(StationAuditoriumTechnologyItem)));
            return result.Execute();
        }

        private static List<int> GetVoiceStations(int[] examIds)
        {
            // Keeps only the ids that DatExams.IsVoiceExam accepts.
            var voiceExams = new List<int>();

            foreach (var examId in examIds)
            {
                if (DatExams.IsVoiceExam(examId)) voiceExams.Add(examId);
            }

            // With no voice exams the query is not run and an empty list comes back, so the IN
            // list is never bound with no values.
            if(!voiceExams.Any()) return new List<int>();

            // Returns one StationCode per station and exam row, so a code can appear more than
            // once. That does not matter to the Contains check in GetItems.
            var result = new SimpleQuery<int>(typeof(RbdStations), QueryLanguage.Sql,
                    $@"
            SELECT S.StationCode FROM rbd_StationsExams SE

            INNER JOIN rbd_Stations S ON SE.StationID = S.StationID
            
            {(voiceExams.Any() ? "WHERE SE.ExamGlobalID in (:exams)" : "")}
            ");

            if (voiceExams.Any()) result.SetParameterList("exams", voiceExams);



            return result.Execute().ToList();
        }

        /// <summary>
        /// Получить данные для экспорта в report
        /// </summary>
        /// <param name="reportKind">Вид отчёта</param>
        /// <param name="examIds">Экзамены</param>
        /// <param name="governmentId">Министерство</param>
        /// <param name="areaId">Район</param>
        /// <returns>Технология проведения экзаменов в ППЭ</returns>
        public static List<StationExamsTechnologyItem> GetItems(ReportDataType reportKind, int[] examIds, Guid? governmentId, Guid? areaId)
        {
            var result = new List<StationExamsTechnologyItem>();

            var voiceStations = GetVoiceStations(examIds);

            // This list sets the rows and the order of the report. The other two lookups only add
            // to rows that are already here.
            result = GetAppointment(examIds, governmentId, areaId);

            // Groups the pairs by station code so each station's auditoriums can be found with one
            // dictionary lookup.
            var auditoriums = GetAppointmentAuditoriums(examIds, governmentId, areaId).GroupBy(x => x.StationCode).ToDictionary(x => x.Key);

            foreach (var stationExamsTechnologyItem in result)
            {
                // Voice is set to 1 only for matching stations. Other rows keep whatever value the
                // query gave them.
                if (voiceStations.Contains(stationExamsTechnologyItem.StationCode))
                    stationExamsTechnologyItem.Voice = 1;
                if (auditoriums.ContainsKey(stationExamsTechnologyItem.StationCode))
                {
                    // Sorts and joins the codes. For example, auditorium codes "0102" and "0101"
                    // become "0101, 0102". Stations with no assigned auditorium keep the value
                    // that came from the query.
                    stationExamsTechnologyItem.AppointAuditoriumCodes = string.Join(", ",
                        auditoriums[stationExamsTechnologyItem.StationCode].Select(x => x.AuditoriumCode).OrderBy(x => x).ToArray());
                }

            }


            return result;
        }

        /// <summary>
        /// Ключ регион
        /// </summary>
        private static IKeyCode Key
        {
            // The IKeyCode is resolved from the container again on each access. GetAppointment
            // reads RegionCode from it to bind :region.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
    }
}
