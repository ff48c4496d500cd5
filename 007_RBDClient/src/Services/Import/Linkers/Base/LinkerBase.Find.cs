/*
 * Links an entity being imported to the related stations, participants, workers, schools,
 * auditoriums, auditorium bunches, governments, areas, experts and role codes it references. Each
 * finder calls GetDto or GetDtoFromDictionary with a local cache and, where given, NHibernate
 * restrictions, then branches on X1 and X2 of the result. When X1 is set and X2 is false, the
 * existing wrapper is read from the cache. When X2 is true, X1 is wrapped with ToImportEntity and
 * appended to the matching Source collection, and its id is added to the caller's set.
 * Dictionary-backed kinds also register the wrapper, so later calls for the same key take the
 * first branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Stations;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Linkers.Base
{
    public abstract partial class LinkerBase<TEntity, TEntityDto, TKeyType>
        where TEntity : ImportEntity<TEntityDto>, new()
        where TEntityDto : TORNETOR.Client.Dto.Interfaces.DtoBase
    {
        /// <summary>
        /// Gives GetDto two ways to match one integer code: a predicate over the cached
        /// OrganizationRoles items and an equality restriction on OrgRoleCode. It returns X1 itself
        /// rather than an import wrapper, so the result is null whenever X1 is null.
        /// </summary>
        public OrganizationRolesDto TryFindOrganizationRole(ref TEntity entity, int organizationRoleCode, bool isNull)
        {
            var result = GetDto<OrganizationRolesDto, RbdOrganizationRoles>(OrganizationRoles.Select(c => c.Item),
                organizationRoleCode, ref entity, isNull, null, c => c.OrgRoleCode == organizationRoleCode,
                // критерии для поиска в базе
                NHibernate.Criterion.Restrictions.Eq("OrgRoleCode", organizationRoleCode));
            // Only the X2-true case appends to OrganizationRoles, which is the cache handed to
            // GetDto on the next call.
            if (result.X1 != null && result.X2)
                OrganizationRoles.Add(result.X1.ToImportEntity());
            return result.X1;
        }

        /// <summary>
        /// Same flow as TryFindOrganizationRole. The restriction names the mapped property Code
        /// while the predicate compares SWorkerRoleCode, so a change to either must be matched in
        /// the other.
        /// </summary>
        public SWorkerRoleDto TryFindSWorkerRole(ref TEntity entity, int sworkerRoleCode, bool isNull)
        {
            var result = GetDto<SWorkerRoleDto, RbdcSWorkerRoles>(SWorkerRoles.Select(c => c.Item),
                sworkerRoleCode, ref entity, isNull, null, c => c.SWorkerRoleCode == sworkerRoleCode,
                // критерии для поиска в базе
                NHibernate.Criterion.Restrictions.Eq("Code", sworkerRoleCode));
            if (result.X1 != null && result.X2)
                SWorkerRoles.Add(result.X1.ToImportEntity());
            return result.X1;
        }

        /// <summary>
        /// AuditoriumsDictionary is keyed by the AuditoriumsDto passed as aItem, not by a Guid. The
        /// lookup criteria combine Station.Id with AuditoriumCode.
        /// </summary>
        public ImportEntity<AuditoriumsDto> TryFindAuditory(ref TEntity entity,
            ref HashSet<AuditoriumsDto> aItems, AuditoriumsDto aItem,
            Guid stationId, string auditoriumCode, bool isNull = false)
        {
            // In the X2-false branch the dictionary indexer is used directly and throws
            // KeyNotFoundException if the key is absent. That branch therefore relies on the key
            // having been registered by an earlier call.
            var aILocal =
                GetDtoFromDictionary<ImportEntity<AuditoriumsDto>, AuditoriumsDto, RbdAuditoriums, AuditoriumsDto>(
                AuditoriumsDictionary, aItem, ref entity, isNull,
                    new[]
						{
                            // критерии для поиска в базе
                            NHibernate.Criterion.Restrictions.Eq("Station.Id", stationId),
							NHibernate.Criterion.Restrictions.Eq("AuditoriumCode", auditoriumCode)
						},
                    null);
            // если в Google словаре имеется DTO, вернем его обертку
            var aIFromGoogle = (aILocal.X1 != null && !aILocal.X2)
                ? AuditoriumsDictionary[aILocal.X1]
                : null;

            // After appending, the wrapper is searched for again by AuditoriumCode among entries
            // flagged DtoFromImportEntity. The first entry with that code is taken, whatever its
            // station.
            if (aILocal.X1 != null && aILocal.X2)
            {
                aItems.Add(aILocal.X1);
                Source.Auditoriums.Add(aILocal.X1.ToImportEntity<AuditoriumsDto, ImportEntity<AuditoriumsDto>>());
                aIFromGoogle =
                    Source.Auditoriums.FirstOrDefault(c => c.DtoFromImportEntity
                        && c.Item.AuditoriumCode == aILocal.X1.AuditoriumCode);
                if (aIFromGoogle != null)
                {
                    // Tags the wrapper with the Name of the entity whose reference caused it to be
                    // pulled in.
                    aIFromGoogle.AddInfo("Извлечено по ссылке - " + entity.Name);
                    // Dictionary.Add throws ArgumentException on a duplicate key, so this runs
                    // only when the X2-true branch is reached for a key not yet registered.
                    AuditoriumsDictionary.Add(aILocal.X1, aIFromGoogle);
                }
            }

            return aIFromGoogle;
        }

        /// <summary>
        /// Passes no criteria. The station Guid alone is the key into StationsDictionary.
        /// </summary>
        public ImportStationEntity TryFindStation(ref TEntity entity, ref HashSet<Guid> stationsIds, Guid stationId, bool isNull = false)
        {
            var sILocal =
                GetDtoFromDictionary<ImportStationEntity, StationsDto, RbdStations, Guid>(StationsDictionary,
                    stationId, ref entity, isNull, null,
                    null);
            // если в Google словаре имеется DTO, вернем его обертку
            var sIFromGoogle = (sILocal.X1 != null && !sILocal.X2)
                ? StationsDictionary[sILocal.X1.DtoID]
                : null;

            // Order matters here: the id is recorded and the wrapper appended before the search
            // below, which must find that appended entry.
            if (sILocal.X1 != null && sILocal.X2)
            {
                stationsIds.Add(sILocal.X1.DtoID);
                Source.Stations.Add(sILocal.X1.ToImportEntity<StationsDto, ImportStationEntity>());
                sIFromGoogle = Source.Stations.FirstOrDefault(
                    c => c.DtoFromImportEntity && c.Item.DtoID == sILocal.X1.DtoID);
                // If no DtoFromImportEntity entry matches, nothing is registered and null is
                // returned, even though Source.Stations has already grown.
                if (sIFromGoogle != null)
                {
                    sIFromGoogle.AddInfo("Извлечено по ссылке - " + entity.Name);
                    StationsDictionary.Add(sILocal.X1.DtoID, sIFromGoogle);
                }
            }

            return sIFromGoogle;
        }

        /// <summary>
        /// Same flow as TryFindStation, using ParticipantsDictionary, Source.Participants and
        /// participantsIds.
        /// </summary>
        public ImportParticipantEntity TryFindParticipant(ref TEntity entity, ref HashSet<Guid> participantsIds, Guid participantId, bool isNull = false)
        {
            var pILocal =
                GetDtoFromDictionary<ImportParticipantEntity, ParticipantsDto, RbdParticipants, Guid>(
                ParticipantsDictionary, participantId, ref entity, isNull, null,
                    null);
            // если в Google словаре имеется DTO, вернем его обертку
            var pIFromGoogle = (pILocal.X1 != null && !pILocal.X2)
                ? ParticipantsDictionary[pILocal.X1.DtoID]
                : null;

            // Example: on the first call for an id, X2 is true, so the wrapper is added and
            // registered. On a second call the X2-false branch reads ParticipantsDictionary[id].
            if (pILocal.X1 != null && pILocal.X2)
            {
                participantsIds.Add(pILocal.X1.DtoID);
                Source.Participants.Add(pILocal.X1.ToImportEntity<ParticipantsDto, ImportParticipantEntity>());
                pIFromGoogle = Source.Participants.FirstOrDefault(
                    c => c.DtoFromImportEntity && c.Item.DtoID == pILocal.X1.DtoID);
                if (pIFromGoogle != null)
                {
                    pIFromGoogle.AddInfo("Извлечено по ссылке - " + entity.Name);
                    ParticipantsDictionary.Add(pILocal.X1.DtoID, pIFromGoogle);
                }
            }

            return pIFromGoogle;
        }

        /// <summary>
        /// Same flow as TryFindStation, using WorkersDictionary, Source.StationWorkers and
        /// workersIds.
        /// </summary>
        public ImportStationWorkerEntity TryFindStationWorker(ref TEntity entity, ref HashSet<Guid> workersIds,
            Guid workerId, bool isNull = false)
        {
            var swILocal =
                GetDtoFromDictionary<ImportStationWorkerEntity, StationWorkersDto, RbdStationWorkers, Guid>(
                WorkersDictionary, workerId, ref entity, isNull, null,
                    null);
            // если в Google словаре имеется DTO, вернем его обертку
            var swIFromGoogle = (swILocal.X1 != null && !swILocal.X2)
                ? WorkersDictionary[swILocal.X1.DtoID]
                : null;

            if (swILocal.X1 != null && swILocal.X2)
            {
                workersIds.Add(swILocal.X1.DtoID);
                Source.StationWorkers.Add(swILocal.X1.ToImportEntity<StationWorkersDto, ImportStationWorkerEntity>());
                swIFromGoogle = Source.StationWorkers.FirstOrDefault(
                    c => c.DtoFromImportEntity && c.Item.DtoID == swILocal.X1.DtoID);
                if (swIFromGoogle != null)
                {
                    swIFromGoogle.AddInfo("Извлечено по ссылке - " + entity.Name);
                    // Registers under the worker's DtoID, the same key the X2-false branch uses
                    // with the indexer above.
                    WorkersDictionary.Add(swILocal.X1.DtoID, swIFromGoogle);
                }
            }

            return swIFromGoogle;
        }

        /// <summary>
        /// Same flow as TryFindStation, using SchoolsDictionary, Source.Schools and schoolsIds.
        /// </summary>
        public ImportSchoolEntity TryFindSchool(ref TEntity entity, ref HashSet<Guid> schoolsIds, Guid schoolId, bool isNull = false)
        {
            var schILocal =
                GetDtoFromDictionary<ImportSchoolEntity, SchoolsDto, RbdSchools, Guid>(
                SchoolsDictionary, schoolId, ref entity, isNull, null, null);
            // если в Google словаре имеется DTO, вернем его обертку
            var schIFromGoogle = (schILocal.X1 != null && !schILocal.X2)
                ? SchoolsDictionary[schILocal.X1.DtoID]
                : null;

            if (schILocal.X1 != null && schILocal.X2)
            {
                schoolsIds.Add(schILocal.X1.DtoID);
                Source.Schools.Add(schILocal.X1.ToImportEntity<SchoolsDto, ImportSchoolEntity>());
                schIFromGoogle = Source.Schools.FirstOrDefault(
                    c => c.DtoFromImportEntity && c.Item.DtoID == schILocal.X1.DtoID);
                if (schIFromGoogle != null)
                {
                    schIFromGoogle.AddInfo("Извлечено по ссылке - " + entity.Name);
                    SchoolsDictionary.Add(schILocal.X1.DtoID, schIFromGoogle);
                }
            }

            // Null when X1 is null, or when no added entry carries DtoFromImportEntity.
            return schIFromGoogle;
        }

        /// <summary>
        /// Has no dictionary. The cache handed to GetDto is the items of Source.AuditoriumBunch,
        /// and the wrapper is found by a linear FirstOrDefault on DtoID, so each lookup scans that
        /// collection.
        /// </summary>
        public ImportEntity<AuditoriumBunchDto> TryFindAuditoriumBunch(ref TEntity entity, ref HashSet<Guid> auditoriumBunchIds,
            Guid auditoriumBunchId, bool isNull = false)
        {
            var aB =
                GetDto<AuditoriumBunchDto, OrlAuditoriumBunch>(Source.AuditoriumBunch.Select(c => c.Item),
                    auditoriumBunchId, ref entity, isNull, null,
                    null, null);
            // если в Google словаре имеется DTO, вернем его обертку
            var aBFromGoogle = (aB.X1 != null && !aB.X2)
                ? Source.AuditoriumBunch.FirstOrDefault(c => c.Item.DtoID == aB.X1.DtoID)
                : null;

            // The added wrapper reaches later calls only because GetDto is handed
            // Source.AuditoriumBunch items again. No AddInfo note is written for this kind.
            if (aB.X1 != null && aB.X2)
            {
                auditoriumBunchIds.Add(aB.X1.DtoID);
                Source.AuditoriumBunch.Add(aB.X1.ToImportEntity());
                aBFromGoogle = Source.AuditoriumBunch.FirstOrDefault(
                    c => c.DtoFromImportEntity && c.Item.DtoID == aB.X1.DtoID);
            }

            return aBFromGoogle;
        }

        /// <summary>
        /// Same scheme as TryFindAuditoriumBunch over Source.Governments. The X2-false branch
        /// matches on DtoID alone, without the DtoFromImportEntity filter used after adding.
        /// </summary>
        public ImportEntity<GovernmentsDto> TryFindGovernment(ref TEntity entity, ref HashSet<Guid> governmentsIds,
            Guid governmentId, bool isNull = false)
        {
            var g =
                GetDto<GovernmentsDto, RbdGovernments>(Source.Governments.Select(c => c.Item), governmentId, ref entity,
                    isNull, null,
                    null, null);
            // если в Google словаре имеется DTO, вернем его обертку
            var gFromGoogle = (g.X1 != null && !g.X2)
                ? Source.Governments.FirstOrDefault(c => c.Item.DtoID == g.X1.DtoID)
                : null;

            if (g.X1 != null && g.X2)
            {
                governmentsIds.Add(g.X1.DtoID);
                Source.Governments.Add(g.X1.ToImportEntity());
                gFromGoogle = Source.Governments.FirstOrDefault(
                    c => c.DtoFromImportEntity && c.Item.DtoID == g.X1.DtoID);
            }

            return gFromGoogle;
        }

        /// <summary>
        /// Same as TryFindGovernment over Source.Areas and areasIds, except that isNull has no
        /// default and must be supplied.
        /// </summary>
        public ImportEntity<AreasDto> TryFindArea(ref TEntity entity, ref HashSet<Guid> areasIds, Guid areaId, bool isNull)
        {
            var a =
                GetDto<AreasDto, RbdAreas>(Source.Areas.Select(c => c.Item), areaId, ref entity, isNull, null,
                    null, null);
            // если в Google словаре имеется DTO, вернем его обертку
            var aFromGoogle = (a.X1 != null && !a.X2)
                ? Source.Areas.FirstOrDefault(c => c.Item.DtoID == a.X1.DtoID)
                : null;

            if (a.X1 != null && a.X2)
            {
                areasIds.Add(a.X1.DtoID);
                Source.Areas.Add(a.X1.ToImportEntity());
                aFromGoogle = Source.Areas.FirstOrDefault(
                    c => c.DtoFromImportEntity && c.Item.DtoID == a.X1.DtoID);
            }

            return aFromGoogle;
        }

        /// <summary>
        /// Same scheme over Source.Experts. The wrapper is built explicitly as ImportExpertEntity,
        /// while the return type is the base ImportEntity&lt;ExpertsDto&gt;.
        /// </summary>
        public ImportEntity<ExpertsDto> TryFindExpert(ref TEntity entity, ref HashSet<Guid> expertsIds, Guid expertId, bool isNull = false)
        {
            var e =
                GetDto<ExpertsDto, RbdExperts>(Source.Experts.Select(c => c.Item), expertId, ref entity,
                    isNull, null,
                    null, null);
            // если в Google словаре имеется DTO, вернем его обертку
            var eFromGoogle = (e.X1 != null && !e.X2)
                ? Source.Experts.FirstOrDefault(c => c.Item.DtoID == e.X1.DtoID)
                : null;

            if (e.X1 != null && e.X2)
            {
                expertsIds.Add(e.X1.DtoID);
                Source.Experts.Add(e.X1.ToImportEntity<ExpertsDto, ImportExpertEntity>());
                eFromGoogle = Source.Experts.FirstOrDefault(
                    c => c.DtoFromImportEntity && c.Item.DtoID == e.X1.DtoID);
            }

            // Returns null when X1 is null, or when X2 is true but no entry with that DtoID is
            // flagged DtoFromImportEntity.
            return eFromGoogle;
        }
    }
}
