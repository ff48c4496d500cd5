/*
 * Row types for a station worker report. StationWorkerItem holds a worker's identity, document,
 * job, contact and login data, and derives display and grouping strings from SchoolId and MsuId. A
 * Guid.Empty id switches each derived text to a fixed fallback label. StationWorkerSubjectItem and
 * StationWorkerStationItem link subjects and stations to a worker through StationWorkerId, and the
 * Subjects text is built from SubjectList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Common.Entity.Reporting
{
    public class StationWorkerItem
    {
        /// <summary>
        /// Returns 1 for every instance.
        /// </summary>
        public int Dummy
        {
            get
            {
                return 1;
            }
        }

        public Guid SchoolId { get; set; }

        public Guid MsuId { get; set; }

        public int MsuCode { get; set; }

        public string Msu
        {
            get
            {
                // An empty MsuId yields a fixed "not defined" label; otherwise MsuCode becomes
                // text, e.g. 12 gives "12".
                return MsuId != Guid.Empty ? this.MsuCode.ToString() : "не определено";
            }
        }

        public string School
        {
            get
            {
                // School and SchoolGroupHeader use the same "SchoolCode - ShortName" form, e.g.
                // 105 and "Lyceum" give "105 - Lyceum". They differ only in the fallback text used
                // when SchoolId is empty.
                return SchoolId != Guid.Empty ? this.SchoolCode + " - " + this.ShortName : "не определено";
            }
        }

        public string SchoolGroupHeader
        {
            get
            {
                return SchoolId != Guid.Empty ? this.SchoolCode + " - " + this.ShortName : "Прочие места работы (не ОО)";
            }
        }
        
        public string SchoolGroup
        {
            get
            {
                // A sort key, not display text. School keys start with "!!!!!", which under
                // ordinal comparison sorts before the "99999" used for every worker without a
                // school. Those workers therefore share one group placed after all schools.
                return SchoolId != Guid.Empty ? "!!!!!" + this.SchoolCode + " - " + this.ShortName : "99999";
            }
        }
        
        public Guid StationWorkerId { get; set; }

        public int Code { get; set; }

        public string FullName
        {
            get
            {
                return this.Surname + " " + this.Name + " " + this.SecondName;
            }
        }

        public string DocumentInfo
        {
            get
            {
                // Series and name are joined by one space only when a series exists. Null parts
                // become empty, so if both are null the result is "".
                return (this.DocSeries != null ? this.DocSeries + " " : "") + (this.DocName ?? "");
            }
        }

        public string JobPlace
        {
            get
            {
                // Uses the School text for workers with a school and NotSchoolJob otherwise, which
                // may be null.
                return SchoolId != Guid.Empty ? School : this.NotSchoolJob;
            }
        }

        public string JobPosition { get; set; }

        public string Subjects
        {
            get
            {
                // Joins with a comma and no space, e.g. ["Math", "Physics"] gives "Math,Physics".
                // SubjectList must be set before this is read.
                return string.Join(",", this.SubjectList.ToArray());
            }
        }

        public string Stations { get; set; }

        public string StationPosition { get; set; }

        public string SWorkerRoleName { get; set; }

        public List<int> SubjectCodesList { get; set; }

        public List<string> SubjectList { get; set; }

        public int SchoolCode { get; set; }

        public string ShortName { get; set; }

        public string Surname { get; set; }

        public string Name { get; set; }

        public string SecondName { get; set; }

        public string DocSeries { get; set; }

        public string DocName { get; set; }

        public string NotSchoolJob { get; set; }

        public string Phones { get; set; }

        public string Mails { get; set; }

        // Portal login, password and SNILS of the worker, the name of its MSU and its roles (the logins report).
        public string Login { get; set; }

        public string Pass { get; set; }

        public string Snils { get; set; }

        public string MsuName { get; set; }

        public string PositionNames { get; set; }

        /// <summary>
        /// This is an ordinary method, not a constructor. new StationWorkerItem() leaves both lists
        /// null until this method is called or the lists are assigned.
        /// </summary>
        public void StationWorker()
        {
            SubjectList = new List<string>();
            SubjectCodesList = new List<int>();
        }
    }

    public class StationWorkerSubjectItem
    {
        public int SubjectCode { get; set; }

        public string SubjectName { get; set; }

        public Guid StationWorkerId { get; set; }
    }

    public class StationWorkerStationItem
    {
        public Guid StationWorkerId { get; set; }

        public int StationCode { get; set; }

        public string StationName { get; set; }
    }
}
