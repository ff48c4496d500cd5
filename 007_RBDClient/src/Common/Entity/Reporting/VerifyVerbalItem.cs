/*
 * Internal row that identifies one participant by name, school, class, birth date and identity
 * document. It also carries the exam global ID, subject code and test type code as plain integers.
 */
using System;



namespace RBD.Client.Common.Entity.Reporting
{
	internal class VerifyVerbalItem
	{
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName {  get; set; }
        public string SchoolCode { get; set; }
        public string pClass { get; set; }
        public DateTime BirthDay { get; set; }
        public string DocumentSeries { get; set; }
        public string DocumentNumber { get; set; }
        public Guid ParticipantID { get; set; }
        public int ExamGlobalID { get; set; }
        public int SubjectCode { get; set; }
        public int TestTypeCode { get; set; }
    }
}
