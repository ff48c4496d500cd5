/*
 * Contract for DTOs that carry a class parallel as an integer and as the linked ClassParallelsDto.
 */
using TORNETOR.Client.Dto;

namespace TORNETOR.Client.Dto.Interfaces
{
    public interface IDtoWithClassParallel
    {
        int ClassParallel { get; set; }
        ClassParallelsDto ClassParallelDto { get; set; }
    }
}
