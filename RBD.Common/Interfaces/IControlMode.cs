using RBD.Common.Enums;

namespace RBD.Common.Interfaces
{
    /// <summary>
    /// Элемент, работающий в одном из режимов (просмотр, редактирование, добавление…).
    /// </summary>
    public interface IControlMode
    {
        ControlMode CurrentMode { get; }

        void SwitchToMode(ControlMode mode);
    }
}
