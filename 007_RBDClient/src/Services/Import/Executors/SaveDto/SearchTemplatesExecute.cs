/*
 * Writes search template import entities to RbdSearchTemplatesParticipant. Among entities that are
 * ready and not DbEqualented, deleted ones (except those deleted by a parent) are removed with a
 * SQL DELETE on SearchTemplateId. Every non-deleted one is loaded or created by id, copied field
 * by field and saved. One progress step is reported after the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    internal class SearchTemplatesExecute : ExecuteBase.DtoDictionaryExecute<ImportEntity<SearchTemplatesDto>, RbdSearchTemplatesParticipant>
    {
        protected override void Execute(IEnumerable<ImportEntity<SearchTemplatesDto>> items)
        {
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented);
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.Item.SearchTemplateId));

            foreach (var item in items.Where(x => !x.IsDeleted))
            {
                var entity = GetItem(item.Item.SearchTemplateId);

                entity.Id = item.Item.SearchTemplateId;
                entity.SearchTemplateCode = item.Item.SearchTemplateCode;
                entity.SearchTemplateName = item.Item.SearchTemplateName;
                entity.SearchTemplateType = item.Item.SearchTemplateType;
                entity.TemplateValue = item.Item.Template;
                // UpdateDate is taken from the source item, not from the clock.
                entity.UpdateDate = item.Item.UpdateDate;
    
                SaveItem(item.IsNew, entity);
            }

            MessageManager.DoProgressStep();
        }

        protected void Delete(IEnumerable<Guid> ids)
        {
            // Returns before building the query when there are no ids. Any enumerates the lazy
            // filter passed from Execute, and UpdateHugeData enumerates it again.
            if (!ids.Any()) return;
            const string q = @"DELETE rbd_SearchTemplates WHERE SearchTemplateId IN (:ids)";
            ids.UpdateHugeData<SearchTemplatesDto, RbdSearchTemplatesParticipant, Guid>(q);
        }
    }
}
