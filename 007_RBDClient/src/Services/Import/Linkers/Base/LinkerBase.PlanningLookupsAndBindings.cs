/*
 * Resolves an imported record's references to planning entities and binds dictionary references
 * onto DTOs that implement the IDtoWith… interfaces. The planning lookups all go through
 * TryFindInDictionary. It asks GetDtoFromDictionary for a match on the key DTO and passes a
 * NHibernate criteria for the database side. When the match is new to the import, it is appended
 * to the Source list, the caller's set and the lazily built dictionary, which keeps the three in
 * step. The Bind methods mostly search only while the DTO's reference is unset and skip a zero
 * code. TryFindCurrentRegion and TryFindPCenter use the same pattern by Guid, without a
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Linkers.Base
{
    public abstract partial class LinkerBase<TEntity, TEntityDto, TKeyType>
        where TEntity : ImportEntity<TEntityDto>, new()
        where TEntityDto : DtoBase
    {
        /// <summary>
        /// Links in the same way as TryFindParticipantExamOnStation: a record of the import is found
        /// in its dictionary by the key DTO; one found in the database is added to the import, to
        /// the dictionary and to the caller's set, with a note naming the referring entity.
        /// </summary>
        private ImportEntity<TDto> TryFindInDictionary<TDto, TDomain>(ref TEntity entity, ref HashSet<TDto> items,
            Dictionary<TDto, ImportEntity<TDto>> dictionary, List<ImportEntity<TDto>> sourceItems, TDto key, bool isNull,
            DetachedCriteria criteria)
            where TDto : DtoBase
            where TDomain : ActiveRecordBase<TDomain>
        {
            // The code reads X2 as "X1 is not in the import yet". With X2 unset, X1 is read
            // straight from the dictionary, which throws if it is not a key. With X2 set, X1 goes
            // in through Dictionary.Add, which throws if the key already exists.
            var dto = GetDtoFromDictionary<ImportEntity<TDto>, TDto, TDomain, TDto>(dictionary, key, ref entity, isNull, null, criteria);

            // The result is null when nothing matched. It is also null when X2 is set, until the
            // block below fills it.
            var found = dto.X1 == null || dto.X2 ? null : dictionary[dto.X1];
            if (dto.X1 != null && dto.X2)
            {
                // The key DTO is added to the caller's set first. Its import entity is then
                // appended to the source list and read back, so the dictionary maps to the entity
                // stored in that list.
                items.Add(dto.X1);
                sourceItems.Add(dto.X1.ToImportEntity());
                // FirstOrDefault returns the first source item with this DtoID. That is the item
                // just appended, unless an earlier item shares the id.
                found = sourceItems.FirstOrDefault(c => c.Item.DtoID == dto.X1.DtoID);
                if (found != null)
                {
                    found.AddInfo("Извлечено по ссылке - " + entity.Name);
                    dictionary.Add(dto.X1, found);
                }
            }
            return found;
        }

        public ImportEntity<StationsExamsDto> TryFindStationExam(ref TEntity entity, ref HashSet<StationsExamsDto> seItems,
            StationsExamsDto seItem, Guid stationId, int examId, bool isNull = false)
        {
            // The database side matches on the station id and the exam's ExamGlobalID.
            return TryFindInDictionary<StationsExamsDto, RbdStationsExams>(ref entity, ref seItems, StationsExamsDictionary,
                Source.StationsExams, seItem, isNull,
                DetachedCriteria.For<RbdStationsExams>()
                    .Add(Restrictions.Eq("Station.Id", stationId))
                    .Add(Restrictions.Eq("Exam.ExamGlobalID", examId)));
        }

        /// <summary>
        /// The participant's registration on the exam. regionId is part of the key DTO the caller
        /// builds; the participant already belongs to one region, so the search does not use it.
        /// </summary>
        public ImportEntity<ParticipantsExamsDto> TryFindParticipantExam(ref TEntity entity, ref HashSet<ParticipantsExamsDto> peItems,
            ParticipantsExamsDto peItem, Guid participantId, int examId, int regionId, bool isNull)
        {
            return TryFindInDictionary<ParticipantsExamsDto, RbdParticipantsExams>(ref entity, ref peItems, ParticipantsExamsDictionary,
                Source.ParticipantsExams, peItem, isNull,
                DetachedCriteria.For<RbdParticipantsExams>()
                    .Add(Restrictions.Eq("Participant.Id", participantId))
                    .Add(Restrictions.Eq("Exam.ExamGlobalID", examId)));
        }

        public ImportEntity<StationExamAuditoryDto> TryFindStationExamAuditory(ref TEntity entity, ref HashSet<StationExamAuditoryDto> seaItems,
            StationExamAuditoryDto seaItem, Guid stationId, string auditoriumCode, int examId, bool isNull = false)
        {
            // The aliases join StationExam and Auditorium so that all three restrictions can reach
            // their fields in one query.
            return TryFindInDictionary<StationExamAuditoryDto, RbdStationExamAuditory>(ref entity, ref seaItems, SeaDictionary,
                Source.StationExamAuditory, seaItem, isNull,
                DetachedCriteria.For<RbdStationExamAuditory>()
                    .CreateAlias("StationExam", "se")
                    .CreateAlias("Auditorium", "a")
                    .Add(Restrictions.Eq("se.Station.Id", stationId))
                    .Add(Restrictions.Eq("se.Exam.ExamGlobalID", examId))
                    .Add(Restrictions.Eq("a.AuditoriumCode", auditoriumCode)));
        }

        public ImportEntity<StationWorkerOnStationDto> TryFindStationWorkerOnStation(ref TEntity entity, ref HashSet<StationWorkerOnStationDto> swosItems,
            StationWorkerOnStationDto swosItem, Guid stationId, Guid workerId, bool isNull)
        {
            return TryFindInDictionary<StationWorkerOnStationDto, RbdStationWorkerOnStation>(ref entity, ref swosItems, SwosDictionary,
                Source.StationWorkerOnStation, swosItem, isNull,
                DetachedCriteria.For<RbdStationWorkerOnStation>()
                    .Add(Restrictions.Eq("Station.Id", stationId))
                    .Add(Restrictions.Eq("StationWorker.Id", workerId)));
        }

        public ImportEntity<PlacesDto> TryFindPlace(ref TEntity entity, ref HashSet<PlacesDto> placesItems,
            PlacesDto placeItem, Guid stationId, string auditoriumCode, int row, int col, bool isNull = false)
        {
            // A place is matched on its auditorium's station and code plus Row and Col. For
            // example, row 3 and column 5 match only that seat in that auditorium at that station.
            return TryFindInDictionary<PlacesDto, RbdcPlaces>(ref entity, ref placesItems, PlacesDictionary,
                Source.Places, placeItem, isNull,
                DetachedCriteria.For<RbdcPlaces>()
                    .CreateAlias("Auditorium", "a")
                    .Add(Restrictions.Eq("a.Station.Id", stationId))
                    .Add(Restrictions.Eq("a.AuditoriumCode", auditoriumCode))
                    .Add(Restrictions.Eq("Row", row))
                    .Add(Restrictions.Eq("Col", col)));
        }

        /// <summary>
        /// As BindStationExam: the auditorium's appointment on the exam at the station, matched by
        /// station, auditorium code and exam (the key is built as StationWorkerOnExamLinker builds it).
        /// </summary>
        protected void BindStationExamAuditory(TEntity entity, IDtoWithStationExamAuditory dtoWithStationExamAuditory,
            Action<TEntity, ImportEntity<StationExamAuditoryDto>> additional)
        {
            // Once the DTO is set, later calls do nothing, so this method subscribes the OnExclude
            // handler at most once per DTO.
            if (dtoWithStationExamAuditory.StationExamAuditoryDto == null)
            {
                // The key is built by DirtyStationExamAuditoryDto with a callback that reads
                // SubjectCode.IsVoice from DatExams.Find(exam). That result is dereferenced
                // without a check, so the exam has to be found there.
                var seaEntity = TryFindStationExamAuditory(ref entity, ref StationExamAuditory,
                    dtoWithStationExamAuditory.DirtyStationExamAuditoryDto(exam => DatExams.Find(exam).SubjectCode.IsVoice),
                    dtoWithStationExamAuditory.Station, dtoWithStationExamAuditory.AuditoriumCode, dtoWithStationExamAuditory.Exam);

                if (seaEntity != null)
                {
                    // The reference is stored before the handler and callback run. From then on,
                    // excluding the found item also runs entity.ExcludeLeafs. The additional
                    // callback runs only on a hit.
                    dtoWithStationExamAuditory.StationExamAuditoryDto = seaEntity.Item;
                    seaEntity.Item.OnExclude += entity.ExcludeLeafs;
                    additional(entity, seaEntity);
                }
            }
        }

        /// <summary>
        /// The region the record belongs to must be known (a record without a region is left as it is).
        /// </summary>
        private void BindRegion(TEntity entity, RegionDtoBase regionDto)
        {
            // A region of 0 is treated as absent, and no lookup is made.
            if (regionDto.Region != 0)
                TryFindRegion(ref entity, regionDto.Region);
        }

        /// <summary>
        /// A document type, when given, must be in the dictionary; an unknown one is reported, the
        /// record is not broken by it.
        /// </summary>
        private void BindDocument(TEntity entity, IDtoWithDocument dtoWithDocument)
        {
            // A code of 0 means no document type, and no lookup is made.
            if (dtoWithDocument.DocumentTypeCode != 0)
                TryFindDocumentType(ref entity, dtoWithDocument.DocumentTypeCode, true);
        }

        private void BindSubject(TEntity entity, IDtoWithSubject dtoWithSubject)
        {
            // The result is stored even when it is null, so a miss leaves the reference unset and
            // the next call searches again.
            if (dtoWithSubject.SubjectDto == null)
                dtoWithSubject.SubjectDto = TryFindSubject(ref entity, dtoWithSubject.SubjectCode);
        }

        private void BindWave(TEntity entity, IDtoWithWave dtoWithWave)
        {
            if (dtoWithWave.WaveDto == null)
                dtoWithWave.WaveDto = TryFindWave(ref entity, dtoWithWave.WaveCode);
        }

        private void BindExam(TEntity entity, IDtoWithExam dtoWithExam)
        {
            if (dtoWithExam.ExamDto == null)
                dtoWithExam.ExamDto = TryFindExam(ref entity, dtoWithExam.Exam);
        }

        private void BindSchemeVersion(TEntity entity, IDtoWithSchemeVersion dtoWithSchemeVersion)
        {
            // The lookup runs on every call with no guard, and its return value is not kept.
            TryFindSchemeVersion(ref entity, dtoWithSchemeVersion.SchemeVersionID);
        }

        /// <summary>
        /// The position is optional (code 0 or an unknown code leaves it unset and is reported).
        /// </summary>
        private void BindWorkerPositions(TEntity entity, IDtoWithWorkerPosition dtoWithWorkerPosition)
        {
            // The position is searched only when it is unset and its code is non-zero. A code of 0
            // leaves it null without a lookup.
            if (dtoWithWorkerPosition.WorkerPositionDto == null && dtoWithWorkerPosition.WorkerPositionCode != 0)
                dtoWithWorkerPosition.WorkerPositionDto = TryFindWorkerPositionByCode(ref entity, dtoWithWorkerPosition.WorkerPositionCode, true);
        }

        /// <summary>
        /// As TryFindGovernment: looked up by id in the import, then in the database.
        /// </summary>
        public ImportEntity<CurrentRegionDto> TryFindCurrentRegion(ref TEntity entity, ref HashSet<Guid> currentRegionIds,
            Guid currentRegionId, bool isNull = false)
        {
            // No action, predicate or criteria is passed, so GetDto matches by currentRegionId
            // alone.
            var r = GetDto<CurrentRegionDto, RbdCurrentRegion>(Source.CurrentRegions.Select(c => c.Item), currentRegionId, ref entity,
                isNull, null, null, null);
            // A region already in the import is returned as its existing entity in
            // Source.CurrentRegions.
            var found = (r.X1 != null && !r.X2)
                ? Source.CurrentRegions.FirstOrDefault(c => c.Item.DtoID == r.X1.DtoID)
                : null;

            // On a new match, the id is recorded in the caller's set and the DTO is appended to
            // Source.CurrentRegions. Unlike TryFindInDictionary, no note is added to the entity.
            if (r.X1 != null && r.X2)
            {
                currentRegionIds.Add(r.X1.DtoID);
                Source.CurrentRegions.Add(r.X1.ToImportEntity());
                found = Source.CurrentRegions.FirstOrDefault(c => c.Item.DtoID == r.X1.DtoID);
            }
            // The result is null when neither the import nor GetDto found the id.
            return found;
        }

        public ImportEntity<PCentersDto> TryFindPCenter(ref TEntity entity, ref HashSet<Guid> pcentersIds, Guid pcenterId, bool isNull)
        {
            // This uses the same pattern as TryFindCurrentRegion, applied to Source.PCenters and
            // the caller's pcentersIds.
            var p = GetDto<PCentersDto, RbdPCenters>(Source.PCenters.Select(c => c.Item), pcenterId, ref entity,
                isNull, null, null, null);
            var found = (p.X1 != null && !p.X2)
                ? Source.PCenters.FirstOrDefault(c => c.Item.DtoID == p.X1.DtoID)
                : null;

            if (p.X1 != null && p.X2)
            {
                pcentersIds.Add(p.X1.DtoID);
                Source.PCenters.Add(p.X1.ToImportEntity());
                found = Source.PCenters.FirstOrDefault(c => c.Item.DtoID == p.X1.DtoID);
            }
            return found;
        }
    }
}
