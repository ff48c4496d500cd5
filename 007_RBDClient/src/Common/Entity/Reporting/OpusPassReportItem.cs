/*
 * Groups pass-report rows under one school entry: region, government and school identity, an IsGia
 * flag, and the list of OpusPassReportExamItem rows for that school. The Exams list is stored by
 * reference as assigned and starts out null, so a caller must set it before adding items or
 * iterating. The other members are plain properties without checks.
 */
using System.Collections.Generic;
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class OpusPassReportItem
    {
        private int _government;
        private int _school;
        private Guid _schoolId;
        private int _schoolCode;
        private String _schoolName;
        private bool _isGia;
        private List<OpusPassReportExamItem> _exams;

        public int RegionCode
        {
            get
            {
                return _government;
            }
            set
            {
                _government = value;
            }
        }

        public int GovernmentCode
        {
            get
            {
                return _school;
            }
            set
            {
                _school = value;
            }
        }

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

        public String SchoolName
        {
            get
            {
                return _schoolName;
            }
            set
            {
                _schoolName = value;
            }
        }

        public bool IsGia
        {
            get
            {
                return _isGia;
            }
            set
            {
                _isGia = value;
            }
        }

        /// <summary>
        /// The getter returns the same list instance that was assigned, so changes made through it
        /// alter this entry's rows.
        /// </summary>
        public List<OpusPassReportExamItem> Exams
        {
            get
            {
                return _exams;
            }
            set
            {
                _exams = value;
            }
        }
    }
}
