/*
 * Validates imported station-exam assignments against station capacity, then updates their
 * cross-municipal exclusion marks. For each exam date and each station assigned on it, the code
 * compares places reserved by the assignments and participants distributed to the station with the
 * station's actual capacity, in total and per exam, and records info or sets IsBroken on the
 * assignment and distribution entities in place. Check then calls RefreshMM, runs the
 * technology-code check only for CSV senders, and applies exam locks unless the sender is Federal.
 * All state is read from and written to the shared DataSourceManager.DataSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.Executors.Correctors;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
	public class StationsExamsFormatChecker : FormatCheckerBase
	{
		#region Implementation of IFormatChecker

		public override void Check()
		{
			#region Назначения ППЭ проверка звездочек

			// Проверка назначения ППЭ
			var stationsExams = DataSourceManager.DataSource.StationsExams.Where(c => !c.IsDeleted && c.ReadyToProcess && !c.IsDeletedPermanently).ToList();
			// With no live, ready assignments the method returns here, so RefreshMM, the CSV
			// technology check and the lock step are skipped as well.
			if (!stationsExams.Any())
				return;

			var examsIds = new HashSet<int>();
			{
				examsIds.UnionWith(stationsExams.Select(c => c.Item.Exam));
			}

			var examsDateStrings = new HashSet<string>();
			{
				// Dates are gathered as strings, so exams are grouped by exact string equality of
				// ExamDate.
				examsDateStrings.UnionWith(DataSourceManager.DataSource.Exams.Where(c => examsIds.Contains(c.Item.ExamGlobalID)).Select(c => c.Item.ExamDate));
			}

			foreach (var edate in examsDateStrings)
			{
				var examsOnDatesIds = new HashSet<int>();
				{
					// This set holds every exam on the date, not only those assigned at this
					// station, so the later per-exam loop also visits exams with no reservation
					// here; those sum to zero and never fail.
					examsOnDatesIds.UnionWith(DataSourceManager.DataSource.Exams.Where(c => c.Item.ExamDate.Equals(edate)).Select(c => c.Item.ExamGlobalID));
				}

				// получаем назначения по текущей дате
				var stationsExamsOnDates = stationsExams.Where(c => examsOnDatesIds.Contains(c.Item.Exam));

				// получаем ппэ в назначениях (все)
				var stations = stationsExamsOnDates.Select(c => c.Item.StationDto).Distinct();

				// ppe
				foreach (var station in stations)
				{
					// назначения по текущей дате и ппэ
					var stationsExamsOnDatesOnStation = stationsExamsOnDates.Where(c => c.Item.Station == station.DtoID);

					// назначения (все)
					var sedtoitems = new HashSet<StationsExamsDto>();
					{
						// The assignment DTOs are kept in a set so distributions can be matched to
						// this station and date by their StationExamDto.
						sedtoitems.UnionWith(stationsExamsOnDatesOnStation.Select(c => c.Item));
					}

					// распределения
					var peos = new HashSet<ParticipantsExamsOnStationDto>();
					{
						// распределения импортированные
						peos.UnionWith(DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeleted && c.ReadyToProcess && sedtoitems.Contains(c.Item.StationExamDto)).Select(c => c.Item));

						// распределения ранние
						var imported = new HashSet<ParticipantsExamsOnStationDto>();
						{
							// Every imported distribution goes in here, deleted or not ready
							// included, so a stored distribution that also came in the import is
							// neither counted twice nor counted after the import deleted it.
							imported.UnionWith(DataSourceManager.DataSource.ParticipantsExamsOnStation.Select(c => c.Item));
						}
						var early = RbdParticipantsExamsOnStation.FindDtoAllByStationsAndExams(new[] { station.DtoID }, examsOnDatesIds.ToArray());
						peos.UnionWith(early.Where(c => !imported.Contains(c)));
					}

					var count = peos.Count();
					// A null PlacesCount adds 0, so assignments without a reservation do not raise
					// the total.
					var reservedCount = sedtoitems.Sum(c => c.PlacesCount ?? 0);

					// Example: PlacesCountFact 100 and assignments reserving 60 and 50 give 110 >
					// 100, so every assignment for this station and date is broken with that
					// message.
					if (reservedCount > 0 && reservedCount > station.PlacesCountFact)
					{
						foreach (var se in stationsExamsOnDatesOnStation)
						{
							se.IsBroken = true;
							se.AddInfo($"Зарезервировано мест - {reservedCount} больше вместимости ППЭ - {station.PlacesCountFact}");
						}
					}

					var errorInfo = "";
					// Total distributed participants are compared with capacity only when nothing
					// is reserved; in that case the assignments only receive info, while the
					// matching imported distributions are marked broken.
					if (reservedCount == 0 && station.PlacesCountFact < count)
					{
						foreach (var se in stationsExamsOnDatesOnStation)
						{
							errorInfo = $"Распределено участников - {count} больше вместимости ППЭ - {station.PlacesCountFact}";
							se.AddInfo(errorInfo);
						}

						foreach (var pe in DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeleted && c.ReadyToProcess && sedtoitems.Contains(c.Item.StationExamDto)))
						{
							pe.IsBroken = true;
							pe.AddInfo(errorInfo);
						}
					}
					else
					{
						// вместимость проверяется по каждому экзамену на дату
						foreach (var examId in examsOnDatesIds)
						{
							// Example: one exam with reservations of 10 and 10 and 25 distributed
							// participants gives 20 < 25, so that exam's assignments get the
							// message and its distributions are broken.
							var reservedCountByOneExam = sedtoitems.Where(c => c.Exam == examId).Sum(c => c.PlacesCount ?? 0);
							var countByOneExam = peos.Count(c => c.Exam == examId);

							// Only imported distributions that are live, ready, not already broken
							// and in this exam's set are marked, so a distribution broken earlier
							// keeps its first message.
							if (reservedCountByOneExam > 0 && reservedCountByOneExam < countByOneExam)
							{
								foreach (var se in stationsExamsOnDatesOnStation.Where(c => c.Item.Exam == examId))
								{
									errorInfo = $"Распределено участников - {countByOneExam} больше, чем зарезервировано мест в ППЭ - {reservedCountByOneExam} на экзамен {se.Item.ExamName}";
									se.AddInfo(errorInfo);
								}

								// ошибки всем распределениям на экзамен
								foreach (var pe in DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => !c.IsDeleted && !c.IsBroken && c.ReadyToProcess && peos.Where(x => x.Exam == examId).Contains(c.Item)))
								{
									pe.IsBroken = true;
									pe.AddInfo(errorInfo);
								}
							}
						}
					}
				}
			}

			// Cross-municipal marks are recomputed after the capacity checks, over the whole data
			// source rather than per station.
			RefreshMM();

			#endregion

			#region Назначения ППЭ технологическая проверка звездочек

			if (WizardSettings.Sender == RBD.Common.Enums.ImportSenderType.CSV)
			{
				CsvTechnologCheck();
			}

			#endregion

			#region Проверка действующих блокировок

			if (WizardSettings.Sender != RBD.Common.Enums.ImportSenderType.Federal)
				LocksCorrector.ApplyExamsLocks(DataSourceManager.DataSource);
			#endregion
		}

		#region Перемещения и кросс муниципалитетные проверки

		/// <summary>
		/// Marks assignments as cross-excluded in two passes: those referenced by a cross-municipal
		/// distribution get MovedOut, those referenced by a cross-municipal worker get
		/// MovedWorkerOut. Sub-source assignments and ones already carrying the target type are
		/// skipped. The method is static and reads only the shared data source.
		/// </summary>
		public static void RefreshMM()
		{
			var crossed_se = new HashSet<StationsExamsDto>();
			{
				crossed_se.UnionWith(DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.IsCrossmunitipal && !c.IsDeletedPermanently).Select(c => c.Item.StationExamDto));
			}

			// An assignment used by both a crossed distribution and a crossed worker is first
			// marked MovedOut, then passes the second filter, which excludes only MovedWorkerOut,
			// and is marked MovedWorkerOut.
			foreach (var stationsExamsDto in DataSourceManager.DataSource.StationsExams.Where(c => !c.IsDeletedPermanently && c.ImportSource.SourceType != RBD.Common.Enums.SourceType.Sub && c.CrossmunitipalType != RBD.Common.Enums.CrossmunitipalType.MovedOut && crossed_se.Contains(c.Item)))
			{
				ImportEntity<StationsExamsDto> ise = stationsExamsDto;
				RefreshActions.MarkCrossExcluded(ise, RBD.Common.Enums.CrossmunitipalType.MovedOut);
			}

			// The same set is cleared and refilled so the second pass sees only assignments used
			// by crossed workers.
			crossed_se.Clear();
			{
				crossed_se.UnionWith(DataSourceManager.DataSource.StationWorkerOnExam.Where(c => c.IsCrossmunitipal && !c.IsDeletedPermanently).Select(c => c.Item.StationExamDto));
			}

			foreach (var stationsExamsDto in DataSourceManager.DataSource.StationsExams.Where(c => !c.IsDeletedPermanently && c.ImportSource.SourceType != RBD.Common.Enums.SourceType.Sub && c.CrossmunitipalType != RBD.Common.Enums.CrossmunitipalType.MovedWorkerOut && crossed_se.Contains(c.Item)))
			{
				ImportEntity<StationsExamsDto> ise = stationsExamsDto;
				RefreshActions.MarkCrossExcluded(ise, RBD.Common.Enums.CrossmunitipalType.MovedWorkerOut);
			}

			if (FormatCheckerBase.Key.IsValnoren)
			{
				if (WizardSettings.Sender == RBD.Common.Enums.ImportSenderType.MON || WizardSettings.Sender == RBD.Common.Enums.ImportSenderType.IPOPPE)
				{
					// For VALNOREN imports from MON or IPOPPE, Sub assignments whose station
					// government is not among the senders' governments are marked MovedWorker.
					// Assignments already marked MovedOut or MovedWorkerOut keep their type.
					foreach (var stationsExamsDto in DataSourceManager.DataSource.StationsExams.Where(c => !c.IsDeletedPermanently && c.ImportSource.SourceType == RBD.Common.Enums.SourceType.Sub && c.CrossmunitipalType != RBD.Common.Enums.CrossmunitipalType.MovedWorkerOut && c.CrossmunitipalType != RBD.Common.Enums.CrossmunitipalType.MovedOut && c.Item.StationDto != null && !DataSourceManager.DataSource.SendersGovernmentsIds.Contains(c.Item.StationDto?.Government ?? Guid.Empty)))
					{
						ImportEntity<StationsExamsDto> ise = stationsExamsDto;
						RefreshActions.MarkCrossExcluded(ise, RBD.Common.Enums.CrossmunitipalType.MovedWorker);
					}
				}
			}
		}

		/// <summary>
		/// Applies only to live, ready Sub-source assignments whose exam has TestTypeCode 4: a
		/// missing TechnologyCode or one outside 0 to 4 breaks the assignment with a message.
		/// </summary>
		public void CsvTechnologCheck()
		{
			var stationsExamsOfImportIds = DataSourceManager.DataSource.StationsExams
				.Where(c => !c.IsDeleted && c.ReadyToProcess && !c.IsDeletedPermanently && c.ImportSource.SourceType == RBD.Common.Enums.SourceType.Sub)
				.ToList();
			if (!stationsExamsOfImportIds.Any())
				return;

			var ieseArray = stationsExamsOfImportIds
				.Where(x => x.Item.ExamDto != null)
				.Where(x => x.Item.ExamDto.TestTypeCode == 4)
				.ToArray();

			int[] validTechnologyCodes = { 0, 1, 2, 3, 4 };
			foreach (ImportEntity<StationsExamsDto> ise in ieseArray)
			{
				if (!ise.Item.TechnologyCode.HasValue)
				{
					ise.IsBroken = true;
					ise.AddInfo($"Не заполнено обязательное поле Технологии ППЭ на экзамен");
				}
				else if (!validTechnologyCodes.Contains(ise.Item.TechnologyCode.Value))
				{
					ise.IsBroken = true;
					ise.AddInfo($"Некорректное значение Технологии ППЭ на экзамен - {ise.Item.TechnologyCode}");
				}
			}
		}

		#endregion

		#endregion

		#region Overrides of FormatCheckerBase

		/// <summary>
		/// The count in the name covers every loaded assignment, deleted ones included.
		/// </summary>
		public override string Name => $"Назн. ППЭ. (Кол-во: {DataSourceManager.DataSource.StationsExams.Count})";

		#endregion
	}
}
