/*
 * Test kinds by stored code, with captions: essay (3), ЕГЭ (4), ГВЭ (5) and other (45).
 */
using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum TestTypeCode
    {
        [Description("Сочинение (изложение)")]
        Opus = 3,
        [Description("ЕГЭ")]
        Ege = 4,
        [Description("ГВЭ")]
        Gve = 5,
        [Description("Другое")]
        Other = 45
    }
}
