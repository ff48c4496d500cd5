/*
 * Flags enum with a single bit, IsCountry = 1, and no 0 member, so a zero value describes as an
 * empty string.
 */
using System;

namespace RBD.Common.Enums
{
    [Flags]
    public enum SchoolFlags
    {
        IsCountry = 1
    }
}
