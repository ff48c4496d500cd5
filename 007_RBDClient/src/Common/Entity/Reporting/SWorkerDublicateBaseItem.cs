/*
 * Shared shape of an SWorker duplicate record: its id, optional code, birth year and government
 * code, name parts, document and a DublicateValue text. Subclasses add the matching record's
 * fields and override DublicateValue to build that text.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public abstract class SWorkerDublicateBaseItem
    {
        private Guid _SWorkerId;
        /// <summary>
        /// The code, birth year and government code are nullable ints, unlike the non-null codes
        /// and DateTime birth date in DublicateBaseItem. A missing value therefore stays null
        /// instead of reading as 0.
        /// </summary>
        private int? _SWorkerCode;
        private int? _BirthYear;
        private int? _GovernmentCode;
        private string _Name;
        private string _Surname;
        private string _SecondName;
        private string _DocumentSeries;
        private string _DocumentNumber;
        private string _DublicateValue;

        public Guid SWorkerId
        {
            get { return _SWorkerId; }
            set { _SWorkerId = value; }
        }

        public int? SWorkerCode
        {
            get { return _SWorkerCode; }
            set { _SWorkerCode = value; }
        }

        public int? BirthYear
        {
            get { return _BirthYear; }
            set { _BirthYear = value; }
        }

        public int? GovernmentCode
        {
            get { return _GovernmentCode; }
            set { _GovernmentCode = value; }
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
        /// Virtual so subclasses can compute the text. A getter-only override still inherits this
        /// setter, and its getter ignores whatever the setter stores.
        /// </summary>
        public virtual string DublicateValue
        {
            get { return _DublicateValue; }
            set { _DublicateValue = value; }
        }
    }
}
