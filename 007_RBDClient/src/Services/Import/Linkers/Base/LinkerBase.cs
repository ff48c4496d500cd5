/*
 * Turns the foreign-key ids on imported DTOs into references to the matching imported entities,
 * and picks where lookup lists are read from. Each Bind method does its work only while the DTO's
 * reference property is still null. It asks a TryFind helper, passing the entity by ref and
 * usually a shared id cache field, for the target entity. When a target is found, the method
 * stores the target's Item on the DTO, hooks an OnExclude handler so that exclusion spreads
 * between the two, and for most kinds calls a callback supplied by the caller. The address-related
 * binders instead copy a found lookup entry onto other DTOs in Items that carry the same id. Each
 * lookup property reads from the wizard's Source when AllowImportDictionaries is set, and from
 * DataSourceManager.DataSource otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Base
{
	public abstract partial class LinkerBase<TEntity, TEntityDto, TKeyType> : ILinker where TEntity : ImportEntity<TEntityDto>, new() where TEntityDto : DtoBase
	{
		#region Свойства
		#region Функции привязки
		/// <summary>
		/// Resolves the address type once by the DTO's AddressType id. If found, it assigns the
		/// result to the DTOs in Items that have the same id, so later items with that id already
		/// have AddressTypeDto set and skip the lookup.
		/// </summary>
		private void BindAddressType(TEntity entity, IDtoWithAddressType dtoWithAddressType)
		{
			if (dtoWithAddressType.AddressTypeDto == null)
			{
				var addressTypeId = dtoWithAddressType.AddressType;

				var dict = TryFindAddressType(ref entity, addressTypeId);
				if (dict != null)
				{
					// The query is lazy and is evaluated by the foreach below. It collects every
					// item carrying the same id, including the DTO passed in.
					var allAddress = Items.Select(x => x.Item as IDtoWithAddressType).Where(x => x.AddressType == addressTypeId);

					foreach (var address in allAddress)
					{
						address.AddressTypeDto = dict;
					}
				}
			}
		}

		/// <summary>
		/// Handles three cases. If addressId is set and AddressDto is still null, it looks up and
		/// binds the address. If addressId is null but AddressDto is set, it clears the leftover
		/// reference. Otherwise it does nothing. Unlike the other binders, the dependent item's
		/// OnExclude is wired to the address's ExcludeLeafs, so excluding the item spreads toward
		/// the address.
		/// </summary>
		private void BindAddress(TEntity entity, IDtoWithAddressDtoOnly dtoWithAddress, Guid? addressId)
		{
			if (addressId != null && dtoWithAddress.AddressDto == null)
			{
				// _addressIds is passed by ref, so the id cache kept by TryFindAddress lives on
				// between calls and is shared by all entities in this linker.
				var address = TryFindAddress(ref entity, ref _addressIds, addressId.Value);

				if (address != null)
				{
					foreach (var iEntity in Items)
					{
						var dtoWithAddressEnt = iEntity.Item as IDtoWithAddress;
						// Items that do not implement the interface yield null here. In this
						// branch addressId is non-null, so null never matches and those items are
						// skipped.
						if (dtoWithAddressEnt?.Address == addressId)
						{
							dtoWithAddressEnt.AddressDto = address.Item;
							iEntity.Item.OnExclude += address.ExcludeLeafs;
						}

						// Items whose Address is nullable are checked separately against the same
						// id, so both kinds of address DTO receive the found address.
						var dtoWithAddressNullableEnt = iEntity.Item as IDtoWithAddressNullable;
						if (dtoWithAddressNullableEnt?.Address == addressId)
						{
							dtoWithAddressNullableEnt.AddressDto = address.Item;
							iEntity.Item.OnExclude += address.ExcludeLeafs;
						}
					}
				}
			}
			else
			{
				// Example: a DTO that held an AddressDto from an earlier bind but now has a null
				// address id gets the stale reference removed.
				if (addressId == null && dtoWithAddress.AddressDto != null)
				{
					dtoWithAddress.AddressDto = null;
				}
			}
		}

		/// <summary>
		/// Runs three independent steps, one each for locality type, street type and building type.
		/// Each step resolves one lookup entry by the address's id and spreads it to the AddressDto
		/// items in Items with the same id. A missing locality type does not stop the street or
		/// building step.
		/// </summary>
		protected void BindAddressAttributes(TEntity entity, AddressDto address)
		{
			if (address.LocalityTypeDto == null)
			{
				var localityTypeId = address.LocalityType;

				var localityType = TryFindLocalityType(ref entity, localityTypeId);
				if (localityType != null)
				{
					// Matching is by id value alone. All addresses sharing, say, locality type 3
					// get the same LocalityTypeDto instance.
					var allAddress = Items.Select(x => x.Item as AddressDto).Where(x => x.LocalityType == localityTypeId);

					foreach (var address2 in allAddress)
					{
						address2.LocalityTypeDto = localityType;
					}
				}
			}
			if (address.StreetTypeDto == null)
			{
				var streetTypeId = address.StreetType;

				var streetType = TryFindStreetType(ref entity, streetTypeId);
				if (streetType != null)
				{
					var allAddress = Items.Select(x => x.Item as AddressDto).Where(x => x.StreetType == streetTypeId);

					foreach (var address2 in allAddress)
					{
						address2.StreetTypeDto = streetType;
					}
				}
			}
			if (address.BuildingTypeDto == null)
			{
				var buildingTypeId = address.BuildingType;

				var buildingType = TryFindBuildingType(ref entity, buildingTypeId);
				if (buildingType != null)
				{
					var allAddress = Items.Select(x => x.Item as AddressDto).Where(x => x.BuildingType == buildingTypeId);

					foreach (var address2 in allAddress)
					{
						address2.BuildingTypeDto = buildingType;
					}
				}
			}
		}

		/// <summary>
		/// Binds the station worker by id only while StationWorkerDto is null. The found entity's
		/// OnExclude is wired to this entity's ExcludeLeafs, so excluding the worker also excludes
		/// the entity that depends on it. The callback runs only when a worker is found.
		/// </summary>
		protected void BindStationWorkers(TEntity entity, IDtoWithStationWorker dtoWithWithStationWorker, Action<TEntity, ImportEntity<StationWorkersDto>> additional)
		{
			if (dtoWithWithStationWorker.StationWorkerDto == null)
			{
				var stationWorkerId = dtoWithWithStationWorker.StationWorker;

				var stationWorkerEntity = TryFindStationWorker(ref entity, ref _workersIds, stationWorkerId);

				if (stationWorkerEntity != null)
				{
					dtoWithWithStationWorker.StationWorkerDto = stationWorkerEntity.Item;
					// The order matters for the caller: the DTO reference and the exclusion link
					// are in place before additional runs.
					stationWorkerEntity.Item.OnExclude += entity.ExcludeLeafs;
					additional(entity, stationWorkerEntity);
				}
			}
		}

		/// <summary>
		/// Same pattern as the station worker binder, keyed by the Government id and cached in
		/// _governmentsIds.
		/// </summary>
		protected void BindGovernment(TEntity entity, IDtoWithGovernment dtoWithWithGovernment, Action<TEntity, ImportEntity<GovernmentsDto>> additional)
		{
			if (dtoWithWithGovernment.GovernmentDto == null)
			{
				var governmentId = dtoWithWithGovernment.Government;

				var governmentEntity = TryFindGovernment(ref entity, ref _governmentsIds, governmentId);

				if (governmentEntity != null)
				{
					dtoWithWithGovernment.GovernmentDto = governmentEntity.Item;
					governmentEntity.Item.OnExclude += entity.ExcludeLeafs;
					additional(entity, governmentEntity);
				}
			}
		}

		/// <summary>
		/// Same pattern, keyed by the Station id and cached in _stationsIds.
		/// </summary>
		protected void BindStations(TEntity entity, IDtoWithStation dtoWithStation, Action<TEntity, ImportEntity<StationsDto>> additional)
		{
			if (dtoWithStation.StationDto == null)
			{
				var stationId = dtoWithStation.Station;

				var stationEntity = TryFindStation(ref entity, ref _stationsIds, stationId);

				if (stationEntity != null)
				{
					dtoWithStation.StationDto = stationEntity.Item;
					stationEntity.Item.OnExclude += entity.ExcludeLeafs;
					additional(entity, stationEntity);
				}
			}
		}

		/// <summary>
		/// The station exam is found by a composite key, station plus exam. The DTO's
		/// DirtyStationExamDto() result is passed to the search along with the _stationExams cache.
		/// </summary>
		protected void BindStationExam(TEntity entity, IDtoWithStationExam dtoWithWithStationExam, Action<TEntity, ImportEntity<StationsExamsDto>> additional)
		{
			if (dtoWithWithStationExam.StationExamDto == null)
			{
				var stationId = dtoWithWithStationExam.Station;
				var examId = dtoWithWithStationExam.Exam;

				var stationExamEntity = TryFindStationExam(ref entity, ref _stationExams, dtoWithWithStationExam.DirtyStationExamDto(), stationId, examId);

				if (stationExamEntity != null)
				{
					dtoWithWithStationExam.StationExamDto = stationExamEntity.Item;
					stationExamEntity.Item.OnExclude += entity.ExcludeLeafs;
					additional(entity, stationExamEntity);
				}
			}
		}

		/// <summary>
		/// The auditorium is found by station and auditorium code, not by a single id. The
		/// Auditoriums field is passed by ref as the lookup store.
		/// </summary>
		protected void BindAuditorium(TEntity entity, IDtoWithAuditorium dtoWithWithStationExam, Action<TEntity, ImportEntity<AuditoriumsDto>> additional)
		{
			if (dtoWithWithStationExam.AuditoriumDto == null)
			{
				var auditoriumEntity = TryFindAuditory(ref entity, ref Auditoriums,
				                                                  dtoWithWithStationExam.DirtyAuditoriumsDto(),
				                                                  dtoWithWithStationExam.Station,
				                                                  dtoWithWithStationExam.AuditoriumCode);
				if (auditoriumEntity != null)
				{
					dtoWithWithStationExam.AuditoriumDto = auditoriumEntity.Item;
					auditoriumEntity.Item.OnExclude += entity.ExcludeLeafs;
					additional(entity, auditoriumEntity);
				}
			}
		}

		/// <summary>
		/// Same pattern, keyed by the Participant id and cached in _participantsIds.
		/// </summary>
		protected void BindParticipants(TEntity entity, IDtoWithParticipant dtoWithParticipant, Action<TEntity, ImportEntity<ParticipantsDto>> additional)
		{
			if (dtoWithParticipant.ParticipantDto == null)
			{
				var participantId = dtoWithParticipant.Participant;

				var participantEntity = TryFindParticipant(ref entity, ref _participantsIds, participantId);

				if (participantEntity != null)
				{
					dtoWithParticipant.ParticipantDto = participantEntity.Item;
					participantEntity.Item.OnExclude += entity.ExcludeLeafs;
					additional(entity, participantEntity);
				}
			}
		}

		/// <summary>
		/// The participant exam is matched on participant, exam and region. The last argument is
		/// true only when the wizard's sender is AEFIS, which lets the search act differently for
		/// that source.
		/// </summary>
		protected void BindParticipantsExams(TEntity entity, IDtoWithParticipantExam dtoWithParticipantExam, Action<TEntity, ImportEntity<ParticipantsExamsDto>> additional)
		{
			if (dtoWithParticipantExam.ParticipantExamDto == null)
			{
				var participantExamEntity = TryFindParticipantExam(ref entity, ref _participantExams,
				                                                            dtoWithParticipantExam.DirtyParticipantsExamsDto(),
				                                                            dtoWithParticipantExam.Participant,
				                                                            dtoWithParticipantExam.Exam,
				                                                            dtoWithParticipantExam.Region,
				                                                            WizardSettings.Sender == ImportSenderType.AEFIS);

				if (participantExamEntity != null)
				{
					dtoWithParticipantExam.ParticipantExamDto = participantExamEntity.Item;
					participantExamEntity.Item.OnExclude += entity.ExcludeLeafs;
					additional(entity, participantExamEntity);
				}
			}
		}

		/// <summary>
		/// Same pattern, keyed by the Expert id and cached in _expertsIds.
		/// </summary>
		protected void BindExpert(TEntity entity, IDtoWithExpert dtoWithExpert, Action<TEntity, ImportEntity<ExpertsDto>> additional)
		{
			if (dtoWithExpert.ExpertDto == null)
			{
				var expertId = dtoWithExpert.Expert;

				var expertEntity = TryFindExpert(ref entity, ref _expertsIds, expertId);

				if (expertEntity != null)
				{
					dtoWithExpert.ExpertDto = expertEntity.Item;
					expertEntity.Item.OnExclude += entity.ExcludeLeafs;
					additional(entity, expertEntity);
				}
			}
		}

		/// <summary>
		/// Same pattern, keyed by the School id and cached in _schoolsIds.
		/// </summary>
		protected void BindSchool(TEntity entity, IDtoWithSchool dtoWithSchool, Action<TEntity, ImportEntity<SchoolsDto>> additional)
		{
			if (dtoWithSchool.SchoolDto == null)
			{
				var schoolId = dtoWithSchool.School;

				var schoolEntity = TryFindSchool(ref entity, ref _schoolsIds, schoolId);

				if (schoolEntity != null)
				{
					dtoWithSchool.SchoolDto = schoolEntity.Item;
					schoolEntity.Item.OnExclude += entity.ExcludeLeafs;
					additional(entity, schoolEntity);
				}
			}
		}

		/// <summary>
		/// Same pattern, keyed by AuditoriumBunchId and cached in _auditoriumBunchIds.
		/// </summary>
		protected void BindAuditoriumBunch(TEntity entity, IDtoWithAuditoriumBunch dtoWithAuditoriumBunch, Action<TEntity, ImportEntity<AuditoriumBunchDto>> additional)
		{
			if (dtoWithAuditoriumBunch.AuditoriumBunchDto == null)
			{
				var auditoriumBunchId = dtoWithAuditoriumBunch.AuditoriumBunchId;

				var auditoriumBunchEntity = TryFindAuditoriumBunch(ref entity, ref _auditoriumBunchIds, auditoriumBunchId);

				if (auditoriumBunchEntity != null)
				{
					dtoWithAuditoriumBunch.AuditoriumBunchDto = auditoriumBunchEntity.Item;
					auditoriumBunchEntity.Item.OnExclude += entity.ExcludeLeafs;
					additional(entity, auditoriumBunchEntity);
				}
			}
		}

		/// <summary>
		/// After one lookup, the found region is applied to each item in Items that implements
		/// IDtoWithCurrentRegion with the same CurrentRegion id. Each matched item gets its own
		/// exclusion link and its own callback call, so additional may run several times and with
		/// items other than entity.
		/// </summary>
		protected void BindCurrentRegion(TEntity entity, IDtoWithCurrentRegion dtoWithCurrentRegion, Action<TEntity, ImportEntity<CurrentRegionDto>> additional)
		{
			if (dtoWithCurrentRegion.CurrentRegionDto == null)
			{
				var currentRegionId = dtoWithCurrentRegion.CurrentRegion;

				var currentRegionEntity = TryFindCurrentRegion(ref entity, ref _currentRegionIds, currentRegionId);

				if (currentRegionEntity != null)
				{
					foreach (var iEntity in Items)
					{
						var dtoWithCurrentRegionEnt = iEntity.Item as IDtoWithCurrentRegion;
						// Because each match is bound here, later calls for those items see
						// CurrentRegionDto already set and skip the lookup.
						if (dtoWithCurrentRegionEnt != null && dtoWithCurrentRegionEnt.CurrentRegion == currentRegionId)
						{
							dtoWithCurrentRegionEnt.CurrentRegionDto = currentRegionEntity.Item;
							currentRegionEntity.Item.OnExclude += iEntity.ExcludeLeafs;
							additional(iEntity, currentRegionEntity);
						}
					}
				}
			}
		}

		#endregion

		#region Источники данных
		/// <summary>
		/// These properties are re-evaluated on every access, so the list returned follows the
		/// current AllowImportDictionaries value. With the flag set, lookups come from the imported
		/// Source; otherwise they come from the data already loaded in DataSourceManager.
		/// </summary>
		public List<ImportEntity<RegionsDto>> Regions => WizardSettings.AllowImportDictionaries ? Source.Regions : DataSourceManager.DataSource.Regions;

		public List<ImportEntity<SWorkerPositionsDto>> WorkerPositions => WizardSettings.AllowImportDictionaries ? Source.SWorkerPositions : DataSourceManager.DataSource.SWorkerPositions;

		public List<ImportEntity<SubjectsDto>> Subjects => WizardSettings.AllowImportDictionaries ? Source.Subjects : DataSourceManager.DataSource.Subjects;

		public List<ImportEntity<SchemeVersionsDto>> SchemeVersions => WizardSettings.AllowImportDictionaries ? Source.SchemeVersions : DataSourceManager.DataSource.SchemeVersions;

		public List<ImportEntity<WavesDto>> Waves => WizardSettings.AllowImportDictionaries ? Source.Waves : DataSourceManager.DataSource.Waves;

		public List<ImportEntity<ExamsDto>> Exams => WizardSettings.AllowImportDictionaries ? Source.Exams : DataSourceManager.DataSource.Exams;

		public List<ImportEntity<DocumentTypesDto>> DocumentTypes => WizardSettings.AllowImportDictionaries ? Source.DocumentTypes : DataSourceManager.DataSource.DocumentTypes;

		public List<ImportEntity<OrganizationRolesDto>> OrganizationRoles => WizardSettings.AllowImportDictionaries ? Source.OrganizationRoles : DataSourceManager.DataSource.OrganizationRoles;

		public List<ImportEntity<SearchTemplatesDto>> SearchTemplates => WizardSettings.AllowImportDictionaries ? Source.SearchTemplates : DataSourceManager.DataSource.SearchTemplates;

		public List<ImportEntity<RegionRequisitesDto>> RegionRequisites => WizardSettings.AllowImportDictionaries ? Source.RegionRequisites : DataSourceManager.DataSource.RegionRequisites;

		public List<ImportEntity<EducationTypesDto>> EducationTypes => WizardSettings.AllowImportDictionaries ? Source.EducationTypes : DataSourceManager.DataSource.EducationTypes;

		public List<ImportEntity<EducationKindsDto>> EducationKinds => WizardSettings.AllowImportDictionaries ? Source.EducationKinds : DataSourceManager.DataSource.EducationKinds;

		public List<ImportEntity<SchoolTypesDto>> SchoolTypes => WizardSettings.AllowImportDictionaries ? Source.SchoolTypes : DataSourceManager.DataSource.SchoolTypes;

		public List<ImportEntity<SchoolKindsDto>> SchoolKinds => WizardSettings.AllowImportDictionaries ? Source.SchoolKinds : DataSourceManager.DataSource.SchoolKinds;

		public List<ImportEntity<ParticipantCategoriesDto>> ParticipantCategories => WizardSettings.AllowImportDictionaries ? Source.ParticipantCategories : DataSourceManager.DataSource.ParticipantCategories;

		public List<ImportEntity<SchoolPropertiesDto>> SchoolProperties => WizardSettings.AllowImportDictionaries ? Source.SchoolProperties : DataSourceManager.DataSource.SchoolProperties;

		public List<ImportEntity<TownTypesDto>> TownTypes => WizardSettings.AllowImportDictionaries ? Source.TownTypes : DataSourceManager.DataSource.TownTypes;

		public List<ImportEntity<TownshipsDto>> Townships => WizardSettings.AllowImportDictionaries ? Source.Townships : DataSourceManager.DataSource.Townships;

		public List<ImportEntity<StudyDto>> Study => WizardSettings.AllowImportDictionaries ? Source.Study : DataSourceManager.DataSource.Study;

		public List<ImportEntity<CitizenshipDto>> Citizenships => WizardSettings.AllowImportDictionaries ? Source.Citizenships : DataSourceManager.DataSource.Citizenships;

		public List<ImportEntity<AddressTypeDto>> AddressTypes => WizardSettings.AllowImportDictionaries ? Source.AddressTypes : DataSourceManager.DataSource.AddressTypes;

		public List<ImportEntity<LocalityTypeDto>> LocalityTypes => WizardSettings.AllowImportDictionaries ? Source.LocalityTypes : DataSourceManager.DataSource.LocalityTypes;

		public List<ImportEntity<StreetTypeDto>> StreetTypes => WizardSettings.AllowImportDictionaries ? Source.StreetTypes : DataSourceManager.DataSource.StreetTypes;

		public List<ImportEntity<BuildingTypeDto>> BuildingTypes => WizardSettings.AllowImportDictionaries ? Source.BuildingTypes : DataSourceManager.DataSource.BuildingTypes;
		#endregion
		#endregion
	}
}
