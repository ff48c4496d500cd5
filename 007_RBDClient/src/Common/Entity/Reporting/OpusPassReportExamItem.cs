/*
 * Describes one exam row for a participant in a pass report: school and participant identity, name
 * parts, identity document, class, login data, the exam with its subject and date, SSchool data
 * and a block state. Most members are plain properties. AuthCode and Blocked compute their result
 * on read from stored fields. Rows of this type are collected in the Exams list of
 * OpusPassReportItem.
 */
using RBD;
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class OpusPassReportExamItem
    {
        /// <summary>
        /// Stored raw; formatting is applied only in the AuthCode getter.
        /// </summary>
        private string _authCode;
        
        /// <summary>
        /// Identity values are kept separately as a Guid and a code for both school and
        /// participant; ParticipantCode is a string rather than a number.
        /// </summary>
        private Guid _schoolId;
        private int _schoolCode;
        private Guid _participantId;
        private string _participantCode;
        private string _surname;
        private string _name;
        private string _secondName;
        private string _documentSeries;
        private string _documentNumber;
        private string _pClass;
        private string _mpguLogin;
        private string _mpguPassword;

        /// <summary>
        /// Exam fields describe the single exam this row stands for; ExamGlobalId and SubjectCode
        /// are plain ints with no range check.
        /// </summary>
        private int _examGlobalId;
        private int _subjectCode;
        private String _subjectName;
        /// <summary>
        /// Dates are kept as strings, here and in BlockedDate, so no parsing or date check happens
        /// in this class; the text is returned as given.
        /// </summary>
        private String _examDate;
        private int _sschoolCode;
        private String _sschoolAddress;
        private String _schoolLawAddress;
        private String _schoolFactAddress;

        private String _sschoolName;

        /// <summary>
        /// Guid of the participant's exam record, exposed through ParticipantsExamsID.
        /// </summary>
        private Guid _participantsExamsId;
        private int _blocked;
        private String _blockedDate;
        private String _blockedReason;

        public Guid SchoolId
        {
            get
            {
                return _schoolId;
            }
            set
            {
                _schoolId = value;
            }
        }

        public int SchoolCode
        {
            get
            {
                return _schoolCode;
            }
            set
            {
                _schoolCode = value;
            }
        }

        public Guid ParticipantId
        {
            get
            {
                return _participantId;
            }
            set
            {
                _participantId = value;
            }
        }

        public String ParticipantCode
        {
            get
            {
                return _participantCode;
            }
            set
            {
                _participantCode = value;
            }
        }

        public String Surname
        {
            get
            {
                return _surname;
            }
            set
            {
                _surname = value;
            }
        }

        public String Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public String SecondName
        {
            get
            {
                return _secondName;
            }
            set
            {
                _secondName = value;
            }
        }

        public String DocumentSeries
        {
            get
            {
                return _documentSeries;
            }
            set
            {
                _documentSeries = value;
            }
        }

        public String DocumentNumber
        {
            get
            {
                return _documentNumber;
            }
            set
            {
                _documentNumber = value;
            }
        }

        public String PClass
        {
            get
            {
                return _pClass;
            }
            set
            {
                _pClass = value;
            }
        }

        public string MpguLogin
        {
            get { return _mpguLogin; }
            set { _mpguLogin = value; }
        }

        public string MpguPassword
        {
            get { return _mpguPassword; }
            set { _mpguPassword = value; }
        }

        /// <summary>
        /// The setter keeps the value as given, and the getter passes it through the
        /// ToAuthCodeFormat extension on every read, so a read may not return the exact text that
        /// was set.
        /// </summary>
        public string AuthCode
        {
            get
            {
                return _authCode.ToAuthCodeFormat();
            }
            set
            {
                _authCode = value;
            }
        }

        public int ExamGlobalId
        {
            get
            {
                return _examGlobalId;
            }
            set
            {
                _examGlobalId = value;
            }
        }

        public int SubjectCode
        {
            get
            {
                return _subjectCode;
            }
            set
            {
                _subjectCode = value;
            }
        }

        public String SubjectName
        {
            get
            {
                return _subjectName;
            }
            set
            {
                _subjectName = value;
            }
        }

        public String ExamDate
        {
            get
            {
                return _examDate;
            }
            set
            {
                _examDate = value;
            }
        }

        public int SSchoolCode
        {
            get
            {
                return _sschoolCode;
            }
            set
            {
                _sschoolCode = value;
            }
        }

        public String SSchoolAddress
        {
            get
            {
                return (!String.IsNullOrEmpty(_schoolFactAddress)) ? _schoolFactAddress : _schoolLawAddress;
            }
        }

        public String SchoolLawAddress
        {
            get
            {
                return _schoolLawAddress;
            }
            set
            {
                _schoolLawAddress = value;
            }
        }

        public String SchoolFactAddress
        {
            get
            {
                return _schoolFactAddress;
            }
            set
            {
                _schoolFactAddress = value;
            }
        }

        public String SSchoolName
        {
            get
            {
                return _sschoolName;
            }
            set
            {
                _sschoolName = value;
            }
        }

        public Guid ParticipantsExamsID
        {
            get
            {
                return _participantsExamsId;
            }
            set
            {
                _participantsExamsId = value;
            }
        }

        /// <summary>
        /// Raw block value as stored; Blocked interprets it.
        /// </summary>
        public int BlockedInt
        {
            get
            {
                return _blocked;
            }
            set
            {
                _blocked = value;
            }
        }

        /// <summary>
        /// True only for a strictly positive BlockedInt; both 0 and negative values read as not
        /// blocked. Example: 1 or 2 give true, 0 gives false.
        /// </summary>
        public bool Blocked
        {
            get
            {
                return _blocked > 0;
            }
        }

        /// <summary>
        /// Date and reason of the block are stored independently of BlockedInt, so they can hold
        /// values while Blocked is false.
        /// </summary>
        public String BlockedDate
        {
            get
            {
                return _blockedDate;
            }
            set
            {
                _blockedDate = value;
            }
        }

        public String BlockedReason
        {
            get
            {
                return _blockedReason;
            }
            set
            {
                _blockedReason = value;
            }
        }
    }
}
