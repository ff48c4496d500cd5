/*
 * Lists the ExamFormatCode members that carry a given GVE format attribute, sorted by that
 * attribute's OderBy value, and picks the attribute type from a subject code.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Common.Attributes;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Helpers
{
    public static class ExamFormatCodeHelper
    {
        public static ExamFormatCode[] GetGveFormats<T>()
            where T: GveFormatAttribute
        {
            var formats = new Dictionary<int, ExamFormatCode>();
            var examFormatCodeValues = typeof(ExamFormatCode).GetEnumValues();

            foreach (var examFormatCodeValue in examFormatCodeValues)
            {
                var memberInfos = typeof (ExamFormatCode).GetMember(examFormatCodeValue.ToString());

                var attribute = (T)memberInfos[0].GetCustomAttributes(typeof(T), false).FirstOrDefault();
                if (attribute != null)
                {
                    // OderBy is the dictionary key, so two marked members with the same OderBy
                    // make Add throw ArgumentException. Members without the attribute are skipped.
                    formats.Add(attribute.OderBy, (ExamFormatCode)examFormatCodeValue);
                }
            }

            var result = formats.OrderBy(x => x.Key).Select(x => x.Value).ToArray();
            return result;
        }

        public static ExamFormatCode[] GetGveFormatsBySubjectCode(int subjectCode)
        {
            // Only DatSubjects.GveRussianSubjectCode gets the RussianGveFormatAttribute set; every
            // other code uses CommonGveFormatAttribute.
            if (subjectCode == DatSubjects.GveRussianSubjectCode)
                return ExamFormatCodeHelper.GetGveFormats<RussianGveFormatAttribute>();
                
            return ExamFormatCodeHelper.GetGveFormats<CommonGveFormatAttribute>();
        }
    }
}
