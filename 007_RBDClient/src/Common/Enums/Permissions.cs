/*
 * Rights on a secured object, stored as bit flags in a 64-bit long. Each single right has its own
 * bit, from 0 to 31, so rights combine with | and are tested with &.
 */
using System;

namespace RBD.Client.Common.Enums
{
    /// <summary>
    /// Права на защищаемый объект (битовые флаги). None —
    /// нет прав; All и FullControl — все права.
    /// </summary>
    [Flags]
    public enum Permissions : long
    {
        None = 0,
        View = 1L << 0,
        Create = 1L << 1,
        Update = 1L << 2,
        Delete = 1L << 3,
        Read = 1L << 4,
        Modify = 1L << 5,
        Select = 1L << 6,
        Export = 1L << 7,
        Add = 1L << 8,
        Insert = 1L << 9,
        Remove = 1L << 10,
        Edit = 1L << 11,
        Change = 1L << 12,
        ChangeData = 1L << 13,
        DeleteRecord = 1L << 14,
        Save = 1L << 15,
        Restore = 1L << 16,
        History = 1L << 17,
        ExportJournal = 1L << 18,
        Execute = 1L << 19,
        Assign = 1L << 20,
        Allow = 1L << 21,
        Access = 1L << 22,
        Calibrate = 1L << 23,
        Managing = 1L << 24,
        Ram = 1L << 25,
        Normal = 1L << 26,
        ReadOnly = 1L << 27,
        SameOYMOYO = 1L << 28,
        UpdateExceptCode = 1L << 29,
        UseAdvanced = 1L << 30,
        /// <summary>
        /// 1L &lt;&lt; 31 is 2147483648, and it stays positive only because the base type is long.
        /// </summary>
        FullControlOYOnly = 1L << 31,
        ViewAndModify = View | Modify,
        /// <summary>
        /// The union of all 32 single rights covers bits 0 to 31, which is 2^32 − 1 (4294967295).
        /// By comparison, View | Modify is 1 | 32 = 33.
        /// </summary>
        All = View | Create | Update | Delete | Read | Modify | Select | Export | Add | Insert | Remove | Edit | Change | ChangeData | DeleteRecord | Save | Restore | History | ExportJournal | Execute | Assign | Allow | Access | Calibrate | Managing | Ram | Normal | ReadOnly | SameOYMOYO | UpdateExceptCode | UseAdvanced | FullControlOYOnly,
        /// <summary>
        /// FullControl has the same value as All, so both names stand for the same bits.
        /// </summary>
        FullControl = All
    }
}
