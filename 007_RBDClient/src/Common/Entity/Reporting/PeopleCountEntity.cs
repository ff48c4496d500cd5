/*
 * Carries one row of a people-count report for a school within its area and government unit, with
 * registration totals and per-subject exam counts. SubjectExams holds the counts in position
 * order. The twenty read-only properties dc1 to dc20 each read one position through
 * getDColumnByIndex, and PeopleExams adds those twenty up. Every computed count property reads
 * SubjectExams on each access, so the list must be assigned before any of them is read.
 */
using System.Collections.Generic;
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class PeopleCountItem
    {
        public Guid GovernmentId { get; set; }

        public int GovernmentCode { get; set; }

        public string GovernmentName { get; set; }

        public Guid AreaId { get; set; }

        public int AreaCode { get; set; }

        public string AreaName { get; set; }

        public Guid SchoolId { get; set; }

        public int SchoolCode { get; set; }

        public string SchoolName { get; set; }

        public long RegisteredInSchools { get; set; }

        public long RegisteredOnWave { get; set; }

        public long NotRegistered { get; set; }

        /// <summary>
        /// Returns 1 for every instance, so all rows share one constant value.
        /// </summary>
        public int DummyId
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Total over the first twenty subject positions only. Example: with counts 5, 3 and 2 in
        /// SubjectExams, dc1 to dc3 give 10 in total and dc4 to dc20 add 0. Any entry past the
        /// twentieth is never counted.
        /// </summary>
        public long PeopleExams
        {
            get
            {
                return this.dc1 + this.dc2 + this.dc3 + this.dc4 + this.dc5 + this.dc6 + this.dc7 + this.dc8 + this.dc9 + this.dc10 + this.dc11 + this.dc12 + this.dc13 + this.dc14 +
                    this.dc15 + this.dc16 + this.dc17 + this.dc18 + this.dc19 + this.dc20;
            }
        }

        #region dcff

        /// <summary>
        /// Each dcN maps to SubjectExams position N-1 and reads 0 when the list is shorter than N.
        /// </summary>
        public long dc1
        {
            get
            {
                return getDColumnByIndex(0);
            }
        }

        public long dc2
        {
            get
            {
                return getDColumnByIndex(1);
            }
        }

        public long dc3
        {
            get
            {
                return getDColumnByIndex(2);
            }
        }

        public long dc4
        {
            get
            {
                return getDColumnByIndex(3);
            }
        }

        public long dc5
        {
            get
            {
                return getDColumnByIndex(4);
            }
        }

        public long dc6
        {
            get
            {
                return getDColumnByIndex(5);
            }
        }

        public long dc7
        {
            get
            {
                return getDColumnByIndex(6);
            }
        }

        public long dc8
        {
            get
            {
                return getDColumnByIndex(7);
            }
        }

        public long dc9
        {
            get
            {
                return getDColumnByIndex(8);
            }
        }

        public long dc10
        {
            get
            {
                return getDColumnByIndex(9);
            }
        }

        public long dc11
        {
            get
            {
                return getDColumnByIndex(10);
            }
        }

        public long dc12
        {
            get
            {
                return getDColumnByIndex(11);
            }
        }

        public long dc13
        {
            get
            {
                return getDColumnByIndex(12);
            }
        }

        public long dc14
        {
            get
            {
                return getDColumnByIndex(13);
            }
        }

        public long dc15
        {
            get
            {
                return getDColumnByIndex(14);
            }
        }

        public long dc16
        {
            get
            {
                return getDColumnByIndex(15);
            }
        }

        public long dc17
        {
            get
            {
                return getDColumnByIndex(16);
            }
        }

        public long dc18
        {
            get
            {
                return getDColumnByIndex(17);
            }
        }

        public long dc19
        {
            get
            {
                return getDColumnByIndex(18);
            }
        }

        public long dc20
        {
            get
            {
                return getDColumnByIndex(19);
            }
        }

        #endregion dcff

        /// <summary>
        /// Read by position, not by SubjectCode. Nothing here looks a subject up by its code, so
        /// the order of this list decides which subject lands in which dc column.
        /// </summary>
        public List<PeopleCountExams> SubjectExams { get; set; }

        /// <summary>
        /// A bounds check replaces an out-of-range exception: Count &gt;= index + 1 means the
        /// position exists. With Count 3, index 2 returns SubjectExams[2].PeopleCount and index 3
        /// returns 0. A null list throws here.
        /// </summary>
        private long getDColumnByIndex(int index)
        {
            return SubjectExams.Count >= index + 1 ? SubjectExams[index].PeopleCount : 0;
        }
    }

    /// <summary>
    /// One subject's participant count for a school; PeopleCountItem reads only PeopleCount from
    /// it.
    /// </summary>
    public class PeopleCountExams
    {
        public Guid SchoolId { get; set; }

        public int SubjectCode { get; set; }

        public long PeopleCount { get; set; }
    }
}
