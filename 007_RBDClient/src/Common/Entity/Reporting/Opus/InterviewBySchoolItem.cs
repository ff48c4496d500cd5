/*
 * Carries one row of an interview-by-school listing: government and school codes, the three name
 * parts and a class string. All of them are plain settable properties except the read-only FIO,
 * which is assembled from the name parts on each read.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting.Opus
{
    public class InterviewBySchoolItem
    {
        private int gov;
        private int school;
        private string surname;
        private string name;
        private string secondname;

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
        /// Joins Surname and Name with a space and adds SecondName only when it is non-empty, so no
        /// trailing space appears; a null Surname or Name is concatenated as empty text. Example:
        /// "A", "B", "C" gives "A B C"; "A", "B", null gives "A B".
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
    }
}
