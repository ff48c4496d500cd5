/*
 * Turns an exam technology's code into a predicate deciding which region query types that
 * technology allows.
 */
namespace RBD.Client.Domain.StuffOrder.Extensions
{
    using System;

    using RBD.Client.Domain.Dictionaries;
    using RBD.Common.Enums;

    public static class ExamTechnologiesExtensions
    {
        public static Predicate<RegionQueryTypeCode> GetRegionQueryTypeFilter(this RbdcExamTechnologies technology)
        {
            switch ((ExamTypeCode)technology.Code)
            {
                case ExamTypeCode.LocalRegional:
                case ExamTypeCode.CentralizedEkzamenGia11:
                case ExamTypeCode.CreativeTask11:
                case ExamTypeCode.Tkin:
                case ExamTypeCode.Subf:
                    // These five exam types permit only the ByRegion query type.
                    return x => x == RegionQueryTypeCode.ByRegion;
                default:
                    // Any other code, including values missing from ExamTypeCode, permits every
                    // query type.
                    return x => true;
            }
        }
    }
}
