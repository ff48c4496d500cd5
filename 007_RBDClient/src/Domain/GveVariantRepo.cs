/*
 * Maps subject codes and exam format codes to lists of variant strings, and compares variants so
 * that null and empty mean the same. GetExamFormatCodeDefault picks YandexGia or Current for a
 * subject through DatSubjects.IsRussionOrNational, and GetVariants turns a subject and format into
 * its variant list. GetFilterVariants gives the list per format alone, and GetAllVariants gives
 * the union. Every list is a lazy iterator built on each enumeration.
 */
using System.Collections.Generic;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    public static class GveVariantRepo
    {
        public static bool Compare(string variant1, string variant2)
        {
            // Ordinal, case-sensitive comparison after mapping null to empty: Compare(null, "") is
            // true, and Compare(null, "100") is false.
            return (variant1 ?? string.Empty) == (variant2 ?? string.Empty);
        }

        public static ExamFormatCode GetExamFormatCodeDefault(int subjectCode)
        {
            return DatSubjects.IsRussionOrNational(subjectCode) ? ExamFormatCode.YandexGia : ExamFormatCode.Current;
        }

        /// <summary>
        /// A format code not listed in the switch yields an empty sequence, because there is no
        /// default branch.
        /// </summary>
        public static IEnumerable<string> GetVariants(int subjectCode, ExamFormatCode examFormatCode)
        {
            switch (examFormatCode)
            {
                case ExamFormatCode.Current:
                    yield return "100";
                    // For example, GetVariants(52, Current) yields 100, 200 and 300, while any
                    // other subject yields only 100.
                    if (subjectCode == 52)
                    {
                        yield return "200";
                        yield return "300";
                    }
                    break;
                case ExamFormatCode.Gve11_2004:
                    yield return "900";
                    break;
                case ExamFormatCode.Gve11_2003:
                    yield return "700";
                    break;
                case ExamFormatCode.YandexGia:
                    yield return "400";
                    yield return "500";
                    yield return "600";
                    break;
                case ExamFormatCode.My:
                    yield return "100";
                    yield return "200";
                    yield return "300";
                    break;
            }
        }

        /// <summary>
        /// Only the Current case differs from GetVariants: here it always yields 100, 200 and 300,
        /// whatever the subject.
        /// </summary>
        public static IEnumerable<string> GetFilterVariants(ExamFormatCode examFormatCode)
        {
            switch (examFormatCode)
            {
                case ExamFormatCode.Current:
                    yield return "100";
                    yield return "200";
                    yield return "300";
                    break;
                case ExamFormatCode.Gve11_2004:
                    yield return "900";
                    break;
                case ExamFormatCode.Gve11_2003:
                    yield return "700";
                    break;
                case ExamFormatCode.YandexGia:
                    yield return "400";
                    yield return "500";
                    yield return "600";
                    break;
                case ExamFormatCode.My:
                    yield return "100";
                    yield return "200";
                    yield return "300";
                    break;
            }
        }

        /// <summary>
        /// Lists in ascending order every value the two methods above can yield.
        /// </summary>
        public static IEnumerable<string> GetAllVariants()
        {
            yield return "100";
            yield return "200";
            yield return "300";
            yield return "400";
            yield return "500";
            yield return "600";
            yield return "700";
            yield return "900";
        }
    }
}
