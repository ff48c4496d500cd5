/*
 * Links imported expert-subject records to the database and to their experts and expert
 * categories, as one linker in the import pipeline. The constructor hands the source's
 * ExpertsSubjects list to LinkerFill. LinkItem attaches each entity to a database row, binds it to
 * its expert, and resolves its category by id or code, writing the result onto every item that
 * shares that key. FillExists gathers expert ids from the source, loads the subjects already
 * stored for those experts and inserts them into the source. The Ege subclass runs the category
 * lookup a second time after the base pass.
 */
namespace RBD.Client.Services.Import.Linkers.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Castle.Core;

    using RBD.Client.Domain.DtoQueries;
    using RBD.Client.Extensions;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.DataSource;
    using RBD.Client.Services.Import.Linkers.Base;
    using RBD.Common.Enums;

    using TORNETOR.Client.Dto;

    public class ExpertsSubjectsLinker : LinkerBase<ImportEntity<ExpertsSubjectsDto>, ExpertsSubjectsDto, Guid>
    {
        public ExpertsSubjectsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // The source's ExpertsSubjects list is handed over only after the base constructor has
            // stored the source, group and fillExists flag.
            this.LinkerFill(this.Source.ExpertsSubjects);
        }

        protected override void LinkItem(ImportEntity<ExpertsSubjectsDto> entity)
        {
            this.TryToAttachDbItem(ref entity);

            // The lambda subscribes the item's ProcessParents handler to the bound expert's
            // OnProcessParents event.
            this.BindExpert(entity, entity.Item, (item, expert) => expert.OnProcessParents += item.ProcessParents);

            // The lookup runs only when no category DTO is set yet and at least one key, id or
            // code, is present.
            if (entity.Item.ExpertCategoryDto == null && (entity.Item.ExpertCategoryId != null || entity.Item.ExpertCategoryCode != null))
            {
                var categoryId = entity.Item.ExpertCategoryId;
                var categoryCode = entity.Item.ExpertCategoryCode;

                // The two callbacks that take a DTO write it onto every item sharing this id or
                // code, and items matched by code also get the DTO's ExpertCategoryID. The two
                // callbacks without a DTO clear fields on every item sharing the key.
                this.TryFindExpertCategory(ref entity, categoryId, categoryCode, 
                    dto => this.Items.Where(c => c.Item.ExpertCategoryId == categoryId).ForEach(c => c.Item.ExpertCategoryDto = dto),
                    dto => this.Items.Where(c => c.Item.ExpertCategoryCode == categoryCode).ForEach(c =>
                    {
                        c.Item.ExpertCategoryId = dto.ExpertCategoryID;
                        c.Item.ExpertCategoryDto = dto;
                    }),
                    () => this.Items.Where(c => c.Item.ExpertCategoryId == categoryId).ForEach(c =>
                    {
                        c.Item.ExpertCategoryId = null;
                        c.Item.ExpertCategoryDto = null;
                    }),
                    () => this.Items.Where(c => c.Item.ExpertCategoryCode == categoryCode).ForEach(c =>
                    {
                        c.Item.ExpertCategoryId = null;
                        c.Item.ExpertCategoryCode = null;
                    }));
            }
        }

        protected override void AfterLink(HashSet<ImportEntity<ExpertsSubjectsDto>> items, bool replace)
        {
            // The source list is replaced with the linked set. Because a HashSet holds each entity
            // once, any duplicate entities are dropped, and the list follows the set's order.
            if (replace)
                this.Source.ExpertsSubjects = items.ToList();
        }

        public override void FillExists()
        {
            // When the sender type is Different, no existing records are loaded.
            if (WizardSettings.Sender == ImportSenderType.Different)
                return;

            var linkedIds = new HashSet<Guid>();
            linkedIds.UnionWith(this.Source.ExpertsSubjects.Where(c => c.Linked).Select(c => c.Item.Expert));

            var expIds = new HashSet<Guid>();
            // Forced experts are skipped, and so are experts that already have a linked subject
            // record.
            expIds.UnionWith(this.Source.Experts.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId)).Select(c => c.DtoId));
            // Experts of unlinked, unforced subject records are also queried. Because expIds is a
            // set, each id is sent only once.
            expIds.UnionWith(this.Source.ExpertsSubjects.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.Expert));

            var exists = new ExpertsSubjectsDtoQuery().FindAll(expIds, FindType.ByExpert);
            // ExistsItems is a set, so calling FillExists again does not add duplicates to it.
            this.ExistsItems.UnionWith(exists);

            this.InsertExistentsInSource(this.ExistsItems, this.Source.Sender.ExportSettings.ExportExperts);
        }
    }

    public class ExpertsSubjectsLinkerEge : ExpertsSubjectsLinker
    {
        public ExpertsSubjectsLinkerEge(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
        }

        protected override void LinkItem(ImportEntity<ExpertsSubjectsDto> entity)
        {
            base.LinkItem(entity);

            // After the base pass, the lookup is repeated if the category is still unresolved and
            // an id remains.
            if (entity.Item.ExpertCategoryDto == null && entity.Item.ExpertCategoryId != null)
            {
                var categoryId = entity.Item.ExpertCategoryId;
                var categoryCode = entity.Item.ExpertCategoryCode;

                this.TryFindExpertCategory(ref entity, categoryId, categoryCode,
                    dto => this.Items.Where(c => c.Item.ExpertCategoryId == categoryId).ForEach(c => c.Item.ExpertCategoryDto = dto),
                    dto => this.Items.Where(c => c.Item.ExpertCategoryCode == categoryCode).ForEach(c =>
                    {
                        c.Item.ExpertCategoryId = dto.ExpertCategoryID;
                        c.Item.ExpertCategoryDto = dto;
                    }),
                    () => this.Items.Where(c => c.Item.ExpertCategoryId == categoryId).ForEach(c =>
                    {
                        c.Item.ExpertCategoryId = null;
                        c.Item.ExpertCategoryDto = null;
                    }),
                    () => this.Items.Where(c => c.Item.ExpertCategoryCode == categoryCode).ForEach(c =>
                    {
                        c.Item.ExpertCategoryId = null;
                        c.Item.ExpertCategoryCode = null;
                    }));
            }
        }
    }
}
