/*
 * Exam types numbered 0 to 4, with Main as the default 0. Only Main and Reserve have [Description]
 * text; the others are displayed by name.
 */
using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum ExamType
    {
        [Description("Основной")]
        Main = 0,
        [Description("Резерв")]
        Reserve = 1,
        Additional = 2,
        GIA = 3,
        GIA9 = 4
    }
}
