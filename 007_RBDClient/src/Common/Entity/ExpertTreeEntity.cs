/*
 * Two plain data holders with the same shape: a nullable identifier, a 64-bit expert count, and an
 * integer code and name for either a government unit or an area.
 */
using System;

namespace RBD.Client.Common.Entity
{
    public class ExpertTreeEntity
    {
        public Guid? GovernmentId { get; set; }
        public Int64 ExpertCount { get; set; }
        public Int32 GovernmentCode { get; set; }
        public String GovernmentName { get; set; }
    }

    public class ExpertAteTreeEntity
    {
        public Guid? AreaId { get; set; }
        public Int64 ExpertCount { get; set; }
        public Int32 AreaCode { get; set; }
        public String AreaName { get; set; }
    }
}
