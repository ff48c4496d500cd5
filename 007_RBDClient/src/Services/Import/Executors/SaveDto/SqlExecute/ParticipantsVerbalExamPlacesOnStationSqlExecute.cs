/*
 * Saves participants' verbal-exam places on stations by passing every entry that is neither
 * deleted nor permanently deleted to SaveToDb. No deletes are sent.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_ParticipantsVerbalExamPlacesOnStationDto_fromXml")]
    public class ParticipantsVerbalExamPlacesOnStationSqlExecute : ParticipantsVerbalExamPlacesOnStationExecute
    {
        #region Methods: Protected

        protected override void Execute(IEnumerable<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>> items)
        {
            // New and changed items alike pass this filter, and SaveToDb is called even when
            // nothing passes.
            SaveToDb(items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).Select(c => c.Item));
        }

        #endregion
    }
}
