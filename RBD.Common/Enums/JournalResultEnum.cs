/*
 * Outcome of a journal entry: 1 means finished with errors, 3 means finished.
 */
using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum JournalResultEnum
    {
        [Description("Завершен с ошибками")]
        Failed = 1,
        [Description("Завершен")]
        Success = 3
    }
}
