/*
 * Links imported participant records to reference data and to stored participants, and pulls into
 * the import any stored participants it must also carry. The constructor fills the linker from
 * source.Participants. LinkItem resolves each entity's region, category, schools, study,
 * citizenship and double. While doing so it collects school and participant ids, and AfterLink
 * hands those ids to further SchoolsLinker and ParticipantsLinker runs. Corrections and
 * OnChangedItem compare each entity with its stored row; OnChangedItem undoes edits to
 * participants in the locked set that BeforeLink fills. FillExists, FillDuplicates and
 * FillPermanentlyDeleted load extra stored participants, marking some as forced or permanently
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.FormatCheckers;
using CheckersExtensions = RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Linkers.Domain
{


	//===============================================================================
	//===============================================================================
	public class ParticipantsLinker : LinkerBase<ImportParticipantEntity, ParticipantsDto, Guid>
	{

		#region fields
		//---------------------------------------------------------------------
		private readonly HashSet<Guid> _lockedIdsByHasBlanksAndExportedToPPE = new HashSet<Guid>();
		/// <summary>
		/// Ids gathered by TryFindSchool and TryFindParticipant during LinkItem; AfterLink links
		/// the matching source schools and participants in a separate pass when this set or the
		/// next is non-empty.
		/// </summary>
		private HashSet<Guid> _schoolsIds = new HashSet<Guid>();
		private HashSet<Guid> _participantsIds = new HashSet<Guid>();
		#endregion

		#region Methods

		//---------------------------------------------------------------------
		public ParticipantsLinker(ImportDataSource source, ImportGroup @group, bool fillExists)
			: base(source, group, fillExists)
		{
			// Loads the participants already in the data source into this linker before any
			// linking.
			LinkerFill(source.Participants);
		}

		//---------------------------------------------------------------------
		protected override void BeforeLink(HashSet<ImportParticipantEntity> items, bool replace)
		{

			// When not replacing, both lookup dictionaries are set to null.
			if (!replace)
			{
				_schools_dict = null;
				_participants_dict = null;
			}

			// Moyo imports skip the lock set, so OnChangedItem leaves their personal data, code
			// and school binding editable.
			if (WizardSettings.Sender != ImportSenderType.Moyo)
				_lockedIdsByHasBlanksAndExportedToPPE.UnionWith(Locker.GetParticipantsLockedToChange());

		}


		//---------------------------------------------------------------------
		protected override void LinkItem(ImportParticipantEntity entity)
		{

			#region GeneralPersonalData

			#region FinishRegion

			// Each lookup that follows writes its result to every item with the same key. Later
			// entities sharing that key then already have the Dto and skip the search; a missing
			// region clears FinishRegion on all of them.
			if (entity.Item.FinishRegionDto == null && entity.Item.FinishRegion != null)
			{
				var finishRegionId = entity.Item.FinishRegion.Value;
				var dto = TryFindRegion(ref entity, finishRegionId);
				if (dto != null)
					foreach (var e in Items.Where(c => c.Item.FinishRegion == finishRegionId))
						e.Item.FinishRegionDto = dto;
				else
					foreach (var e in Items.Where(c => c.Item.FinishRegion == finishRegionId))
						e.Item.FinishRegion = null;
			}


			#endregion

			#region ParticipantCategory

			// A match is applied either by code or by id, through the two callbacks. The code path
			// also overwrites ParticipantCategory with the found CategoryID.
			if (entity.Item.ParticipantCategoryDto == null)
			{
				//---------
				var participantCategoryCode = entity.Item.ParticipantCategoryCode;
				var participantCategoryId = entity.Item.ParticipantCategory;
				TryFindParticipantCategory(
					ref entity,
					participantCategoryCode,
					participantCategoryId,
					dto =>
						{
							foreach (var e in Items.Where(c => c.Item.ParticipantCategoryCode == participantCategoryCode))
							{
								e.Item.ParticipantCategory = dto.CategoryID;
								e.Item.ParticipantCategoryDto = dto;
							}
						},
					dto =>
						{
							foreach (var e in Items.Where(c => c.Item.ParticipantCategory == participantCategoryId))
								e.Item.ParticipantCategoryDto = dto;
						});

			}

			#endregion


			#region SchoolOutcomingDto

			// The true flag passed to TryFindSchool separates this outgoing-school search from the
			// registration-school search below, which passes false.
			if (entity.Item.SchoolOutcomingDto == null && entity.Item.SchoolOutcoming != null)
			{
				var schoolId = entity.Item.SchoolOutcoming.Value;
				var dto = TryFindSchool(ref entity, ref _schoolsIds, schoolId, true);
				if (dto != null)
					foreach (var e in Items.Where(c => c.Item.SchoolOutcoming == schoolId))
						e.Item.SchoolOutcomingDto = dto.Item;
				else
					foreach (var e in Items.Where(c => c.Item.SchoolOutcoming == schoolId))
						e.Item.SchoolOutcoming = null;
			}


			#endregion

			#region SchoolRegistrationDto

			// Unlike the outgoing school, a failed lookup leaves SchoolRegistration unchanged.
			if (entity.Item.SchoolRegistrationDto == null)
			{
				#region ReferenceSchoolToSchoolRegistrationDto

				var schoolId = entity.Item.SchoolRegistration;
				var dto = TryFindSchool(ref entity, ref _schoolsIds, schoolId, false);
				if (dto != null)
					foreach (var e in Items.Where(c => c.Item.SchoolRegistration == schoolId))
					{
						e.Item.SchoolRegistrationDto = dto.Item;
						// Each item sharing the school subscribes to the school's exclude event
						// and hands its parent processing to the school entity, tying the two
						// entities together.
						dto.Item.OnExclude += e.ExcludeLeafs;
						//выпоняем обработку связей родителм необходимо для того чтобы создать линк
						e.OnProcessParents += dto.ProcessParents;
					}


				#endregion

			}

			#endregion

			#region StudyDto

			if (entity.Item.StudyDto == null)
			{
				//---------
				var studyCode = entity.Item.Study;

				// When no study is found, Study keeps its value and StudyDto stays null.
				var dto = TryFindStudy(ref entity, studyCode);
				if (dto != null)
					foreach (var e in Items.Where(c => c.Item.Study == studyCode))
						e.Item.StudyDto = dto;
			}


			#endregion


			#region CitizenshipDto

			// Follows the same code-or-id pattern as the participant category. The code path also
			// sets Citizenship to the found CitizenshipID.
			if (entity.Item.CitizenshipDto == null)
			{
				//---------
				var citizenshipCode = entity.Item.CitizenshipCode;
				var citizenshipId = entity.Item.Citizenship;
				TryFindCitizenship(
					ref entity,
					citizenshipCode,
					citizenshipId,
					dto =>
						{
							foreach (var e in Items.Where(c => c.Item.CitizenshipCode == citizenshipCode))
							{
								e.Item.Citizenship = dto.CitizenshipID;
								e.Item.CitizenshipDto = dto;
							}
						},
					dto =>
						{
							foreach (var e in Items.Where(c => c.Item.Citizenship == citizenshipId))
								e.Item.CitizenshipDto = dto;
						});

			}

			#endregion



			#endregion


			#region GeneralPersonalData

			#region ParticipantDoubleDto

			// Only this entity is updated here; the result is not spread to other items with the
			// same double id.
			if (entity.Item.ParticipantDoubleDto == null && entity.Item.ParticipantDouble != null)
			{
				var participantDouble = entity.Item.ParticipantDouble.Value;
				var link = TryFindParticipant(ref entity, ref _participantsIds, participantDouble, true);
				if (link != null)
					entity.Item.ParticipantDoubleDto = link.Item;
				else
					entity.Item.ParticipantDouble = null;
			}

			#endregion

			#endregion

			//попытаемся прицепить объект из базы
			TryToAttachDbItem(ref entity);
		}

		/// <summary>
		/// Runs the base corrections first, then the participant-specific ones.
		/// </summary>
		protected override void Corrections(ImportParticipantEntity entity)
		{
			base.Corrections(entity);

			// Сохраняем код участника в случае отката загрузки
			if (entity.DbItem != null && (!WizardSettings.IsDownImport || WizardSettings.Sender == ImportSenderType.Moyo || WizardSettings.Sender == ImportSenderType.Ppe))
			{
				// A stored participant keeps its existing code in two cases: any import that is
				// not a down import, or a down import from a Moyo or Ppe sender.
				entity.Item.ParticipantCode = entity.DbItem.ParticipantCode;
			}

			// Once an entity is marked deleted it stays deleted, even when its DeleteType reports
			// otherwise.
			if (!entity.IsDeleted)
				entity.IsDeleted = entity.Item.DeleteType.IsDeleted();

			// Passes whether the stored row is marked deleted, using false as the fallback given
			// to Return.
			TryHideDeleted(ref entity, entity.DbItem.Return(c => c.DeleteType.IsDeleted(), false));
		}

		protected override void OnChangedItem(ImportParticipantEntity entity)
		{

			// Locked participants get their stored name parts and document series and number back
			// whenever FIO, series or number differ. Each kind of revert adds an info message to
			// the entity.
			if (_lockedIdsByHasBlanksAndExportedToPPE.Contains(entity.DtoId))
			{
				if (entity.Item.FIO != entity.DbItem.FIO || entity.Item.DocumentSeries != entity.DbItem.DocumentSeries || 
					entity.Item.DocumentNumber != entity.DbItem.DocumentNumber)
				{
					entity.Item.Name = entity.DbItem.Name;
					entity.Item.Surname = entity.DbItem.Surname;
					entity.Item.SecondName = entity.DbItem.SecondName;
					entity.Item.DocumentSeries = entity.DbItem.DocumentSeries;
					entity.Item.DocumentNumber = entity.DbItem.DocumentNumber;
					entity.AddInfo("Изменение перс. данных заблокировано");

				}

				if (entity.Item.ParticipantCode != entity.DbItem.ParticipantCode)
				{
					entity.Item.ParticipantCode = entity.DbItem.ParticipantCode;
					entity.AddInfo("Изменение кода участника заблокировано");

				}
			}

			// For locked participants, a changed registration school restores both the
			// registration and the outgoing school from the stored row.
			if (_lockedIdsByHasBlanksAndExportedToPPE.Contains(entity.DtoId))
			{
				if (entity.Item.SchoolRegistration != entity.DbItem.SchoolRegistration)
				{
					entity.Item.SchoolRegistration = entity.DbItem.SchoolRegistration;
					entity.Item.SchoolOutcoming = entity.DbItem.SchoolOutcoming;
					entity.AddInfo("Изменение привязки к школе заблокировано");

				}
			}
		}


		/// <summary>
		/// With replace, the linked set becomes the new Source.Participants. Without replace, the
		/// data source helper is called with the linked ids.
		/// </summary>
		protected override void AfterLink(HashSet<ImportParticipantEntity> items, bool replace)
		{
			//обновляем
			if (replace)
				Source.Participants = items.ToList();
			else
				DataSourceHelper.GetPEByParticipantsFromDb(Source, items.Select(c => c.DtoId));

			// These nested linkers use ImportGroup.RBD and fillExists false. Their own LinkItem
			// may collect further ids and start another pass.
			if (_schoolsIds.Count > 0)
				new SchoolsLinker(Source, ImportGroup.RBD, false).Link(Source.Schools.Where(c => _schoolsIds.Contains(c.DtoId)).ToList(), false);

			if (_participantsIds.Count > 0)
				new ParticipantsLinker(Source, ImportGroup.RBD, false).Link(Source.Participants.Where(c => _participantsIds.Contains(c.DtoId)).ToList(), false);
		}
	
		//---------------------------------------------------------------------
		public override void FillExists()
		{
			// The stored participants with the import's ids, whatever the sender: a package imported again finds
			// its participants stored and does not insert them twice.
			{
				// Forced entities (added by FillDuplicates) and already linked entities are left
				// out of the stored-row lookup.
				var participantsIds = new HashSet<Guid>();
				var schoolsIds = new HashSet<Guid>();
				participantsIds.UnionWith(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.DtoId));
				schoolsIds.UnionWith(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.SchoolRegistration));

				// Above 800 ids, stored participants are first read per registration school and
				// then filtered to the imported ids. Only the ids still missing are then read
				// directly. Example: with 1000 ids and 950 found through the schools, FindAllByIds
				// gets the other 50. With 800 ids or fewer, the school query is skipped, and only
				// ids already in ExistsItems are excluded.
				if (participantsIds.Count > 800)
					ExistsItems.UnionWith(RbdParticipants.FindDtoAllBySchools(schoolsIds).Where(c => participantsIds.Contains(c.DtoID)));
				var foundIds = new HashSet<Guid>();
				foundIds.UnionWith(ExistsItems.Keys.Select(c => c.DtoID));
				var e = participantsIds.Where(c => !foundIds.Contains(c));
				ExistsItems.UnionWith(RbdParticipants.FindAllByIds(e));
			}

			// Ищем в базе участников, на которых ссылаются связанные данные

			var leftIds = new HashSet<Guid>();
			// Collects participant ids referenced by the related collections. The station-planning
			// collections are added only when AllowImportPlanning is set.
			leftIds.UnionWith(Source.SchoolParticipants.Select(c => c.Item.Participant));
			leftIds.UnionWith(Source.ParticipantProperties.Select(c => c.Item.Participant));
			leftIds.UnionWith(Source.ParticipantsExamsHistory.Select(c => c.Item.Participant));
			leftIds.UnionWith(Source.ParticipantsExams.Select(c => c.Item.Participant));
			leftIds.UnionWith(Source.ParticipantsSubjects.Select(c => c.Item.Participant));
			leftIds.UnionWith(Source.ParticipantsProfilingSubjects.Select(c => c.Item.Participant));
			if(WizardSettings.AllowImportPlanning)
			{
				leftIds.UnionWith(Source.ParticipantsExamsOnStation.Select(c => c.Item.Participant));
				leftIds.UnionWith(Source.ParticipantsExamPlacesOnStation.Select(c => c.Item.Participant));
				leftIds.UnionWith(Source.ParticipantsVerbalExamPlacesOnStation.Select(c => c.Item.Participant));
			}
			var rightIds = new HashSet<Guid>();
			rightIds.UnionWith(Items.Select(c => c.DtoId));
			// Ids that belong to imported participants are dropped, so only participants missing
			// from the import are read and inserted.
			leftIds.ExceptWith(rightIds);

			var dtos = new HashSet<ParticipantsDto>();
			if (leftIds.Count > 0)
			{
				dtos.UnionWith(RbdParticipants.FindAllByIds(leftIds));
				InsertExistentsInSource(dtos, false, true);
			}

			// Закрываем учатников для учета
			if (WizardSettings.AllowPermanentDeletion)
			{
				dtos.Clear();
				// Takes participants registered at schools marked as permanently deleted, minus
				// those already in Items. Each one is locked, flagged changed and permanently
				// deleted with DeleteType.Error, and added to Source.Participants once.
				var schoolsSetIds = Source.Schools.Where(c => c.IsDeletedPermanently).Select(c => c.DtoId);
				dtos.UnionWith(RbdParticipants.FindDtoAllBySchools(schoolsSetIds));
				dtos.ExceptWith(Items.Select(c => c.Item));
				InsertExistentsInSource(dtos, false, false);
				var newIds = new HashSet<Guid>();
				newIds.UnionWith(dtos.Select(c => c.DtoID));
				foreach (var e in Items.Where(c => newIds.Contains(c.DtoId)))
				{
					var entity = e;
					//----------
					entity.IsLockedInInterface = true;
					entity.IsChanged = true;
					entity.IsDeleted = true;
					entity.IsDeletedPermanently = true;
					entity.Item.DeleteType = DeleteType.Error;
					entity.AddInfo(String.Format("Коррекция устаревших данных! Извлечен по вторичным признакам."));

					if (!Source.Participants.Contains(entity))
						Source.Participants.Add(entity);
				}

				dtos.Clear();
				// Participants whose outgoing school is a permanently deleted school are inserted
				// and added to Source.Participants, but are not flagged deleted.
				dtos.UnionWith(RbdParticipants.FindDtoAllByOutcomingSchools(schoolsSetIds));
				dtos.ExceptWith(Items.Select(c => c.Item));
				InsertExistentsInSource(dtos, false, false);
				newIds.Clear();
				newIds.UnionWith(dtos.Select(c => c.DtoID));
				foreach (var e in Items.Where(c => newIds.Contains(c.DtoId)))
				{
					var entity = e;

					if (!Source.Participants.Contains(entity))
						Source.Participants.Add(entity);
				}
			}

		}

		//---------------------------------------------------------------------
		public override void FillDuplicates(HashSet<ImportParticipantEntity> items)
		{
			// The comparer uses the duplicate-check settings from ConfigService, and only
			// hidden-safe, undeleted entities are compared.
			var comparer = new CheckersExtensions.DtoCopmarerEqualDuplicate<ParticipantsDto>(ConfigService.DuplicateCheck);
			var participants = items.Where(c => c.IsNotBrokenHidden && !c.IsDeleted);
			var importedIds = new HashSet<Guid>();
			importedIds.UnionWith(items.Select(c => c.DtoId));
			//----------
			var source = new HashSet<ParticipantsDto>();
			// Each projection carries only name parts, document type, series, number and birth
			// date with the time removed. Two imports of the same person at different times of day
			// therefore still compare equal.
			source.UnionWith(participants.Select(c => new ParticipantsDto
			{
				Name = c.Item.Name,
				Surname = c.Item.Surname,
				SecondName = c.Item.SecondName,
				DocumentTypeCode = c.Item.DocumentTypeCode,
				DocumentNumber = c.Item.DocumentNumber,
				DocumentSeries = c.Item.DocumentSeries,
				BirthDay = c.Item.BirthDay.Date
			}));
			// Stored document rows whose ids are not in the import are kept when the comparer
			// matches them to any projection.
			var inCommonIds = DataSourceManager.ParticipantsDbDocumentEntities.Where(c => !importedIds.Contains(c.DtoID)).Intersect(source, comparer).Select(c => c.DtoID);
			if (inCommonIds.Any())
			{
				var dtos = new HashSet<ParticipantsDto>();
				dtos.UnionWith(RbdParticipants.FindAllByIds(inCommonIds));
				InsertExistentsInSource(dtos, false, false);
				foreach (var dto in dtos)
				{
					var entity = dto.ToImportEntity<ParticipantsDto, ImportParticipantEntity>();
					// Forced marks these matches, so FillExists leaves them out of its stored-row
					// lookup.
					entity.Forced = true;
					if (!Source.Participants.Contains(entity))
						Source.Participants.Add(entity);
				}
			}

		}

		//---------------------------------------------------------------------
		public override void FillPermanentlyDeleted(HashSet<ImportParticipantEntity> items)
		{
			var existsInExportIds = new HashSet<Guid>();
			existsInExportIds.UnionWith(items.Select(c => c.DtoId));

			var participantsExportableIds = new HashSet<Guid>();
			// Ids of imported participants whose source type is MosObr; the second rule below
			// skips these ids.
			participantsExportableIds.UnionWith(items.Where(c => c.ImportSource.SourceType == SourceType.MosObr)
				.Select(c => c.DtoId));

			var participantsMineInDbIds = new HashSet<Guid>();
			participantsMineInDbIds.UnionWith(RbdParticipants.GetAllMineIds());

			var participantsAllInDbIds = new HashSet<Guid>();
			participantsAllInDbIds.UnionWith(RbdParticipants.GetAllIds());

			var participantsPermanentlyDeletedIds = new HashSet<Guid>();
			// Участники помеченные как устаревшие для ППЭ
			participantsPermanentlyDeletedIds.UnionWith(
				Source.ParticipantsIds
					.Where(c => !c.IsExportable && participantsAllInDbIds.Contains(c.DtoId))
					.Select(c => c.DtoId)
				);

			// Устаревшие участники области
			participantsPermanentlyDeletedIds.UnionWith(
				Source.ParticipantsIds
					.Where(c => c.IsExportable && !c.IsMine && participantsMineInDbIds.Contains(c.DtoId)
								&& !participantsExportableIds.Contains(c.DtoId))
					.Select(c => c.DtoId)
				);


			// Stored rows are loaded only for ids not already in the import. The flagging loop
			// below still covers every item whose id falls under either rule.
			var entityIds = participantsPermanentlyDeletedIds.Except(existsInExportIds);
			var dtos = new HashSet<ParticipantsDto>();
			dtos.UnionWith(RbdParticipants.FindAllByIds(entityIds));
			InsertExistentsInSource(dtos, false, false);
			foreach (var e in Items.Where(c => participantsPermanentlyDeletedIds.Contains(c.DtoId)))
			{
				var entity = e;
				//----------
				entity.IsLockedInInterface = true;
				entity.IsChanged = true;
				entity.IsDeleted = true;
				entity.IsDeletedPermanently = true;
				entity.Item.DeleteType = DeleteType.Error;
				// The placeholder gets one of two recipient labels, chosen by Key.IsMoyo.
				entity.AddInfo(String.Format("Коррекция устаревших данных! Участник более не экспортируется в данный {0}.",
					Key.IsMoyo ? "МСУ" : "ОО"));


				if (!Source.Participants.Contains(entity))
					Source.Participants.Add(entity);
			}
		}
		#endregion
    }
}
