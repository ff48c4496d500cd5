/*
 * Abstract base binding auditorium-in-bunch entries to OrlAuditoriumInBunch. Its Delete override
 * hands every id to DeleteBulk in one call, and subclasses such as AuditoriumInBunchFbExecute
 * supply Execute.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Domain.Stations;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class AuditoriumInBunchExecute : DtoExecute<ImportEntity<AuditoriumInBunchDto>, OrlAuditoriumInBunch>
    {
        protected override void Delete(IEnumerable<Guid> ids)
        {
            DeleteBulk(ids);
        }

        protected AuditoriumInBunchExecute()
            : base()
        {
        }
    }
}
