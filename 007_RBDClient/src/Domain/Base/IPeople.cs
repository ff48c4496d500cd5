using RBD.Client.Domain.Nested;

namespace RBD.Client.Domain.Base
{
    /// <summary>
    /// Базовый интерфейс для всех людей - участников и работников
    /// </summary>
    public interface IPeople
    {
        /// <summary>
        /// ФИО
        /// </summary>
        Fio Fio { get; set; }

        /// <summary>
        /// Документ
        /// </summary>
        Document Document { get; set; }
    }
}
