using System;
using System.ComponentModel;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto.Consolidation
{
    /// <summary>
    /// Empty payload; the Serializable attribute lets instances cross between client and server
    /// alongside other DtoBase types.
    /// </summary>
    [Serializable]
    [Description("Данные о группах критериев функционала " +
    "Шкалирование ГИА")]
    public class DatsGroupsDto : DtoBase
    {
    }
}
