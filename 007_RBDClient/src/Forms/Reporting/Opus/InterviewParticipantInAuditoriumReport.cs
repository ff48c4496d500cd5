/*
 * Returns each distinct pair of government and school codes that has at least one non-deleted
 * participant in the exam, under the optional filters from InterviewBaseReport.
 */
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting.Opus;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Forms.Reporting.Opus
{
    public class InterviewParticipantInAuditoriumReport : InterviewBaseReport<InterviewParticipantInAuditoriumItem>
    {
        protected override string Query
        {
            get
            {
                // distinct collapses the many participant rows for each school into one. No
                // participant columns are selected, so the result carries only school codes.
                return @" select distinct
                    G.GovernmentCode,
                    S.SchoolCode
                from rbd_Participants P
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join rbd_ParticipantsExamsOnSchool PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                inner join rbd_Schools S on PES.SchoolID = S.SchoolID
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                where P.DeleteType = 0
	                and PE.ExamGlobalID = :ExamGlobalId {0} {1} {2}";
            }
        }
    }
}
