/*
 * Write-only view contract that shows the imported DTO arrays for each object kind in a report.
 */
using TORNETOR.Client.Dto;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IImportInfoReport : IView
    {
        StationWorkersDto[] StationWorkers { set; }
        ParticipantsDto[] Participants { set; }
        StationsDto[] Stations { set; }
        AuditoriumsDto[] Auditoriums { set; }
        SchoolsDto[] Schools { set; }
    }
}
