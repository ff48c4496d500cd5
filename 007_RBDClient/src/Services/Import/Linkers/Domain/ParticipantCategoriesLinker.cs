/*
 * Links imported participant category records. Each entity is first matched to stored data, and
 * then its numeric school type is resolved into a school type object. The result is copied to
 * every item in the linker with the same school type number, or that number is cleared on all of
 * them when no school type is found. Corrections also require a category name. After linking, the
 * item list is written to the import source or to the shared data source, depending on a wizard
 * setting. FillExists loads all existing participant categories from the dictionary as DTOs and
 * passes them to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Client.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class ParticipantCategoriesLinker : LinkerBase<ImportEntity<ParticipantCategoriesDto>, ParticipantCategoriesDto, int>
    {
        public ParticipantCategoriesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.ParticipantCategories);
        }

        protected override void LinkItem(ImportEntity<ParticipantCategoriesDto> entity)
        {
            TryToAttachDbItem(ref entity);

            // The SchoolTypeDto check skips siblings that an earlier entity already handled, so
            // each school type number is looked up once. For example, with three items of school
            // type 5, the first one does the lookup and the other two then have either a DTO set
            // or a null number.
            if (entity.Item.SchoolTypeDto == null && entity.Item.SchoolType.HasValue)
            {
                int schoolTypeId = entity.Item.SchoolType.Value;

                SchoolTypesDto schoolTypeDto = TryFindSchoolType(ref entity, schoolTypeId);

                if (schoolTypeDto != null)
                {
                    foreach (var e in Items.Where(c => c.Item.SchoolType == schoolTypeId))
                        e.Item.SchoolTypeDto = schoolTypeDto;
                }
                else
                {
                    // Clearing the number on every sibling means the failed number is not looked
                    // up again.
                    foreach (var e in Items.Where(c => c.Item.SchoolType == schoolTypeId))
                        e.Item.SchoolType = null;
                }
            }
        }

        protected override void Corrections(ImportEntity<ParticipantCategoriesDto> entity)
        {
            base.Corrections(entity);

            CheckMandatoryField(ref entity, entity.Item.CategoryName, "Наименование категории");
        }

        protected override void AfterLink(HashSet<ImportEntity<ParticipantCategoriesDto>> items, bool replace)
        {
            // With dictionary import allowed, the linked categories replace the source's list;
            // otherwise they go to the global data source.
            if (WizardSettings.AllowImportDictionaries)
                Source.ParticipantCategories = Items.ToList();
            else
                DataSourceManager.DataSource.ParticipantCategories = Items.ToList();
        }


        public override void FillExists()
        {
            var allHash = new HashSet<ParticipantCategoriesDto>();

            allHash.UnionWith(RbdcDictionary<RbdcParticipantCategories>.FindAll().ToDto());

            InsertExistentsInSource(allHash, false, false);
        }
    }
}
