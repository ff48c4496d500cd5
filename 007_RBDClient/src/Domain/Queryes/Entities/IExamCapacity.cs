using RBD.Client.Domain.Dictionaries;
using RBD.Common.Algorithms.Knapsack;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Queryes.Entities {
    /// <summary>
    /// Предоставляет доступ к вместимости экзамена
    /// </summary>
    public interface IExamCapacity : IVolumeObj {
        /// <summary>
        /// Код экзамена
        /// </summary>
        int ExamGlobalId { get; }

        /// <summary>
        /// Ограничение по ЭМ экзамена
        /// </summary>
        LimitPotencial LimitPotencial { get; }
    }
}
