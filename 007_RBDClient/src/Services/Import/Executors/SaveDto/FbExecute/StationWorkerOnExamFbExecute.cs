/*
 * Saves station-worker-on-exam rows. Items flagged IsDeleted are deleted by id, and every
 * remaining item that is not permanently deleted gets a Guid if new and an entity from GetItem.
 * The entity's links to auditorium, station-exam auditory, organization role, station exam,
 * station worker, position and worker role are then filled from the DTO, and the entity goes to
 * SaveItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Client.Services.Import.Executors.SaveDto.SqlExecute;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class StationWorkerOnExamFbExecute : StationWorkerOnExamExecute
    {
        protected override void Execute(
            IEnumerable<ImportEntity<TORNETOR.Client.Dto.StationWorkerOnExamDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            foreach (
                var item in items.Where(x => !(x.IsDeleted || x.IsDeletedPermanently)))
            {
                CurrentProccess += 1;

                if (item.IsNew) item.DtoId = Guid.NewGuid();

                var entity = GetItem(item.Item);

                entity.Id = item.DtoId;

                // One check decides both auditory links. With a surrogate key, the auditorium and
                // the station-exam auditory are looked up by id. Without one, both are set to
                // null, so an existing entity loses any earlier assignment.
                if (item.Item.AuditoriumSurrogateKey != null)
                {
                    entity.Auditorium = RbdAuditoriums.Find(item.Item.AuditoriumId);
                    entity.StationExamAuditory = RbdStationExamAuditory.Find(item.Item.StationExamAuditoryId);
                }
                else
                {
                    entity.Auditorium = null;
                    entity.StationExamAuditory = null;
                }
                // The role is found through the nested DTO's OrgRoleID; with no role DTO the field
                // is cleared.
                if (item.Item.OrganizationRoleDto != null)
                    entity.OrganizationRole = RbdOrganizationRoles.Find(item.Item.OrganizationRoleDto.OrgRoleID);
                else
                    entity.OrganizationRole = null;

                entity.StationExam = RbdStationsExams.Find(item.Item.StationExamId);
                entity.StationWorkerOnStation = RbdStationWorkerOnStation.Find(item.Item.StationWorkerOnStationId);
                entity.WorkerPosition = RbdcDictionary<RbdcSWorkerPositions>.Find(item.Item.WorkerPositionId);

                // The worker role is looked up only when the code has a value; otherwise it is set
                // to null.
                entity.SWorkerRole = item.Item.SWorkerRoleCode.HasValue
                    ? RbdcDictionary<RbdcSWorkerRoles>.Find(item.Item.SWorkerRoleCode)
                    : null;


                SaveItem(item.Item, entity);
            }
        }
    }
}
