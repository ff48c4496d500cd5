using System;
using System.ComponentModel;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto.Consolidation
{
    /// <summary>
    /// Holds no fields of its own; Serializable is kept so it can be sent like other DtoBase types.
    /// </summary>
    [Serializable]
    [Description("Данные о шкалах функционала " +
    "Шкалирование ГИА")]
    public class DatsBordersDto : DtoBase
    {
    }
}
