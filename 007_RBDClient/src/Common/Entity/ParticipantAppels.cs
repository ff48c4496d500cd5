/*
 * Appeal list item bound to an exam through IExamBinding. Subject name and decision parts can only
 * be set from outside and are shown through Exam, AppealDecisions and ToString.
 */
using System;

namespace RBD.Client.Common.Entity
{
    public class ParticipantAppels:IExamBinding
    {
        public Guid AppealID { get; set; }

        public int ApellNumber { get; set; }

        public string AppealTypeValue { get; set; }

        public string ExamDate { get; set; }

        public string SubjectName { private get; set; }
        public int SubjectCode { get; set;}

        public string Exam { get { return string.Format("{0} ({1})", SubjectName, ExamDate); } }

        public DateTime CreateDate { get; set; }

        public string AppealStatusValue { get; set; }

        public bool DeclinedByCommittee { get; set; }


        public string DecisionNumber { private get; set; }

        public string DecisionDate { private get; set; }

        public string AppealDecisions
        {
            get
            {
                // Joins number and date with a hyphen, so with neither set the result is just "-".
                return string.Format("{0}-{1}", DecisionNumber, DecisionDate);
            }
        }

        public override string ToString()
        {
            // Appeal 5 of type "X" with decision "12" gives "№5 X Решение №12 от " followed by the
            // decision date text. An unset number and date leave those places empty.
            return string.Format("№{0} {1} Решение №{2} от {3}", ApellNumber, AppealTypeValue, DecisionNumber, DecisionDate);
        }


    }
}
