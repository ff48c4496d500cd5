/*
 * Wraps a school record with three flags for registration lists. Instances come only from Create
 * because the constructor is private, and they sort by the wrapped school's code.
 */
using System;
using RBD.Client.Domain;

namespace RBD.Client.Common.Entity
{
    public class SchoolRegistrationEntity : IComparable<SchoolRegistrationEntity>
    {
        private RbdSchools _school;
        private bool _choose;
        private bool _general;
        private bool _exists;

        private SchoolRegistrationEntity() { }

        /// <summary>
        /// Only School and Exists are set here, so Choose and General start as false.
        /// </summary>
        public static SchoolRegistrationEntity Create(RbdSchools school, bool exists)
        {
            return new SchoolRegistrationEntity { School = school, Exists = exists };
        }

        public RbdSchools School
        {
            get { return _school; }
            set { _school = value; }
        }

        public int SchoolCode
        {
            get { return School.SchoolCode; }
        }

        public string SchoolName
        {
            get { return School.SchoolName; }
        }

        public bool Choose
        {
            get { return _choose; }
            set { _choose = value; }
        }

        public bool General
        {
            get { return _general; }
            set { _general = value; }
        }

        public bool Exists
        {
            get { return _exists; }
            set { _exists = value; }
        }

        /// <summary>
        /// Orders by SchoolCode ascending, reading other.SchoolCode directly. For example, codes 5
        /// and 12 give a negative result, so 5 sorts first.
        /// </summary>
        public int CompareTo(SchoolRegistrationEntity other)
        {
            return SchoolCode.CompareTo(other.SchoolCode);
        }
    }
}
