/*
 * Holds one row of a worker reporting table, with every computed column derived from the Positions
 * list. The eleven dc columns read Positions by list index and All sums them. Director and Manager
 * instead look an entry up by position code. Positions must be filled in the order the report
 * columns expect.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.Reporting
{
    public class TotalWorkerControlItem
    {
        public TotalWorkerControlItem()
        {
            Positions = new List<TotalWorkerPositionItem>();
        }

        public Guid GId { get; set; }
        public string GCode { get; set; }
        public string GName { get; set; }

        public Int64 PeopleRegistered { get; set; }
        public Int64 StationSet { get; set; }
        public Int64 AudCount { get; set; }


        /// <summary>
        /// Only the first eleven entries are summed; any entries after index 10 are ignored.
        /// </summary>
        public Int64 All { get { return dc1 + dc2 + dc3 + dc4 + dc5 + dc6 + dc7 + dc8 + dc9 + dc10 + dc11; } }

        /// <summary>
        /// Each dcN reads the entry at index N-1, so a column's meaning depends only on where an
        /// entry sits in Positions.
        /// </summary>
        public Int64 dc1 { get { return getDColumnByIndex(0); } }
        public Int64 dc2 { get { return getDColumnByIndex(1); } }
        public Int64 dc3 { get { return getDColumnByIndex(2); } }
        public Int64 dc4 { get { return getDColumnByIndex(3); } }
        public Int64 dc5 { get { return getDColumnByIndex(4); } }
        public Int64 dc6 { get { return getDColumnByIndex(5); } }
        public Int64 dc7 { get { return getDColumnByIndex(6); } }
        public Int64 dc8 { get { return getDColumnByIndex(7); } }
        public Int64 dc9 { get { return getDColumnByIndex(8); } }
        public Int64 dc10 { get { return getDColumnByIndex(9); } }
        public Int64 dc11 { get { return getDColumnByIndex(10); } }

        /// <summary>
        /// Yields 0 when no entry with this code has a nonzero value.
        /// </summary>
        public Int64 Director { get { return getPositionValueByCode(WorkerPositionCode.Manager) ?? 0; } }

        public Int64 Manager { get { return getPositionValueByCode(WorkerPositionCode.Organizer) ?? 0; } }

        /// <summary>
        /// Clamped at zero: StationSet 5 and Director 2 give 3, while Director 7 gives 0.
        /// </summary>
        public Int64 DirectorWant { get { return StationSet - Director > 0 ? StationSet - Director : 0; } }
        public Int64 ManagerRoomWant { get; set; }

        public List<TotalWorkerPositionItem> Positions { get; set; }

        private Int64 getDColumnByIndex(int index)
        {
            // Missing indexes read as zero; with three positions, index 3 returns 0.
            return Positions.Count >= index + 1 ? Positions[index].PositionValue : 0;
        }

        private int? getPositionValueByCode(WorkerPositionCode code)
        {
            // Returns null if the code is absent or all its entries are zero. Otherwise it returns
            // the first entry with the code, which may be a zero entry that comes before a nonzero
            // one.
            if (!Positions.Exists(x => x.PositionCode == code && x.PositionValue != 0)) return null;
            return Positions.Where(x => x.PositionCode == code).First().PositionValue;
        }
    }

    public class TotalWorkerPositionItem
    {
        public Guid GovernmentId { get; set; }

        public Int32 PositionId { get; set; }
        public WorkerPositionCode PositionCode { get; set; }
        public Int32 PositionValue { get; set; }
    }
}
