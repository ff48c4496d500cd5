using System;

namespace RBD.Common.Interfaces
{
    /// <summary>
    /// Сущность с датами создания и изменения, которые проставляются при сохранении.
    /// </summary>
    public interface IAuditInformation
    {
        DateTime CreateDate { get; set; }

        DateTime UpdateDate { get; set; }
    }
}
