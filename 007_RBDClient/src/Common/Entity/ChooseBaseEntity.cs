using RBD.Common.Interfaces;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Строка списка с отметкой выбора (колонка Choose)
    /// </summary>
    public abstract class ChooseBaseEntity : IChooseExtension
    {
        public virtual bool Choose { get; set; }
    }
}
