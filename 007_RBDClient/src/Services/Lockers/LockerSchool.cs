/*
 * Caches ids of schools with a participant seated on a station. Fill runs an ActiveRecord SQL
 * query joining station seating to schools; IsSchoolInSeat refills when Reset is set.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Services.Lockers
{
    public class LockerSchool:LockerBase
    {
        private readonly HashSet<Guid> Schools = new HashSet<Guid>();

        protected override void Fill()
        {
            const string hql = @"SELECT DISTINCT s.SchoolID
					FROM rbd_ParticipantsExamPStation pp
					JOIN rbd_ParticipantsExamsOnStation pes ON pp.ParticipantsExamsOnStationID = pes.ParticipantsExamsOnStationID 
								AND pp.StationsExamsID = pes.StationsExamsID
					JOIN rbd_ParticipantsExams pe ON pes.ExamGlobalID = pe.ExamGlobalID AND 
								pes.ParticipantsExamsID = pe.ParticipantsExamsID
					JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
					JOIN rbd_SchoolParticipant sp ON p.ParticipantID = sp.ParticipantID
					JOIN rbd_Schools s ON sp.SchoolID = s.SchoolID";

            var paticipantQuery =
				new Castle.ActiveRecord.Queries.SimpleQuery<Guid>
					(typeof(Domain.RbdSchools), Castle.ActiveRecord.Queries.QueryLanguage.Sql, hql);
            // UnionWith adds to existing contents; only Clear empties the set.
            Schools.UnionWith(paticipantQuery.Execute());
        }
		
		public bool IsSchoolInSeat(Guid schoolId)
		{
			// Reset is cleared after Fill, so if the query throws, the next call retries.
			if (Reset) { Fill();Reset = false; }
			return Schools.Contains(schoolId);
		}

		public override void Clear()
		{
			base.Clear();
			Schools.Clear();
		}
    }
}
