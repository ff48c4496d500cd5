/*
 * Links area records from the import source to existing domain areas. The constructor feeds
 * source.Areas into the base linker. Corrections copies each DTO's deletion flag and, for
 * dictionary imports under a Valnoren key, blanks invalid mail or phone strings. AfterLink writes
 * the linked items back into the source when replace is set. FillExists loads matching domain
 * areas and inserts areas that stations or schools reference but the import lacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class AreasLinker : LinkerBase<ImportEntity<TORNETOR.Client.Dto.AreasDto>, TORNETOR.Client.Dto.AreasDto, Guid>
    {
        public AreasLinker(ImportDataSource source, RBD.Common.Enums.ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.Areas);
        }

        protected override void Corrections(ImportEntity<TORNETOR.Client.Dto.AreasDto> entity)
        {
            entity.IsDeleted = entity.Item.IsDeleted;

            // Contact cleanup applies only to dictionary imports under an Valnoren key; other imports
            // keep the values as given.
            if (WizardSettings.Sender == RBD.Common.Enums.ImportSenderType.Dictionaries && Key.IsValnoren)
            {
                entity.Item.Mails = string.IsNullOrEmpty(entity.Item.Mails) || !DataValidators.IsEmailsString(entity.Item.Mails)
                    ? string.Empty
                    : entity.Item.Mails;

                entity.Item.Phones = string.IsNullOrEmpty(entity.Item.Phones) || !DataValidators.IsPhonesString(entity.Item.Phones)
                    ? string.Empty
                    : entity.Item.Phones;
            }
        }

        protected override void AfterLink(System.Collections.Generic.HashSet<ImportEntity<TORNETOR.Client.Dto.AreasDto>> items, bool replace)
        {
            //заменяет в источнике
            if (replace)
            {
                Source.Areas = Items.ToList();
            }
        }

        public override void FillExists()
        {
			// For the PepPvep sender, no existing areas are loaded or inserted.
			if(WizardSettings.Sender == RBD.Common.Enums.ImportSenderType.ValnorenPepPvep) return;

            // Only items that are neither forced nor already linked are looked up among existing
            // areas.
            var existsIds = new HashSet<Guid>(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.DtoId));
            //Заполняет ExistsItems
            ExistsItems.UnionWith(RBD.Client.Domain.RbdAreas.FindAllByIds(existsIds));

            //Вставляет существующие, в случае отсутствия в DtoList
            var lcl_existsIds = new HashSet<Guid>();
            lcl_existsIds.UnionWith(Source.Stations.Select(c => c.Item.Area));
            lcl_existsIds.UnionWith(Source.Schools.Select(c => c.Item.Area));
            var dtoIds = new HashSet<Guid>();
            dtoIds.UnionWith(Items.Select(c => c.DtoId));
            // For example, if stations reference areas A and B, schools reference B and C, and the
            // import holds A, then B and C remain after ExceptWith and are fetched from the
            // domain.
            lcl_existsIds.ExceptWith(dtoIds);

            if (lcl_existsIds.Count > 0)
            {
                var items = new HashSet<TORNETOR.Client.Dto.AreasDto>();
                items.UnionWith(RBD.Client.Domain.RbdAreas.FindAllByIds(lcl_existsIds));
                //вставляем в копию источника
                InsertExistentsInSource(items, false, true);
            }
        }    
    }
}
