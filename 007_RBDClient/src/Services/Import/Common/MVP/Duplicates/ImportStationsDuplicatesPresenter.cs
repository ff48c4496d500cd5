/*
 * Resolves duplicate imported stations in Save. It gathers the school ids of the selected stations
 * and passes them with the selection to CheckOyDuplicates. It sets IsMainEntity on every item from
 * the returned ids, then flags each grouped main station and all its duplicates as changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Common.Entities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;

namespace RBD.Client.Services.Import.Common.MVP.Duplicates
{
    public class ImportStationsDuplicatesPresenter : ImportDuplicatesPresenterBase<ImportStationEntity>
    {
        public ImportStationsDuplicatesPresenter(Type form)
            : base(form)
        {
        }

        public override void Save()
        {

            var selectedIds = SelectedIds.ToList();

            // Distinct school ids of the selected stations; stations without a SchoolDto add none.
            var ids = new HashSet<System.Guid>();
            ids.UnionWith(Items.Where(c => selectedIds.Contains(c.DtoId) && c.Item.SchoolDto != null).Select(c => c.Item.SchoolDto.DtoID));

            selectedIds = CheckOyDuplicates(ids, selectedIds);

            // Every item is reassigned, so deselected rows lose main status.
            foreach (var item in Items)
            {
                item.IsMainEntity = selectedIds.Contains(item.DtoId);
            }

            foreach (var entity in Items.Where(c => c.GroupId != System.Guid.Empty && c.IsMainEntity))
            {
                entity.IsChanged = true;
                // The explicit cast in foreach throws InvalidCastException for a duplicate that is
                // not an IImportEntity.
                foreach (IImportEntity duplicate in entity.Duplicates)
                {
                    duplicate.IsChanged = true;
                }
            }
        }
    }
}
