/*
 * A flat duplicate row for a participant. Unlike the DublicateBaseItem subclasses, it derives from
 * nothing and computes nothing, so FIO, Doc and DublicateValue are stored exactly as assigned
 * rather than built from parts. DublicateType is a plain int, and the class places no limit on its
 * values.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class ParticipantDublicationItem
    {
        private int _DublicateType;
        private Guid _ParticipantId;
        private string _ParticipantCode;
        /// <summary>
        /// This is a value type, so an unset birth date reads as DateTime.MinValue, not null.
        /// </summary>
        private DateTime _BirthDay;
        private int _GovernmentCode;
        private int _SchoolCode;
        private string _FIO;
        private string _Doc;
        private string _DublicateValue;

        public int DublicateType
        {
            get { return _DublicateType; }
            set { _DublicateType = value; }
        }

        public Guid ParticipantId
        {
            get { return _ParticipantId; }
            set { _ParticipantId = value; }
        }

        public string ParticipantCode
        {
            get { return _ParticipantCode; }
            set { _ParticipantCode = value; }
        }

        public DateTime BirthDay
        {
            get { return _BirthDay; }
            set { _BirthDay = value; }
        }

        public int GovernmentCode
        {
            get { return _GovernmentCode; }
            set { _GovernmentCode = value; }
        }

        public int SchoolCode
        {
            get { return _SchoolCode; }
            set { _SchoolCode = value; }
        }

        public string FIO
        {
            get { return _FIO; }
            set { _FIO = value; }
        }

        public string Doc
        {
            get { return _Doc; }
            set { _Doc = value; }
        }

        /// <summary>
        /// This has a plain getter and setter, unlike the subclasses of DublicateBaseItem, so
        /// whatever is assigned is exactly what is read back.
        /// </summary>
        public string DublicateValue
        {
            get { return _DublicateValue; }
            set { _DublicateValue = value; }
        }
    }
}
