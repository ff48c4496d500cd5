/*
 * Builds and runs one SQL report for a single exam within the configured region. For each school
 * it counts registered participants, participants placed at stations and the stations used,
 * grouped either by management body or by territory. GetItems picks one of two SQL templates by
 * report kind, fills five numbered slots with optional filter fragments, then binds named
 * parameters whose presence has to match the fragments it filled in. The region code and the
 * lock-filter flag come from services resolved from the container on each property read. Result
 * rows are mapped onto DisributedControlItem by column alias and can be trimmed of schools with no
 * registrations.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Interfaces;
using RBD.Client.Domain;
using Castle.ActiveRecord.Queries;

namespace RBD.Client.Reporting
{
	/// <summary>
	/// Holds only static members and no state of its own, so every dependency is looked up again
	/// each time a report is built.
	/// </summary>
	internal class DistributedControlReport
	{
		/// <summary>
		/// Resolved from the container on every read; GetItems reads it once, to bind the region
		/// code used by the outer filter and by every subquery.
		/// </summary>
		static IKeyCode Key
		{
			get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
		}

		/// <summary>
		/// Returns one row per school in each matching group, plus one row per group that has no
		/// undeleted schools; the left join leaves that row's school columns null and its counts at
		/// 0. moyo narrows by management body, ate by territory, undividedOnly keeps rows with
		/// registered participants still not placed, and notEmpty drops rows with no registrations.
		/// For undividedOnly, a school with 12 registered and 10 placed gives 2 &gt; 0 and is kept;
		/// a school with no A1 row compares null and is dropped.
		/// </summary>
		public static DisributedControlItem[] GetItems(int? exam, Guid? moyo, Guid? ate, bool undividedOnly, ReportDataType reportKind, bool notEmpty)
		{
			// Both variants share one layout: {0}..{2} filter the outer query by body, territory
			// and unassigned-only, while {3} and {4} apply the same body and territory filters to
			// the A4 total through the S alias. MOUO mode groups rows by management body
			// (rbd_Governments); any other kind groups them by territory (rbd_Areas).
			SimpleQuery<DisributedControlItem> query = new SimpleQuery<DisributedControlItem>(typeof(RbdSchools),
				QueryLanguage.Sql,
				String.Format(
					reportKind == ReportDataType.MOUO ?
@"
            select 
                G.GovernmentID as GovernmentId,
                G.GovernmentCode       as GovernmentCode,                         
                G.GovernmentName,
                ISS.SchoolID as SchoolId,
                cast(ISS.SchoolCode as varchar(100)) as SchoolCode,
                ISS.SchoolName,
                coalesce(A1.PeopleRegistered, 0) as PeopleRegistered,
                coalesce(A2.PeopleDistributed, 0) as PeopleDistributed, 
                (coalesce(A2.PeopleDistributed, 0) - coalesce(A2.PeopleDistributedWithGia, 0) - coalesce(A2.PeopleDistributedNOTVTG, 0)) as PeopleDistributedWithoutGia,
                coalesce(A1.PeopleRegistered, 0) - coalesce(A2.PeopleDistributed, 0) as PeopleNotDistributed,
                coalesce(A2.StationsCount, 0) as StationsCount,
                coalesce(A3.InsideGroupStationsCount, 0) as InsideGroupStationsCount,
                coalesce(A4.TotalStationsCount, 0) as TotalStationsCount
            from 
                rbd_Governments G
                left join rbd_Schools ISS on ISS.GovernmentID = G.GovernmentID and ISS.DeleteType = 0
                left join (
                    select
                        S.SchoolID,
                        count(distinct cast(P.ParticipantID as varchar(100))) as PeopleRegistered
                    from
                        rbd_Schools S
                        inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                        inner join rbd_Areas A on A.AreaID = S.AreaFK
                        inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                        left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                    where
                        S.DeleteType = 0 and P.DeleteType = 0
                        and S.REGION = :region and PE.ExamGlobalID = :exam " + (ConfigService.BlockByDateEnabled ? @" and COALESCE(l.LockStatusCode, 0) !=  :lockStatus " : string.Empty) + @" group by
                        S.SchoolID
                ) A1 on A1.SchoolID = ISS.SchoolID
                left join 
                (
                    select 
                        S.SchoolID,
                        count(distinct cast(P.ParticipantID as varchar(100))) as PeopleDistributed,
                        count(distinct cast(pp.ParticipantId as varchar(100))) as PeopleDistributedWithGia,
                        count(distinct cast(NOTVTG.ParticipantId as varchar(100))) as PeopleDistributedNOTVTG,                        
                        count(distinct cast(ST.StationID as varchar(100))) as StationsCount
                    from
                        rbd_Schools S
                        inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                        inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                        inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                        inner join rbd_Stations ST on ST.StationID = SE.StationID
                        left join rbd_ParticipantProperties pp on pp.ParticipantID = p.ParticipantID and pp.Property = :PType and pp.PValue = 1 and P.ParticipantCategoryFK = 1
                        left join rbd_Participants NOTVTG on NOTVTG.ParticipantID = pe.ParticipantID and p.ParticipantCategoryFK != 1 
                    where
                        S.DeleteType = 0 and ST.DeleteType = 0 and P.DeleteType = 0
                        and S.REGION = :region and PE.ExamGlobalID = :exam
                    group by
                        S.SchoolID
                ) A2 on A2.SchoolID = A1.SchoolID
                left join 
                (
                    select 
                        S.GovernmentID,
                        count(distinct cast(ST.StationID as varchar(100))) as InsideGroupStationsCount
                    from
                        rbd_Schools S
                        inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                        inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                        inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                        inner join rbd_Stations ST on ST.StationID = SE.StationID
                    where
                        S.DeleteType = 0 and ST.DeleteType = 0 and P.DeleteType = 0
                        and S.REGION = :region and PE.ExamGlobalID = :exam
                    group by
                        S.GovernmentID
                ) A3 on A3.GovernmentID = G.GovernmentID
                left join 
                (
                    select 
                        count(distinct cast(ST.StationID as varchar(100))) as TotalStationsCount
                    from
                        rbd_Schools S
                        inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                        inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                        inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                        inner join rbd_Stations ST on ST.StationID = SE.StationID
                    where
                        S.DeleteType = 0 and ST.DeleteType = 0 and P.DeleteType = 0
                        and S.REGION = :region and PE.ExamGlobalID = :exam
                        {3} {4}
                ) A4 on 1 = 1
            where
                G.DeleteType = 0 and G.REGION = :region {0} {1} {2}
            " :
					@"
                select 
                    A.AreaID as AreaId,
                    cast(A.AreaCode as varchar(100)) as AreaCode,
                    A.AreaName,
                    ISS.SchoolID as SchoolId,
                    cast(ISS.SchoolCode as varchar(100)) as SchoolCode,
                    ISS.SchoolName,
                    coalesce(A1.PeopleRegistered, 0) as PeopleRegistered,
                    coalesce(A2.PeopleDistributed, 0) as PeopleDistributed,
                    (coalesce(A2.PeopleDistributed, 0) - coalesce(A2.PeopleDistributedWithGia, 0) - coalesce(A2.PeopleDistributedNOTVTG, 0)) as PeopleDistributedWithoutGia,
                    coalesce(A1.PeopleRegistered, 0) - coalesce(A2.PeopleDistributed, 0) as PeopleNotDistributed,
                    coalesce(A2.StationsCount, 0) as StationsCount,
                    coalesce(A3.InsideGroupStationsCount, 0) as InsideGroupStationsCount,
                    coalesce(A4.TotalStationsCount, 0) as TotalStationsCount
                from 
                    rbd_Areas A
                    left join rbd_Schools ISS on ISS.AreaFK = A.AreaID and ISS.DeleteType = 0
                    left join (
                        select
                            S.SchoolID,
                            count(distinct cast(P.ParticipantID as varchar(100))) as PeopleRegistered
                        from
                            rbd_Schools S
                            inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                            inner join rbd_Areas A on A.AreaID = S.AreaFK
                            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                        where
                            S.DeleteType = 0 and P.DeleteType = 0
                            and S.REGION = :region and PE.ExamGlobalID = :exam " + (ConfigService.BlockByDateEnabled ? @" and COALESCE(l.LockStatusCode, 0) !=  :lockStatus " : string.Empty) + @" group by
                            S.SchoolID
                    ) A1 on A1.SchoolID = ISS.SchoolID
                    left join 
                    (
                        select 
                            S.SchoolID,
                            count(distinct cast(P.ParticipantID as varchar(100))) as PeopleDistributed,
                            count(distinct cast(pp.ParticipantId as varchar(100))) as PeopleDistributedWithGia,
                            count(distinct cast(NOTVTG.ParticipantId as varchar(100))) as PeopleDistributedNOTVTG,
                            count(distinct cast(ST.StationID as varchar(100))) as StationsCount
                        from
                            rbd_Schools S
                            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                            inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                            inner join rbd_Stations ST on ST.StationID = SE.StationID
                            left join rbd_ParticipantProperties pp on pp.ParticipantID = p.ParticipantID and pp.Property = :PType and pp.PValue = 1 and P.ParticipantCategoryFK = 1
                            left join rbd_Participants NOTVTG on NOTVTG.ParticipantID = pe.ParticipantID and p.ParticipantCategoryFK != 1 
                        where
                            S.DeleteType = 0 and ST.DeleteType = 0 and P.DeleteType = 0
                            and S.REGION = :region and PE.ExamGlobalID = :exam
                        group by
                            S.SchoolID
                    ) A2 on A2.SchoolID = A1.SchoolID
                    left join 
                    (
                        select 
                            S.AreaFK,
                            count(distinct cast(ST.StationID as varchar(100))) as InsideGroupStationsCount
                        from
                            rbd_Schools S
                            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                            inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                            inner join rbd_Stations ST on ST.StationID = SE.StationID
                        where
                            S.DeleteType = 0 and ST.DeleteType = 0 and P.DeleteType = 0
                            and S.REGION = :region and PE.ExamGlobalID = :exam
                        group by
                            S.AreaFK
                    ) A3 on A3.AreaFK = A.AreaID
                    left join 
                    (
                        select 
                            count(distinct cast(ST.StationID as varchar(100))) as TotalStationsCount
                        from
                            rbd_Schools S
                            inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                            inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                            inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                            inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                            inner join rbd_Stations ST on ST.StationID = SE.StationID
                        where
                            S.DeleteType = 0 and ST.DeleteType = 0 and P.DeleteType = 0
                            and S.REGION = :region and PE.ExamGlobalID = :exam
                            {3} {4}
                    ) A4 on 1 = 1
                where
                    A.IsDeleted = 0 and A.REGION = :region {0} {1} {2}
            ",
					moyo.HasValue ? " and G.GovernmentID = :moyo " : string.Empty, ate.HasValue ? " and A.AreaID = :ate " : string.Empty,
					undividedOnly ? " and A1.PeopleRegistered - coalesce(A2.PeopleDistributed, 0) > 0 " : string.Empty,
					moyo.HasValue ? " and S.GovernmentID = :moyo " : string.Empty,
					ate.HasValue ? " and S.AreaFK = :ate " : string.Empty));
			// Binds :PType for A2's property join. Category-1 participants whose property has
			// value 1 count as PeopleDistributedWithGia, and participants of any other category
			// count as PeopleDistributedNOTVTG. The remainder becomes PeopleDistributedWithoutGia:
			// 10 placed, 3 with the property and 2 of another category gives 10 - 3 - 2 = 5.
			query.SetParameter("PType", ParticipantPropopertyType.GiaAllowed);
			// The outer filter and every subquery compare REGION with this one value, so groups,
			// schools and stations from other regions never reach the counts.
			query.SetParameter("region", Key.RegionCode);
			// Reading Value on an empty nullable throws InvalidOperationException, so callers have
			// to pass an exam even though the parameter is nullable, and the throw happens before
			// any SQL runs.
			query.SetParameter("exam", exam.Value);
			// Bound only when moyo.HasValue also put the :moyo fragments into slots {0} and {3}.
			// Binding a name the SQL lacks, or leaving out one it contains, makes the query fail,
			// so both sides have to test the same condition.
			if (moyo.HasValue)
				query.SetParameter("moyo", moyo.Value);
			// Paired with the :ate fragments in slots {1} and {4} through the same ate.HasValue
			// test, for the same reason as the moyo parameter above.
			if (ate.HasValue)
				query.SetParameter("ate", ate.Value);
			// Reads the flag again through a freshly resolved config service. It has to give the
			// same answer as the read made while building A1, because :lockStatus appears in the
			// SQL only when that earlier read was true.
			if (ConfigService.BlockByDateEnabled)
			{
				// With the clause active, A1 leaves out participant-exam rows whose lock status
				// equals Locked, and a participant with no lock row is compared as 0 through
				// COALESCE. Only PeopleRegistered passes through this filter; the A2 placement
				// counts do not, so PeopleNotDistributed subtracts counts taken on different
				// bases.
				query.SetParameter("lockStatus", LockStatusType.Locked);
			}

			// AliasToBean sets properties whose names match the column aliases, so every alias has
			// to match a DisributedControlItem property. In body mode the Area properties keep
			// their defaults, and in territory mode the Government ones do.
			query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(DisributedControlItem)));
			// Runs in one round trip. A4 is joined on 1 = 1, so every row carries the same
			// TotalStationsCount: the distinct stations across the region, narrowed only by the
			// moyo and ate filters. A3 counts distinct stations per group and StationsCount counts
			// them per school, so two schools sharing one station show 1 each while their group
			// shows 1.
			DisributedControlItem[] result = query.Execute();

			// Applied in memory after the SQL has run and independent of undividedOnly, which
			// filters inside the SQL; both can be on at once.
			if (notEmpty)
			{
				// Keeps rows with at least one registered participant. This drops schools without
				// registrations and group rows without any school, since both coalesce
				// PeopleRegistered to 0.
				result = result.Where(x => x.PeopleRegistered != 0).ToArray();
			}

			// The array can be empty when no group matches or when every row was filtered out.
			return result;
		}

		/// <summary>
		/// Resolved from the container on each access, so GetItems gets two instances, one while
		/// building the SQL and one while binding lockStatus, and relies on both reporting the same
		/// BlockByDateEnabled value.
		/// </summary>
		protected static IConfigService ConfigService
		{
			get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
		}
	}
}
