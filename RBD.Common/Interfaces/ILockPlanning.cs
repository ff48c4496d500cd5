namespace RBD.Common.Interfaces
{
    /// <summary>
    /// Признак представления планирования, которое блокируется при наличии бланков/рассадки.
    /// </summary>
    public interface ILockPlanning
    {
    }
}
