/*
 * Links a participant to one scheduled exam by the exam's global id, subject code, test type and
 * ExamType. It is a plain property bag with no logic, and ExamDate is kept as text exactly as
 * supplied, with no parsing or validation.
 */
using System;

using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.Reporting
{
    public class ExamDateExamItem
    {
        private Guid _ParticipantId;
        private int _ExamGlobalId;
        private int _SubjectCode;
        /// <summary>
        /// This is a string, not a DateTime, so any ordering or comparison of dates done on it is
        /// textual.
        /// </summary>
        private string _ExamDate;
        private int _TestTypeCode;
        private ExamType _ExamType;

        public Guid ParticipantId
        {
            get { return _ParticipantId; }
            set { _ParticipantId = value; }
        }

        public int ExamGlobalId
        {
            get { return _ExamGlobalId; }
            set { _ExamGlobalId = value; }
        }

        public int SubjectCode
        {
            get { return _SubjectCode; }
            set { _SubjectCode = value; }
        }

        public string ExamDate
        {
            get { return _ExamDate; }
            set { _ExamDate = value; }
        }

        public int TestTypeCode
        {
            get { return _TestTypeCode; }
            set { _TestTypeCode = value; }
        }

        public ExamType ExamType
        {
            get { return _ExamType; }
            set { _ExamType = value; }
        }
    }
}
