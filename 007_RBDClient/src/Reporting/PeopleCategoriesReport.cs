/*
 * Builds a per-school report of participant counts for the current region, split by whether a
 * participant's outgoing school matches the registration school, with a count per participant
 * category. GetItems runs one raw SQL query for the school rows and a second for per-school
 * category counts, then merges the two in memory. Both queries share the same participant, region
 * and optional wave, test-type and lock filters, which string.Format inserts into placeholders.
 * Each named parameter is set only under the condition that puts it into the SQL.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate;
using NHibernate.Transform;

using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using RBD.Client.Components;

namespace RBD.Client.Reporting
{
	public class PeopleCategoriesReport
	{
           /// <summary>
           /// Resolved from the container on every access; its RegionCode limits both queries to
           /// one region.
           /// </summary>
           private static TORNETOR.Client.Dto.Interfaces.IKeyCode Key
	        {
	          get { return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>();  }
	        }

        /// <summary>
        /// A wave of -1 drops the exam join, and with it the test-type and lock filters, so
        /// participants are counted whatever their exams. When moyo and ate are set they narrow the
        /// school rows by GovernmentID and AreaID, but not the category counts.
        /// </summary>
        public static PeopleCategoriesItem[] GetItems(Gia gia, Guid? moyo, Guid? ate, int wave, TestTypeCode testType)
		{
			// The inner union gives each school up to two rows. One counts participants whose
			// SchoolOutcoming differs or is null (Anothers), the other those whose SchoolOutcoming
			// equals SchoolRegistration (Ones), each with 0 in the other column, and the outer
			// group sums them: rows (7, 0) and (0, 12) become Anothers 7, Ones 12,
			// PeopleRegistered 19. Counts use distinct participant IDs because the exam join
			// yields one row per exam. {0} and {1} are the moyo and ate filters, {2} the exam and
			// lock joins, {3} the test-type filter and {4} the lock-status filter.
			SimpleQuery<PeopleCategoriesItem> subQuery = new SimpleQuery<PeopleCategoriesItem>(
				typeof (RbdParticipants), QueryLanguage.Sql, string.Format(@"
                select
	                S.SchoolID as SchoolId,
                    cast(S.SchoolCode as varchar(100)) as SchoolCode,
                    S.ShortName,
                    G.GovernmentID as GovernmentId,
                    cast(G.GovernmentCode as varchar(100)) as GovernmentCode,
                    G.GovernmentName,
                    A.AreaID as AreaId,
                    cast(A.AreaCode as varchar(100)) as AreaCode,
                    A.AreaName,
                    sum(A1.Anothers) + sum(A1.Ones) as PeopleRegistered,
                    sum(A1.Ones) as Ones,
                    sum(A1.Anothers) as Anothers
                from
	                (
                    select
                        IIS.SchoolID as SchoolId,
                        count(distinct cast(P.ParticipantID as varchar(100))) as Anothers,
                        0 as Ones
                    from 
                        rbd_Participants P
                        inner join rbd_Schools IIS on IIS.SchoolID = P.SchoolRegistration
                        {2}
                    where
                        P.DeleteType = 0 
                        and " + PeopleCountReport.BuildGiaExpression("P.Gia", gia) + @"
                        {3} {4}
                        and IIS.DeleteType = 0 and (P.SchoolOutcoming != P.SchoolRegistration or P.SchoolOutcoming is null)
                        and P.Region = :region
                        and " + SqlHelper.OnlyTrueParticipants("P") + @"
                    group by
                        IIS.SchoolID

                    union all

                    select
                        IIS.SchoolID as SchoolId,
                        0 as Anothers,
                        count(distinct cast(P.ParticipantID as varchar(100))) as Ones
                    from 
                        rbd_Participants P
                        inner join rbd_Schools IIS on IIS.SchoolID = P.SchoolRegistration
                        {2}
                    where
                        P.DeleteType = 0 
                        and " + PeopleCountReport.BuildGiaExpression("P.Gia", gia) + @"
                        {3} {4}
                        and IIS.DeleteType = 0 and P.SchoolOutcoming = P.SchoolRegistration
                        and P.Region = :region
                        and " + SqlHelper.OnlyTrueParticipants("P") + @"
                    group by
                        IIS.SchoolID
                    ) A1
                    inner join rbd_Schools S on cast(S.SchoolID as varchar(100)) = A1.SchoolId
                    inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                    inner join rbd_Areas A on A.AreaID = S.AreaFK
                where
                    1 = 1 {0} {1}                    
                group by
	                S.SchoolID,
                    cast(S.SchoolCode as varchar(100)),
                    S.ShortName,
                    G.GovernmentID,
                    cast(G.GovernmentCode as varchar(100)),
                    G.GovernmentName,
                    A.AreaID,
                    cast(A.AreaCode as varchar(100)),
                    A.AreaName
            ", moyo.HasValue ? " and G.GovernmentID = :moyo " : string.Empty, ate.HasValue ? " and A.AreaID = :ate " : string.Empty,
				   wave != -1 ? @"
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID and E.WaveCode = :wave
                " : string.Empty,
                wave != -1
    ? (testType == TestTypeCode.Opus ? string.Format(" and E.TestTypeCode = {0}", (int)TestTypeCode.Opus) : string.Format(" and E.TestTypeCode != {0}", (int)TestTypeCode.Opus))
    : string.Empty,
    ConfigService.BlockByDateEnabled && wave != -1?" and COALESCE(l.LockStatusCode, 0) !=  :lockStatus " : ""));
			// Each SetParameter below is guarded by the same condition that puts its :name into
			// the SQL, so parameters and placeholders stay paired.
			subQuery.SetParameter("region", Key.RegionCode);
		    if (moyo.HasValue) subQuery.SetParameter("moyo", moyo.Value);
			if (ate.HasValue) subQuery.SetParameter("ate", ate.Value);
			// With a wave set, testType Opus keeps only exams with the Opus TestTypeCode, and any
			// other testType keeps every exam whose code is not Opus.
			if (wave != -1) subQuery.SetParameter("wave", wave);
			// Excludes participant-exam rows whose lock status equals Locked; COALESCE reads a
			// pair with no lock row as code 0.
			if(wave != -1 && ConfigService.BlockByDateEnabled) subQuery.SetParameter("lockStatus", LockStatusType.Locked);
			// AliasToBean maps each column alias onto the PeopleCategoriesItem property of the
			// same name, so the SQL aliases must keep matching those properties.
			subQuery.SetResultTransformer(Transformers.AliasToBean(typeof(PeopleCategoriesItem)));
			var schools = subQuery.Execute();

			// Counts distinct participants per school and ParticipantCategoryFK under the same
			// participant, region, wave, test-type and lock conditions as the first query, but
			// without the moyo and ate filters or the outgoing-school split. Here {0} is the exam
			// joins, {1} the test-type filter and {2} the lock filter.
			var q2 = new SimpleQuery<ParticipantCategoryItem>(
				typeof (RbdcParticipantCategories), QueryLanguage.Sql, string.Format(@"
            select
	            S.SchoolID as SchoolId,
                P.ParticipantCategoryFK as CategoryId,
                count(distinct cast(P.ParticipantID as varchar(100))) as ParamValue
            from
	            rbd_Participants P
                inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                {0}
            where
	            P.DeleteType = 0 
                and " + PeopleCountReport.BuildGiaExpression("P.Gia", gia) + @"
                and S.DeleteType = 0 and P.Region = :region
                and " + SqlHelper.OnlyTrueParticipants("P") + @"
                {1} {2}
            group by
	            S.SchoolID,
                P.ParticipantCategoryFK
            ",
			wave != -1  ? @"
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID and E.WaveCode = :wave
                " : string.Empty, 
				wave != -1 ? (testType == TestTypeCode.Opus ? string.Format(" and E.TestTypeCode = {0}", (int)TestTypeCode.Opus) : string.Format(" and E.TestTypeCode != {0}", (int)TestTypeCode.Opus)) : string.Empty, 
                ConfigService.BlockByDateEnabled && wave != -1?" and COALESCE(l.LockStatusCode, 0) !=  :lockStatus " : ""));
			q2.SetParameter("region", Key.RegionCode);
			if (wave != -1) q2.SetParameter("wave", wave);
			if(wave != -1 && ConfigService.BlockByDateEnabled) q2.SetParameter("lockStatus", LockStatusType.Locked);
			q2.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantCategoryItem)));
			var q2Result = q2.Execute().ToList();
			// This CategoryCode order fixes the order of every school's Categories list.
			var categories = RbdcParticipantCategories.FindAll().OrderBy(x => x.CategoryCode);

			// Copies each school row and attaches one ParticipantCategoryItem per category, taking
			// ParamValue from the q2 row with the same CategoryId and SchoolId, or 0 when there is
			// none. With categories A, B and C and only a B row of 5 for a school, that school
			// gets 0, 5, 0. Category rows for schools missing from the first result are dropped.
			var subResult = schools.Select(school => new PeopleCategoriesItem
			                                         	{
			                                         		SchoolId = school.SchoolId,
			                                         		SchoolCode = school.SchoolCode,
			                                         		ShortName = school.ShortName,
			                                         		GovernmentId = school.GovernmentId,
			                                         		GovernmentCode = school.GovernmentCode,
			                                         		GovernmentName = school.GovernmentName,
			                                         		AreaId = school.AreaId,
			                                         		AreaCode = school.AreaCode,
			                                         		AreaName = school.AreaName,
			                                         		PeopleRegistered = school.PeopleRegistered,
			                                         		Ones = school.Ones,
			                                         		Anothers = school.Anothers,
			                                         		Categories =
			                                         			categories.Select(
			                                         				category =>
			                                         				new ParticipantCategoryItem
			                                         					{
			                                         						CategoryId = category.CategoryID,
			                                         						SchoolId = school.SchoolId,
			                                         						ParamValue =
			                                         							q2Result.Exists(
			                                         								c => c.CategoryId == category.CategoryID && c.SchoolId == school.SchoolId)
			                                         								? q2Result.First(
			                                         									c =>
			                                         									c.CategoryId == category.CategoryID && c.SchoolId == school.SchoolId).
			                                         									ParamValue
			                                         								: 0
			                                         					}).ToList()
			                                         	}).ToArray();

			return subResult;
		}

        /// <summary>
        /// Resolved on each access; BlockByDateEnabled decides whether the lock filter and its
        /// lockStatus parameter are used.
        /// </summary>
        protected static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }
	}
}
