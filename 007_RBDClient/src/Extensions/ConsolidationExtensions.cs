/*
 * Turns stored exam values into display forms: pass/fail marks, per-criterion flags and a check on
 * a text value.
 */
using System.Linq;
using RBD.Client.Forms.Controls;

namespace RBD.Client.Extensions
{
    public static class ConsolidationExtensions
    {
        /// <summary>
        /// A mark of 5 reads "Зачет" (pass) and 2 reads "Незачет" (fail). Any other number, such as
        /// 4, is returned as its digits.
        /// </summary>
        public static string Mark5ToString(this int mark5)
        {
            switch (mark5)
            {
                case 5:
                    return "Зачет";
                case 2:
                    return "Незачет";
                default:
                    return mark5.ToString();
            }
        }

        /// <summary>
        /// Reads one character of a criteria string: '+' gives true, '-' gives false, and any other
        /// character, a too-short string or an empty one gives null.
        /// </summary>
        private static bool? GetCriteriaVal(string text, int index)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            if (text.Length <= index)
                return null;
            if (text[index] == '+')
                return true;
            return text[index] == '-' ? false : (bool?)null;
        }

        /// <summary>
        /// Index 5 is never read. For "+-+-+x-+", One to Five become true, false, true, false,
        /// true, ReqOne is false and ReqTwo is true.
        /// </summary>
        public static void FillOpusResults(this IOpusResultsView view, string results)
        {
            view.One = GetCriteriaVal(results, 0);
            view.Two = GetCriteriaVal(results, 1);
            view.Three = GetCriteriaVal(results, 2);
            view.Four = GetCriteriaVal(results, 3);
            view.Five = GetCriteriaVal(results, 4);
            view.ReqOne = GetCriteriaVal(results, 6);
            view.ReqTwo = GetCriteriaVal(results, 7);
        }

        public static bool IsVoiceOvz(this string value)
        {
            // ToUpper makes the match case-insensitive, so "уст" and "Уст" both count.
            return !string.IsNullOrEmpty(value) && value.ToUpper().Contains("УСТ");
        }
    }
}
