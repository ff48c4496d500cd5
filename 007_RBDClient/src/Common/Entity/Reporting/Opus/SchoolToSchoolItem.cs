/*
 * Holds one row of a report that links an SSchool to a school within a government and area, each
 * identified by Guid, code and name, plus five people counters. All members are plain get/set
 * properties with no computed values, validation or cross-field rules, so a row reflects exactly
 * what the caller assigned.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting.Opus
{
    public class SchoolToSchoolItem
    {
        /// <summary>
        /// Each level keeps a Guid, an int code and a name as separate fields; nothing ties the
        /// three together, so the caller must keep them consistent.
        /// </summary>
        private Guid govId;
        private int gov;
        private string govName;

        private Guid areaId;
        private int area;
        private string areaName;

        private Guid sschoolId;
        private int sschool;
        private string sschoolName;

        private Guid schoolId;
        private int school;
        private string schoolName;

        /// <summary>
        /// The counters are long and independent of each other. The class enforces no relation
        /// between them, such as registered equalling distributed plus not distributed, and no
        /// non-negative range.
        /// </summary>
        private long _peopleRegistered;
        private long _peopleDistributed;
        private long _distributedAnother;
        private long _notDistributed;
        private long _notSeat;

        public Guid GovernmentId
        {
            get
            {
                return govId;
            }
            set
            {
                govId = value;
            }
        }

        public int GovernmentCode
        {
            get
            {
                return gov;
            }
            set
            {
                gov = value;
            }
        }

        public String GovernmentName
        {
            get
            {
                return govName;
            }
            set
            {
                govName = value;
            }
        }

        public Guid AreaId
        {
            get
            {
                return areaId;
            }
            set
            {
                areaId = value;
            }
        }

        public int AreaCode
        {
            get
            {
                return area;
            }
            set
            {
                area = value;
            }
        }

        public String AreaName
        {
            get
            {
                return areaName;
            }
            set
            {
                areaName = value;
            }
        }
        
        /// <summary>
        /// The SSchool triple is declared before the school triple, matching the field order above;
        /// its values are independent of SchoolId, SchoolCode and SchoolName.
        /// </summary>
        public Guid SSchoolId
        {
            get
            {
                return sschoolId;
            }
            set
            {
                sschoolId = value;
            }
        }

        public int SSchoolCode
        {
            get
            {
                return sschool;
            }
            set
            {
                sschool = value;
            }
        }

        public String SSchoolName
        {
            get
            {
                return sschoolName;
            }
            set
            {
                sschoolName = value;
            }
        }

        public Guid SchoolId
        {
            get
            {
                return schoolId;
            }
            set
            {
                schoolId = value;
            }
        }

        public int SchoolCode
        {
            get
            {
                return school;
            }
            set
            {
                school = value;
            }
        }

        public String SchoolName
        {
            get
            {
                return schoolName;
            }
            set
            {
                schoolName = value;
            }
        }

        /// <summary>
        /// Plain storage like the counters that follow; a counter the caller never sets reads as
        /// the default 0.
        /// </summary>
        public long PeopleRegistered
        {
            get
            {
                return _peopleRegistered;
            }
            set
            {
                _peopleRegistered = value;
            }
        }

        public long PeopleDistributed
        {
            get
            {
                return _peopleDistributed;
            }
            set
            {
                _peopleDistributed = value;
            }
        }

        public long DistributedAnother
        {
            get
            {
                return _distributedAnother;
            }
            set
            {
                _distributedAnother = value;
            }
        }

        public long NotDistributed
        {
            get
            {
                return _notDistributed;
            }
            set
            {
                _notDistributed = value;
            }
        }

        public long NotSeat
        {
            get
            {
                return _notSeat;
            }
            set
            {
                _notSeat = value;
            }
        }
    }
}
