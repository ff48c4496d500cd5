/*
 * Compares one property of two log entries by its displayed text and yields a single change item
 * when the texts differ.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Domain.Logging
{
    /// <summary>
    /// Общий метод сравнения записей лога
    /// </summary>
    /// <typeparam name="T">Тип записи</typeparam>
    public class LogDiffMethodCommon<T> : LogDiffMethodBase<T> where T : BaseLogEntity
    {
        /// <inheritdoc/>
        public LogDiffMethodCommon(System.Reflection.PropertyInfo propInfo)
            : base(propInfo)
        {
        }

        private string GetFieldValue(T item)
        {
            var compVal = PropInfo.GetValue(item, null);

            // Booleans are rendered through AsString, and any other value goes through
            // Convert.ToString. That call turns null into an empty string, so null and an empty
            // string compare as equal.
            return PropInfo.PropertyType == typeof(bool)
                ? Convert.ToBoolean(compVal).AsString()
                : Convert.ToString(compVal);
        }

        /// <inheritdoc/>
        public override IEnumerable<LogDifferenceItem> Diff(T oldItem, T newItem)
        {
            // читаемые значения
            var oldVal = GetFieldValue(oldItem);
            var curVal = GetFieldValue(newItem);

            if (oldVal != curVal)
            {
                yield return CreateDiff(newItem, oldVal, curVal);
            }
        }
    }
}
