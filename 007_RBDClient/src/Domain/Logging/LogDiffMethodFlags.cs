/*
 * Compares a flags enum property member by member. It yields one change item for each member whose
 * bit is set on one side and not on the other, and the item is named by that member's description
 * instead of the property's.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Domain.Logging
{
    /// <summary>
    /// Метод сравнения записей лога свойства FlagsAttribute
    /// </summary>
    public class LogDiffMethodFlags<T> : LogDiffMethodBase<T> where T : BaseLogEntity
    {
        /// <inheritdoc/>
        public LogDiffMethodFlags(System.Reflection.PropertyInfo propInfo)
            : base(propInfo)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<LogDifferenceItem> Diff(T oldItem, T newItem)
        {
            var old = PropInfo.GetValue(oldItem, null) as Enum;
            var cur = PropInfo.GetValue(newItem, null) as Enum;
            // сравниваем флаг
            foreach (var item in PropInfo.PropertyType.ToEnumList())
            {
                // For example, with members 1 and 2, old 1 and new 2, both bits change and two
                // items are yielded. A member with value 0 never tests true, so it is never
                // reported.
                var oldFlag = (item.Value & Convert.ToInt32(old)) > 0;
                var curFlag = (item.Value & Convert.ToInt32(cur)) > 0;
                // сравнение
                if (oldFlag == curFlag) continue;

                yield return CreateDiff(newItem, oldFlag.AsString(), curFlag.AsString(), item.Description);
            }
        }
    }
}
