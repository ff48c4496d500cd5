/*
 * Combinable exam-kind flags, for example Gia11 | Gia9 = 3. None is 0.
 */
using System;
using System.ComponentModel;

namespace RBD.Common.Enums
{
    [Flags]
    public enum Gia
    {
        None = 0,
        [Description("ГИА-11")]
        Gia11 = 1,
        [Description("ГИА-9")]
        Gia9 = 2,
        [Description("Другое")]
        Other = 4
    }
}
