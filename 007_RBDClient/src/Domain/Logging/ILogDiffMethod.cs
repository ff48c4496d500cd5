using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Domain.Dictionaries;
using NHibernate.Criterion;
using Iesi.Collections;
using RBD.Client.Domain.Stations;
using System.Collections;
using RBD.Client.Domain.Base;
using RBD.Resources;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.QueryObject;
using NHibernate;

namespace RBD.Client.Domain.Logging {
    /// <summary>
    /// Compares two log snapshots of the same entity type, which must derive from BaseLogEntity.
    /// </summary>
    public interface ILogDiffMethod<T> where T : BaseLogEntity {
        /// <summary>
        /// Находит различия между объектами
        /// </summary>
        /// <param name="oldItem">Старый объект</param>
        /// <param name="newItem">Новый объект</param>
        /// <returns>Возвращает список найденных различий</returns>
        IEnumerable<LogDifferenceItem> Diff(T oldItem, T newItem);
    }
}
