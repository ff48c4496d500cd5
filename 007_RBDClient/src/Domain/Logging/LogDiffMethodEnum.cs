/*
 * Compares an enum property of two log entries by its integer value and reports a change with each
 * value's description text.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Domain.Logging
{
    /// <summary>
    /// Метод сравнения записей лога для свойства перечисления
    /// </summary>
    public class LogDiffMethodEnum<T> : LogDiffMethodBase<T> where T : BaseLogEntity
    {
        /// <inheritdoc/>
        public LogDiffMethodEnum(System.Reflection.PropertyInfo propInfo)
            : base(propInfo)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<LogDifferenceItem> Diff(T oldItem, T newItem)
        {
            var oldVal = PropInfo.GetValue(oldItem, null) as Enum;
            var newVal = PropInfo.GetValue(newItem, null) as Enum;

            // Convert.ToInt32 turns null into 0, so a missing value and the zero member compare as
            // equal. When the values differ, a null side is shown as an empty string.
            if (Convert.ToInt32(oldVal) != Convert.ToInt32(newVal))
            {
                var oldValDesc = oldVal != null ? oldVal.GetDescription() : string.Empty;
                var newValDesc = newVal != null ? newVal.GetDescription() : string.Empty;

                yield return CreateDiff(newItem, oldValDesc, newValDesc);
            }
        }
    }
}
