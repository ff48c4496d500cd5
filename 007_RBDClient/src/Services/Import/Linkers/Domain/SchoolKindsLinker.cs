/*
 * Links imported school-kind records to the database and to their school types, and loads every
 * stored school-kind dictionary entry as existing data. For each item, LinkItem attaches the
 * stored row and resolves a missing school type by its ID. AfterLink chooses the target data
 * source from the dictionary-import setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Linkers.Base;

namespace RBD.Client.Services.Import.Linkers.Domain
{

    /// <summary>
    /// Линкер для "Соотношения вид образовательного учреждения – тип образовательного учреждения".
    /// </summary>
    public class SchoolKindsLinker : LinkerBase<ImportEntity<SchoolKindsDto>, SchoolKindsDto, Int16>
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public SchoolKindsLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.SchoolKinds);
        }

        protected override void LinkItem(ImportEntity<SchoolKindsDto> entity)
        {
            TryToAttachDbItem(ref entity);

            var schoolTypeId = entity.Item.SchoolTypeID;
            if (entity.Item.SchoolTypeDto == null)
            {
                // When the lookup succeeds, the found type is copied to every item with the same
                // SchoolTypeID. Later items with that ID then already have SchoolTypeDto set and
                // skip the lookup.
                var found = TryFindSchoolType(ref entity, schoolTypeId);
                if (found != null)
                {
                    foreach (var item in Items.Where(c => c.Item.SchoolTypeID == schoolTypeId))
                        item.Item.SchoolTypeDto = found;
                }
            }
        }

        protected override void AfterLink(HashSet<ImportEntity<SchoolKindsDto>> items, bool replace)
        {
            // This writes Items, not the items argument, and ignores replace. When dictionary
            // import is off, the list goes to DataSourceManager.DataSource instead of Source.
            if (!WizardSettings.AllowImportDictionaries) DataSourceManager.DataSource.SchoolKinds = Items.ToList();
            else Source.SchoolKinds = Items.ToList();
        }

        /// <summary>
        /// Нахождение существующих сущностей соотношения вид образовательного учреждения – тип образовательного учреждения в РБД.
        /// </summary>
        public override void FillExists()
        {
            var items = new HashSet<SchoolKindsDto>();
            // The whole dictionary is loaded with no filter by the imported items.
            items.UnionWith(RbdcDictionary<RbdcSchoolKinds>.FindAll().ToDto());
            InsertExistentsInSource(items, false, false);
        }
    }
}
