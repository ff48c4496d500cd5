/*
 * Participant gender by stored number: 0 means not given, 1 male, 2 female.
 */
using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum Gender
    {
        [Description("Не указан")]
        Undefined = 0,
        [Description("Мужской")]
        Male = 1,
        [Description("Женский")]
        Female = 2
    }
}
