/*
 * Holds one participant's exam in a given subject, together with a second subject code that marks
 * the exam as having a result when it is positive.
 */
using System;

using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.Reporting
{
    public class ExamDateControlResultExamItem
    {
        private Guid _ParticipantId;
        private int _SubjectCode;
        private int _HumanTestSubjectCode;
        private ExamType _ExamType;

        public Guid ParticipantId
        {
            get { return _ParticipantId; }
            set { _ParticipantId = value; }
        }

        public int SubjectCode
        {
            get { return _SubjectCode; }
            set { _SubjectCode = value; }
        }

        public int HumanTestSubjectCode
        {
            get { return _HumanTestSubjectCode; }
            set { _HumanTestSubjectCode = value; }
        }

        public ExamType ExamType
        {
            get { return _ExamType; }
            set { _ExamType = value; }
        }

        /// <summary>
        /// Derived only from HumanTestSubjectCode. An unset code stays 0, so HasResult is false
        /// until a value above zero is assigned; negative values also give false.
        /// </summary>
        public bool HasResult
        {
            get { return HumanTestSubjectCode > 0; }
        }
    }
}
