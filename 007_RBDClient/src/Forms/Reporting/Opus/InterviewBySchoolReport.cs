/*
 * Lists the non-deleted participants of one exam with their class, school code and government
 * code, one row per participant-exam-school link, narrowed by the optional filters inherited from
 * InterviewBaseReport.
 */
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting.Opus;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Forms.Reporting.Opus
{
    public class InterviewBySchoolReport : InterviewBaseReport<InterviewBySchoolItem>
    {
        protected override string Query
        {
            get
            {
                // The Governments join supplies only GovernmentCode, and with no order by the row
                // order is up to the database. For example, if only AreaId is set, only the flag
                // for {1} is true.
                return @" select
                    G.GovernmentCode,
                    S.SchoolCode,
                    P.Surname,
                    P.Name,
                    P.SecondName,
                    P.pClass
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
