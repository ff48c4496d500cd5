/*
 * Converts between a Gia flag combination and arrays of integer test type codes, expanding each
 * recognised flag into its code and mapping a single code back to one flag.
 */
using System.Collections.Generic;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    public static class GiaTypeExtensions
    {
        public static int[] ToTestTypeCodes(this int? gia)
        {
            // A missing value yields an empty array rather than null.
            if (!gia.HasValue) return new int[0];
            return ToTestTypeCodes((Gia)gia.Value);
        }

        public static int[] ToTestTypeCodes(this Gia gia)
        {
            var codes = new List<int>();
            // Flags are tested in the fixed order Reading, ListenCom, Test3, so Reading|Test3
            // gives the Reading code then the Test3 code.
            if ((gia & Gia.Reading) == Gia.Reading) codes.Add((int)TestTypeCode.Reading);
            if ((gia & Gia.ListenCom) == Gia.ListenCom) codes.Add((int)TestTypeCode.ListenCom);
            if ((gia & Gia.Test3) == Gia.Test3) codes.Add((int)TestTypeCode.Test3);
            return codes.ToArray();
        }

        /// <summary>
        /// Maps a single code back to one flag; any unknown code gives Gia.None.
        /// </summary>
        public static Gia ToGia(this int ttCode)
        {
            switch ((TestTypeCode)ttCode)
            {
                case TestTypeCode.Reading:  return Gia.Reading;
                case TestTypeCode.ListenCom: return Gia.ListenCom;
                case TestTypeCode.Test3: return Gia.Test3;
                default: return Gia.None;
            }
        }
    }
}
