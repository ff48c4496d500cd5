/*
 * Imports station exam properties the same way as the worker parameters. Every IsDeleted entry is
 * deleted, and each live entry is linked to its station exam and saved under an id that new
 * entries receive as a fresh Guid beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class StationsExamsPropertiesFbExecute : StationsExamsPropertiesExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationsExamsPropertiesDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));
            foreach (var item in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                CurrentProccess += 1;
                if (item.IsNew)
                    item.DtoId = Guid.NewGuid();
                var param = GetItem(item.Item);
                param.Id = item.DtoId;
                param.StationExam = RbdStationsExams.Find(item.Item.StationsExams);
                // The explicit cast turns the DTO's property type into StationExamPropertyType
                // without checking that the value is a defined member.
                param.PropertyType = (StationExamPropertyType)item.Item.PropertyType;
                param.PropertyValue = item.Item.PropertyValue;
                param.PropertyDate = item.Item.PropertyDate;
                param.IsDeleted = item.Item.IsDeleted;
                SaveItem(item.Item, param);
            }
        }
    }
}
