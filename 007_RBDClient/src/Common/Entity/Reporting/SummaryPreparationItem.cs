/*
 * Carries one row of a preparation summary: a code and name, plus long counters for schools,
 * People9 and People11, registrations by kind, PPE, auditoriums, volume and workers. The class has
 * no logic, so every value is set by whoever builds the row.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class SummaryPreparationItem
    {
        public int Code { get; set; }
        public string ItemName { get; set; }
        public long SchoolCount { get; set; }
        public long People9 { get; set; }
        public long People11 { get; set; }
        public long RegisteredEge { get; set; }
        public long RegisteredGve { get; set; }
        public long RegisteredComposing { get; set; }
        public long RegisteredStatement { get; set; }

        public long Ppe_all { get; set; }
        public long AuditoriumsCount { get; set; }
        public long SVolume { get; set; }
        public long Ppe_workers_all { get; set; }
        public long PpeWorkersConnected { get; set; }
        public long RegisteredCategoryOne { get; set; }
    }
}
