namespace RBD.Common.Interfaces
{
    /// <summary>
    /// Признак представления планирования, которое блокируется при наличии бланков/рассадки.
    /// </summary>
    public interface ILockPlanning
    {
        /// <summary>
        /// На дату экзамена есть бланки: редактирование планирования закрыто.
        /// </summary>
        bool LockExamDate { set; }
    }
}
