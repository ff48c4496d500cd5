/*
 * Shared shape of a participant duplicate record: the participant's id, code, birth date,
 * government and school codes, name parts and document, plus a DublicateValue text. Subclasses add
 * the fields of the matching record and override DublicateValue to compose that text, so this
 * class itself holds no matching logic.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public abstract class DublicateBaseItem
    {
        private Guid _ParticipantId;
        private string _ParticipantCode;
        /// <summary>
        /// DateTime is a value type, so an unset birth date reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _BirthDay;
        private int _GovernmentCode;
        private int _SchoolCode;
        private string _Name;
        private string _Surname;
        private string _SecondName;
        private string _DocumentSeries;
        private string _DocumentNumber;
        private string _DublicateValue;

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

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Surname
        {
            get { return _Surname; }
            set { _Surname = value; }
        }

        public string SecondName
        {
            get { return _SecondName; }
            set { _SecondName = value; }
        }

        public string DocumentSeries
        {
            get { return _DocumentSeries; }
            set { _DocumentSeries = value; }
        }

        public string DocumentNumber
        {
            get { return _DocumentNumber; }
            set { _DocumentNumber = value; }
        }

        /// <summary>
        /// Virtual so each subclass can compute the text. A subclass that overrides only the getter
        /// still inherits this setter, and its getter never reads the value stored here.
        /// </summary>
        public virtual string DublicateValue
        {
            get { return _DublicateValue; }
            set { _DublicateValue = value; }
        }
    }
}
