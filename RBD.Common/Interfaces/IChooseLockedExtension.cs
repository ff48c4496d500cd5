namespace RBD.Common.Interfaces
{
    /// <summary>
    /// Строка, флажок «Выбрать» которой может быть заблокирован.
    /// </summary>
    public interface IChooseLockedExtension
    {
        bool ChooseLocked { get; }
    }
}
