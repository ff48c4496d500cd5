/*
 * Base for school import executors: it merges duplicate schools by flagging the duplicate rows and
 * moving their references to a main school, and sends deleted school ids to
 * MarkPermanentlyDeleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class SchoolsExecute : DtoExecute<ImportSchoolEntity, RbdSchools>
    {
        protected void UpdateDuplicates(IEnumerable<ImportSchoolEntity> items)
        {
            // Duplicate school rows receive DeleteType 10; the id list binds to the :ids
            // parameter.
            const string query = @"UPDATE rbd_Schools SET DeleteType = 10 WHERE SchoolID IN (:ids)";
            // Several statements joined with ^ move references held by experts, participants
            // (registration and outgoing school), school participants, stations and station
            // workers from the duplicate ids to :mainId.
            const string q2 = @"UPDATE rbd_Experts SET SchoolID = :mainId WHERE SchoolID IN (:duplicatesIds)^
                  UPDATE rbd_Participants SET SchoolRegistration = :mainId WHERE SchoolRegistration IN (:duplicatesIds)^
                  UPDATE rbd_Participants SET SchoolOutcoming = :mainId WHERE SchoolOutcoming IN (:duplicatesIds)^
                  UPDATE rbd_SchoolParticipant SET SchoolID = :mainId WHERE SchoolID IN (:duplicatesIds)^
                  UPDATE rbd_Stations SET SchoolFK = :mainId WHERE SchoolFK IN (:duplicatesIds)^
                  UPDATE rbd_StationWorkers SET SchoolID = :mainId WHERE SchoolID IN (:duplicatesIds)";
            // OfType keeps only entries implementing IDuplicated, so school entries without
            // duplicate information are not touched here.
            UpdateDuplicatesInDb(items.OfType<IDuplicated>(), query, q2);
        }

        protected override void Delete(IEnumerable<Guid> ids)
        {
            MarkPermanentlyDeleted(ids);
        }
    }
}
