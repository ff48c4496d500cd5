/*
 * Tells whether a participant's station belongs to a government other than the key's own, only
 * under a Moyo licence.
 */
using TORNETOR.Client.Dto;

namespace RBD.Client.Extensions.Participants
{
    public static class ParticipantsExamsOnStationDtoExtensions
    {
        public static bool IsForeignParticipant(this ParticipantsExamsOnStationDto dto)
        {
            // Without a Moyo key the && stops before the dto is read.
            return Key.IsMoyo && dto
                .Return(x => x.StationExamDto, new StationsExamsDto())
                .Return(x => x.StationDto, new StationsDto())
                .Government != Key.MOYOId;
        }

        /// <summary>
        /// Resolved from the container on each access, so one check resolves it twice.
        /// </summary>
        private static TORNETOR.Client.Dto.Interfaces.IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>();
            }
        }
    }
}
