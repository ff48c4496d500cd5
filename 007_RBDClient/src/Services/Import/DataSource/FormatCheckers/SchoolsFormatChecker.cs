/*
 * Validates the imported school records and marks problem schools before import, working on the
 * shared static DataSourceManager.DataSource. Check runs the steps in order: it validates the
 * records, then checks duplicates, obsolete entries and changed codes. It then marks deleted
 * schools that still have linked data or planned participants, and breaks schools with several
 * main addresses. Last, it applies school locks. Some steps are skipped depending on
 * WizardSettings.Sender, and the static helpers can also be called on their own.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Validators;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Common.Enums;

#endregion

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
	public class SchoolsFormatChecker : FormatCheckerBase
	{
		public override void Check()
		{
			// Validate runs only on entries passing ActiveImportEntityFilter, and ToArray
			// materializes that result. The duplicate check on the next line, however, scans the
			// whole Schools collection.
			var schools = DataSourceManager.DataSource.Schools.Where(ActiveImportEntityFilter).Validate().ToArray();
			DataSourceManager.DataSource.Schools.CheckDuplicates();

			if (WizardSettings.Sender != ImportSenderType.ExternalOM)
			{
				// The obsolete and code-changed checks see only the filtered, validated array and
				// are skipped for ExternalOM.
				schools.CheckObsolete();
				schools.CheckCodeChanged();
			}

			CheckDeletedOYWithSbor();
			CheckDeletedOYWithPlanning();

			SchoolAddressMainOnlyOne();

			//То, что влняет на распределение, не применяется для загрузки от ГИС и DUBLICON_ZACHET
			if (WizardSettings.Sender != ImportSenderType.DubliconZachet
			    && WizardSettings.Sender != ImportSenderType.ExternalOM)
			{
				// Runs after every flagging step above, and only for senders other than
				// DubliconZachet and ExternalOM.
				LocksCorrector.ApplySchoolsLocks(DataSourceManager.DataSource);
			}

		}

		/// <summary>
		/// Takes the schools that are not broken-hidden, not permanently deleted, ready to process
		/// and marked deleted. For each one it runs four count queries, for participants, stations,
		/// workers and experts. Each count above zero sets its own flag and warning. For example, a
		/// school with 0 participants and 2 stations gets only DeletedOYWithPPE and one warning.
		/// </summary>
		public static void CheckDeletedOYWithSbor()
		{
			var localSchools = DataSourceManager.DataSource.Schools.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);
			// The HashSet keeps each DtoId once, so each deleted school is queried only once even
			// if it appears more than once.
			var deletedSchools = new HashSet<Guid>();
			//Запишем Id удаленных школ в HashSet
			deletedSchools.UnionWith(localSchools.Where(c => c.ReadyToProcess && c.IsDeleted).Select(c => c.DtoId));
			var deletedSchoolsWithParticipantsIds = new HashSet<Guid>();
			var deletedSchoolsWithPPEIds = new HashSet<Guid>();
			var deletedSchoolsWithWorkersIds = new HashSet<Guid>();
			var deletedSchoolsWithExpertsIds = new HashSet<Guid>();
			//Для всех Id из хэша проверяем наличие данных в КИС и добавляем в соответсвующий HashSet в случае наличия данных
			foreach (var localSchoolId in deletedSchools)
			{
				var participantsCount = RbdSchools.ParticipantsCountInSchool(localSchoolId);
				if (participantsCount > 0) deletedSchoolsWithParticipantsIds.Add(localSchoolId);
				var stationsCount = RbdStations.StationsCountInSchool(localSchoolId);
				if (stationsCount > 0) deletedSchoolsWithPPEIds.Add(localSchoolId);
				var workersCount = RbdStationWorkers.WorkersCountInSchool(localSchoolId);
				if (workersCount > 0) deletedSchoolsWithWorkersIds.Add(localSchoolId);
				var expertsCount = RbdExperts.ExpertsCountInSchool(localSchoolId);
				if (expertsCount > 0) deletedSchoolsWithExpertsIds.Add(localSchoolId);
			}
			//Выбираем все удаленные школы, попавшие в Hashset-ы,
			//Выставляем флаги о соответствии тому или иному типу в удаляемых данных
			var deletedSchoolsWithParticipants = localSchools.Where(c => deletedSchoolsWithParticipantsIds.Contains(c.DtoId));
			// localSchools is a lazy query and is re-evaluated here. Every matching entry,
			// including repeated entries with the same DtoId, gets the flag.
			foreach (var item in deletedSchoolsWithParticipants)
			{
				var deletedŅschool = item;
				deletedŅschool.DeletedOYWithParticipants = true;
				deletedŅschool.AddWarning("Удалённая школа с участниками", false);
			}

			var deletedSchoolsWithPPE = localSchools.Where(c => deletedSchoolsWithPPEIds.Contains(c.DtoId));
			foreach (var item in deletedSchoolsWithPPE)
			{
				var deletedŅschool = item;
				deletedŅschool.DeletedOYWithPPE = true;
				deletedŅschool.AddWarning("Удалённая школа с ППЭ", false);
			}

			var deletedSchoolsWithWorkers = localSchools.Where(c => deletedSchoolsWithWorkersIds.Contains(c.DtoId));
			foreach (var item in deletedSchoolsWithWorkers)
			{
				var deletedŅschool = item;
				deletedŅschool.DeletedOYWithWorkers = true;
				deletedŅschool.AddWarning("Удалённая школа с работниками ППЭ", false);
			}

			var deletedSchoolsWithExperts = localSchools.Where(c => deletedSchoolsWithExpertsIds.Contains(c.DtoId));
			foreach (var item in deletedSchoolsWithExperts)
			{
				var deletedŅschool = item;
				deletedŅschool.DeletedOYWithExperts = true;
				deletedŅschool.AddWarning("Удалённая школа с экспертами", false);
			}
		}

		/// <summary>
		/// Uses only imported data, in a chain: deleted school ids, then ready participants
		/// registered in those schools, then their ready exam-on-station records. The school id
		/// collected is the nested participant's SchoolRegistration.
		/// </summary>
		public static void CheckDeletedOYWithPlanning()
		{
			var localSchools = DataSourceManager.DataSource.Schools.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);
			var deletedSchoolsIds = new HashSet<Guid>();
			//Запишем Id удаленных школ в HashSet
			deletedSchoolsIds.UnionWith(localSchools.Where(c => c.ReadyToProcess && c.IsDeleted).Select(c => c.DtoId));

			var deletedWithPEOS = new HashSet<Guid>();

			var participantsInDeletedSchoolsIds = new HashSet<Guid>();
			participantsInDeletedSchoolsIds.UnionWith(DataSourceManager.DataSource.Participants.Where(c => c.ReadyToProcess && deletedSchoolsIds.Contains(c.Item.SchoolRegistration)).Select(c => c.DtoId));
			// Station records with a null ParticipantExamDto or ParticipantDto are skipped, so
			// they cannot mark a school.
			deletedWithPEOS.UnionWith(DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.ReadyToProcess && participantsInDeletedSchoolsIds.Contains(c.Item.Participant) && c.Item.ParticipantExamDto != null && c.Item.ParticipantExamDto.ParticipantDto != null).Select(c => c.Item.ParticipantExamDto.ParticipantDto.SchoolRegistration));

			// This filter does not require IsNotBrokenHidden, so any matching school that is not
			// permanently deleted is flagged. The note is added as info, not as a warning.
			var deletedOYWithPlanning = DataSourceManager.DataSource.Schools.Where(c => deletedWithPEOS.Contains(c.DtoId) && !c.IsDeletedPermanently);
			foreach (var item in deletedOYWithPlanning)
			{
				item.DeletedOYWithPlanning = true;
				item.AddInfo("Удалена с распределенными участниками");
			}
		}

		//Среди загружаемых школ может находиться только 1 основной адрес.
		public static void SchoolAddressMainOnlyOne()
		{
			var localSchools = DataSourceManager.DataSource.Schools.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);
			foreach (var item in localSchools)
			{
				// Counts addresses with AddressType 1 and the Main kind. Zero or one passes. Two
				// or more set IsBroken and add an info message.
				var mainAddresses = DataSourceManager.DataSource.GetSchoolAddress(item.DtoId).Where(x => x.AddressType == 1 && x.AddressKind == (int)SchoolAdressKind.Main);
				if (mainAddresses.Count() > 1)
				{
					var deletedŅschool = item;

					deletedŅschool.IsBroken = true;
					deletedŅschool.AddInfo("ОО может иметь только один основной адрес.");
				}
			}
		}

		/// <summary>
		/// The count covers the whole Schools collection, including entries the checks filtered
		/// out.
		/// </summary>
		public override string Name { get { return $"Школы (Кол-во: {DataSourceManager.DataSource.Schools.Count})"; } }
	}
}
