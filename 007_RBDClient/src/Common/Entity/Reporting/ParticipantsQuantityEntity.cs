/*
 * Holds a participant count for one pair of object name and subject name.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class ParticipantsQuantityEntity
    {
        public string ObjName { get; set; }

        public string SubjName { get; set; }

        public int Quantity { get; set; }
    }
}
