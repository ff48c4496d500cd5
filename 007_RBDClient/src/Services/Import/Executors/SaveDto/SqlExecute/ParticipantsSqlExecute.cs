/*
 * Writes imported participants in a set order: optional deletion of flagged entities, saves of
 * items without and then with a ParticipantDouble value, a save of duplicates known to the
 * database, UpdateDuplicates over all entities, and a save of date-based locks.
 */
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using System;
using System.Linq;
using System.Collections.Generic;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    [MssqlStoredProcedureLoadFromXml("usp_ParticipantsDto_fromXml")]
    public class ParticipantsSqlExecute : ParticipantsExecute
    {
        protected override void Execute(IEnumerable<ImportParticipantEntity> items)
        {
            //Выбираем всех - у кого есть удаленные сертификаты фбс и РЦОИ(из-за триггеров в БД)
            if(Key.IsValnoren)
                Delete(items.Where(x=>x.HasDeletedFbsExamCertificates).Select(x =>x.DtoId));

            // The HasValue split puts every item in exactly one of these two calls, with those
            // lacking a value saved first.
            SaveToDb(items.Select(c => c.Item).Where(x => !x.ParticipantDouble.HasValue));
            
            SaveToDb(items.Select(c => c.Item).Where(x => x.ParticipantDouble.HasValue));

            // Gathers duplicates across all entities whose IdInDb is not Guid.Empty and casts each
            // IItem to ParticipantsDto; duplicates with an empty id are skipped.
            SaveToDb(items.Aggregate(new List<ParticipantsDto>(), (total, next) =>
                                                                             {
                                                                                 total.AddRange(next.Duplicates
                                                                                     .Where(c => ((IImportEntity)c).IdInDb != Guid.Empty)
                                                                                     .Select(c => (ParticipantsDto)((IImportEntity)c).IItem));

                                                                                 return total;
                                                                             }));
            UpdateDuplicates(items);

            SaveLockByDate(items.Where(x => x.BlockedByDate).Select(x => x.Item.ToLockByDateDto()));
        }
    }
}
