/*
 * Builds per-station counts for the region in Key.RegionCode from one raw SQL query each, either
 * for a single exam or for every exam held on a given date. Each query left-joins three grouped
 * subqueries: distinct auditoriums used, distinct non-deleted participants placed on the station,
 * and distinct station workers whose position code is 2. Optional government and area filters are
 * spliced into the SQL text, and their parameters are bound under the same test. NHibernate's
 * AliasToBean maps each row onto a ManagerWantItem. Rows whose IsNull is true are dropped before
 * the array is returned.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting.SharedData {
    /// <summary>
    /// Stateless; every call runs a fresh query and holds nothing between calls.
    /// </summary>
    public static class ManagerWant {

        /// <summary>
        /// Resolves IKeyCode from the container on each access, so every query reads RegionCode
        /// from whatever the container returns at that moment.
        /// </summary>
        private static IKeyCode Key {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Returns one row for each non-deleted station in the region, even when it has no activity
        /// for the exam, because the three subqueries are left-joined. Missing subquery rows become
        /// 0 through coalesce. For example, a station with 3 auditoriums, no participants and 1
        /// matching worker yields UsedAud 3, DistibutedPeople 0 and DistributedManager 1.
        /// </summary>
        private static ManagerWantItem[] GetByExam(int exam, Guid? governmentId, Guid? areaId) {
            // Format slot {0} receives the GovernmentID clause and {1} the AreaID clause, or empty
            // strings when the filter is absent. The outer group by lists StationID, GovernmentID
            // and AreaID, so the sums wrap a single joined value for each station.
            var query = new SimpleQuery<ManagerWantItem>(typeof(RbdStations), QueryLanguage.Sql,

                string.Format(@"
                select
	                ST.StationID as StationId,
	                ST.GovernmentID as GovernmentId,
	                ST.AreaId as AreaId,
                    sum(coalesce(B1.UsedAud, 0)) as UsedAud,
	                sum(coalesce(B2.DPeople, 0)) as DistibutedPeople,
                    sum(coalesce(B3.DManager, 0)) as DistributedManager
                from
	                rbd_Stations ST
                    left join 
	                (
                        select
                            IST.StationID,
                            count(distinct cast(ISEA.AuditoriumID as varchar(100))) as UsedAud
                        from
                            rbd_StationsExams ISE
                            inner join rbd_Stations IST on IST.StationID = ISE.StationID
                            inner join rbd_StationExamAuditory ISEA on ISEA.StationsExamsID = ISE.StationsExamsID
                        where IST.DeleteType = 0 and ISE.ExamGlobalID = :exam
                        group by
                            IST.StationID
                    ) B1 on B1.StationID = ST.StationID
                    left join
                    (
                        select
                            ST.StationID,
                            count(distinct cast(P.ParticipantID as varchar(100))) as DPeople
                        from rbd_Participants P
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                            inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                            inner join rbd_Stations ST on ST.StationID = SE.StationID
                        where P.DeleteType = 0 and ST.DeleteType = 0
                            and PE.ExamGlobalID = :exam
                        group by
                            ST.StationID
                    ) B2 on B2.StationID = ST.StationID
                    left join
                    (
    	                select
        	                SE.StationID,
                            count(distinct cast(SWE.StationWorkerId as varchar(100))) DManager
                        from
        	                rbd_StationsExams SE
                            inner join rbd_StationWorkerOnExam SWE on SWE.StationsExamsID = SE.StationsExamsID
                            inner join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWE.SWorkerPositionID
                            inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                        where
        	                E.ExamGlobalID = :exam
                            and SWP.SWorkerPositionCode = 2
                        group by
        	                SE.StationID
                    ) B3 on B3.StationID = ST.StationID
                where
	                ST.DeleteType = 0 and ST.REGION = :region
                    {0} {1}
                group by
	                ST.StationID,
                    ST.GovernmentID,
                    ST.AreaID
            ", governmentId.HasValue ? " and ST.GovernmentID = :moyo " : string.Empty, areaId.HasValue ? " and ST.AreaID = :ate " : string.Empty));

            // The same :exam value feeds the outer query and all three subqueries.
            query.SetParameter("exam", exam);
            query.SetParameter("region", Key.RegionCode);
            // Binding moyo and ate only under the HasValue tests that also inserted their clauses
            // keeps every named placeholder in the SQL text matched by a bound value.
            if (governmentId.HasValue)
                query.SetParameter("moyo", governmentId.Value);
            if (areaId.HasValue)
                query.SetParameter("ate", areaId.Value);

            // AliasToBean sets properties by column alias, so aliases such as DistibutedPeople
            // must keep their exact spelling to match ManagerWantItem's property names. Renaming
            // one on either side leaves that property unset.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ManagerWantItem)));

            // Filters out items whose IsNull is true after the query has already run.
            return query.Execute().Where(x => !x.IsNull).ToArray();
        }

        /// <summary>
        /// Unlike GetByExam, this query inner-joins rbd_StationsExams and dat_Exams on E.ExamDate,
        /// so a station appears only if it has an exam that day. It then yields one row for each
        /// station and exam pair. A station sitting two exams on the date gives two rows, each with
        /// its own counts.
        /// </summary>
        private static ManagerWantItem[] GetByDate(string examDate, Guid? governmentId, Guid? areaId) {
            // Each subquery groups by station and ExamGlobalID and is joined on both keys, so
            // counts for one exam never spill into another exam's row on the same date.
            var query = new SimpleQuery<ManagerWantItem>(typeof(RbdStations), QueryLanguage.Sql,

                string.Format(@"
                select
	                ST.StationID as StationId,
	                ST.GovernmentID as GovernmentId,
	                ST.AreaId as AreaId,
                    SE.ExamGlobalId,
                    sum(coalesce(B1.UsedAud, 0)) as UsedAud,
	                sum(coalesce(B2.DPeople, 0)) as DistibutedPeople,
                    sum(coalesce(B3.DManager, 0)) as DistributedManager
                from
	                rbd_Stations ST
                    inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                    inner join dat_Exams E on E.ExamGlobalId = SE.ExamGlobalId
                    left join 
	                (
                        select
                            IST.StationID,
                            E.ExamGlobalID,
                            count(distinct cast(ISEA.AuditoriumID as varchar(100))) as UsedAud
                        from
                            rbd_StationsExams ISE
                            inner join dat_Exams E on E.ExamGlobalID = ISE.ExamGlobalID
                            inner join rbd_Stations IST on IST.StationID = ISE.StationID
                            inner join rbd_StationExamAuditory ISEA on ISEA.StationsExamsID = ISE.StationsExamsID
                        where IST.DeleteType = 0 and E.ExamDate = :examDate
                        group by
                            IST.StationID,
                            E.ExamGlobalID
                    ) B1 on B1.StationID = ST.StationID and B1.ExamGlobalID = SE.ExamGlobalId
                    left join
                    (
                        select
                            ST.StationID,
                            E.ExamGlobalID,
                            count(distinct cast(P.ParticipantID as varchar(100))) as DPeople
                        from rbd_Participants P
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                            inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                            inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                            inner join rbd_Stations ST on ST.StationID = SE.StationID
                        where P.DeleteType = 0 and ST.DeleteType = 0
                            and E.ExamDate = :examDate
                        group by
                            ST.StationID,
                            E.ExamGlobalID
                    ) B2 on B2.StationID = ST.StationID and B2.ExamGlobalID = SE.ExamGlobalId
                    left join
                    (
                        select
                            SE.StationID,
                            E.ExamGlobalID,
                            count(distinct cast(SWE.StationWorkerId as varchar(100))) DManager
                        from
                            rbd_StationsExams SE
                            inner join rbd_StationWorkerOnExam SWE on SWE.StationsExamsID = SE.StationsExamsID
                            inner join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SWE.SWorkerPositionID
                            inner join dat_Exams E on E.ExamGlobalID = SE.ExamGlobalID
                        where
                            E.ExamDate = :examDate
                            and SWP.SWorkerPositionCode = 2
                        group by
                            SE.StationID,
                            E.ExamGlobalID
                    ) B3 on B3.StationID = ST.StationID and B3.ExamGlobalID = SE.ExamGlobalId
                where
	                ST.DeleteType = 0 and ST.REGION = :region and E.ExamDate = :examDate
                    {0} {1}
                group by
	                ST.StationID,
                    ST.GovernmentID,
                    ST.AreaID,
                    SE.ExamGlobalId
            ", governmentId.HasValue ? " and ST.GovernmentID = :moyo " : string.Empty, areaId.HasValue ? " and ST.AreaID = :ate " : string.Empty));
            
            // examDate is bound as a string and compared directly with E.ExamDate in all four
            // places it appears.
            query.SetParameter("examDate", examDate);
            query.SetParameter("region", Key.RegionCode);
            if (governmentId.HasValue)
                query.SetParameter("moyo", governmentId.Value);
            if (areaId.HasValue)
                query.SetParameter("ate", areaId.Value);

            query.SetResultTransformer(Transformers.AliasToBean(typeof(ManagerWantItem)));

            return query.Execute().Where(x => !x.IsNull).ToArray();
        }

        /// <summary>
        /// Public entry for a single exam; moyo and ate become the government and area filters.
        /// </summary>
        public static ManagerWantItem[] GetAll(int exam, Guid? moyo, Guid? ate) {
            return GetByExam(exam, moyo, ate);
        }

        /// <summary>
        /// Overload chosen by a string date instead of an int exam; it returns one row for each
        /// station and exam pair.
        /// </summary>
        public static ManagerWantItem[] GetAll(string examDate, Guid? moyo, Guid? ate) {
            return GetByDate(examDate, moyo, ate);
        }
    }
}
