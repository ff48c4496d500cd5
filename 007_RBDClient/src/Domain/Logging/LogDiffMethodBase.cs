using System;
using System.Reflection;

namespace RBD.Client.Domain.Logging
{
    /// <summary>
    /// Абстрактный класс, реализующий интерфейс <see cref="ILogDiffMethod{T}"/>
    /// </summary>
    /// <typeparam name="T">Тип сущности лога</typeparam>
    public abstract class LogDiffMethodBase<T> : ILogDiffMethod<T> where T : BaseLogEntity
    {
        /// <summary>
        /// Свойство
        /// </summary>
        protected PropertyInfo PropInfo { get; private set; }

        /// <summary>
        /// Описание свойства
        /// </summary>
        protected string PropDescription
        {
            // The name is read from the property metadata on every call and is used as the field
            // label in each diff.
            get { return PropInfo.GetPropertyInfoDescription(); }
        }

        /// <summary>
        /// <see cref="LogDiffMethodBase{T}"/>
        /// </summary>
        /// <param name="propInfo">Свойство</param>
        protected LogDiffMethodBase(PropertyInfo propInfo)
        {
            // Each instance compares exactly one property and gets it once, here.
            PropInfo = propInfo;
        }

        /// <summary>
        /// Получить сравнительную запись
        /// </summary>
        /// <param name="item">Запись</param>
        /// <param name="oldValue">Старое значение</param>
        /// <param name="newValue">Новое значение</param>
        /// <returns>Сравнительную запись</returns>
        protected LogDifferenceItem CreateDiff(T item, string oldValue, string newValue)
        {
            // This overload labels the change with the property's own description. Flag diffs pass
            // a per-flag description to the other overload instead.
            return CreateDiff(item, oldValue, newValue, PropDescription);
        }

        /// <summary>
        /// Получить сравнительную запись
        /// </summary>
        /// <param name="item">Запись</param>
        /// <param name="oldValue">Старое значение</param>
        /// <param name="newValue">Новое значение</param>
        /// <param name="propDesc">Описание свойства</param>
        /// <returns>Сравнительную запись</returns>
        protected LogDifferenceItem CreateDiff(T item, string oldValue, string newValue, string propDesc)
        {
            // Author, date and computer always come from the item passed in, which callers give as
            // the newer record. The action text is always "Изменён", whatever ActionType says.
            return new LogDifferenceItem
            {
                OldValue = oldValue,
                NewValue = newValue,
                HistoryDate = item.HistoryDate,
                Field = propDesc,
                Action = "Изменён",
                AppName = item.AppName,
                AppLogin = item.AppLogin,
                ComputerLogin = item.ComputerLogin,
                ComputerName = item.ComputerName
            };
        }

        /// <inheritdoc/>
        public abstract System.Collections.Generic.IEnumerable<LogDifferenceItem> Diff(T oldItem, T newItem);
    }
}
