/*
 * Describes one participant row in a by-school report. It carries government, area, school and
 * SSchool identity (Guid, code, name), the three name parts, the class, and actual and legal
 * addresses for both school levels. Everything is a plain settable property except four read-only
 * ones computed on each read: FIO from the name parts, School from code and name, and
 * SchoolAddress and SSchoolAddress, which choose between the stored address pairs. No setter
 * validates or links values, so ids, codes and names stay consistent only if the caller fills them
 * that way.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting.Opus
{
    public class ParticipantBySchoolItem
    {
        private Guid govId;
        private int gov;
        private string govName;

        private Guid areaId;
        private int area;
        private string areaName;

        private Guid schoolId;
        private int school;
        private string schoolName;

        /// <summary>
        /// The SSchool triple is kept separately from the school fields; besides its own
        /// properties, only SSchoolAddress reads its address pair.
        /// </summary>
        private Guid sschoolId;
        private int sschool;
        private string sschoolName;

        private string surname;
        private string name;
        private string secondname;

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

        public String Surname
        {
            get
            {
                return surname;
            }
            set
            {
                surname = value;
            }
        }

        public String Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public String SecondName
        {
            get
            {
                return secondname;
            }
            set
            {
                secondname = value;
            }
        }

        /// <summary>
        /// Same composition as in the interview row: SecondName is appended with a leading space
        /// only when non-empty, so "A", "B", "" yields "A B".
        /// </summary>
        public String FIO
        {
            get
            {
                return Surname
                    + " " + Name
                    + (!string.IsNullOrEmpty(SecondName) ? " " + SecondName : string.Empty);
            }
        }

        private String _class;
        public String pClass
        {
            get
            {
                return _class;
            }
            set
            {
                _class = value;
            }
        }

        /// <summary>
        /// Formats the int code and the name with " - " between them. Example: code 123 and name
        /// "X" give "123 - X"; a null name leaves "123 - ".
        /// </summary>
        public String School
        {
            get
            {
                return SchoolCode
                    + " - "
                    + SchoolName;
            }
        }

        /// <summary>
        /// Actual address; SchoolAddress returns it whenever it holds any non-empty text, including
        /// whitespace-only text, because the check is IsNullOrEmpty.
        /// </summary>
        private string _schoolFactAddress;
        public string SchoolFactAddress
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

        /// <summary>
        /// Legal address, which SchoolAddress returns only when the actual address is null or
        /// empty.
        /// </summary>
        private string _schoolLawAddress;
        public string SchoolLawAddress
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

        /// <summary>
        /// Prefers the actual address and falls back to the legal one when the actual one is null
        /// or empty; the result is null if both are unset.
        /// </summary>
        public string SchoolAddress
        {
            get
            {
                return (!String.IsNullOrEmpty(_schoolFactAddress)) ? _schoolFactAddress : _schoolLawAddress;
            }
        }

        private string _sschoolFactAddress;
        public string SSchoolFactAddress
        {
            get
            {
                return _sschoolFactAddress;
            }
            set
            {
                _sschoolFactAddress = value;
            }
        }

        private string _sschoolLawAddress;
        public string SSchoolLawAddress
        {
            get
            {
                return _sschoolLawAddress;
            }
            set
            {
                _sschoolLawAddress = value;
            }
        }

        /// <summary>
        /// Same fallback rule as SchoolAddress, applied to the SSchool address pair.
        /// </summary>
        public string SSchoolAddress
        {
            get
            {
                return (!String.IsNullOrEmpty(_sschoolFactAddress)) ? _sschoolFactAddress : _sschoolLawAddress;
            }
        }
    }
}
