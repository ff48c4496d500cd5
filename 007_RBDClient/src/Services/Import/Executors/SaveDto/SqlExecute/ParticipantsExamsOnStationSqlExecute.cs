/*
 * Writes participant exam assignments to MSSQL, choosing how to delete by the import sender. A
 * PKKKO import clears assignments by station. Other imports delete only the items flagged
 * IsDeleted. In both cases the remaining items are handed to SaveToDb, and the attribute names a
 * stored procedure that loads them from XML.
 */
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Common.Enums;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_ParticipantsExamsOnStationDto_fromXml")]
    public class ParticipantsExamsOnStationSqlExecute : ParticipantsExamsOnStationExecute
    {
        /// <summary>
        /// Реализует механизм выполнения операций, специфический для MSSQL
        /// </summary>
        /// <param name="items">Множество элементов для записи в БД</param>
        protected override void Execute(IEnumerable<ImportEntity<ParticipantsExamsOnStationDto>> items)
        {
            // The two sender conditions are exact opposites, so exactly one deletion strategy runs
            // per call.
            if (WizardSettings.Sender == ImportSenderType.PKKKO)
                DeleteAllByStations();

            if (WizardSettings.Sender != ImportSenderType.PKKKO)
                Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            // Items that are either deleted or permanently deleted are not saved. An item that is
            // permanently deleted without IsDeleted is also not sent to Delete.
            var readyToSave = items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently)
                .Select(c => c.Item);

            SaveToDb(readyToSave);
        }
    }
}
