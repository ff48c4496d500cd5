/*
 * Resolves reference data for an import linker by matching keys against the dictionary lists and
 * their lookups. The SWorkerRoles, TimeZones and ExpertCategories properties take each list from
 * the imported source when dictionary import is allowed, and from the data source manager's data
 * source otherwise. The dictionary properties index the source lists by dto or by DtoId on first
 * use. Each TryFind method calls GetDto with the same key in two forms: a predicate for the listed
 * items and an NHibernate equality criterion on the matching property. When GetDto returns a dto
 * with X2 set, the dto is appended to the list it was searched in, and which key is used depends
 * on the wizard's sender type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Common;
using RBD.Client.Domain.Dictionaries;
using NHibernate.Criterion;
using RBD.Client.Domain;

namespace RBD.Client.Services.Import.Linkers.Base
{
    public abstract partial class LinkerBase<TEntity, TEntityDto, TKeyType> : ILinker where TEntity : ImportEntity<TEntityDto>, new() where TEntityDto:DtoBase
    {
        #region Fields

        /// <summary>
        /// Returns the list object itself, not a copy, so the Add calls in the TryFind methods
        /// change whichever list the setting selects.
        /// </summary>
        public List<ImportEntity<SWorkerRoleDto>> SWorkerRoles
        {
            // The choice is read on every access, so a change to AllowImportDictionaries during a
            // run switches later reads to the other list.
            get { return WizardSettings.AllowImportDictionaries ? Source.SWorkerRoles : DataSourceManager.DataSource.SWorkerRoles; }
        }
	
        public List<ImportEntity<TimeZonesDto>> TimeZones
        {
            // Same source selection as SWorkerRoles: imported time zones when dictionary import is
            // allowed, the data source's time zones otherwise.
            get { return WizardSettings.AllowImportDictionaries ? Source.TimeZones : DataSourceManager.DataSource.TimeZones; }
        }
	
        public List<ImportEntity<ExpertCategoriesDto>> ExpertCategories
        {
            // TryFindExpertCategory searches this list and may append to it, so a dto added there
            // lands in the imported list or the data source's list depending on the setting.
            get { return WizardSettings.AllowImportDictionaries ? Source.ExpertCategories : DataSourceManager.DataSource.ExpertCategories; }
        }

        #endregion

        #region Search Source Extension

        // Lookups over the source lists, built on first use; a linker that replaces a list sets its lookup back to null.
        protected Dictionary<AuditoriumsDto, ImportEntity<AuditoriumsDto>> _auditoriums_dict;
        /// <summary>
        /// These lookups are keyed by DtoId, not by the dto, so two entities carrying the same
        /// DtoId in one source list make the build throw.
        /// </summary>
        protected Dictionary<Guid, ImportStationEntity> _stations_dict;
        protected Dictionary<Guid, ImportParticipantEntity> _participants_dict;
        protected Dictionary<Guid, ImportStationWorkerEntity> _workers_dict;
        protected Dictionary<Guid, ImportSchoolEntity> _schools_dict;
        protected Dictionary<PlacesDto, ImportEntity<PlacesDto>> _pl_dict;
        protected Dictionary<StationsExamsDto, ImportEntity<StationsExamsDto>> _se_dict;
        protected Dictionary<ParticipantsExamsDto, ImportEntity<ParticipantsExamsDto>> _pe_dict;
        protected Dictionary<ParticipantsExamsOnStationDto, ImportEntity<ParticipantsExamsOnStationDto>> _peos_dict;
        protected Dictionary<StationExamAuditoryDto, ImportEntity<StationExamAuditoryDto>> _sea_dict;
        protected Dictionary<StationWorkerOnStationDto, ImportEntity<StationWorkerOnStationDto>> _swos_dict;

        /// <summary>
        /// Keyed by the Item dto, so matching follows AuditoriumsDto's Equals and GetHashCode; the
        /// same holds for every Item-keyed lookup below.
        /// </summary>
        private Dictionary<AuditoriumsDto, ImportEntity<AuditoriumsDto>> AuditoriumsDictionary
        {
            get
            {
                // The ?? caches the first build; items added to Source.Auditoriums afterwards stay
                // out of the lookup until the field is reset to null. ToDictionary throws
                // ArgumentException on a duplicate key.
                return _auditoriums_dict ?? (_auditoriums_dict = Source.Auditoriums.ToDictionary(c => c.Item));
            }
        }

        private Dictionary<Guid, ImportStationEntity> StationsDictionary
        {
            get
            {
                // Built from Source.Stations only, whatever AllowImportDictionaries says.
                return _stations_dict ?? (_stations_dict = Source.Stations.ToDictionary(c => c.DtoId));
            }
        }

        private Dictionary<Guid, ImportParticipantEntity> ParticipantsDictionary
        {
            get
            {
                return _participants_dict ?? (_participants_dict = Source.Participants.ToDictionary(c => c.DtoId));
            }
        }

        private Dictionary<Guid, ImportStationWorkerEntity> WorkersDictionary
        {
            get
            {
                return _workers_dict ?? (_workers_dict = Source.StationWorkers.ToDictionary(c => c.DtoId));
            }
        }

        private Dictionary<Guid, ImportSchoolEntity> SchoolsDictionary
        {
            get
            {
                return _schools_dict ?? (_schools_dict = Source.Schools.ToDictionary(c => c.DtoId));
            }
        }

        private Dictionary<PlacesDto, ImportEntity<PlacesDto>> PlacesDictionary
        {
            get
            {
                // Same lazy build as the auditorium lookup; a duplicate PlacesDto key throws on
                // first access.
                return _pl_dict ?? (_pl_dict = Source.Places.ToDictionary(c => c.Item));
            }
        }

        private Dictionary<StationsExamsDto, ImportEntity<StationsExamsDto>> StationsExamsDictionary
        {
            get
            {
                return _se_dict ?? (_se_dict = Source.StationsExams.ToDictionary(c => c.Item));
            }
        }

        private Dictionary<ParticipantsExamsDto, ImportEntity<ParticipantsExamsDto>> ParticipantsExamsDictionary
        {
            get
            {
                return _pe_dict ?? (_pe_dict = Source.ParticipantsExams.ToDictionary(c => c.Item));
            }
        }

        private Dictionary<ParticipantsExamsOnStationDto, ImportEntity<ParticipantsExamsOnStationDto>> PeosDictionary
        {
            get
            {
                return _peos_dict ?? (_peos_dict = Source.ParticipantsExamsOnStation.ToDictionary(c => c.Item));
            }
        }

        private Dictionary<StationExamAuditoryDto, ImportEntity<StationExamAuditoryDto>> SeaDictionary
        {
            get
            {
                return _sea_dict ?? (_sea_dict = Source.StationExamAuditory.ToDictionary(c => c.Item));
            }
        }

        private Dictionary<StationWorkerOnStationDto, ImportEntity<StationWorkerOnStationDto>> SwosDictionary
        {
            get
            {
                return _swos_dict ?? (_swos_dict = Source.StationWorkerOnStation.ToDictionary(c => c.Item));
            }
        }

        /// <summary>
        /// Returns null when GetDto finds no region; the caller must check before using the result.
        /// </summary>
        public RegionsDto TryFindRegion(ref TEntity entity, int regionId)
        {
            // With regionId 77, the in-memory predicate is c.REGION == 77 and the criterion is
            // REGION = 77, so both forms test the same property and value.
            var dto = GetDto<RegionsDto, RbdRegions>(Regions.Select(c => c.Item), regionId, ref entity, false, null, c => c.REGION == regionId, Restrictions.Eq("REGION", regionId));

            // X2 decides whether the found dto goes into Regions; a dto returned with X2 false is
            // returned but not appended.
            if (dto.X1 != null && dto.X2)
                Regions.Add(dto.X1.ToImportEntity());

            return dto.X1;
        }
        /// <summary>
        /// Same flow as TryFindRegion, matching on Code; returns null when nothing is found.
        /// </summary>
        public StudyDto TryFindStudy(ref TEntity entity, int studyCode)
        {
            var dto = GetDto<StudyDto, RbdcStudy>(Study.Select(c => c.Item), studyCode, ref entity, false, null, c => c.Code == studyCode, Restrictions.Eq("Code", studyCode));

            if (dto.X1 != null && dto.X2)
                Study.Add(dto.X1.ToImportEntity());

            return dto.X1;
        }
        /// <summary>
        /// Only one populate action and at most one not-found action run per call, chosen by sender
        /// type. For the EsmttEsctng sender neither branch runs, so no callback is invoked at all.
        /// </summary>
        public void TryFindExpertCategory(ref TEntity entity, int? expertCategoryId, int? expertCategoryCode, Action<ExpertCategoriesDto> expertCategoryPopulateAction, Action<ExpertCategoriesDto> expertCategoryCodePopulateAction, Action expertCategoryNotFound, Action expertCategoryCodeNotFound)
        {
            // Senders other than Rbd and EsmttEsctng are matched by Id, and expertCategoryId is
            // used.
            if (WizardSettings.Sender != ImportSenderType.Rbd && WizardSettings.Sender != ImportSenderType.EsmttEsctng)
            {
                // expertCategoryId is nullable, so a null id goes into both the predicate and the
                // criterion as given.
                var dto = GetDto<ExpertCategoriesDto, RbdcExpertCategories>(ExpertCategories.Select(c => c.Item), expertCategoryId, ref entity, false, null, c => c.Id == expertCategoryId, Restrictions.Eq("Id", expertCategoryId));

                if (dto.X1 != null)
                {
                    if (dto.X2)
                        ExpertCategories.Add(dto.X1.ToImportEntity());

                    expertCategoryPopulateAction.Invoke(dto.X1);
                }
                else
                {
                    // Runs on a miss, so the caller can record a missing category; the lookup by
                    // Id does not throw.
                    expertCategoryNotFound.Invoke();
                }
            }
            else if (WizardSettings.Sender == ImportSenderType.Rbd)
            {
                // The Rbd sender is matched by Code, and expertCategoryCode is used instead of the
                // id.
                var dto = GetDto<ExpertCategoriesDto, RbdcExpertCategories>(ExpertCategories.Select(c => c.Item), expertCategoryCode, ref entity, false, null, c => c.Code == expertCategoryCode, Restrictions.Eq("Code", expertCategoryCode));

                if (dto.X1 != null)
                {
                    if (dto.X2)
                        ExpertCategories.Add(dto.X1.ToImportEntity());

                    expertCategoryCodePopulateAction.Invoke(dto.X1);
                }
                else
                    expertCategoryCodeNotFound.Invoke();
            }
        }

        /// <summary>
        /// Rbd and EsmttEsctng senders are matched by TownTypeCode, all others by TownTypeID. Each
        /// path has only a populate action, so a miss leaves the entity without a town type and
        /// reports nothing.
        /// </summary>
        public void TryFindTownType(ref TEntity entity, int townTypeCode, int townTypeId, Action<TownTypesDto> townTypeCodePopulateAction, Action<TownTypesDto> townTypeIdPopulateAction)
        {
            if (WizardSettings.Sender == ImportSenderType.Rbd || WizardSettings.Sender == ImportSenderType.EsmttEsctng)
            {
                // Only townTypeCode is used here; townTypeId is ignored on this path.
                var dto = GetDto<TownTypesDto, RbdcTownTypes>(TownTypes.Select(c => c.Item), townTypeCode, ref entity, false, null, c => c.TownTypeCode == townTypeCode, Restrictions.Eq("TownTypeCode", townTypeCode));

                if (dto.X1 != null)
                {
                    if (dto.X2)
                        TownTypes.Add(dto.X1.ToImportEntity());
                    townTypeCodePopulateAction.Invoke(dto.X1);
                }
            }
            else
            {
                // Only townTypeId is used here, against the TownTypeID property, and townTypeCode
                // is ignored.
                var dto = GetDto<TownTypesDto, RbdcTownTypes>(TownTypes.Select(c => c.Item), townTypeId, ref entity, false, null, c => c.TownTypeID == townTypeId, Restrictions.Eq("TownTypeID", townTypeId));

                if (dto.X1 != null)
                {
                    if (dto.X2)
                        TownTypes.Add(dto.X1.ToImportEntity());
                    
                    // Gets the same dto type as the code path, but through the separate id
                    // callback, so the caller decides which field to fill.
                    townTypeIdPopulateAction.Invoke(dto.X1);
                }
            }
        }

        /// <summary>
        /// Mirrors TryFindTownType. Rbd and EsmttEsctng senders are matched by CategoryCode, all
        /// others by CategoryID, and a miss invokes no callback.
        /// </summary>
        public void TryFindParticipantCategory(ref TEntity entity, int categoryCode, int categoryId, Action<ParticipantCategoriesDto> categoryCodePopulateAction, Action<ParticipantCategoriesDto> categoryIdPopulateAction)
        {
            if (WizardSettings.Sender == ImportSenderType.Rbd || WizardSettings.Sender == ImportSenderType.EsmttEsctng)
            {
                // Only categoryCode is used here; categoryId is ignored on this path.
                var dto = GetDto<ParticipantCategoriesDto, RbdcParticipantCategories>(ParticipantCategories.Select(c => c.Item), categoryCode, ref entity, false, null, c => c.CategoryCode == categoryCode, Restrictions.Eq("CategoryCode", categoryCode));

                if (dto.X1 != null)
                {
                    if (dto.X2)
                        ParticipantCategories.Add(dto.X1.ToImportEntity());
                    categoryCodePopulateAction.Invoke(dto.X1);
                }
            }
            else
            {
                // Only categoryId is used here, against the CategoryID property, and categoryCode
                // is ignored.
                var dto = GetDto<ParticipantCategoriesDto, RbdcParticipantCategories>(ParticipantCategories.Select(c => c.Item), categoryId, ref entity, false, null, c => c.CategoryID == categoryId, Restrictions.Eq("CategoryID", categoryId));

                if (dto.X1 != null)
                {
                    if (dto.X2)
                        ParticipantCategories.Add(dto.X1.ToImportEntity());
                    
                    // Appending happens before the callback, so the dto is already in
                    // ParticipantCategories by the time the caller sees it.
                    categoryIdPopulateAction.Invoke(dto.X1);
                }
            }
        }

        #endregion
    }
}
