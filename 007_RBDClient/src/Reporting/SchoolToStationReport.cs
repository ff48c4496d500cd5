/*
 * Builds a per-school, per-station report for one exam in the current region, in two forms. The
 * connected form runs native SQL that counts distinct participants on each station, grouped by
 * station and registering school. It then fills in registered and distributed totals per school
 * from RegisteredBySchool and DistributedBySchool, and derives the remaining columns from them.
 * The disconnected form lists schools where no participant of the exam has a station assignment,
 * together with their registered count. Government and area filters are added to the SQL only when
 * given, and their parameters are set under the same conditions.
 */
using System;
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Reporting.SharedData;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting
{
	public class SchoolToStationReport
	{
		/// <summary>
		/// Resolved from the container on each access; its RegionCode limits every query to the
		/// current region's participants.
		/// </summary>
		private static IKeyCode Key
		{
			get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
		}

		private static SchoolToStationItem[] GetConnectedNames(int exam, Guid? governmentId, Guid? areaId)
		{
			// Derived table B counts distinct participants per station and registering school for
			// the exam, leaving out deleted participants. The station assignment must belong to
			// the same exam. The optional filters test the station's government and area, not the
			// school's. The "1 = 1" lets each optional clause start with "and".
			var query = new SimpleQuery<SchoolToStationItem>(typeof(RbdStations), QueryLanguage.Sql,
				$@"

            select
	            G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,
                
                ST.StationID as StationId,
                ST.StationCode,
                ST.StationName,

	            S.SchoolID as SchoolId,
                S.SchoolCode,
                S.SchoolName,
                
                B.PeopleDistributed
            from
                (
                select
                    SE.StationID,
                    P.SchoolRegistration as SchoolID,
                    count(distinct cast(P.ParticipantID as varchar(100))) as PeopleDistributed
                from 
                    rbd_Participants P
                    inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                    inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                    inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                where
                    P.Region = :region and P.DeleteType = 0 and PE.ExamGlobalID = :exam
                group by
                    SE.StationID,
                    P.SchoolRegistration
                ) B    
                inner join rbd_Schools S on S.SchoolID = B.SchoolID
                inner join rbd_Stations ST on ST.StationID = B.StationID
                inner join rbd_Governments G on G.GovernmentID = ST.GovernmentID
                inner join rbd_Areas A on A.AreaID = ST.AreaID
            where
                1 = 1 {(governmentId.HasValue ? " and ST.GovernmentID = :governmentId " : string.Empty)} {(areaId.HasValue ? " and ST.AreaID = :areaId " : string.Empty)}
            ");

			query.SetParameter("region", Key.RegionCode);
			query.SetParameter("exam", exam);
			// Each parameter is set only when its clause was added to the SQL above, so the two
			// conditions must stay in step.
			if (governmentId.HasValue) query.SetParameter("governmentId", governmentId.Value);
			if (areaId.HasValue) query.SetParameter("areaId", areaId.Value);
			// AliasToBean copies each column alias into the SchoolToStationItem property of the
			// same name, so the SQL aliases must match the property names.
			query.SetResultTransformer(Transformers.AliasToBean(typeof(SchoolToStationItem)));

			return query.Execute();
		}

		/// <summary>
		/// Both shared totals are fetched with null filters, so they cover the whole region. Only
		/// the station rows are narrowed by governmentId and areaId.
		/// </summary>
		public static SchoolToStationItem[] GetItemsConnected(int exam, Guid? governmentId, Guid? areaId)
		{
			// Registered by school
			var registerdBySchool = RegisteredBySchool.GetAll(exam, null, null);

			// Distributed by school
			var distributedBySchool = DistributedBySchool.GetAll(exam, null, null);

			// People connected
			var schools =  GetConnectedNames(exam, governmentId, areaId);
			foreach (var item in schools)
			{
				// RegisteredBySchool can return several rows for one school, one per assigned
				// school, so they are summed. A school with no rows gets 0.
				item.PeopleRegistered = registerdBySchool.Where(x => x.SchoolId == item.SchoolId).Sum(x => x.PeopleRegistered);
				// Worked example: if a school has 30 participants distributed in total and 12 on
				// this station, then DistributedAnother is 30 - 12 = 18. With 40 registered, the
				// next line gives NotDistributed = 40 - 12 - 18 = 10.
				item.DistributedAnother = distributedBySchool.Where(x => x.SchoolId == item.SchoolId).Sum(x => x.PeopleDistributed) - item.PeopleDistributed;
				item.NotDistributed = item.PeopleRegistered - item.PeopleDistributed - item.DistributedAnother;
			}

			return schools;
		}

		/// <summary>
		/// The left join and the having count of 0 keep only schools where none of the exam's
		/// participants has any station assignment; unmatched rows count as 0. Government and area
		/// come from the school itself (GovernmentID, AreaFK), and no station columns are selected,
		/// so those properties keep their defaults.
		/// </summary>
		private static SchoolToStationItem[] GetDisconnectedNames(int exam, Guid? governmentId, Guid? areaId)
		{
			var query = new SimpleQuery<SchoolToStationItem>(typeof(RbdStations), QueryLanguage.Sql,
				$@"

            select
	            G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,
                
                S.SchoolID as SchoolId,
                S.SchoolCode,
                S.SchoolName,
                
                B.PeopleRegistered
            from
                (
                select
                    P.SchoolRegistration as SchoolID,
                    count(distinct cast(P.ParticipantID as varchar(100))) as PeopleRegistered
                from 
                    rbd_Participants P
                    inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                    left join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                where
                    P.Region = :region and P.DeleteType = 0 and PE.ExamGlobalID = :exam
                group by
                    P.SchoolRegistration
                having
                    count(distinct cast(PES.ParticipantsExamsOnStationID as varchar(100))) = 0
                ) B
                inner join rbd_Schools S on S.SchoolID = B.SchoolID
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                inner join rbd_Areas A on A.AreaID = S.AreaFK
            where
                1 = 1 {(governmentId.HasValue ? " and G.GovernmentID = :governmentId " : string.Empty)} {(areaId.HasValue ? " and A.AreaID = :areaId " : string.Empty)}

            ");

			query.SetParameter("region", Key.RegionCode);
			query.SetParameter("exam", exam);
			if (governmentId.HasValue) query.SetParameter("governmentId", governmentId.Value);
			if (areaId.HasValue) query.SetParameter("areaId", areaId.Value);
			query.SetResultTransformer(Transformers.AliasToBean(typeof(SchoolToStationItem)));

			return query.Execute();
		}

		/// <summary>
		/// Returns the query rows as they are: PeopleRegistered comes straight from the SQL, and
		/// the other counts are not filled in.
		/// </summary>
		public static SchoolToStationItem[] GetItemsDisconnected(int exam, Guid? governmentId, Guid? areaId)
		{
			return GetDisconnectedNames(exam, governmentId, areaId);
		}
	}
}
