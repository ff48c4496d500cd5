/*
 * Holds two participant counts for one exam, filled from the columns that ExamamineTotalsQuery
 * returns.
 */
namespace RBD.Client.Domain.StuffOrder.Entities
{
    public class ExamTotalsEntity
    {
        public int RegisteredPeople { get; set; }
        public int DistributedPeople { get; set; }
    }
}
