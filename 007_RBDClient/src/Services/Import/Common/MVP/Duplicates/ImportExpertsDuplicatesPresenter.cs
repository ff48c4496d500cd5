/*
 * Saves the expert duplicate choices. The schools of the ticked experts are checked first for
 * school duplicates that are still unresolved. Then each expert's IsMainEntity is set from the
 * resulting selection, and every main expert in a group is flagged as changed together with its
 * duplicates.
 */
using System;
using System.Linq;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using TORNETOR.Client.Dto;
using System.Collections.Generic;
namespace RBD.Client.Services.Import.Common.MVP.Duplicates
{
    public class ImportExpertsDuplicatesPresenter : ImportDuplicatesPresenterBase<ImportExpertEntity>
    {
        public ImportExpertsDuplicatesPresenter(Type form) : base(form)
        {
        }

        public override void Save()
        {
            var selectedIds = SelectedIds.ToList();
            var selectedOyIds = new HashSet<Guid>();
            // Gathers the school ids of the ticked experts; experts without a SchoolDto add
            // nothing.
            selectedOyIds.UnionWith(Items.Where(c => selectedIds.Contains(c.DtoId) && c.Item.SchoolDto != null).Select(c => c.Item.SchoolDto.DtoID));
            selectedIds = CheckOyDuplicates(selectedOyIds, selectedIds);

            foreach (var expert in Items)
            {
                expert.IsMainEntity = selectedIds.Contains(expert.DtoId);
            }

            foreach (var item in Items.Where(c => c.GroupId != Guid.Empty && c.IsMainEntity))
            {
                item.IsChanged = true;
                foreach (IImportEntity dup in item.Duplicates)
                    dup.IsChanged = true;
            }
        }
    }
}
