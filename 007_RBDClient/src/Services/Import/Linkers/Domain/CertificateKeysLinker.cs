using System;
using System.Linq;
using RBD.Client.Services.Import.DataSource;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.CertificateKeys;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Класс линкера на сущность типа: <see cref="CertificateKeysDto"/>.
    /// </summary>
	public class CertificateKeysLinker : LinkerBase<ImportEntity<CertificateKeysDto>, CertificateKeysDto, Guid>
    {
        /// <summary>
        /// Конструктор инстанса.
        /// </summary>
        /// <param name="source">Экземпляр контейнера данных для импорта.</param>
        /// <param name="group">Выбранная <see cref="ImportGroup"/> группа для импорта.</param>
        /// <param name="fillExists">Флаг необходимости заполнения существующих в БД сущностей (для быстрой выборки при линковании).</param>
        public CertificateKeysLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.CertificateKeys);
        }

		protected override void LinkItem(ImportEntity<CertificateKeysDto> entity)
        {
			// Only items from outside sources are matched against stored rows; SelfDto items are
			// never attached.
			if (entity.ImportSource.SourceType != SourceType.SelfDto)
				TryToAttachDbItem(ref entity);
        }

        protected override void AfterLink(System.Collections.Generic.HashSet<ImportEntity<CertificateKeysDto>> items, bool replace)
        {
            // Source keys are replaced only when asked, so without it the linked set is discarded
            // and the source keeps its original list.
            if (replace)
                Source.CertificateKeys = items.ToList();
        }

        public override void FillExists()
        {
			// A set drops repeated DtoIDs before the store lookup, so each key is queried once.
			var keys = new System.Collections.Generic.HashSet<Guid>();
			keys.UnionWith(Source.CertificateKeys.Select(c => c.Item.DtoID));

            var exists = CertificateKeysRepo.FindAllDto(keys);

            ExistsItems.UnionWith(exists);

			// Runs only after ExistsItems holds both the earlier entries and the new lookup, so
			// stored rows found here are placed into the source.
			InsertExistentsInSource(ExistsItems, true);
        }
    }
}
