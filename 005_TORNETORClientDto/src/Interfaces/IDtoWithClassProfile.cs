/*
 * Contract for DTOs that carry a class profile as an integer and as the linked ClassProfilesDto.
 */
using TORNETOR.Client.Dto;

namespace TORNETOR.Client.Dto.Interfaces
{
    public interface  IDtoWithClassProfile 
    {
        int ClassProfile { get; set; }
        ClassProfilesDto ClassProfileDto { get; set; }
    }
}
