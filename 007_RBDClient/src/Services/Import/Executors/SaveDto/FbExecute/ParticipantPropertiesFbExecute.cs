/*
 * Applies imported participant property records in two steps. First, one batch Delete removes
 * deleted entries, except those deleted by their parent. Then every entry that is neither deleted
 * nor permanently deleted is mapped onto an entity, linked to its participant, and saved. The
 * database id is then written back onto the import entry.
 */
using System.Linq;
using System.Collections.Generic;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    using ExecuteAbstract;
    using Common.Entities.ImportEntities;
    using Domain;
    using TORNETOR.Client.Dto;

    public class ParticipantPropertiesFbExecute : ParticipantPropertiesExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<ParticipantPropertiesDto>> items)
        {
            // An VALNOREN key only touches property codes 4 to 8, both when deleting and when saving;
            // other codes are left as they are.
            if (Key.IsValnoren)
            {
                //обриши
                Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent
                    && (int)x.Item.Property >= 4 && (int)x.Item.Property <= 8)
                    .Select(x => x.DtoId));

                //додај
                items = items.Where(x => (int)x.Item.Property >= 4 && (int)x.Item.Property <= 8);
            } //valnoren
            else
            {
                //обриши
                Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent)
                    .Select(x => x.DtoId));
            } //fbc            

            // Runs after the Delete call, so entries already passed to Delete are not saved again
            // here.
            foreach (var i in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                CurrentProccess++;
                var item = GetItem(i.Item);

                item.Participant = RbdParticipants.Find(i.Item.Participant);
                item.ParticipantPropoperty = i.Item.Property;
                item.Value = i.Item.PValue;


                // This calls the base overload with the entry's IsNew flag, not the SaveItem(dto,
                // entity) form used by the other executors.
                base.SaveItem(i.IsNew, item);
                // Writing the saved id to both DtoId and IdInDb leaves the import entry pointing
                // at the stored row.
                i.DtoId = i.IdInDb = item.Id;
            }
        }
    }
}
