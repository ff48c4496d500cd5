/*
 * Carries one row of room capacity figures: two group codes and names, a code and name, the
 * distributed count, capacity, wanted count and empty capacity. Callers fill every value.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class RoomControlItem
    {
        public string GCode1 { get; set; }
        public string GName1 { get; set; }
        public int GCode2 { get; set; }
        public string GName2 { get; set; }
        public int DCode { get; set; }
        public string DName { get; set; }
        public string Dummy { get { return "1"; } }
        public long PDistributed { get; set; }
        public long Capacity { get; set; }
        public long Want { get; set; }
        public long EmptyCapacity { get; set; }
    }
}
