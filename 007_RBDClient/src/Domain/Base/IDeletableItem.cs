using System.Collections.Generic;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Base {
    /// <summary>
    /// Objects are deleted logically with a DeleteType. Restoring returns details of every object
    /// brought back.
    /// </summary>
    public interface IDeletableItem {
        /// <summary>
        /// Тип удаления
        /// </summary>
        DeleteType DeleteType { get; set; }

        /// <summary>
        /// Восстановить объект используя переданный тип удаления
        /// </summary>
        /// <param name="deleteType">Тип удаления</param>
        /// <returns>Возвращает список восстановленных объектов</returns>
        List<RestoredInfo> TryRestore(DeleteType deleteType);

        /// <summary>
        /// Проверяет возможность восстановления объекта
        /// </summary>
        List<RestoredInfo> CanRestore();
    }
}
