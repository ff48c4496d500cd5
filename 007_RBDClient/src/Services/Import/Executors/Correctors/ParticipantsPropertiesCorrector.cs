/*
 * Extension methods on ImportDataSource that adjust participant-related import rows before saving.
 * CorrectParticipantsProperties reads each participant's block properties into participant fields.
 * Depending on the import direction (WizardSettings.IsDownImport) and on whether the block came
 * from the database or from CSV, it excludes, locks or deletes WaveCode 3 registrations and
 * seatings. It also collects new PEPERegAdd history rows, which are appended and linked in one
 * batch at the end. The other methods derive SNILS, HasValidTest and GiaAllowed property rows from
 * CSV participants, registrations and lock checks. Services and settings are resolved from
 * containers on every property access, so nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Linkers.Domain;
using RBD.Common.Enums;
using RBD.Client.Interfaces;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;

namespace RBD.Client.Services.Import.Executors.Correctors
{
	/// <summary>
	/// Корректор полей участника
	/// </summary>
    public static class ParticipantsPropertiesCorrector
    {
        public static void CorrectParticipantsProperties(this ImportDataSource source)
        {
			//добавляем запись в историю что участник оказался на доп сроках
			var participantAdditionalHistory = new List<ImportEntity<ParticipantsExamsHistoryDto>>();
			// Holds the participant of every property row of any type, not only IsBlocked rows, so
			// the loop below visits any participant that has at least one property.
			var blockedIds = new HashSet<Guid>();
			// ищем заблокированных участников по параметрам участников
			blockedIds.UnionWith(source.ParticipantProperties.Select(x => x.Item.Participant));
			// With no property rows at all, the method returns before touching participants or
			// history.
			if (blockedIds.Count == default(int))
				return;

			foreach (var p in source.Participants.Where(c => blockedIds.Contains(c.DtoId)))
			{
				// фиксация для проверки надо ли сохранять в историю для участника
				var blockedParticipants = new HashSet<int>();
				// Exams that already have a PEPERegAdd history row for this participant. Later
				// branches add each exam here as they create history, so two WaveCode 3
				// registrations on the same exam produce only one new history row.
				blockedParticipants
					.UnionWith(source.ParticipantsExamsHistory
					.Where(c => 
						c.Item.Participant == p.DtoId 
						&& c.Item.ActionType == PEActionType.PEPERegAdd
					)
					.Select(c => c.Item.Exam));

				var prop = source.ParticipantProperties
					.Where(c => c.Item.Participant == p.DtoId 
						&& c.Item.Property == ParticipantPropopertyType.IsBlocked)
					.FirstOrDefault();

				if (prop != null)
				{
					// DbProperty means the IsBlocked row has a database counterpart;
					// ImportProperty means it came from a CSV source. When no IsBlocked row
					// exists, both flags keep whatever values the participant already had.
					p.Item.IsBlockedDbProperty = prop.DbItem != null;
					p.Item.IsBlockedImportProperty = prop.ImportSource.SourceType == SourceType.CVS;
				}

				// дата блокировки
				var blockedDateProperty = source.ParticipantProperties
					.Where(c => c.Item.Participant == p.DtoId 
						&& c.Item.Property == ParticipantPropopertyType.BlockDate)
					.FirstOrDefault();

				if (blockedDateProperty != null)
					p.Item.BlockedDateProperty = blockedDateProperty.Item.PValue;

				// причина блокировки
				var blockedReasonProperty = source.ParticipantProperties
					.Where(c => c.Item.Participant == p.DtoId 
						&& c.Item.Property == ParticipantPropopertyType.BlockReason)
					.FirstOrDefault();

				if (blockedReasonProperty != null)
					p.Item.BlockedReasonProperty = blockedReasonProperty.Item.PValue;

				// Download import where the block exists only in the database and not in the
				// incoming file.
				if (WizardSettings.IsDownImport
					&& p.Item.IsBlockedDbProperty
					&& !p.Item.IsBlockedImportProperty)
				{
					// участник ранее заблокирован, в интерфейсе оставили его в актуальных, в файле для загрузки - не заблокирован
					// значит при загрузке мы его должны удалить из регистрации... 
					// и из истории тоже будем удалять регистрацию.
					foreach (var x in source.ParticipantProperties.Where(c => c.Item.Participant == p.DtoId 
						&& c.Item.Property == ParticipantPropopertyType.IsBlocked))
					{
						// Marking the row as changed and deleted removes the block on save.
						x.IsChanged = x.IsDeleted = true;
					}

					foreach (var x in source.ParticipantsExamsHistory
						.Where(c => c.Item.Participant == p.DtoId 
							&& c.Item.ActionType == PEActionType.PEPERegAdd))
					{
						// Registration history for this participant is deleted the same way.
						x.IsChanged = x.IsDeleted = true;
					}
					
				}

				// Only participants with an IsBlocked row have their WaveCode 3 registrations
				// adjusted.
				if (prop != null)
				{
					//скорректируем регистрации участника на заблокированные экзамены
					foreach (var pe in source.ParticipantsExams.Where(c => c.Item.Participant == p.DtoId 
						&& c.Item.ExamDto != null 
						&& c.Item.ExamDto.WaveCode == 3))
					{
						if (!WizardSettings.IsDownImport) //если выгрузка - то СРАЗУ помечаем на удаление, в историю не добавляем
						{
							// Non-download case: every such registration is excluded, whichever
							// source the block came from.
							pe.MarkExcludedFromImport("Связан с заблокированным участником (регистрация на доп. этап запрещена)");
							
							if (!blockedParticipants.Contains(pe.Item.Exam))
							{
								blockedParticipants.Add(pe.Item.Exam);
								participantAdditionalHistory.Add(GetNewParticipantExamHistory(pe.Item));
							}
						}
						else if (pe.IsDeleted && !p.Item.IsBlockedDbProperty && p.Item.IsBlockedImportProperty)
						{
							//регистрацию ставим на удаление, не по ссылкам, а целиком регистрацию
							pe.MarkLockedInInterface("Связан с заблокированным участником (регистрация на доп. этап должна быть удалена)");
							//выгружаем также информацию о новой после удаления записи
							if (!blockedParticipants.Contains(pe.Item.Exam))
							{
								blockedParticipants.Add(pe.Item.Exam);
								participantAdditionalHistory.Add(GetNewParticipantExamHistory(pe.Item));
							}
						}
						else if (p.Item.IsBlockedDbProperty && p.Item.IsBlockedImportProperty)
						{
							// ввиду того, что у участника из актуальных ушла регистрация на доп. сроки, то также надо удалить их из расстановки
							if (!blockedParticipants.Contains(pe.Item.Exam))
							{
								blockedParticipants.Add(pe.Item.Exam);
								participantAdditionalHistory.Add(GetNewParticipantExamHistory(pe.Item));
							}
						}
					}
				}

				//удаляем рассадку на экзамены доп. этапа, если есть заблокирующие параметры
				foreach (var pes in source.ParticipantsExamsOnStation
					.Where(c => c.Item.Participant == p.DtoId 
						&& c.Item.ExamDto != null 
						&& c.Item.ExamDto.WaveCode == 3))
				{
					// Seatings follow the registration rules: outside download they are excluded
					// when an IsBlocked row exists. In download they are forced deleted and locked
					// only when the block is new in the file.
					if (prop != null && !WizardSettings.IsDownImport)
					{
						pes.MarkExcludedFromImport("Связан с заблокированным участником (регистрация на доп. этап запрещена)");
					}
					else if(pes.IsDeleted && !p.Item.IsBlockedDbProperty && p.Item.IsBlockedImportProperty)
					{
						//Это если выгрузка
						pes.IsChanged = pes.IsDeleted = true;
						pes.MarkLockedInInterface("Связан с заблокированным участником (регистрация на доп. этап должна быть удалена)");
					}
				}
			}

			// New history rows are added in one batch after the loop, so the per-participant
			// history queries above never see them.
			if (participantAdditionalHistory.Count > 0)
			{
				source.ParticipantsExamsHistory.AddRange(participantAdditionalHistory);
				// The new rows are picked back out of the full history list so that only they are
				// linked.
				new ParticipantsExamsHistoryLinker(source, ImportGroup.Downloader, false).Link(
					source.ParticipantsExamsHistory.Where(participantAdditionalHistory.Contains).ToList(),
					false
				);
			}
		}

		/// <summary>
		/// Builds a new PEPERegAdd history entity copying exam, participant, registration id and
		/// region from the registration. Now is read three times, so the three timestamps come from
		/// separate calls.
		/// </summary>
		public static ImportEntity<ParticipantsExamsHistoryDto> GetNewParticipantExamHistory(ParticipantsExamsDto pe)
		{
			var a = new ParticipantsExamsHistoryDto
			{
				Exam = pe.Exam,
				Participant = pe.Participant,
				ParticipantExamId = pe.DtoID,
				Region = pe.Region,
				HistoryDate = DateTimeService.Now,
				ActionType = PEActionType.PEPERegAdd,
				UpdateDate = DateTimeService.Now,
				CreateDate = DateTimeService.Now
			}.ToImportEntity();

			// IsNew is set on the wrapping entity here, not on the DTO.
			a.IsNew = true;
			return a;
		}
        /// <summary>
        /// Resolved from the container on every access; used by CheckLockedParticipants for blanks
        /// and seating checks.
        /// </summary>
        private static ILocker Locker
        {
            get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); }
        }

        /// <summary>
        /// Also resolved on every access, including each of the three timestamp reads in
        /// GetNewParticipantExamHistory.
        /// </summary>
        private static IDateTimeService DateTimeService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); }
        }

		/// <summary>
		/// Вернуть менеджер параметров мастера импорта
		/// </summary>
		public static WizardSettingsManager WizardSettings
		{
			get
			{
				return WizardManagers.GetManager.Resolve<WizardSettingsManager>();
			}
		}

		/// <summary>
		/// For each CSV participant with a non-empty SnilsFromCsv, adds a new SnilsNumber property
		/// holding that value. Existing rows are not looked up, and the new rows are appended
		/// without linking.
		/// </summary>
		public static void CorrectParticipantsSnilsFromCsv(this ImportDataSource source)
		{
			var parts = source.Participants.Where(x => x.ImportSource.SourceType == SourceType.CVS)
				.Select(x => x.Item)
				.Where(x => !string.IsNullOrEmpty(x.SnilsFromCsv));

			var properties = new List<ImportEntity<ParticipantPropertiesDto>>();
			foreach (var part in parts)
			{
				var propertie = new ParticipantPropertiesDto
				{
					DtoID = Guid.NewGuid(),
					Participant = part.DtoID,
					ParticipantUID = part.UID,
					Property = ParticipantPropopertyType.SnilsNumber,
					PValue = part.SnilsFromCsv,
					Region = part.Region
				};
				// Each row gets its own CSV source descriptor with an empty Guid, so later
				// SourceType == CVS checks treat it as coming from the file.
				var i = propertie.ToImportEntity(new ImportSourceFile(Guid.Empty, "Параметры участника из CSV", SourceType.CVS));
				propertie.IsNew = true;
				properties.Add(i);

			}
			if (properties.Count > 0)
			{
				source.ParticipantProperties.AddRange(properties);
			}
		}

		/// <summary>
		/// Установка ПА на основании файла входящих данных
		/// </summary>
		/// <param name="source"></param>
		public static void CorrectParticipantsHasValidTestFromCsv(this ImportDataSource source)
		{
			// A non-empty SchoolOutcomingName is what triggers a HasValidTest row with value "1".
			var parts = source.Participants.Where(x => x.ImportSource.SourceType == SourceType.CVS)
				.Select(x => x.Item)
				.Where(x => !string.IsNullOrEmpty(x.SchoolOutcomingName));

			var properties = new List<ImportEntity<ParticipantPropertiesDto>>();
			foreach (var part in parts)
			{
				var propertie = new ParticipantPropertiesDto
				{
					DtoID = Guid.NewGuid(),
					Participant = part.DtoID,
					ParticipantUID = part.UID,
					Property = ParticipantPropopertyType.HasValidTest,
					PValue = "1",
					Region = part.Region
				};
				var i = propertie.ToImportEntity(new ImportSourceFile(Guid.Empty, "Параметры участника из CSV", SourceType.CVS));
				propertie.IsNew = true;
				properties.Add(i);

			}
			if (properties.Count > 0)
			{
				source.ParticipantProperties.AddRange(properties);
			}
		}

		/// <summary>
		/// For CSV participants whose GiaAllowed is missing, not "1" or deleted, asks the locker
		/// whether the participant has blanks or seating. If either exists, admission is forced
		/// back to "1" and an info message names the locks.
		/// </summary>
		public static void CheckLockedParticipants(this ImportDataSource source)
		{
			var parts = source.Participants.Where(x => x.ImportSource.SourceType == SourceType.CVS).ToArray();
			var properties = new List<ImportEntity<ParticipantPropertiesDto>>();
			// Grouping is built once before the loop, so properties created in this call are not
			// visible to the lookup.
			var dictionaryParts = source.ParticipantProperties.GroupBy(x => x.Item.Participant)
				.ToDictionary(x => x.Key);

			foreach (var part in parts)
			{
				var id = part.Item.DtoID;
				ImportEntity<ParticipantPropertiesDto> property = null;
				if (dictionaryParts.ContainsKey(id))
				{
					property = dictionaryParts[id]
						.FirstOrDefault(x => x.Item.Property == ParticipantPropopertyType.GiaAllowed);
				}
				// Example: an existing row with PValue "0" or IsDeleted true still goes to the
				// lock check.
				if (property == null || property.Item.PValue != "1" || property.IsDeleted)
				{
					var hasGiaBlanks = Locker.IsParticipantHasGiaBlanks(id);
					var hasSeats = Locker.IsParticipantInSeat(id);
					if (hasGiaBlanks || hasSeats)
					{
						if (property == null)
						{
							var newProperty = new ParticipantPropertiesDto
							{
								DtoID = Guid.NewGuid(),
								Participant = part.Item.DtoID,
								Property = ParticipantPropopertyType.GiaAllowed,
								ParticipantUID = part.Item.UID,
								PValue = "1",
								Region = part.Item.Region
							};
							var i = newProperty.ToImportEntity();
							newProperty.IsNew = true;
							properties.Add(i);
						}
						else
						{
							// The existing row is revived in place rather than replaced. It is not
							// passed to the linker below.
							property.Item.PValue = "1";
							property.IsDeleted = false;
						}
						// With seating only, the message is the header followed by one line for
						// seating. With both locks, seating is listed before blanks.
						var infoStr = new StringBuilder("Снятие допуска ГИА исключено из-за наличия блокировок:");
						if (hasSeats)
						{
							infoStr.AppendLine();
							infoStr.Append("- наличие рассадки");
						}
						if (hasGiaBlanks)
						{
							infoStr.AppendLine();
							infoStr.Append("- наличие бланков");
						}
						part.AddInfo(infoStr.ToString());
					}
				}

			}
			// Only the newly created rows are appended and linked.
			if (properties.Count > 0)
			{
				source.ParticipantProperties.AddRange(properties);
				new ParticipantPropertiesLinker(source, ImportGroup.Downloader, false).Link(properties, false);
			}
		}

		/// <summary>
		/// Корректирует поле "Допуск участника к ГИА" для участников выбранных на сдачу ЕГЭ
		/// </summary>
		/// <param name="source"></param>
		public static void CorrectParticipantsGiaAllowed(this ImportDataSource source)
		{
			// Registrations with TestTypeCode 3, or whose exam is not resolved, do not set admission.
			var parts = source.ParticipantsExams.Where(x => x.ImportSource.SourceType == SourceType.CVS)
				.Where(x => x.Item.ExamDto != null && x.Item.ExamDto.TestTypeCode != 3)
				.Select(x => x.Item.ParticipantDto).Distinct();

			// Collects rows created here, so they can be appended and linked together after the
			// loop.
			var properties = new List<ImportEntity<ParticipantPropertiesDto>>();
			foreach (var participant in parts)
			{
				// Registrations whose participant did not resolve are skipped.
				if (participant == null)
				{
					continue;
				}
				// A participant with several registrations is visited once: the participants are
				// distinct, since new rows are only added to the source after the loop.
				var property = source.ParticipantProperties
								.Where(x => x.Item.Participant == participant.DtoID)
								.FirstOrDefault(x => x.Item.Property == ParticipantPropopertyType.GiaAllowed);
				// The lookup takes the first GiaAllowed row even if it is marked deleted.
				if (property == null)
				{
					var newProperty = new ParticipantPropertiesDto
					{
						DtoID = Guid.NewGuid(),
						Participant = participant.DtoID,
						Property = ParticipantPropopertyType.GiaAllowed,
						ParticipantUID = participant.UID,
						PValue = "1",
						Region = participant.Region
					};
					var i = newProperty.ToImportEntity();
					newProperty.IsNew = true;
					properties.Add(i);
				}
				else
				{
					// Unlike CheckLockedParticipants, only the value is set here; IsDeleted is
					// left unchanged.
					property.Item.PValue = "1";
				}
			}

			// Rows are appended only after the loop, which keeps the property lookups inside the
			// loop from seeing them.
			if (properties.Count > 0)
			{
				source.ParticipantProperties.AddRange(properties);
				new ParticipantPropertiesLinker(source, ImportGroup.Downloader, false).Link(properties, false);
			}
		}
    }
}
