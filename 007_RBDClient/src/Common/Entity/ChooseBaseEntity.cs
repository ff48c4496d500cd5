using RBD.Common.Interfaces;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Строка списка с отметкой выбора (колонка Choose)
    /// </summary>
    public abstract class ChooseBaseEntity : IChooseExtension, IChooseLockedExtension
    {
        public virtual bool Choose { get; set; }

        /// <summary>
        /// Отметку нельзя менять (запросы отдают признак числом, столбец ChooseLockedInt)
        /// </summary>
        public bool ChooseLocked { get { return ChooseLockedInt > 0; } }

        public int ChooseLockedInt { get; set; }
    }
}
