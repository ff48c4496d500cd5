/*
 * Counts, per school in the current region, the distinct non-deleted participants registered for
 * an exam. Rows are grouped by registering school and by the school from an optional school
 * assignment, so one school can give several rows. When the config enables blocking by date,
 * participants whose lock record has the Locked status are left out.
 */
using System;
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Interfaces;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting.SharedData
{
    public static class RegisteredBySchool
    {
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public static RegisteredBySchoolItem[] GetAll( int exam, Guid? moyo, Guid? ate)
		{
			// Left joins keep participants that have no lock or school assignment; unassigned ones
			// fall into a group where SScholId is null. COALESCE compares a missing lock status as
			// 0.
			var query = new SimpleQuery<RegisteredBySchoolItem>(typeof(RbdStations), QueryLanguage.Sql,
                $@"
            select 
                S.SchoolId as SchoolId,
                count(distinct cast(P.ParticipantID as varchar(100))) as PeopleRegistered,
                SS.SchoolID as SScholId
            from
                rbd_Schools S
                inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                left join rbd_ParticipantsExamsOnSchool PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                left join rbd_Schools SS on SS.SchoolID = PES.SchoolID
            where
                S.DeleteType = 0 and P.DeleteType = 0
                and PE.ExamGlobalID = :exam and S.Region = :region
                {(moyo.HasValue ? " and S.GovernmentID = :moyo " : string.Empty)} {(ate.HasValue ? " and S.AreaFK = :ate " : string.Empty)} {(ConfigService.BlockByDateEnabled ? " and COALESCE(l.LockStatusCode, 0) !=  :lockStatus " : string.Empty)}
            group by 
				S.SchoolID,
				SS.SchoolID
            "
			);

			query.SetParameter("exam", exam);
			query.SetParameter("region", Key.RegionCode);
			if (moyo.HasValue) query.SetParameter("moyo", moyo.Value);
			if (ate.HasValue) query.SetParameter("ate", ate.Value);
			// Set only when the lock clause was added; both checks read BlockByDateEnabled from a
			// freshly resolved service.
			if (ConfigService.BlockByDateEnabled) query.SetParameter("lockStatus", LockStatusType.Locked);
			query.SetResultTransformer(Transformers.AliasToBean(typeof(RegisteredBySchoolItem)));

			return query.Execute();
		}
        /// <summary>
        /// Resolved from the container on each access, like Key.
        /// </summary>
        private static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }
    }
}
