/*
 * Links imported search template records to the database through LinkerBase. The constructor
 * passes the source's templates to LinkerFill, and each entity takes its deleted flag from the
 * record before trying to attach a stored row. FillExists supplies every stored template as the
 * existing set.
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

	public class SearchTemplatesLinker : LinkerBase<ImportEntity<SearchTemplatesDto>, SearchTemplatesDto, System.Guid>
	{
		public SearchTemplatesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
		{
			LinkerFill(source.SearchTemplates);
		}

		protected override void LinkItem(ImportEntity<SearchTemplatesDto> entity)
		{
			entity.IsDeleted = entity.Item.IsDeleted;

			TryToAttachDbItem(ref entity);
		}

		protected override void AfterLink(HashSet<ImportEntity<SearchTemplatesDto>> items, bool replace)
		{
			// Dictionary import decides the target: this linker's source when allowed, otherwise
			// the data source held by the shared manager.
			if (WizardSettings.AllowImportDictionaries)
				Source.SearchTemplates = Items.ToList();
			else
				DataSourceManager.DataSource.SearchTemplates = Items.ToList();
		}

		public override void FillExists()
		{
			HashSet<SearchTemplatesDto> result = new HashSet<SearchTemplatesDto>();
			result.UnionWith(RbdSearchTemplatesParticipant.FindAll().ToDto());
			// Both flags are false here, unlike OrganizationRolesLinker, which passes Key.IsMoyo
			// as the first.
			InsertExistentsInSource(result, false, false);
		}
	}
}
