/*
 * Base for station exam property executors with two deletion paths: by id through MarkIsDeleted,
 * and by DTO, where rows of the parent station exams are set IsDeleted for each property type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class StationsExamsPropertiesExecute : DtoExecute<ImportEntity<StationsExamsPropertiesDto>, RbdStationsExamsProperties>
    {
        protected override void Delete(IEnumerable<Guid> ids)
        {
            MarkIsDeleted(ids);
        }

        protected void Delete(IEnumerable<StationsExamsPropertiesDto> dtos)
        {
            if (!dtos.Any()) return;
            // Each UPDATE binds one PropType, so the loop runs once per distinct type; for
            // example, DTOs of types A, A, B give two calls, the first with two ids.
            var types = dtos.Select(x => x.PropertyType).Distinct();
            foreach (var type in types)
            {
                // StationsExams is parsed with the Guid constructor, which throws on a null or
                // malformed string.
                var ids = dtos.Where(x => x.PropertyType == type).Select(x => new Guid(x.StationsExams)).ToList();
                var parameters = new Dictionary<string, object> {{"PropType", type}};
                const string query = "UPDATE rbd_StationsExamsProperties SET IsDeleted = 1 WHERE StationsExamsID IN (:ids) and PropertyType =:PropType ";
                ActiveRecordExtensions.UpdateHugeData<StationsExamsPropertiesDto, RbdStationsExamsProperties, Guid>(ids, query, parameters);
            }
        }
    }
}
