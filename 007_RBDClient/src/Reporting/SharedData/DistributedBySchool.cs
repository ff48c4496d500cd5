/*
 * Counts, per school in the current region, the distinct participants of an exam who have an
 * assignment. GetAll counts station assignments of that same exam, and GetAllOpus counts school
 * assignments. Deleted schools and participants are left out, and the moyo and ate filters are
 * added only when given. Because all joins are inner, a school with no assigned participant
 * produces no row.
 */
using System;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting.SharedData;
using RBD.Client.Domain;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting.SharedData
{
    public static class DistributedBySchool
    {
        /// <summary>
        /// Resolved from the container on each access, to supply the region code.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

		/// <summary>
		/// moyo filters by school GovernmentID and ate by school AreaFK. As in the registered
		/// count, participants with DeleteType set are left out.
		/// </summary>
		public static DistributedBySchoolItem[] GetAll(int exam, Guid? moyo, Guid? ate)
		{
			// The assignment join also compares ExamGlobalID, so only assignments for this exam
			// are counted. Each school gets a single row, grouped by SchoolID.
			var query = new SimpleQuery<DistributedBySchoolItem>(typeof(RbdStations), QueryLanguage.Sql,
				$@"
            select
                S.SchoolID as SchoolId,
                count(distinct cast(P.ParticipantID as varchar(100))) as PeopleDistributed
            from
                rbd_Schools S
                inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
            where
                S.DeleteType = 0 and P.DeleteType = 0
                and S.REGION = :region and PE.ExamGlobalID = :exam
                {(moyo.HasValue ? " and S.GovernmentID = :moyo " : string.Empty)} {(ate.HasValue ? " and S.AreaFK = :ate " : string.Empty)}
            group by
                S.SchoolID
            "
			);

			query.SetParameter("exam", exam);
			query.SetParameter("region", Key.RegionCode);
			// Set under the same conditions that added the :moyo and :ate clauses to the SQL.
			if (moyo.HasValue) query.SetParameter("moyo", moyo.Value);
			if (ate.HasValue) query.SetParameter("ate", ate.Value);
			// The SchoolId and PeopleDistributed aliases are copied into the
			// DistributedBySchoolItem properties of the same names.
			query.SetResultTransformer(Transformers.AliasToBean(typeof(DistributedBySchoolItem)));

			return query.Execute();
		}

		/// <summary>
		/// Same count, but it uses school assignments (rbd_ParticipantsExamsOnSchool) in place of
		/// station assignments.
		/// </summary>
		public static DistributedBySchoolItem[] GetAllOpus(int exam, Guid? moyo, Guid? ate)
		{
			// Both join conditions on PES compare ParticipantsExamsID, so the exam restriction
			// comes only from PE.ExamGlobalID.
			var query = new SimpleQuery<DistributedBySchoolItem>(typeof(RbdStations), QueryLanguage.Sql,
				$@"
            select
                S.SchoolID as SchoolId,
                count(distinct cast(P.ParticipantID as varchar(100))) as PeopleDistributed
            from
                rbd_Schools S
                inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join rbd_ParticipantsExamsOnSchool PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ParticipantsExamsID = PES.ParticipantsExamsID
            where
                S.DeleteType = 0 and P.DeleteType = 0
                and S.REGION = :region and PE.ExamGlobalID = :exam
                {(moyo.HasValue ? " and S.GovernmentID = :moyo " : string.Empty)} {(ate.HasValue ? " and S.AreaFK = :ate " : string.Empty)}
            group by
                S.SchoolID
            "
			);

			query.SetParameter("exam", exam);
			query.SetParameter("region", Key.RegionCode);
			// These parameters match the optional clauses of this query and must be set only when
			// those clauses are present.
			if (moyo.HasValue) query.SetParameter("moyo", moyo.Value);
			if (ate.HasValue) query.SetParameter("ate", ate.Value);
			query.SetResultTransformer(Transformers.AliasToBean(typeof(DistributedBySchoolItem)));

			return query.Execute();
		}
	}
}
