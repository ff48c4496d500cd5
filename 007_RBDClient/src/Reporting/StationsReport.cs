/*
 * Builds a per-station exam report for the region given by IKeyCode.RegionCode, covering stations,
 * their exams, places, seated participants, workers, schools and auditoriums. GetItems is the one
 * public method. It runs GetStations first and stops there if nothing matches. Otherwise it runs
 * the remaining queries it needs once each with the caller's filters and joins the rows in memory
 * by StationId and ExamGlobalId. Each query is raw SQL through Castle ActiveRecord (GetExams via
 * ActiveRecordExtensions.FindHugeData), mapped by column alias onto report DTOs.
 * AggregateGveAudInfo totals auditorium formats for Gve exams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using Castle.ActiveRecord.Queries;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Interfaces;
using RBD.Client.Domain.Queryes;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Holds no instance state: each query reads the region from Key on each call and returns
    /// freshly mapped rows, so GetItems can run repeatedly on one instance. Every query method
    /// except GetStations is protected virtual, so a subclass can replace one data source and keep
    /// the in-memory assembly in GetItems.
    /// </summary>
    public class StationsReport
    {
        #region Константы, поля и свойства

        /// <summary>
        /// Resolves IKeyCode from the container on every access instead of caching it; each query
        /// binds its RegionCode to :region, so a report never spans more than one region.
        /// </summary>
        protected static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
        #endregion

        #region Запросы в базу

        /// <summary>
        /// Returns one row per non-deleted station of the region that hosts at least one requested
        /// exam, ordered by StationCode. withSeating null skips the seating filter, and an empty
        /// governmentIds or stationIds drops that filter. A null array throws, because Any() and
        /// Length are called on it.
        /// </summary>
        private StationsReportItem[] GetStations(int[] examGlobalIds, bool? withSeating, 
            Guid[] governmentIds, Guid[] stationIds, GiaForm giaForm)
        {
            // A station counts as seated when any of its exams has a position-2 worker with an
            // auditorium. The inner select groups by station, so each station returns one row.
            SimpleQuery<StationsReportItem> q = new SimpleQuery<StationsReportItem>(
                typeof(RbdStations), QueryLanguage.Sql,
            string.Format(@"
            select
	            R.REGION as RegionCode,
                R.RegionName,
        
                G.GovernmentCode,
                G.GovernmentName,
                
                cast(B.WithSeating as bit) SeatingExists,
                ST.StationID as StationId,
                ST.StationCode,
                ST.StationName,
                ST.StationAddress,
                S.SchoolCode,
                S.ShortName as SchoolName,
                S.ChargeFIO as SchoolDirectorFIO
            from
	            (
                select
	                ST.StationID,
	                max(case when SWE.StationWorkerOnExamID is null then 0 else 1 end) WithSeating
                from
	                rbd_Stations ST
                    inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                    inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                    left join rbd_StationWorkerOnExam SWE on 
    	                SWE.StationsExamsID = SE.StationsExamsID
		                and SWE.SWorkerPositionID = 2 and SWE.AuditoriumID is not null
                    left join rbd_StationsExamsProperties sep5 on sep5.StationsExamsID = se.StationsExamsID and sep5.PropertyType = :IsMixedLingvo
                where ST.DeleteType = 0
                    and ST.Region = :region 
                    and E.ExamGlobalId in (:examGlobalIds) 
                    and coalesce(sep5.PropertyValue, 0) = :MixedLingvoProperty
                    {0} {1}
                group by ST.StationID
                ) B 
                inner join rbd_Stations ST on ST.StationID = B.StationID
                left join rbd_Schools S on S.SchoolID = ST.SchoolFK and S.DeleteType = 0
                inner join rbdc_Regions R on R.REGION = ST.REGION
                inner join rbd_Governments G on G.GovernmentID = ST.GovernmentID
            where
                ST.DeleteType = 0
                and ST.Region = :region {2}
            order by
                ST.StationCode

            ", governmentIds.Any() ? " and ST.GovernmentID in (:governmentIds) " : string.Empty, stationIds.Length > 0 ? " and ST.StationID in (:StationID) " : string.Empty,
            withSeating != null ? " and B.WithSeating = :withSeating " : string.Empty)
            );

            // Each conditional binding below uses the same test that decided whether its clause
            // went into the SQL text, so a named parameter is set only when the text contains it;
            // changing one test without the other breaks that pairing.
            q.SetParameter("region", Key.RegionCode);
            // examGlobalIds is bound as a list on every call, so the in (:examGlobalIds) clause is
            // always present; SetParameterList expands it into one placeholder per element.
            q.SetParameterList("examGlobalIds", examGlobalIds);
            // Binds the enum value that makes the sep5 left join pick only the mixed-language
            // property row, so no other property type can affect the MixedLingvoProperty
            // comparison.
            q.SetParameter("IsMixedLingvo", StationExamPropertyType.IsMixedLingvo);
            // The written-and-oral form selects mixed-language station exams (property 1); other forms select
            // those without it, a missing property counting as 0.
            q.SetParameter("MixedLingvoProperty", giaForm == GiaForm.StandardAndVoice ? 1 : 0);
            if (governmentIds.Any())
                q.SetParameterList("governmentIds", governmentIds);

            if (stationIds.Length > 0)
                q.SetParameterList("StationID", stationIds);
            // true keeps stations whose subquery WithSeating is 1, false keeps those with 0; the
            // max over the joined rows is 0 only when no exam of the station has a matching
            // position-2 worker row with an auditorium.
            if (withSeating != null)
                q.SetParameter("withSeating", withSeating.Value);

            // AliasToBean sets each StationsReportItem property from the column alias of the same
            // name, so renaming an alias in the SQL means renaming the property too.
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(StationsReportItem)));
            return q.Execute();
        }

        /// <summary>
        /// Lists distinct station, exam and subject rows ordered by subject code. Unlike the other
        /// queries, the station filter is always present and uses :ids, which is not in the
        /// parameters dictionary. The station list goes to ActiveRecordExtensions.FindHugeData with
        /// the query text and dictionary. GetItems passes the ids of the stations GetStations
        /// returned.
        /// </summary>
        protected virtual StationsReportExamsItem[] GetExams(int[] examGlobalIds, Guid[] governmentIds, Guid[] stationIds)
        {
            var query = String.Format(@"
            select
            	distinct
                ST.StationID as StationId,
                E.ExamGlobalId,
                S.SubjectCode,
                S.SubjectName,
                E.ExamDate,
                S.TestTypeCode
            from
                rbd_Stations ST
                inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                inner join dat_Subjects S on S.SubjectCode = E.SubjectCode
            where ST.DeleteType = 0
                and ST.Region = :region 
                and E.ExamGlobalId in (:examGlobalIds) {0}  and ST.StationID in (:ids)
            order by
                S.SubjectCode
            ", governmentIds.Any() ? " and ST.GovernmentID in (:governmentIds) " : string.Empty);

            // Parameters are collected in a dictionary rather than set on a query object;
            // governmentIds is added only when its clause was formatted into the text, by the same
            // Any() test.
            var parameters = new Dictionary<string, object>();
            parameters.Add("region", Key.RegionCode);
            parameters.Add("examGlobalIds", examGlobalIds);
            if (governmentIds.Any())
                parameters.Add("governmentIds", governmentIds);
            return ActiveRecordExtensions.FindHugeData<StationsReportExamsItem, RbdStations, Guid>(stationIds.ToList(), query, parameters).ToArray();
        }

        /// <summary>
        /// Aggregates, per station, exam and station-exam link, the auditorium assignments in
        /// rbd_StationExamAuditory into places, training and limited places and auditorium counts,
        /// plus correlated subquery counts of voice places. Null IsPreparation and LimitPotencial
        /// flags count as 0 wherever coalesce wraps them. GetItems sums these rows again per
        /// station and exam.
        /// </summary>
        protected virtual StationsReportPlacesItem[] GetPlaces(int[] examGlobalIds, Guid[] governmentIds, Guid[] stationIds)
        {
            // Example: a station exam with two assignments, 15 places with both flags 0 and 10
            // places with IsPreparation 0 and LimitPotencial 1, gives Places 25,
            // AppointShareVoicePlacesCount 15, AppointLimitVoicePlacesCount 10, LimitPlaces 10,
            // TrainingPlaces 0, Auditoriums 2 and LimitAuditoriums 1. VoicePlacesShareInUse counts
            // distinct PlacesID values in orl_ParticipantsExamPStation for this station exam whose
            // assignment has LimitPotencial exactly 0.
            SimpleQuery<StationsReportPlacesItem> q = new SimpleQuery<StationsReportPlacesItem>(
                typeof(RbdStations), QueryLanguage.Sql,
            String.Format(@"
            select
	            ST.StationID as StationId,
                E.ExamGlobalID,
                
                sum(SEA.PlacesCount) Places,

				(SELECT COUNT(DISTINCT p.PlacesID) 
				FROM rbd_Places p
				JOIN rbd_Auditoriums aa ON aa.AuditoriumID = p.AuditoriumID
				inner join rbd_StationExamAuditory SEAa on SEAa.AuditoriumID = aa.AuditoriumID
				inner join rbd_StationsExams SE2 on SE.StationsExamsID = SEAa.StationsExamsID
				WHERE p.PlaceType = 1 
					AND aa.StationID = st.StationID
					AND SE2.ExamGlobalID = E.ExamGlobalID) VoicePlaces,

				(SELECT COUNT(DISTINCT p.PlacesID) 
				FROM rbd_Places p
				JOIN rbd_Auditoriums aa ON aa.AuditoriumID = p.AuditoriumID
				inner join rbd_StationExamAuditory SEAa on SEAa.AuditoriumID = aa.AuditoriumID
				inner join rbd_StationsExams SE2 on SE.StationsExamsID = SEAa.StationsExamsID
				WHERE p.PlaceType = 1 
                    AND coalesce(SEAa.LimitPotencial, 0) = 0
					AND aa.StationID = st.StationID
					AND SE2.ExamGlobalID = E.ExamGlobalID) VoicePlacesShare,

				(SELECT COUNT(DISTINCT aa.AuditoriumID) 
				FROM rbd_Places p
				JOIN rbd_Auditoriums aa ON aa.AuditoriumID = p.AuditoriumID
				inner join rbd_StationExamAuditory SEAa on SEAa.AuditoriumID = aa.AuditoriumID
				inner join rbd_StationsExams SE2 on SE.StationsExamsID = SEAa.StationsExamsID
				WHERE p.PlaceType = 1 
                    AND SEAa.LimitPotencial = 1
					AND aa.StationID = st.StationID
					AND SE2.ExamGlobalID = E.ExamGlobalID) VoicePlacesLimit,

				(select count(distinct opeos.PlacesID)
	            from orl_ParticipantsExamPStation opeos
                join rbd_StationExamAuditory sea2 on sea2.StationExamAuditoryID = opeos.StationExamAuditoryID
	            where opeos.StationsExamsID = se.StationsExamsID
                    and sea2.LimitPotencial = 0) VoicePlacesShareInUse,
                
				sum(case when coalesce(SEA.IsPreparation, 0) = 0 and coalesce(SEA.LimitPotencial, 0) = 0 then SEA.PlacesCount else 0 end) AppointShareVoicePlacesCount,
				sum(case when coalesce(SEA.IsPreparation, 0) = 0 and SEA.LimitPotencial = 1 then SEA.PlacesCount else 0 end) AppointLimitVoicePlacesCount,
                sum(case when SEA.IsPreparation = 1 then SEA.PlacesCount else 0 end) TrainingPlaces,                
                sum(case when SEA.LimitPotencial = 1 then SEA.PlacesCount else 0 end) LimitPlaces,
                sum(case when SEA.LimitPotencial = 1 and A.ExamForm = 2 then SEA.PlacesCount else 0 end) LimitVoicePlaces,
                count(*) Auditoriums,
                count(case when SEA.LimitPotencial = 1 then 1 else null end) LimitAuditoriums,
                count(case when SEA.LimitPotencial = 1 and A.ExamForm = 2 then 1 else null end) LimitVoiceAuditoriums,
                count(case when A.ExamForm = 2 then 1 else null end) VoiceAuditoriums,
                sum(case when A.ExamForm = 4 then cast(SEA.IsPreparation as int) else null end) TrainingAuditoriums
            from
                dat_Exams E
                inner join rbd_StationsExams SE on SE.ExamGlobalID = E.ExamGlobalID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                inner join rbd_StationExamAuditory SEA on SEA.StationsExamsID = SE.StationsExamsID
                inner join rbd_Auditoriums A on A.AuditoriumID = SEA.AuditoriumID
            where
                ST.DeleteType = 0
                and ST.Region = :region 
                and E.ExamGlobalId in (:examGlobalIds) {0} {1}
            group by
	            ST.StationID,
                E.ExamGlobalID,
                SE.StationsExamsID
            ", governmentIds.Any() ? " and ST.GovernmentID in (:governmentIds) " : string.Empty, 
                stationIds.Length > 0 ? " and ST.StationID in (:StationID)" : string.Empty)
            );

            // Same binding pattern as GetStations without withSeating; StationID here is the
            // caller's array, not the stations GetStations returned.
            q.SetParameter("region", Key.RegionCode);
            q.SetParameterList("examGlobalIds", examGlobalIds);
            if (governmentIds.Any())
                q.SetParameterList("governmentIds", governmentIds);
            if (stationIds.Length > 0)
                q.SetParameterList("StationID", stationIds);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(StationsReportPlacesItem)));
            return q.Execute();
        }

        /// <summary>
        /// Returns one row per participant exam seated in rbd_ParticipantsExamPStation (PEPS),
        /// orl_ParticipantsExamPStation (PAPS) or both; the where clause drops those with neither.
        /// The region test is on the participant's school, not the station. Auditorium columns come
        /// from the PEPS auditorium when present and otherwise from the PAPS one, while the Voice*
        /// columns and VoiceLimitPotencial always come from PAPS.
        /// </summary>
        protected virtual StationsReportVoicePlantingItem[] GetPlantingVoice(int[] examGlobalIds, Guid[] governmentIds, Guid[] stationIds)
        {
            // WorkerPlacesCountInVoice counts distinct places used in the same PAPS auditorium
            // across all station exams of this exam. Example: participants of the exam on PlacesID
            // values 4, 4 and 9 of one auditorium give 2. A row without a PAPS seat has a null
            // auditorium, the correlated comparison matches nothing, and the count is 0.
            SimpleQuery<StationsReportVoicePlantingItem> q = new SimpleQuery<StationsReportVoicePlantingItem>(
                typeof(RbdStations), QueryLanguage.Sql,
            String.Format(@"
select
	            SE.StationID as StationId,
                E.ExamGlobalID,
                E.ExamDate,
                SB.SubjectCode,
                SB.SubjectName,
	            S.SchoolID as SchoolId,	
                S.SchoolCode,
                S.ShortName as SchoolName,
                P.pClass,
                P.ParticipantId as ParticipantId,
                P.Surname,
                P.Name,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber,
                
                coalesce(PAPS.QueueNumber, 0) AS QueueNumber,        
                        
                COALESCE(A.AuditoriumId, AV.AuditoriumId) as AuditoriumId,
                COALESCE(A.AuditoriumCode, AV.AuditoriumCode) AS AuditoriumCode,
                COALESCE(A.AuditoriumName, AV.AuditoriumName) AS AuditoriumName,
                COALESCE(A.OrganizerOrder, AV.OrganizerOrder) AS OrganizerOrder,
                coalesce(A.ExamForm, AV.ExamForm, 0) AS ExamForm,
                SEA.PlacesCount,

                (SELECT COUNT(DISTINCT(PlacesID))
                    FROM orl_ParticipantsExamPStation paps_i
                    JOIN rbd_StationsExams se_i ON se_i.StationsExamsID = paps_i.StationsExamsID
                    WHERE PAPS.AuditoriumID = PAPS_i.AuditoriumID
                        AND se_i.ExamGlobalID = E.ExamGlobalID) AS WorkerPlacesCountInVoice,

                AV.AuditoriumCode AS VoiceAuditoriumCode,
                AV.AuditoriumName AS VoiceAuditoriumName,
                AV.AuditoriumID AS VoiceAuditoriumID,
                
                PC.Col,
                PC.Row,
                PC.IsBad,
                SEAV.LimitPotencial as VoiceLimitPotencial
            from
	            rbd_Schools S
	            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                left join rbd_ParticipantsExamPStation PEPS on PEPS.ParticipantsExamsOnStationID = PES.ParticipantsExamsOnStationID
                left join orl_ParticipantsExamPStation PAPS on PAPS.ParticipantsExamsOnStationID = PES.ParticipantsExamsOnStationID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                LEFT join rbd_Auditoriums A on A.AuditoriumID = PEPS.AuditoriumID
                left join rbd_Places PC on PC.PlacesID = PEPS.PlacesID
                left join rbd_StationExamAuditory SEA on SEA.StationExamAuditoryID = PEPS.StationExamAuditoryID
                left join rbd_StationExamAuditory SEAV on SEAV.StationExamAuditoryID = PAPS.StationExamAuditoryID
                left join rbd_Auditoriums AV on AV.AuditoriumID = PAPS.AuditoriumID
            where
	            P.DeleteType = 0 
                and (PEPS.ParticipantsExamsOnStationID is not null or PAPS.ParticipantsExamsOnStationID is not null)
                and S.Region = :region 
                and E.ExamGlobalId in (:examGlobalIds) {0} {1}
            
             ", governmentIds.Any() ? " and ST.GovernmentID in (:governmentIds) " : string.Empty,
                stationIds.Length > 0 ? " and ST.StationID in (:StationID)" : string.Empty)
            );

            q.SetParameter("region", Key.RegionCode);
            q.SetParameterList("examGlobalIds", examGlobalIds);
            if (governmentIds.Any())
                q.SetParameterList("governmentIds", governmentIds);
            if (stationIds.Length > 0)
                q.SetParameterList("StationID", stationIds);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(StationsReportVoicePlantingItem)));
            return q.Execute();
        }

        /// <summary>
        /// Combines two row sets with union all, so duplicates are kept. The first branch mirrors
        /// GetPlantingVoice, preferring the PEPS auditorium and fixing TrainingAuditoriumCode to
        /// '0'. The second branch requires both a PAPS and a PEPS seat through inner joins. It
        /// takes auditorium, place and capacity from PAPS and the training auditorium code from the
        /// PEPS auditorium, so a participant exam with both seats yields two rows.
        /// </summary>
        protected virtual StationsReportPlantingItem[] GetPlanting(int[] examGlobalIds,
            Guid[] governmentIds, Guid[] stationIds)
        {
            // Example: a seat by PEPS in auditorium A and by PAPS in auditorium V gives one row
            // with AuditoriumId A and TrainingAuditoriumCode '0', and one with AuditoriumId V and
            // TrainingAuditoriumCode equal to A's code. Union all matches columns by position, so
            // both branches must keep the same column order and count; the mapped names come from
            // the first branch's aliases.
            SimpleQuery<StationsReportPlantingItem> q = new SimpleQuery<StationsReportPlantingItem>(
                typeof(RbdStations), QueryLanguage.Sql,
            String.Format(@"
select
	            SE.StationID as StationId,
                E.ExamGlobalID,
                E.ExamDate,
                SB.SubjectCode,
                SB.SubjectName,
	            S.SchoolID as SchoolId,	
                S.SchoolCode,
                S.ShortName as SchoolName,
                P.pClass,
                P.ParticipantId as ParticipantId,
                P.Surname,
                P.Name,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber,
                
                coalesce(PAPS.QueueNumber, 0) AS QueueNumber,        
                        
                COALESCE(A.AuditoriumId, AV.AuditoriumId) as AuditoriumId,
                COALESCE(A.AuditoriumCode, AV.AuditoriumCode) AS AuditoriumCode,
                COALESCE(A.AuditoriumName, AV.AuditoriumName) AS AuditoriumName,
                COALESCE(A.OrganizerOrder, AV.OrganizerOrder) AS OrganizerOrder,
                coalesce(A.ExamForm, AV.ExamForm, 0) AS ExamForm,
                '0' AS TrainingAuditoriumCode,
                coalesce(SEA.PlacesCount, SEAV.PlacesCount) as PlacesCount,
                coalesce(SEA.IsPreparation, 0) AS IsPreparation,
                
                PC.Col,
                PC.Row,
                PC.IsBad
            from
	            rbd_Schools S
	            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                left join rbd_ParticipantsExamPStation PEPS on PEPS.ParticipantsExamsOnStationID = PES.ParticipantsExamsOnStationID
                left join orl_ParticipantsExamPStation PAPS on PES.ParticipantsExamsOnStationID = PAPS.ParticipantsExamsOnStationID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                left join rbd_Auditoriums A on A.AuditoriumID = PEPS.AuditoriumID
                left join rbd_Places PC on PC.PlacesID = PEPS.PlacesID
                left join rbd_StationExamAuditory SEA on SEA.StationExamAuditoryID = PEPS.StationExamAuditoryID
                left join rbd_Auditoriums AV on AV.AuditoriumID = PAPS.AuditoriumID
                left join rbd_StationExamAuditory SEAV on SEAV.StationExamAuditoryID = PAPS.StationExamAuditoryID
            where
	            P.DeleteType = 0 
                and (PEPS.ParticipantsExamsOnStationID is not null or PAPS.ParticipantsExamsOnStationID is not null)
                and S.Region = :region 
                and E.ExamGlobalId in (:examGlobalIds) {0} {1}
            
            union all
            
            select
	            SE.StationID as StationId,
                E.ExamGlobalID,
                E.ExamDate,
                SB.SubjectCode,
                SB.SubjectName,
	            S.SchoolID as SchoolId,	
                S.SchoolCode,
                S.ShortName as SchoolName,
                P.pClass,
                P.ParticipantId as ParticipantId,
                P.Surname,
                P.Name,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber,
                
                coalesce(PAPS.QueueNumber, 0) AS QueueNumber,
                
                A.AuditoriumId as AuditoriumId,
                A.AuditoriumCode,
                A.AuditoriumName,
                A.OrganizerOrder,
                A.ExamForm,
                TA.AuditoriumCode as TrainingAuditoriumCode,
                SEA.PlacesCount,        
                coalesce(SEA.IsPreparation, 0) AS IsPreparation,        

                PC.Col,
                PC.Row,
                PC.IsBad
            from
	            rbd_Schools S
	            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                left join orl_ParticipantsExamPStation PAPS on PAPS.ParticipantsExamsOnStationID = PES.ParticipantsExamsOnStationID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                inner join rbd_Auditoriums A on A.AuditoriumID = PAPS.AuditoriumID
                inner join rbd_Places PC on PC.PlacesID = PAPS.PlacesID
                inner join rbd_StationExamAuditory SEA on SEA.StationExamAuditoryID = PAPS.StationExamAuditoryID
                inner join rbd_ParticipantsExamPStation PEPS on PEPS.ParticipantsExamsOnStationID = PES.ParticipantsExamsOnStationID
                inner join rbd_Auditoriums TA on TA.AuditoriumID = PEPS.AuditoriumID
            where 
	            P.DeleteType = 0 
                and S.Region = :region 
                and E.ExamGlobalId in (:examGlobalIds) {0} {1}
            ", governmentIds.Any() ? " and ST.GovernmentID in (:governmentIds) " : string.Empty,
            stationIds.Length > 0 ? " and ST.StationID in (:StationID)" : string.Empty)
            );

            // Each named parameter occurs in both union branches but is bound once; the one value
            // serves every occurrence.
            q.SetParameter("region", Key.RegionCode);
            q.SetParameterList("examGlobalIds", examGlobalIds);
            if (governmentIds.Any())
                q.SetParameterList("governmentIds", governmentIds);
            if (stationIds.Length > 0)
                q.SetParameterList("StationID", stationIds);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(StationsReportPlantingItem)));
            return q.Execute();
        }

        protected virtual RBD.Client.Common.Entity.Reporting.StationsReport.StationsReportDistributedItem[] GetDistributed(int[] examIds, Guid[] governmentIds, Guid[] stationIds)
        {
            return new RBD.Client.Common.Entity.Reporting.StationsReport.StationsReportDistributedItem[0];
        }

        /// <summary>
        /// Lists each distinct station, school of registration and exam combination among
        /// participants seated through PEPS or PAPS, then joins school details. A school appears
        /// once per station and exam it sends participants to, ordered by school code. The inner
        /// region test is on the station.
        /// </summary>
        protected virtual StationsReportSchoolsItem[] GetSchools(int[] examGlobalIds, Guid[] governmentIds, Guid[] stationIds)
        {
            SimpleQuery<StationsReportSchoolsItem> q = new SimpleQuery<StationsReportSchoolsItem>(
                typeof(RbdStations), QueryLanguage.Sql,
            String.Format(@"
            select
	            B.ExamGlobalID,
                B.StationId as StationId,
	            S.SchoolID as SchoolId,
                S.SchoolCode,
                S.ShortName as SchoolShortName,
                S.SchoolName,
                S.Address
            from
                rbd_Schools S
                inner join 
                (
                    select
                        distinct
                        SE.StationID,
                        P.SchoolRegistration as SchoolID,
                        E.ExamGlobalID
                    from
                        rbd_Participants P
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                        inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                        inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                        left join rbd_ParticipantsExamPStation PEPS on PEPS.ParticipantsExamsOnStationID = PES.ParticipantsExamsOnStationID
                        left join orl_ParticipantsExamPStation PAPS on PAPS.ParticipantsExamsOnStationID = PES.ParticipantsExamsOnStationID
                        inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                        inner join rbd_Stations ST on ST.StationID = SE.StationID
                    where
                        ST.Region = :region 
                        and (PEPS.ParticipantsExamsOnStationID is not null or PAPS.ParticipantsExamsOnStationID is not null)
                        and E.ExamGlobalId in (:examGlobalIds) {0} {1}                    
                ) B on B.SchoolId = S.SchoolId
            order by
                S.SchoolCode
            ", governmentIds.Any() ? " and ST.GovernmentID in (:governmentIds) " : string.Empty,
            stationIds.Length > 0 ? " and ST.StationID in (:StationID)" : string.Empty )
            );

            q.SetParameter("region", Key.RegionCode);
            q.SetParameterList("examGlobalIds", examGlobalIds);
            if (governmentIds.Any())
                q.SetParameterList("governmentIds", governmentIds);
            if (stationIds.Length > 0)
                q.SetParameterList("StationID", stationIds);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(StationsReportSchoolsItem)));
            return q.Execute();
        }

        /// <summary>
        /// Combines two worker sets with union all. Positions with codes outside 2, 4, 6 and 10
        /// come back with null auditorium and exam id, so distinct merges rows that differ only by
        /// exam into one per worker and exam date. Positions with those codes keep auditorium and
        /// exam id. GetItems matches a null-exam row by date and the others by exam.
        /// </summary>
        protected virtual SRWorkerItem[] GetWorkers(int[] examGlobalIds, Guid[] governmentIds, Guid[] stationIds)
        {
            SimpleQuery<SRWorkerItem> q = new SimpleQuery<SRWorkerItem>(
                typeof(RbdStations), QueryLanguage.Sql,
            String.Format(@"
            select
                distinct
                ST.StationId as StationId,  
                null as AuditoriumId,
                null as AuditoriumCode,
                E.ExamDate,
                null as ExamGlobalId,
                SW.StationWorkerID as StationWorkerId,
                SW.Surname,
                SW.Name,
                SW.SecondName,
                SW.DocumentSeries,
                SW.DocumentNumber,
                SWP.SWorkerPositionCode,
                SWP.SWorkerPositionName,
                S.SchoolCode,
                S.ShortName as SchoolName,
                SW.NotSchoolJob,
                SW.SchoolPosition,
				SW.PrecedingYear,
				SW.Seniority,
				ISNULL(rol.OrgRoleName, '') as OrganizationRoleName,
                ISNULL(wrol.SWorkerRoleName, '') as SWorkerRoleName
            from 
                rbd_StationWorkerOnExam SWE
                left join rbd_Auditoriums A on A.AuditoriumID = SWE.AuditoriumID
                inner join rbd_StationWorkers SW on SW.StationWorkerID = SWE.StationWorkerId
                left join rbd_Schools S on S.SchoolID = SW.SchoolID
                inner join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWE.SWorkerPositionID
                inner join rbd_StationsExams SE on SE.StationsExamsID = SWE.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
				left join rbd_OrganizationRoles rol on rol.OrgRoleID = SWE.OrganizationRolesID
                left join rbdc_SWorkerRoles wrol ON wrol.SWorkerRoleID = SWE.SWorkerRoleID
            where
                SWP.SWorkerPositionCode not in (2, 4, 6, 10) and SW.DeleteType = 0
                and ST.Region = :region 
                and E.ExamGlobalId in (:examGlobalIds) {0} {1}
                
            union all

            select
                distinct
                ST.StationId as  StationId,  
                SWE.AuditoriumID as AuditoriumId,
                A.AuditoriumCode,
                E.ExamDate,
                E.ExamGlobalId,
                SW.StationWorkerID as StationWorkerId,
                SW.Surname,
                SW.Name,
                SW.SecondName,
                SW.DocumentSeries,
                SW.DocumentNumber,
                SWP.SWorkerPositionCode,
                SWP.SWorkerPositionName,
                S.SchoolCode,
                S.ShortName as SchoolName,
                SW.NotSchoolJob,
                SW.SchoolPosition,
				SW.PrecedingYear,
				SW.Seniority,
				ISNULL(rol.OrgRoleName, '') as OrganizationRoleName,
                ISNULL(wrol.SWorkerRoleName, '') as SWorkerRoleName
            from 
                rbd_StationWorkerOnExam SWE
                left join rbd_Auditoriums A on A.AuditoriumID = SWE.AuditoriumID
                inner join rbd_StationWorkers SW on SW.StationWorkerID = SWE.StationWorkerId
                left join rbd_Schools S on S.SchoolID = SW.SchoolID
                inner join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWE.SWorkerPositionID
                inner join rbd_StationsExams SE on SE.StationsExamsID = SWE.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
				left join rbd_OrganizationRoles rol on rol.OrgRoleID = SWE.OrganizationRolesID
                left join rbdc_SWorkerRoles wrol ON wrol.SWorkerRoleID = SWE.SWorkerRoleID
            where
                SWP.SWorkerPositionCode in (2, 4, 6, 10) and SW.DeleteType = 0
                and ST.Region = :region 
                and E.ExamGlobalId in (:examGlobalIds) {0} {1}
            ", governmentIds.Any() ? " and ST.GovernmentID in (:governmentIds) " : string.Empty,
            stationIds.Length > 0 ? " and ST.StationID in (:StationID)" : string.Empty)
            );

            q.SetParameter("region", Key.RegionCode);
            q.SetParameterList("examGlobalIds", examGlobalIds);
            if (governmentIds.Any())
                q.SetParameterList("governmentIds", governmentIds);
            if (stationIds.Length > 0)
                q.SetParameterList("StationID", stationIds);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(SRWorkerItem)));
            return q.Execute();
        }

        /// <summary>
        /// Counts, per station and exam, distinct participants with LimitPotencial = 1 linked to
        /// that station exam through rbd_ParticipantsExamsOnStation, whether seated or not; ids are
        /// compared in their varchar form. A station exam without such participants yields no row,
        /// which GetItems reads as 0 through Sum over an empty sequence.
        /// </summary>
        protected virtual List<LimitReportItem> GetLimits(int[] examGlobalIds, Guid[] governmentIds, Guid[] stationIds)
        {
            SimpleQuery<LimitReportItem> q = new SimpleQuery<LimitReportItem>(
                typeof(RbdStations), QueryLanguage.Sql,
            String.Format(@"
                select
                    ST.StationId, 
                    E.ExamGlobalId,
                    count(distinct cast(P.ParticipantId as varchar(100))) LimitsCount
                from
                    rbd_Stations ST
                    inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                    inner join rbd_ParticipantsExamsOnStation PES on PES.StationsExamsID = SE.StationsExamsID
                    inner join rbd_ParticipantsExams PE on PE.ParticipantsExamsID = PES.ParticipantsExamsID
                    inner join rbd_Participants P on P.ParticipantId = PE.ParticipantId
                    inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                where
                    ST.DeleteType = 0
                    and P.LimitPotencial = 1
                    and ST.Region = :region 
                    and E.ExamGlobalId in (:examGlobalIds) {0} {1}
                group by
                    ST.StationId, 
                    E.ExamGlobalId
                ", governmentIds.Any() ? " and ST.GovernmentID in (:governmentIds) " : string.Empty,
                stationIds.Length > 0 ? " and ST.StationID in (:StationID)" : string.Empty)
            );

            q.SetParameter("region", Key.RegionCode);
            q.SetParameterList("examGlobalIds", examGlobalIds);
            if (governmentIds.Any())
                q.SetParameterList("governmentIds", governmentIds);
            if (stationIds.Length > 0)
                q.SetParameterList("StationID", stationIds);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(LimitReportItem)));
            return q.Execute().ToList();
        }

        /// <summary>
        /// Returns every non-deleted auditorium of the region's non-deleted stations regardless of
        /// exam; GetItems attaches these to each exam of the same station and, for Gve exams,
        /// writes format fields onto these same objects.
        /// </summary>
        protected virtual List<SRAuditoriumsItem> GetAuditoriums(Guid[] governmentIds, Guid[] stationIds)
        {
            SimpleQuery<SRAuditoriumsItem> q = new SimpleQuery<SRAuditoriumsItem>(
                typeof(RbdStations), QueryLanguage.Sql,
            String.Format(@"
                select
                    ST.StationId,
                    AUD.AuditoriumId,
                    AUD.AuditoriumCode,
                    AUD.AuditoriumName,
                    AUD.ExamForm

                from
                    rbd_Stations ST
                    inner join rbd_Auditoriums AUD on AUD.StationId = ST.StationId

                where
                    ST.DeleteType = 0 and AUD.DeleteType = 0
                    and ST.Region = :region {0} {1}
                ", governmentIds.Any() ? " and ST.GovernmentID in (:governmentIds) " : string.Empty,
                stationIds.Length > 0 ? " and ST.StationID in (:StationID)" : string.Empty)
            );

            q.SetParameter("region", Key.RegionCode);
            if (governmentIds.Any())
                q.SetParameterList("governmentIds", governmentIds);
            if (stationIds.Length > 0)
                q.SetParameterList("StationID", stationIds);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(SRAuditoriumsItem)));
            return q.Execute().ToList();
        }

        /// <summary>
        /// Gives the latest CreateDate among seating property rows per station and exam; a station
        /// exam with no seating property row has no row here.
        /// </summary>
        protected virtual List<PlantingDates> GetPlantingDates(int[] examGlobalIds, Guid[] governmentIds, Guid[] stationIds)
        {
            SimpleQuery<PlantingDates> q = new SimpleQuery<PlantingDates>(
                typeof(RbdStations), QueryLanguage.Sql,
            String.Format(@"
                select
                	SE.StationID,
                    SE.ExamGlobalID,
                    max(SP.CreateDate) CreateDate
                from
                    rbd_SeatingProperty SP
                    inner join rbd_ParticipantsExamPStation PEPS on PEPS.PExamPlacesOnStationID = SP.PExamPlacesOnStationID
                    inner join rbd_StationsExams SE on SE.StationsExamsID = PEPS.StationsExamsID
                    inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                    inner join rbd_Stations ST on ST.StationID = SE.StationID
                where ST.DeleteType = 0
                    and ST.Region = :region 
                    and E.ExamGlobalId in (:examGlobalIds) {0} {1}
                group by
                	SE.StationID,
                    SE.ExamGlobalID
                ", governmentIds.Any() ? " and ST.GovernmentID in (:governmentIds) " : string.Empty,
                stationIds.Length > 0 ? " and ST.StationID in (:StationID)" : string.Empty)
            );

            q.SetParameter("region", Key.RegionCode);
            q.SetParameterList("examGlobalIds", examGlobalIds);
            if (governmentIds.Any())
                q.SetParameterList("governmentIds", governmentIds);
            if (stationIds.Length > 0)
                q.SetParameterList("StationID", stationIds);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(PlantingDates)));
            return q.Execute().ToList();
        }

        /// <summary>
        /// Returns every auditorium assignment of the region's stations for all exams with its
        /// format code, limit flag and capacity. There is no exam filter, so GetItems narrows the
        /// rows in memory by station, auditorium and exam. If a key repeats, the First and
        /// FirstOrDefault calls there take whichever row comes first.
        /// </summary>
        protected virtual List<ExamAuditoriumFormat> GetExamAuditoriumFormats(Guid[] governmentIds, Guid[] stationIds)
        {
            SimpleQuery<ExamAuditoriumFormat> q = new SimpleQuery<ExamAuditoriumFormat>(
                typeof(RbdStations), QueryLanguage.Sql,
            String.Format(@"
                SELECT se.StationID, se.ExamGlobalID , sea.AuditoriumID, sea.ExamFormatCode, sea.LimitPotencial, sea.PlacesCount
                FROM dbo.rbd_StationExamAuditory sea
                    JOIN dbo.rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                    JOIN dbo.dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                    JOIN dbo.rbd_Auditoriums a ON a.AuditoriumID = sea.AuditoriumID
                    inner join rbd_Stations ST on ST.StationID = SE.StationID
                WHERE ST.DeleteType = 0
                    and ST.Region = :region {0} {1}
                ", governmentIds.Any() ? " and ST.GovernmentID in (:governmentIds) " : string.Empty,
                stationIds.Length > 0 ? " and ST.StationID in (:StationID)" : string.Empty)
            );

            q.SetParameter("region", Key.RegionCode);
            if (governmentIds.Any())
                q.SetParameterList("governmentIds", governmentIds);
            if (stationIds.Length > 0)
                q.SetParameterList("StationID", stationIds);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(ExamAuditoriumFormat)));
            return q.Execute().ToList();
        }

        /// <summary>
        /// Returns, per participant and exam, the non-preparation auditorium reached through the
        /// PEPS seating, for participants whose own Region matches the key region.
        /// </summary>
        protected virtual List<WrittenAudtioriumsByParticipants> GetWrittenAuditoriums(Guid[] participantsIds, int[] examsGlobalIds)
        {
            // Checked before the query is built, so an empty exam list returns an empty list
            // without a database call.
            if (!examsGlobalIds.Any()) return new List<WrittenAudtioriumsByParticipants>();

            SimpleQuery<WrittenAudtioriumsByParticipants> query = new SimpleQuery<WrittenAudtioriumsByParticipants>(
                typeof(RbdStations), QueryLanguage.Sql,
            String.Format(@"
                SELECT 

                E.ExamGlobalID as ExamGlobalId,
                E.ExamDate as ExamDate,
                E.SubjectCode as SubjectCode,
                P.ParticipantID as ParticipantId,
                SEA.IsPreparation as IsPreparation,
                A.ExamForm as ExamForm,
                A.AuditoriumId as AuditoriumId,
                A.AuditoriumCode as AuditoriumCode,
                A.AuditoriumName as AuditoriumName


                FROM rbd_participants P

                JOIN rbd_ParticipantsExams PE ON P.ParticipantID = PE.ParticipantID
                JOIN dat_Exams E ON PE.ExamGlobalID = E.ExamGlobalID
                JOIN rbd_ParticipantsExamsOnStation PEOS ON PEOS.ParticipantsExamsID = PE.ParticipantsExamsID
                JOIN rbd_ParticipantsExamPStation PEPS ON PEPS.ParticipantsExamsOnStationID = PEOS.ParticipantsExamsOnStationID
                JOIN rbd_StationExamAuditory SEA ON PEPS.StationExamAuditoryID = SEA.StationExamAuditoryID
                JOIN rbd_Auditoriums A ON A.AuditoriumID = SEA.AuditoriumID

                WHERE P.Region = :region AND P.ParticipantID in (:part) AND SEA.IsPreparation = 0 AND E.ExamGlobalId in (:exams)
                "));

            query.SetParameter("region", Key.RegionCode);
            query.SetParameterList("part", participantsIds);
            query.SetParameterList("exams", examsGlobalIds);
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(WrittenAudtioriumsByParticipants)));
            return query.Execute().ToList();
        }

        #endregion

        #region Обработка данных
        protected static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        /// <summary>
        /// Assembles the report: GetStations picks the stations, the other queries fetch rows for
        /// all matching stations and exams at once, and loops attach them to
        /// StationsReportExamsItem and StationsReportItem objects by StationId and ExamGlobalId.
        /// withSeating filters stations in SQL and, when true, also drops EGE exams without
        /// seating. giaForm chooses how voice places are counted.
        /// </summary>
        public StationsReportItem[] GetItems(bool? withSeating, Guid[] governmentIds,
            Guid[] stationIds, int[] examGlobalIds, GiaForm giaForm)
        {
            StationsReportItem[] stations = GetStations(examGlobalIds, withSeating, 
                governmentIds, stationIds, giaForm);
            // When no station qualifies, returns an empty array without running any other query.
            if (stations.Length == 0)
                return new List<StationsReportItem>().ToArray();
            // Exams are fetched only for the stations just returned, while the queries below
            // filter by the caller's stationIds (all stations when empty); rows of other stations
            // are never matched in the loops.
            StationsReportExamsItem[] exams = GetExams(
                examGlobalIds, governmentIds, 
                    stations.Select(x => x.StationId).ToArray());
            List<LimitReportItem> limitItems = GetLimits(examGlobalIds, governmentIds, stationIds);
            StationsReportPlacesItem[] places = GetPlaces(examGlobalIds, governmentIds, stationIds);
            // OrderBy is deferred, so these sequences are re-sorted each time the loops enumerate
            // them. They still yield the same row objects from the arrays the queries returned, so
            // fields set on a planting row in the first loop persist into later filters.
            var plantingVoice = GetPlantingVoice(examGlobalIds, governmentIds, stationIds).OrderBy(x => x.SchoolName).ThenBy(x => x.FIO);
            var planting = GetPlanting(examGlobalIds, governmentIds, stationIds).OrderBy(x => x.SchoolName).ThenBy(x => x.FIO);
            var distributed = GetDistributed(examGlobalIds, governmentIds, stationIds).OrderBy(x => x.SchoolName).ThenBy(x => x.Fio);
            StationsReportSchoolsItem[] schools = GetSchools(examGlobalIds, governmentIds, stationIds);
            // Workers are ordered by FullFIO, so item.Workers and each Managers list keep that
            // order.
            var workers = GetWorkers(examGlobalIds, governmentIds, stationIds).OrderBy(x => x.FullFIO);
            var auditoriums = GetAuditoriums(governmentIds, stationIds).OrderBy(x => x.AuditoriumCode);
            var datesList = GetPlantingDates(examGlobalIds, governmentIds, stationIds);

            var examAuditoriumFormats = GetExamAuditoriumFormats(governmentIds, stationIds);

             // Only rows from the second GetWorkers branch can match, since the first branch
             // returns a null AuditoriumId.
             var managers = workers.Where(x => x.SWorkerPositionCode == 2 && x.AuditoriumId != null);
            // First pass over planting rows fills manager and format fields; AvgAuditoriums later
            // copies these per auditorium through FirstOrDefault.
            foreach (StationsReportPlantingItem item in planting)
            {
                var tempManagers =
                    managers.Where(
                        x => x.AuditoriumId == item.AuditoriumId && x.ExamGlobalId == item.ExamGlobalId).ToList();
                if (tempManagers.Count > 0)
                {
                    // With several managers for one auditorium and exam, the first in FullFIO
                    // order is used; with none, ManagerFIO keeps its previous value.
                    item.ManagerFIO = tempManagers[0].FIO;
                }
                // First requires, for each planting row, a format row with the same station,
                // auditorium and exam, and throws InvalidOperationException when there is none;
                // the same lookup is repeated for LimitPotencial.
                item.AuditoriumFormatCode =
                    examAuditoriumFormats.First(
                            x => x.StationId == item.StationId && x.AuditoriumId == item.AuditoriumId
                                && x.ExamGlobalId == item.ExamGlobalId).ExamFormatCode;
                item.AuditoriumLimitPotencial =
                    examAuditoriumFormats.First(
                            x => x.StationId == item.StationId && x.AuditoriumId == item.AuditoriumId
                                && x.ExamGlobalId == item.ExamGlobalId).LimitPotencial;
            }


            // Second pass fills each station exam; it must follow the first pass because
            // AvgAuditoriums reads AuditoriumFormatCode and AuditoriumLimitPotencial from the
            // planting rows.
            foreach (StationsReportExamsItem item in exams)
            {
                // A worker matches by exam id or, when its exam id is null, by exam date. Example:
                // a worker without an exam id dated the same day as two exams of the station is
                // listed under both.
                item.Workers = workers.Where(x => x.StationId == item.StationId
                    && (x.ExamGlobalId == item.ExamGlobalId
                        || (x.ExamGlobalId == null && x.ExamDate == item.ExamDate))).ToList();
                // GetPlaces can return more than one row per station and exam because it also
                // groups by the station-exam link, so the fields below are sums over itemPlaces;
                // an empty list gives 0.
                List<StationsReportPlacesItem> itemPlaces = places.Where(x => x.ExamGlobalId == item.ExamGlobalId
                    && x.StationId == item.StationId).ToList();

                item.Places = itemPlaces.Sum(x => x.Places);
                if (giaForm == GiaForm.StandardAndVoice)
                {
                    // For the written-and-oral form, shared voice places are the distinct places actually in
                    // use, while limited ones come from the place count.
                    item.VoicePlacesShare = itemPlaces.Sum(x => x.VoicePlacesShareInUse);
                    item.VoicePlacesLimit = itemPlaces.Sum(x => x.VoicePlacesLimit);
                    // In both branches VoicePlaces is the sum of its shared and limited parts,
                    // never a separately queried total.
                    item.VoicePlaces = item.VoicePlacesShare + item.VoicePlacesLimit;
                }
                else
                {
                    // For other forms the planned shared and limited counts pass through
                    // GetWorkPlaceCount per places row before summing.
                    item.VoicePlacesShare = itemPlaces.Sum(x => x.AppointShareVoicePlacesCount.GetWorkPlaceCount());
                    item.VoicePlacesLimit = itemPlaces.Sum(x => x.AppointLimitVoicePlacesCount.GetWorkPlaceCount());
                    item.VoicePlaces = item.VoicePlacesShare + item.VoicePlacesLimit;
                }
                // Training places and auditorium counts are plain sums of GetPlaces columns and do
                // not depend on giaForm.
                item.TrainingPlaces = itemPlaces.Sum(x => x.TrainingPlaces);
                item.Auditoriums = itemPlaces.Sum(x => x.Auditoriums);
                // Limits come from GetLimits, matched by exam and station; no matching row sums to
                // 0.
                item.Limits = limitItems.Where(x => x.ExamGlobalId == item.ExamGlobalId && x.StationId == item.StationId).Sum(x => x.LimitsCount);
                item.LimitPlaces = itemPlaces.Sum(x => x.LimitPlaces);
                item.LimitVoicePlaces = itemPlaces.Sum(x => x.LimitVoicePlaces);
                // Adds to the field's current value. Example: LimitPlaces 30 and LimitVoicePlaces
                // 10 add 20 plus GetWorkPlaceCount(10), so non-voice limited places count in full
                // and only the voice ones go through GetWorkPlaceCount.
                item.WorkerLimitPlacesCountInVoice += 
                      item.LimitPlaces
                    - item.LimitVoicePlaces
                    + ((int)item.LimitVoicePlaces).GetWorkPlaceCount();

                item.LimitAuditoriums = itemPlaces.Sum(x => x.LimitAuditoriums);
                item.LimitVoiceAuditoriums = itemPlaces.Sum(x => x.LimitVoiceAuditoriums);
                item.VoiceAuditoriumsPlaning = itemPlaces.Sum(x => x.VoiceAuditoriums);
                // TrainingAuditoriums is a SQL sum of IsPreparation over rows with ExamForm 4, so
                // it counts only preparation auditoriums of that form.
                item.TrainingAuditoriumsPlaning = itemPlaces.Sum(x => x.TrainingAuditoriums);

                // FirstOrDefault yields DateTime.MinValue when GetPlantingDates has no row for
                // this station and exam; the next line replaces that value with the fixed date it
                // constructs.
                var date = datesList.Where(x => x.StationID == item.StationId && x.ExamGlobalID == item.ExamGlobalId).Select(x => x.CreateDate).FirstOrDefault();
                item.PlantingDate = date == DateTime.MinValue ? new DateTime(1999, 1, 1) : date;
                // These lists are materialized here because the skip test below and the final
                // station loop both read them.
                item.Planting = planting.Where(x => x.ExamGlobalId == item.ExamGlobalId && x.StationId == item.StationId).ToList();
                item.DistributedPeople = distributed.Where(x => x.ExamGlobalId == item.ExamGlobalId && x.StationId == item.StationId).ToList();
                item.PlantingVoice = plantingVoice.Where(x => x.ExamGlobalId == item.ExamGlobalId && x.StationId == item.StationId).ToList();

                // When withSeating is true, an exam for which DatExams.IsEgeExam holds and that
                // has no row in either planting list is skipped, leaving its auditoriums, format
                // totals and schools unfilled. The station loop later excludes exactly such exams.
                // withSeating null counts as false.
                if (DatExams.IsEgeExam(item.ExamGlobalId) && !item.Planting.Any() && !item.PlantingVoice.Any() && (withSeating??false))
                    continue;
                // Groups this exam's planting rows by auditorium; descriptive fields come from
                // each group's first row and PlantingPeoples counts its rows, so a participant
                // with both seats appears in two groups. Subjects joins distinct code-name pairs
                // from every planting row with that auditorium and exam date, not only this
                // station or exam.
                item.AvgAuditoriums =
                    planting.Where(x => x.StationId == item.StationId && x.ExamGlobalId == item.ExamGlobalId)
                        .GroupBy(x => new
                                    {
                                        x.AuditoriumId
                                    })
                        .Select(g =>
                                new SRAuditoriumsItem

                                    {
                                        AuditoriumId = g.Key.AuditoriumId,
                                        AuditoriumCode = g.Select(x=>x.AuditoriumCode).FirstOrDefault(),
                                        AuditoriumName = g.Select(x=>x.AuditoriumName).FirstOrDefault(),
                                        AuditoriumFormatCode = g.Select(x=>x.AuditoriumFormatCode).FirstOrDefault(),
                                        AuditoriumFormatName = g.Select(x=>x.AuditoriumFormatName).FirstOrDefault(),
                                        LimitPotencial = g.Select(x=>x.AuditoriumLimitPotencial).FirstOrDefault(),
                                        ExamForm = g.Select(x=>x.ExamForm).FirstOrDefault(),
                                        PlacesCount = g.Select(x=>x.PlacesCount).FirstOrDefault(),
                                        PlantingPeoples = g.Count(),
                                        IsPreparation = g.Select(x=>x.IsPreparation).FirstOrDefault(),
                                        Managers =
                                            item.Workers.Where(
                                                b =>
                                                b.AuditoriumId == g.Key.AuditoriumId
                                                && b.SWorkerPositionCode == 2)
                                                .ToList(),
                                        Subjects =
                                            string.Join(", ",
                                                        planting.Where(b => b.AuditoriumId == g.Key.AuditoriumId
                                                                     && b.ExamDate == item.ExamDate).Select(
                                                                         c => c.SubjectCode + " - " + c.SubjectName).Distinct().ToArray())
                                    }).OrderBy(x => x.AuditoriumCode).ToList();
                // Attaches all auditoriums of the station. Codes are left-padded with zeros to ten
                // characters before sorting, so numeric codes sort by value: '7' becomes
                // '0000000007' and sorts before '12' as '0000000012'.
                item.ExamAuditoriums =
                    auditoriums.Where(x => x.StationId == item.StationId).OrderBy(x => x.AuditoriumCode.PadLeft(10, '0')).
                        ToList();
                // Format totals are collected only for ГВЭ (Gve) exams (AggregateGveAudInfo).
                if (item.TestTypeCode == TestTypeCode.Gve)
                {
                    // Collects only auditoriums that have a format row for this exam; the lambda's
                    // return skips the rest, so they add nothing to the totals.
                    var plannedExamAuditoriums = new List<SRAuditoriumsItem>();
                    item.ExamAuditoriums.ForEach(
                        aud =>
                            {
                                var extendedInfo = examAuditoriumFormats
                                    .FirstOrDefault(x =>
                                                        x.StationId == aud.StationId
                                                        && x.AuditoriumId == aud.AuditoriumId
                                                        && x.ExamGlobalId == item.ExamGlobalId);
                                if (extendedInfo == null) return;
                                // These assignments write onto the SRAuditoriumsItem objects from
                                // GetAuditoriums, the same instances held in item.ExamAuditoriums.
                                aud.AuditoriumFormatCode = extendedInfo.ExamFormatCode;
                                aud.LimitPotencial = extendedInfo.LimitPotencial;
                                aud.PlacesCount = extendedInfo.PlacesCount;
                                plannedExamAuditoriums.Add(aud);
                            });


                    // Each collected auditorium is aggregated once with its own format code.
                    foreach (var aud in plannedExamAuditoriums)
                    {
                        AggregateGveAudInfo(item, aud.AuditoriumFormatCode, aud);
                    }
                }
                // Schools are matched by station and exam from GetSchools.
                item.Schools = schools.Where(x => x.StationId == item.StationId && x.ExamGlobalId == item.ExamGlobalId).ToList();
            }

            // Final pass attaches exams to stations. An exam is dropped only when withSeating is
            // true, IsEgeExam holds, Planting is empty and PlantingVoice is empty. Exams skipped
            // by the continue above meet that test, so none of them reaches a station.
            foreach (StationsReportItem item in stations)
            {
                item.Exams = exams.Where(x => x.StationId == item.StationId
                    && (!((withSeating ?? false) && DatExams.IsEgeExam(x.ExamGlobalId) && !x.Planting.Any())
                        || x.PlantingVoice.Any())).ToList();
            }
            // Stations with no exam left after that filter are removed, so a station from
            // GetStations can still be absent from the result.
            return stations.Where(x => x.Exams.Any()).ToArray();
        }

        /// <summary>
        /// Adds one auditorium to the exam's Gve counters for its format: 1 to the auditorium count
        /// and its capacity to the place count, and the same to the limited counters when
        /// LimitPotencial is above 0. Atlas, NarrowTablets and Essay then recurse with
        /// ExamFormatCode.No, so they also count as standard; Oral does not, and codes without a
        /// case change nothing. Example: Atlas, 20 places, LimitPotencial 1 adds 1, 1, 20 and 20 to
        /// both GveDict and GveStd counters.
        /// </summary>
        private void AggregateGveAudInfo(StationsReportExamsItem item, ExamFormatCode enumformatCode, SRAuditoriumsItem srAuditoriumsItem)
        {
            switch (enumformatCode)
            {
                case ExamFormatCode.No:
                    item.GveStdAudCount += 1;
                    item.GveStdLimitAudCount += srAuditoriumsItem.LimitPotencial > 0 ? 1: 0;
                    item.GveStdPlaceCount += srAuditoriumsItem.PlacesCount;
                    item.GveStdLimitPlaceCount += srAuditoriumsItem.LimitPotencial > 0 ? srAuditoriumsItem.PlacesCount : 0;
                    break;
                case ExamFormatCode.Oral:
                    item.GveVoiceAudCount += 1;
                    item.GveVoiceLimitAudCount += srAuditoriumsItem.LimitPotencial > 0 ? 1 : 0;
                    item.GveVoicePlaceCount += srAuditoriumsItem.PlacesCount;
                    item.GveVoiceLimitPlaceCount += srAuditoriumsItem.LimitPotencial > 0 ? srAuditoriumsItem.PlacesCount : 0;
                    break;
                case ExamFormatCode.Atlas:
                    item.GveDictAudCount += 1;
                    item.GveDictLimitAudCount += srAuditoriumsItem.LimitPotencial > 0 ? 1 : 0;
                    item.GveDictPlaceCount += srAuditoriumsItem.PlacesCount;
                    item.GveDictLimitPlaceCount += srAuditoriumsItem.LimitPotencial > 0 ? srAuditoriumsItem.PlacesCount : 0;
                    AggregateGveAudInfo(item, ExamFormatCode.No, srAuditoriumsItem);
                    break;
                case ExamFormatCode.NarrowTablets:
                    item.GveNarrAudCount += 1;
                    item.GveNarrLimitAudCount += srAuditoriumsItem.LimitPotencial > 0 ? 1 : 0;
                    item.GveNarrPlaceCount += srAuditoriumsItem.PlacesCount;
                    item.GveNarrLimitPlaceCount += srAuditoriumsItem.LimitPotencial > 0 ? srAuditoriumsItem.PlacesCount : 0;
                    AggregateGveAudInfo(item, ExamFormatCode.No, srAuditoriumsItem);
                    break;
                
                case ExamFormatCode.Essay:
                    item.GveEssayAudCount += 1;
                    item.GveEssayLimitAudCount += srAuditoriumsItem.LimitPotencial > 0 ? 1 : 0;
                    item.GveEssayPlaceCount += srAuditoriumsItem.PlacesCount;
                    item.GveEssayLimitPlaceCount += srAuditoriumsItem.LimitPotencial > 0 ? srAuditoriumsItem.PlacesCount : 0;
                    AggregateGveAudInfo(item, ExamFormatCode.No, srAuditoriumsItem);
                    break;
            }
        }
        #endregion
    }
}
