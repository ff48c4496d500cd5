/*
 * Abstract base that only binds report-journal import entries to RbdReportJournal and adds no
 * members of its own to DtoExecute.
 */
using RBD.Client.Domain.Reporting;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class ReportJournalExecute : DtoExecute<ImportEntity<ReportJournalDto>, RbdReportJournal>
    {

    }
}
