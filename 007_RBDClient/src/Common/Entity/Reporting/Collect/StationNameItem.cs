/*
 * Carries an exam station's id, code and name together with the codes and names of its government
 * and area, as one flat report row.
 */
using System;
using RBD.Common.Attributes;

namespace RBD.Client.Common.Entity.Reporting.Collect
{
    [SkipFromCodeGeneration]
    public class StationNameItem
    {
        public Guid StationId { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public int GovernmentCode { get; set; }
        public string GovernmentName { get; set; }
        public int AreaCode { get; set; }
        public string AreaName { get; set; }
    }
}
