using System;
using RBD.Common.EventArgs;

namespace RBD.Common.Interfaces
{
    /// <summary>
    /// Проверка целостности базы данных и её исправление.
    /// </summary>
    public interface IValidatorChecker
    {
        /// <summary>
        /// Сообщает, найдены ли ошибки (Argument = true — найдены).
        /// </summary>
        event EventHandler<CustomHandler<bool>> HasError;

        void CheckData();

        void DoCorrectDB();
    }
}
