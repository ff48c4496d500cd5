/*
 * Links a participant to one registered exam, with the exam's global number, the date as text, the
 * subject name, and test-type and exam-format codes.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.Reporting
{
    public class RegistrationExamItem
    {
        #region Public

        public Guid ParticipantId { get; set; }
        public int ExamGlobalId { get; set; }
        public string ExamDate { get; set; }
        public string SubjectName { get; set; }
        public TestTypeCode TestTypeCode { get; set; }
        public ExamFormatCode ExamFormatCode { get; set; }

        #endregion
    }
}
