/*
 * Holds per-school participant counts for a report row: the school, its government and area, the
 * number registered, and a list of category values. The dc1 to dc9 columns read the first nine
 * Categories entries by list position, so column order follows list order rather than CategoryId.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Common.Entity.Reporting
{
    public class PeopleCategoriesItem
    {
        public Guid SchoolId { get; set; }
        public string SchoolCode { get; set; }
        public string ShortName { get; set; }

        public Guid GovernmentId { get; set; }
        public string GovernmentCode { get; set; }
        public string GovernmentName { get; set; }

        public Guid AreaId { get; set; }
        public string AreaCode { get; set; }
        public string AreaName { get; set; }

        /// <summary>
        /// Returns the constant 1 for every row, so all rows share the same value.
        /// </summary>
        public int DummyId { get { return 1; } }

        public Int64 PeopleRegistered { get; set; }

        public Int64 Anothers { get; set; }
        public Int64 Ones { get; set; }

        public Int64 dc1 { get { return getDColumnByIndex(0); } } 
        public Int64 dc2 { get { return getDColumnByIndex(1); } }
        public Int64 dc3 { get { return getDColumnByIndex(2); } }
        public Int64 dc4 { get { return getDColumnByIndex(3); } }
        public Int64 dc5 { get { return getDColumnByIndex(4); } }
        public Int64 dc6 { get { return getDColumnByIndex(5); } }
        public Int64 dc7 { get { return getDColumnByIndex(6); } }
        public Int64 dc8 { get { return getDColumnByIndex(7); } }
        public Int64 dc9 { get { return getDColumnByIndex(8); } }

        public List<ParticipantCategoryItem> Categories { get; set; }

        private Int64 getDColumnByIndex(int index)
        {
            // Positions past the end give 0; for example, with three Categories, dc4 to dc9 are
            // all 0. The constructor never creates Categories, so the list must be assigned before
            // any dc column is read.
            return Categories.Count >= index + 1 ? Categories[index].ParamValue : 0;
        }
    }

    public class ParticipantCategoryItem
    {
        public Guid SchoolId { get; set; }
        public int CategoryId { get; set; }
        public long ParamValue { get; set; }
    }
}
