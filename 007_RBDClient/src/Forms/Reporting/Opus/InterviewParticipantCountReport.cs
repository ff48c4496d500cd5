/*
 * Returns a single count over the same joined rows the by-school report lists, for one exam and
 * the optional filters, with no Governments join.
 */
using System.Linq;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Forms.Reporting.Opus
{
    public class InterviewParticipantCountReport : InterviewBaseReport<int>
    {
        protected override string Query
        {
            get
            {
                // count(*) counts join rows, so a participant exam linked to two schools adds two.
                return
                    @" select count(*) cnt
                    from rbd_Participants P
                    inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                    inner join rbd_ParticipantsExamsOnSchool PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                    inner join rbd_Schools S on PES.SchoolID = S.SchoolID
                    where P.DeleteType = 0
	                    and PE.ExamGlobalID = :ExamGlobalId {0} {1} {2}";
            }
        }
    }
}
