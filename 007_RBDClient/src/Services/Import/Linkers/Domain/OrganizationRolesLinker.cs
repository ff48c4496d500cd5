/*
 * Links imported organization role records to the database through LinkerBase. The constructor
 * passes the source's roles to LinkerFill, and each entity copies its deleted flag from the record
 * and tries to attach a matching database row. After linking, the linked set is written back.
 * FillExists supplies every role stored in the database for comparison.
 */
namespace RBD.Client.Services.Import.Linkers.Domain
{
	using System.Linq;
	using System.Collections.Generic;

	using RBD.Client.Domain;
	using RBD.Client.Extensions;
	using RBD.Client.Services.Import.DataSource;
	using RBD.Client.Services.Import.Linkers.Base;
	using RBD.Client.Services.Import.Common.Entities.ImportEntities;

	using RBD.Common.Enums;

	using TORNETOR.Client.Dto;

	public class OrganizationRolesLinker : LinkerBase<ImportEntity<OrganizationRolesDto>, OrganizationRolesDto, int>
	{
		public OrganizationRolesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
		{
			LinkerFill(source.OrganizationRoles);
		}

		protected override void LinkItem(ImportEntity<OrganizationRolesDto> entity)
		{
			entity.IsDeleted = entity.Item.IsDeleted;

			TryToAttachDbItem(ref entity);
		}

		protected override void AfterLink(HashSet<ImportEntity<OrganizationRolesDto>> items, bool replace)
		{
			// With dictionary import allowed, the result goes to this linker's own source;
			// otherwise it goes to the data source held by the shared data source manager.
			if (WizardSettings.AllowImportDictionaries)
				Source.OrganizationRoles = Items.ToList();
			else
				DataSourceManager.DataSource.OrganizationRoles = Items.ToList();
		}

		public override void FillExists()
		{
			HashSet<OrganizationRolesDto> result = new HashSet<OrganizationRolesDto>();
			result.UnionWith(RbdOrganizationRoles.FindAll().ToDto());
			// The first flag follows Key.IsMoyo, whereas SearchTemplatesLinker passes false.
			InsertExistentsInSource(result, Key.IsMoyo, false);
		}
	}
}
