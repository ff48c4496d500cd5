/*
 * Contract for DTOs that carry a year id together with the linked YearsDto.
 */
using TORNETOR.Client.Dto;

namespace TORNETOR.Client.Dto.Interfaces
{
    public interface  IDtoWithYear 
    {
        int YearId { get; set; }
        YearsDto YearDto { get; set; }
    }
}
