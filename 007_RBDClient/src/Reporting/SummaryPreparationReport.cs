/*
 * Builds a readiness summary for the current region in two groupings, one row per government body
 * and one row per area. Each method runs one native SQL statement through Castle ActiveRecord's
 * SimpleQuery, and each output column comes from its own aggregate subquery. string.Format first
 * fills the SQL placeholders with filter fragments taken from SqlHelper and the configuration. The
 * method then binds wave, test type, region and GVE test type as named parameters and maps the
 * result columns onto SummaryPreparationItem by alias. The region code and the lock setting are
 * resolved from the Windsor container on every access, so the container must be set up before
 * either method runs.
 */
using System.Linq;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Отчет "Ведомость готовности к проведению ..."
    /// </summary>
    public class SummaryPreparationReport
    {
        /// <summary>
        /// Resolved from the container on every read, not cached. Its RegionCode becomes the
        /// :region parameter that scopes schools, participants, stations and workers in both
        /// queries.
        /// </summary>
        private static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        /// <summary>
        /// Protected, so derived classes can use it too. Here only BlockByDateEnabled is read; it
        /// decides whether the lock-status condition is injected into the EGE registration
        /// subquery.
        /// </summary>
        protected static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        /// <summary>
        /// Получить МОУО
        /// </summary>
        /// <param name="wave">Код волны</param>
        /// <param name="testType">Код типа испытаний</param>
        public static SummaryPreparationItem[] GetMOUOItems(int? wave, int? testType)
        {
            // Starts from every non-deleted government of the region and left-joins one aggregate
            // subquery per column, each grouped by GovernmentID. The left joins keep governments
            // that have no schools, stations or registrations, and coalesce turns their missing
            // aggregates into 0. The registration subqueries use count(distinct ParticipantID), so
            // a participant with three exams in the wave counts once. The lock join is per exam:
            // with the filter on, that participant still counts if at least one exam lacks lock
            // status 1. A missing lock row coalesces to 0 and is kept. Any literal brace added to
            // this SQL must be doubled for string.Format.
            var query = new SimpleQuery<SummaryPreparationItem>(typeof(RbdSchools),
                                                               QueryLanguage.Sql,
                                                               string.Format(@"
                select
                  G.GovernmentCode Code,
                  G.GovernmentName ItemName,
                  coalesce(A1.SchoolCount, 0) as SchoolCount,
                  coalesce(A1.People9, 0) as People9,
                  coalesce(A1.People11, 0) as People11,
                  coalesce(A2.RegisteredEge, 0) as RegisteredEge,
                  coalesce(A10.RegisteredComposing, 0) as RegisteredComposing,
                  coalesce(A11.RegisteredStatement, 0) as RegisteredStatement,
                  coalesce(A5.RegisteredGve, 0) as RegisteredGve,
                  coalesce(A3.Ppe_all, 0) as Ppe_all,
                  coalesce(A3.AuditoriumsCount, 0) as AuditoriumsCount,
                  coalesce(A3.SVolume, 0) as SVolume,
                  coalesce(A4.Ppe_workers_all, 0) as Ppe_workers_all,
                  coalesce(A6.RegisteredCategoryOne, 0) as RegisteredCategoryOne
                from 
	                rbd_Governments G
                    left join
	                (
                        select
                            S.GovernmentID,
                            count(*) as SchoolCount,
                            sum(S.People9) as People9,
                            sum(S.People11) as People11
                        from rbd_Schools S
                        where S.DeleteType = 0 and S.REGION = :region
                        group by S.GovernmentID
                    ) A1 on A1.GovernmentID = G.GovernmentID
                    left join
                    (
                        select 
        	                S.GovernmentID,
        	                count(distinct cast(P.ParticipantID as varchar(100))) as RegisteredEge
                        from 
                            rbd_Schools S 
                            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                            inner join dat_Exams EX on EX.ExamGlobalID = PE.ExamGlobalID
                        where 
                            S.DeleteType = 0 and P.DeleteType = 0
                            and {1}
                            and EX.WaveCode = :wave and S.REGION = :region and EX.TestTypeCode = :testType {0}group by S.GovernmentID
                    ) A2 on A2.GovernmentID = G.GovernmentID
                    left join
                    (
                        select 
        	                S.GovernmentID,
        	                count(distinct cast(P.ParticipantID as varchar(100))) as RegisteredComposing
                        from 
                            rbd_Schools S 
                            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join dat_Exams EX on EX.ExamGlobalID = PE.ExamGlobalID
                        where 
                            S.DeleteType = 0 and P.DeleteType = 0
                            and {2}
                            and EX.WaveCode = :wave and S.REGION = :region and EX.TestTypeCode = :testType
                            group by S.GovernmentID
                    ) A10 on A10.GovernmentID = G.GovernmentID
                    left join
                    (
                        select 
        	                S.GovernmentID,
        	                count(distinct cast(P.ParticipantID as varchar(100))) as RegisteredStatement
                        from 
                            rbd_Schools S 
                            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join dat_Exams EX on EX.ExamGlobalID = PE.ExamGlobalID
                        where 
                            S.DeleteType = 0 and P.DeleteType = 0
                            and {3}
                            and EX.WaveCode = :wave and S.REGION = :region and EX.TestTypeCode = :testType
                            group by S.GovernmentID
                    ) A11 on A11.GovernmentID = G.GovernmentID
                    left join
                    (
                        select 
        	                S.GovernmentID,
        	                count(distinct cast(P.ParticipantID as varchar(100))) as RegisteredGve
                        from 
                            rbd_Schools S 
                            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join dat_Exams EX on EX.ExamGlobalID = PE.ExamGlobalID
                        where 
                            S.DeleteType = 0 and P.DeleteType = 0
                            and {4}
                            and EX.WaveCode = :wave and S.REGION = :region and EX.TestTypeCode = :gveTestType
                            group by S.GovernmentID
                    ) A5 on A5.GovernmentID = G.GovernmentID
                    left join
                    (
    	                select
        	                ST.GovernmentID,
                            count(*) as Ppe_all,
                            sum(ST.AuditoriumsCount) as AuditoriumsCount,
                            sum(ST.sVolume) as SVolume
                        from rbd_Stations ST
                        where ST.DeleteType = 0 and ST.REGION = :region 
                        group by ST.GovernmentID
                    ) A3 on A3.GovernmentID = G.GovernmentID
                    left join
                    (
		                select
        	                SW.GovernmentID, 
        	                count(*) as Ppe_workers_all
		                from rbd_StationWorkers SW 
                        where SW.DeleteType = 0 and SW.REGION = :region
                        group by SW.GovernmentID
                    ) A4 on A4.GovernmentID = G.GovernmentID
                    left join
                    (
                        SELECT 
                            s.GovernmentID, 
                            COUNT(*) as RegisteredCategoryOne
                        FROM rbd_Schools s
                        JOIN rbd_Participants p ON p.SchoolRegistration = s.SchoolID
                        WHERE s.DeleteType = 0
	                        AND p.DeleteType = 0
                            AND s.REGION = :region
	                        AND p.ParticipantCategoryFK = 1
                        GROUP BY s.GovernmentID
                    ) A6 on A6.GovernmentID = G.GovernmentID
                where G.DeleteType = 0 and G.REGION = :region
                order by G.GovernmentCode
                ", ConfigService.BlockByDateEnabled ? "  and COALESCE(l.LockStatusCode, 0) !=  1 " : string.Empty,
                                                       SqlHelper.FlagIsSet("P.Gia", (int)Gia.Gia11),
                                                       SqlHelper.OnlyComposing("EX"),
                                                       SqlHelper.OnlyStatement("EX"),
                                                       SqlHelper.FlagIsSet("P.Gia", (int)Gia.Gia9)
                                                       ));
            // wave.Value and testType.Value throw InvalidOperationException when the argument is
            // null, so callers must pass both codes. In that case Execute is never reached.
            query.SetParameter("wave", wave.Value);
            // The same region value filters the outer government rows and every subquery. A
            // government from another region is therefore never listed, and schools or stations
            // from another region never feed a count.
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("testType", testType.Value);
            // The GVE column always binds TestTypeCode.Gve, whatever testType holds. For example,
            // a call with any testType still counts GVE registrations for the same wave. Every
            // named parameter in the SQL must be bound before Execute, including this one, which
            // only the RegisteredGve subquery uses.
            query.SetParameter("gveTestType", TestTypeCode.Gve);

            // AliasToBean assigns each column alias (Code, ItemName, SchoolCount and the rest) to
            // the same-named property of SummaryPreparationItem, so aliases and property names
            // must match. Changing one side alone breaks the mapping.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(SummaryPreparationItem)));

            // Returns one item per non-deleted government of the region, in GovernmentCode order,
            // with zeros wherever a subquery found nothing. The school, station, worker and
            // category-one counts do not depend on wave or testType. Only the four registration
            // columns do.
            return query.Execute();
        }
        /// <summary>
        /// Получить АТЕ
        /// </summary>
        /// <param name="wave">Код волны</param>
        /// <param name="testType">Код типа испытаний</param>
        public static SummaryPreparationItem[] GetATEItems(int? wave, int? testType)
        {
            // Same shape as the government query, but grouped by area. Schools join through AreaFK
            // and stations through AreaID. The argument list fills {0} to {5} in order, where {5}
            // is the SqlHelper participant condition on P. That condition is added to the EGE,
            // composing, statement and GVE subqueries but not to the category-one count.
            // Ppe_workers_all is the constant 0 here, and no worker table is joined. The outer
            // rows are filtered only by A.IsDeleted = 0, with no region condition. Every
            // non-deleted area is therefore listed, and an area without matching schools or
            // stations in the region shows zeros. In the EGE subquery, an empty {0} still leaves a
            // valid "and {5}" after it.
            var query = new SimpleQuery<SummaryPreparationItem>(typeof(RbdSchools),
                                                             QueryLanguage.Sql,
                                                             string.Format(@"
                select
                  A.AreaCode Code,
                  A.AreaName ItemName,
                  coalesce(A1.SchoolCount, 0) as SchoolCount,
                  coalesce(A1.People9, 0) as People9,
                  coalesce(A1.People11, 0) as People11,
                  coalesce(A2.RegisteredEge, 0) as RegisteredEge,
                  coalesce(A4.RegisteredGve, 0) as RegisteredGve,
                  coalesce(A10.RegisteredComposing, 0) as RegisteredComposing,
                  coalesce(A11.RegisteredStatement, 0) as RegisteredStatement,
                  coalesce(A3.Ppe_all, 0) as Ppe_all,
                  coalesce(A3.AuditoriumsCount, 0) as AuditoriumsCount,
                  coalesce(A3.SVolume, 0) as SVolume,
                  0 as Ppe_workers_all,
                  coalesce(A5.RegisteredCategoryOne, 0) as RegisteredCategoryOne
                from 
	                rbd_Areas A
                    left join
	                (
                        select
                            S.AreaFK,
                            count(*) as SchoolCount,
                            sum(S.People9) as People9,
                            sum(S.People11) as People11
                        from rbd_Schools S
                        where S.DeleteType = 0 and S.REGION = :region
                        group by S.AreaFK
                    ) A1 on A1.AreaFK = A.AreaID
                    left join
                    (
                        select 
        	                S.AreaFK,
        	                count(distinct cast(P.ParticipantID as varchar(100))) as RegisteredEge
                        from 
                            rbd_Schools S 
                            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                            inner join dat_Exams EX on EX.ExamGlobalID = PE.ExamGlobalID
                        where 
                            S.DeleteType = 0 and P.DeleteType = 0
                            and {1}
                            and EX.WaveCode = :wave and S.REGION = :region and EX.TestTypeCode = :testType {0} and {5} group by S.AreaFK
                    ) A2 on A2.AreaFK = A.AreaID
                     left join
                    (
                        select 
        	                S.AreaFK,
        	                count(distinct cast(P.ParticipantID as varchar(100))) as RegisteredComposing
                        from 
                            rbd_Schools S 
                            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join dat_Exams EX on EX.ExamGlobalID = PE.ExamGlobalID
                        where 
                            S.DeleteType = 0 and P.DeleteType = 0
                            and {2}
                            and EX.WaveCode = :wave and S.REGION = :region and EX.TestTypeCode = :testType
                            and {5} group by S.AreaFK
                    ) A10 on A10.AreaFK = A.AreaID
                     left join
                    (
                        select 
        	                S.AreaFK,
        	                count(distinct cast(P.ParticipantID as varchar(100))) as RegisteredStatement
                        from 
                            rbd_Schools S 
                            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join dat_Exams EX on EX.ExamGlobalID = PE.ExamGlobalID
                        where 
                            S.DeleteType = 0 and P.DeleteType = 0
                            and {3}
                            and EX.WaveCode = :wave and S.REGION = :region and EX.TestTypeCode = :testType
                            and {5} group by S.AreaFK
                    ) A11 on A11.AreaFK = A.AreaID
                    left join
                    (
                        select 
        	                S.AreaFK,
        	                count(distinct cast(P.ParticipantID as varchar(100))) as RegisteredGve
                        from 
                            rbd_Schools S 
                            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join dat_Exams EX on EX.ExamGlobalID = PE.ExamGlobalID 
                        where 
                            S.DeleteType = 0 and P.DeleteType = 0
                            and {4}
                            and EX.WaveCode = :wave and S.REGION = :region and EX.TestTypeCode = :gveTestType
                            and {5} group by S.AreaFK
                    ) A4 on A4.AreaFK = A.AreaID
                    left join
                    (
    	                select
        	                ST.AreaID,
                            count(*) as Ppe_all,
                            sum(ST.AuditoriumsCount) as AuditoriumsCount,
                            sum(ST.sVolume) as SVolume
                        from rbd_Stations ST
                        where ST.DeleteType = 0 and ST.REGION = :region
                        group by ST.AreaID
                    ) A3 on A3.AreaID = A.AreaID
                    left join
                    (
                        SELECT 
                            s.AreaFK as AreaID, 
                            COUNT(*) as RegisteredCategoryOne
                        FROM rbd_Schools s
                        JOIN rbd_Participants p ON p.SchoolRegistration = s.SchoolID
                        WHERE s.DeleteType = 0
	                        AND p.DeleteType = 0
                            AND s.REGION = :region
	                        AND p.ParticipantCategoryFK = 1
                        GROUP BY s.AreaFK
                    ) A5 on A5.AreaID = A.AreaID
                where A.IsDeleted = 0
                order by A.AreaCode", ConfigService.BlockByDateEnabled ? "  and COALESCE(l.LockStatusCode, 0) !=  1 " : string.Empty,
                                                       SqlHelper.FlagIsSet("P.Gia", (int)Gia.Gia11),
                                                       SqlHelper.OnlyComposing("EX"),
                                                       SqlHelper.OnlyStatement("EX"),
                                                       SqlHelper.FlagIsSet("P.Gia", (int)Gia.Gia9),
                                                       SqlHelper.OnlyTrueParticipants("P")
                                                       ));
            // As in the government query, a null wave or testType throws here before anything is
            // sent. The region code is resolved again from the container rather than reused from
            // the other method.
            query.SetParameter("wave", wave.Value);
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("testType", testType.Value);
            // GVE registrations again use the fixed TestTypeCode.Gve rather than the caller's
            // testType. The parameter must be bound because the RegisteredGve subquery references
            // it.
            query.SetParameter("gveTestType", TestTypeCode.Gve);

            // The aliases include the literal "0 as Ppe_workers_all", so the mapped items still
            // get that property set, always to zero.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(SummaryPreparationItem)));

            // Returns one item per non-deleted area, ordered by AreaCode. The array is empty only
            // when no non-deleted area exists, because area rows do not depend on region, wave or
            // test type.
            return query.Execute();
        }
    }
}
