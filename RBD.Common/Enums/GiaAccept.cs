/*
 * Flag set running from None (0) to Unknown (16); Both is bit 4 on its own and is not Math | Rus
 * (3).
 */
using System;

namespace RBD.Common.Enums
{
    [Flags]
    public enum GiaAccept
    {
        None = 0,
        Math = 1,
        Rus = 2,
        Both = 4,
        PassedLastYear = 8,
        Unknown = 16
    }
}
