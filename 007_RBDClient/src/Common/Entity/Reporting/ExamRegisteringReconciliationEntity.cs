/*
 * Flat row for exam registration reconciliation. It holds one participant, their document and one
 * subject with its exam date, plus class, school and area identity. Names and document parts stay
 * separate here, while ParticipantReconciliationItem joins them into FIO and Doc.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class ExamRegisteringReconciliationEntity
    {
        public System.DateTime BirthDay { get; set; }

        public string Surname { get; set; }

        public string NAME { get; set; }

        public string SecondName { get; set; }

        public string DocumentSeries { get; set; }

        public string DocumentNumber { get; set; }

        public string SubjectName { get; set; }

        public String ExamDate { get; set; }

        public string pClass { get; set; }

        public System.Guid SchoolID { get; set; }

        public string SchoolName { get; set; }

        public System.Guid AreaID { get; set; }

        public string AreaName { get; set; }

        public string ChargeFIO { get; set; }

        public string LawAddress { get; set; }
    }
}
