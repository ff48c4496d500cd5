/*
 * Saves auditorium-bunch import entries in two passes over the same items. First the ids of
 * entries deleted on their own go to Delete. Then every entry that is neither deleted nor
 * permanently deleted is copied onto its record, saved and given back the record's id.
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
    public class AuditoriumBunchFbExecute : AuditoriumBunchExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<AuditoriumBunchDto>> items)
        {
            // Entries deleted through their parent or flagged permanent are left out. For example,
            // an entry with IsDeleted and IsDeletedByParent both set is not deleted here and is
            // not saved below.
            Delete(items.Where(x=>x.IsDeleted && !x.IsDeletedByParent && !x.IsDeletedPermanently).Select(x=>x.DtoId));
            
            foreach (var m in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                // CurrentProccess grows by one for each entry that is saved.
                CurrentProccess += 1;

                var item = GetItem(m.Item);
                
                item.Name = m.Item.BunchName;
                item.Description = m.Item.BunchDescription;
                // This is a numeric cast between the DTO and domain BunchType, so both enums must
                // keep the same underlying values.
                item.BunchType = (RBD.Client.Domain.Stations.AuditoriumBunchType)m.Item.BunchType;
                item.ExamDate = m.Item.ExamDate;
                item.LimitPotencial = m.Item.LimitPotencial;
                item.Priority = m.Item.Priority;
                item.Station = ActiveRecordBase<RbdStations>.Find(m.Item.Station);               

                SaveItem(m.IsNew, item);

                // The saved record's Id is written back into DtoId and IdInDb, so later code that
                // reads this entry sees the stored id.
                m.DtoId = m.IdInDb = item.Id;               
            }
        }
    }
}
