/*
 * A flat SWorker duplicate row that derives from nothing and holds only assigned values. FIO, Doc
 * and DublicateValue are stored text, not composed from parts.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class SWorkerDublicationItem
    {
        private int _DublicateType;
        private Guid _SWorkerId;
        /// <summary>
        /// Nullable so that an absent code, birth year or government code stays null rather than
        /// becoming 0, matching the nullable fields of SWorkerDublicateBaseItem.
        /// </summary>
        private int? _SWorkerCode;
        private int? _BirthYear;
        private int? _GovernmentCode;
        private string _FIO;
        private string _Doc;
        private string _DublicateValue;

        /// <summary>
        /// A plain int; the class attaches no meaning or range check to it.
        /// </summary>
        public int DublicateType
        {
            get { return _DublicateType; }
            set { _DublicateType = value; }
        }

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

        public string DublicateValue
        {
            get { return _DublicateValue; }
            set { _DublicateValue = value; }
        }
    }
}
