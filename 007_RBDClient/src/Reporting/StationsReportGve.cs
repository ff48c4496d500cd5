/*
 * Overrides the StationsReport data sources for the ГВЭ report. Limits, places, planting, schools,
 * auditoriums and planting dates all come back as empty collections. Only GetDistributed reads the
 * database: it runs a native SQL query that starts from schools and ends at stations, and maps
 * each row onto a StationsReportDistributedItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Common.Entity.Reporting.StationsReport;

namespace RBD.Client.Reporting
{
    // Отчет по работе ППЭ (для ГВЭ)
    public class StationsReportGve : StationsReport
    {
        //собрать данные о лимитах
        protected override List<LimitReportItem> GetLimits(int[] examGlobalIds, Guid[] governmentIds, Guid[] stationIds)
        {
            // There is no limit data for this report, so an empty list is returned instead of
            // null.
            return new List<LimitReportItem>();
        }
        //численность участников ЕГЭ для определения количества мест в аудиториях
        protected override StationsReportPlacesItem[] GetPlaces(int[] examGlobalIds, Guid[] governmentIds, Guid[] stationIds)
        {
            return new StationsReportPlacesItem[0];
        }
        //проведенные ППЭ (на них зарегистрированы участники ЕГЭ)

        protected override StationsReportPlantingItem[] GetPlanting(int[] examGlobalIds, Guid[] governmentIds, Guid[] stationIds)
        {
            return new StationsReportPlantingItem[0];
        }
        // Школы
        protected override StationsReportSchoolsItem[] GetSchools(int[] examGlobalIds, Guid[] governmentIds, Guid[] stationIds)
        {
            return new StationsReportSchoolsItem[0];
        }

        // Аудитории
        protected override List<SRAuditoriumsItem> GetAuditoriums(Guid[] governmentIds, Guid[] stationIds)
        {
            return new List<SRAuditoriumsItem>();
        }

        // Аудитории с рассадкой
        protected override List<PlantingDates> GetPlantingDates(int[] examGlobalIds, Guid[] governmentIds, Guid[] stationIds)
        {
            return new List<PlantingDates>();
        }

        /// <summary>
        /// Lists participants, with their school and exam, who are seated at a station for one of
        /// the given exams. Rows are limited to schools in the current region and to participants
        /// whose DeleteType is 0. The government and station filters apply only when their arrays
        /// are non-empty.
        /// </summary>
        protected override StationsReportDistributedItem[] GetDistributed(int[] examIds,
            Guid[] governmentIds, Guid[] stationIds)
        {
            // Placeholders {0} and {1} receive the optional government and station clauses. The
            // aliases in the select list must match the property names of
            // StationsReportDistributedItem, because AliasToBean sets properties by alias. Rows
            // join from school through participant, participant exam, exam and subject to the
            // station assignment and the station.
            var query = new SimpleQuery<StationsReportDistributedItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"
            select
	            SE.StationID as StationId,
                E.ExamGlobalID,
                E.ExamDate,
                SB.SubjectCode,
                SB.SubjectName,
	            S.SchoolID as SchoolId,	
                S.SchoolCode,
                S.SchoolName,
                P.pClass,
                P.ParticipantId as ParticipantId,
                P.Surname,
                P.Name,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber
            from
	            rbd_Schools S
	            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
            where
	            P.DeleteType = 0 
                and S.Region = :region 
                and E.ExamGlobalId IN (:examIds) {0} {1}
            ",
                governmentIds.Any() ? " and ST.GovernmentID in (:governmentIds) " : string.Empty,
                stationIds.Length > 0 ? " and ST.StationID in (:StationID)" : string.Empty));

            query.SetParameter("region", Key.RegionCode);
            query.SetParameterList("examIds", examIds);
            // Each list is bound only when its clause was added above. NHibernate rejects binding
            // a name that is absent from the query text, and also rejects leaving a name in the
            // text unbound, so these conditions must stay in step with the string.Format
            // arguments.
            if (governmentIds.Any()) query.SetParameterList("governmentIds", governmentIds);
            if (stationIds.Length > 0) query.SetParameterList("StationID", stationIds);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(StationsReportDistributedItem)));

            return query.Execute();
        }
    }
}
