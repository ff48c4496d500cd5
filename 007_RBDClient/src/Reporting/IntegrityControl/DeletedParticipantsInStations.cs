/*
 * Counts participants marked deleted (DeleteType other than 0) that still have an exam placement
 * on a station whose DeleteType is 0. The placement path is participant, participant exam,
 * exam-on-station row (matched on both ParticipantsExamsID and ExamGlobalID), station exam,
 * station. The distinct count counts a participant with several placements once, and haserror is
 * set for any nonzero count.
 */
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class DeletedParticipantsInStations
    {
        public static string Check(out bool haserror)
        {
            ScalarQuery<int> q = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
            string.Format(@"

            select
	            count(distinct cast(P.ParticipantID as varchar(100)))
            from 
	            rbd_Participants P
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
            where
	            ST.DeleteType = 0 and P.DeleteType <> 0

            "
            ));

            int res = q.Execute();

            haserror = res > 0;

            return string.Format("{0} - количество удалённых участников, распределённых в не удалённые ППЭ", res);
        }
    }
}
