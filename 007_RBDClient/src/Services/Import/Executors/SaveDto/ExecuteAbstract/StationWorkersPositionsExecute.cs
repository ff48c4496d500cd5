/*
 * Ties station worker position imports to RbdStationWorkersPositions through DtoExecute, and
 * routes Delete calls from the permanent, Fb and Sql subclasses to MarkIsDeleted rather than the
 * base Delete.
 */
using System;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class StationWorkersPositionsExecute:DtoExecute<ImportEntity<StationWorkersPositionsDto>,RbdStationWorkersPositions>
    {        
  
        protected override void Delete(System.Collections.Generic.IEnumerable<Guid> ids)
        {
            MarkIsDeleted(ids);
        }
    }
}
