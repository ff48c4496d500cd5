using System.Collections.Generic;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    public static class GiaTypeExtensions
    {
        /// <summary>
        /// A null value means no combined kinds and yields an empty array.
        /// </summary>
        public static int[] ToTestTypeCodes(this int? gia)
        {
            if (!gia.HasValue) return new int[0];
            return ToTestTypeCodes((Gia)gia.Value);
        }

        /// <summary>
        /// Each flag set in gia adds one code, always in the order Ege, Gve, Other (the exams page's
        /// buttons tag the Ege exams 1 = Gia11, the Gve exams 2 = Gia9, the Other exams 4 = Other); Gia11|Other gives two codes.
        /// </summary>
        public static int[] ToTestTypeCodes(this Gia gia)
        {
            var codes = new List<int>();
            if ((gia & Gia.Gia11) == Gia.Gia11) codes.Add((int)TestTypeCode.Ege);
            if ((gia & Gia.Gia9) == Gia.Gia9) codes.Add((int)TestTypeCode.Gve);
            if ((gia & Gia.Other) == Gia.Other) codes.Add((int)TestTypeCode.Other);
            return codes.ToArray();
        }

        /// <summary>
        /// Maps a single code back to one flag; any unknown code gives Gia.None.
        /// </summary>
        public static Gia ToGia(this int ttCode)
        {
            switch ((TestTypeCode)ttCode)
            {
                case TestTypeCode.Ege:  return Gia.Gia11;
                case TestTypeCode.Gve: return Gia.Gia9;
                case TestTypeCode.Other: return Gia.Other;
                default: return Gia.None;
            }
        }
    }
}
