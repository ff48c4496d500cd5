/*
 * Saves auditorium-in-bunch import entries in two passes. First the ids of entries deleted on
 * their own go to Delete, which this base class routes to DeleteBulk. Then each remaining entry is
 * linked to its auditorium and bunch, saved and given back the record's id.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Domain.Stations;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class AuditoriumInBunchFbExecute : AuditoriumInBunchExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<AuditoriumInBunchDto>> items)
        {
            // Entries deleted through their parent or flagged permanent are skipped here, and none
            // of them are saved below either.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent && !x.IsDeletedPermanently).Select(x => x.DtoId));
            
            foreach (var m in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                CurrentProccess += 1;

                var item = GetItem(m.Item);

                // Both links are loaded by id with ActiveRecord Find, so the referenced auditorium
                // and bunch records must be in the database.
                item.Auditorium = ActiveRecordBase<RbdAuditoriums>.Find(m.Item.AuditoriumId);
                item.AuditoriumBunch = ActiveRecordBase<OrlAuditoriumBunch>.Find(m.Item.AuditoriumBunchId);
                item.ExamForm = m.Item.ExamForm;

                SaveItem(m.IsNew, item);

                // The saved record's Id is copied into DtoId and IdInDb for code that reads this
                // entry later.
                m.DtoId = m.IdInDb = item.Id;
            }
        }
    }
}
