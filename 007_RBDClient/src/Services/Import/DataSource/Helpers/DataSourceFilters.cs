/*
 * Extension methods on ImportDataSource that prepare entities before loading. They set exam
 * exclusion flags, send entities to RefreshActions.MarkExcludedFromImport with a reason text,
 * create missing auditorium seats, drop some zero-valued participant properties and run
 * duplicate-exclusion actions. Most methods follow one pattern: gather keys (DTOs, Guids or
 * auditorium surrogate keys) from child collections into HashSets, then scan parent collections
 * for matching entries. A blocked or excluded child can therefore hold back its parent's deletion.
 * Which filters apply depends on WizardSettings.Sender and on flags of Key, both resolved from
 * containers through the properties at the end of the class. SeparateDeletedDataByLocks ends by
 * calling SeparatePlanningByLocks, and the wave and PPE-date filters both end in
 * SeparateItemsByExams.
 */
namespace RBD.Client.Services.Import.DataSource.Helpers
{
  using System;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using System.Linq;
  using System.Windows.Forms;

  using TORNETOR.Client.Dto;
  using TORNETOR.Client.Dto.Interfaces;

  using RBD.Common.Enums;
  using RBD.Client.Domain;
  using RBD.Client.Interfaces;
  using RBD.Client.Utils;
  using RBD.Client.Services.Import.Messaging;
  using RBD.Client.Services.Import.ImportWizard.Base;
  using RBD.Client.Services.Import.Common.Entities.ImportEntities;
  using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
  using RBD.Client.Services.Import.DataSource.Actions;

  /// <summary>
  /// Stateless holder of the filters. Everything they read or write lives on the ImportDataSource
  /// passed in, or in services resolved from the containers.
  /// </summary>
  public static class DataSourceFilters
  {
    /// <summary>
    /// Shorthand for the full overload. It only flips IsExcludedByExams, adds no info message and
    /// leaves IsBroken untouched.
    /// </summary>
    public static void MakePlanningExclusionsByExamsIds(this ImportDataSource datasource, HashSet<int> examsIds, bool exclude)
    {
      MakePlanningExclusionsByExamsIds(datasource, examsIds, exclude, null, false);
    }

    /// <summary>
    /// Runs the same filter over six planning collections. It skips entries that are permanently
    /// deleted, deleted by parent or cross-municipal. It picks those whose Item.Exam is in examsIds
    /// and whose IsExcludedByExams differs from exclude. Because of that last test, a repeated call
    /// with the same arguments finds nothing to change, so the message is not appended twice.
    /// Passing exclude = false reverses an earlier exclusion the same way. examsIds is searched
    /// with Contains for each candidate, so a HashSet keeps this cheap, while a list is rescanned
    /// every time.
    /// </summary>
    public static void MakePlanningExclusionsByExamsIds(this ImportDataSource datasource, IEnumerable<int> examsIds, bool exclude, string message, bool markAsBroken)
    {
      foreach (var ent in datasource.StationsExams.Where(c => !c.IsDeletedPermanently && !c.IsCrossmunitipal && !c.IsDeletedByParent && c.IsExcludedByExams != exclude && examsIds.Contains(c.Item.Exam)))
      {
        ent.IsExcludedByExams = exclude; if (!String.IsNullOrEmpty(message)) ent.AddInfo(message); if (markAsBroken) ent.IsBroken = true;
      }

      foreach (var ent in datasource.StationExamAuditory.Where(c => !c.IsDeletedPermanently && !c.IsCrossmunitipal && !c.IsDeletedByParent && c.IsExcludedByExams != exclude && examsIds.Contains(c.Item.Exam)))
      {
        ent.IsExcludedByExams = exclude; if (!String.IsNullOrEmpty(message)) ent.AddInfo(message); if (markAsBroken) ent.IsBroken = true;
      }

      foreach (var ent in datasource.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently && !c.IsCrossmunitipal && !c.IsDeletedByParent && c.IsExcludedByExams != exclude && examsIds.Contains(c.Item.Exam)))
      {
        ent.IsExcludedByExams = exclude; if (!String.IsNullOrEmpty(message)) ent.AddInfo(message); if (markAsBroken) ent.IsBroken = true;
      }

      foreach (var ent in datasource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsCrossmunitipal && !c.IsDeletedByParent && c.IsExcludedByExams != exclude && examsIds.Contains(c.Item.Exam)))
      {
        ent.IsExcludedByExams = exclude; if (!String.IsNullOrEmpty(message)) ent.AddInfo(message); if (markAsBroken) ent.IsBroken = true;
      }

      foreach (var ent in datasource.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsCrossmunitipal && !c.IsDeletedByParent && c.IsExcludedByExams != exclude && examsIds.Contains(c.Item.Exam)))
      {
        ent.IsExcludedByExams = exclude; if (!String.IsNullOrEmpty(message)) ent.AddInfo(message); if (markAsBroken) ent.IsBroken = true;
      }

      // Workers on an exam are handled last because each one also carries its observer placement
      // on the station along with it.
      foreach (var ent in datasource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && !c.IsCrossmunitipal && !c.IsDeletedByParent && c.IsExcludedByExams != exclude && examsIds.Contains(c.Item.Exam)))
      {
        ent.IsExcludedByExams = exclude; if (!String.IsNullOrEmpty(message)) ent.AddInfo(message); if (markAsBroken) ent.IsBroken = true;
        // Only observer-type worker-on-station entries equal to the worker's
        // DirtyStationWorkerOnStation() follow the worker; other worker types keep their flag. The
        // inner query rescans the whole StationWorkerOnStation list for each matching worker. Once
        // an entry has been flipped, the != exclude test skips it when a second worker on another
        // exam points to the same placement.
        foreach (var item in datasource.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently && !c.IsCrossmunitipal && !c.IsDeletedByParent && c.IsExcludedByExams != exclude && c.Item.WorkerType == WorkerType.Observer && c.Item.Equals(ent.Item.DirtyStationWorkerOnStation())))
        {
          item.IsExcludedByExams = exclude; if (!String.IsNullOrEmpty(message)) item.AddInfo(message); if (markAsBroken) item.IsBroken = true;
        }
      }
    }

    /// <summary>
    /// Pushes blocks up the object tree. A parent that is marked deleted, is not new, and is still
    /// referenced by a locked or hidden child that is not permanently deleted is sent to
    /// MarkExcludedFromImport, so its deletion does not proceed. The steps run from the lowest
    /// links (participant exams on a station) toward stations, schools, auditoriums and places.
    /// Each step reads only the child collections' current IsLocked and IsHidden flags.
    /// </summary>
    public static void RefreshLockedHiddenDeletionsToUpObjectsTree(this ImportDataSource source)
    {
      var blockedPeosItems = new HashSet<ParticipantsExamsDto>();
      // Membership works through DTO equality, so a participant exam is blocked when any locked or
      // hidden on-station assignment refers to an equal ParticipantsExamsDto.
      blockedPeosItems.UnionWith(source.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently).Where(c => c.IsLocked || c.IsHidden).Select(c => c.Item.ParticipantExamDto));
      foreach (var ent in source.ParticipantsExams.Where(c => c.IsDeleted && !c.IsNew && blockedPeosItems.Contains(c.Item)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия исключенных или заблокированных связей");

      // A station exam can be held by any of three kinds of child: participant assignments,
      // auditorium links or worker placements on that exam.
      var blockedSeItems = new HashSet<StationsExamsDto>();
      blockedSeItems.UnionWith(source.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently).Where(c => c.IsLocked || c.IsHidden).Select(c => c.Item.StationExamDto));
      blockedSeItems.UnionWith(source.StationExamAuditory.Where(c => !c.IsDeletedPermanently).Where(c => c.IsLocked || c.IsHidden).Select(c => c.Item.StationExamDto));
      blockedSeItems.UnionWith(source.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently).Where(c => c.IsLocked || c.IsHidden).Select(c => c.Item.StationExamDto));
      foreach (var ent in source.StationsExams.Where(c => c.IsDeleted && !c.IsNew && blockedSeItems.Contains(c.Item)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия исключенных или заблокированных связей");

      // Auditorium links on a station exam are held only by worker-on-exam entries, and worker
      // placements on a station likewise only by worker-on-exam entries.
      var blockedSeaItems = new HashSet<StationExamAuditoryDto>();
      blockedSeaItems.UnionWith(source.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently).Where(c => c.IsLocked || c.IsHidden).Select(c => c.Item.StationExamAuditoryDto));
      foreach (var ent in source.StationExamAuditory.Where(c => c.IsDeleted && !c.IsNew && blockedSeaItems.Contains(c.Item)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия исключенных или заблокированных связей");

      var blockedSwosItems = new HashSet<StationWorkerOnStationDto>();
      blockedSwosItems.UnionWith(source.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently).Where(c => c.IsLocked || c.IsHidden).Select(c => c.Item.StationWorkerOnStationDto));
      foreach (var ent in source.StationWorkerOnStation.Where(c => c.IsDeleted && !c.IsNew && blockedSwosItems.Contains(c.Item)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия исключенных или заблокированных связей");

      // A locked or hidden participant exam keeps its participant, except when its exam is known,
      // has TestTypeCode 3 and is dated before now. For example, a locked exam of type 3 dated
      // yesterday does not hold a deleted participant, but the same exam of another type does. An
      // entry with no ExamDto always counts.
      var blockedPIds = new HashSet<Guid>();
      blockedPIds.UnionWith(source.ParticipantsExams.Where(c => !c.IsDeletedPermanently)
                                                    .Where(x => x.Item.ExamDto == null || !(x.Item.ExamDto.TestTypeCode == 3 && x.Item.ExamDto.ExamDateParsed.ToDate() < DateTimeService.Now))
                                                    .Where(c => c.IsLocked || c.IsHidden)
                                                    .Select(c => c.Item.Participant));
      // On-station assignments block the participant directly, without the exam-date exception
      // above.
      blockedPIds.UnionWith(source.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently).Where(c => c.IsLocked || c.IsHidden).Select(c => c.Item.Participant));
      foreach (var ent in source.Participants.Where(c => c.IsDeleted && !c.IsNew && blockedPIds.Contains(c.DtoId)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия исключенных или заблокированных связей");

      var blockedStIds = new HashSet<Guid>();
      blockedStIds.UnionWith(source.StationsExams.Where(c => !c.IsDeletedPermanently).Where(c => c.IsLocked || c.IsHidden).Select(c => c.Item.Station));
      // Auditorium links count toward a station only when their StationDto is set.
      blockedStIds.UnionWith(source.StationExamAuditory.Where(c => !c.IsDeletedPermanently).Where(c => (c.IsLocked || c.IsHidden) && c.Item.StationDto != null).Select(c => c.Item.Station));
      blockedStIds.UnionWith(source.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently).Where(c => c.IsLocked || c.IsHidden).Select(c => c.Item.Station));
      blockedStIds.UnionWith(source.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently).Where(c => c.IsLocked || c.IsHidden).Select(c => c.Item.Station));
      foreach (var ent in source.Stations.Where(c => c.IsDeleted && !c.IsNew && blockedStIds.Contains(c.DtoId)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия исключенных или заблокированных связей");

      var blockedSchIds = new HashSet<Guid>();
      // Schools are held through the SchoolRegistration of locked or hidden participants.
      blockedSchIds.UnionWith(source.Participants.Where(c => !c.IsDeletedPermanently).Where(c => c.IsLocked || c.IsHidden).Select(c => c.Item.SchoolRegistration));
      foreach (var ent in source.Schools.Where(c => c.IsDeleted && !c.IsNew && blockedSchIds.Contains(c.DtoId)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия исключенных или заблокированных связей");

      // Auditoriums and places use a different test: any non-permanently-deleted auditorium link
      // that is not ReadyToImport holds them, whether or not it is locked or hidden. Places share
      // the auditorium key set, so a deleted seat stays together with its auditorium.
      var blockedAIds = new HashSet<AuditoriumSurrogateKey>();
      blockedAIds.UnionWith(source.StationExamAuditory.Where(c => !c.IsDeletedPermanently).Where(c => !c.ReadyToImport).Select(c => c.Item.AuditoriumSurrogateKey));
      foreach (var ent in source.Auditoriums.Where(c => c.IsDeleted && !c.IsNew && blockedAIds.Contains(c.Item.AuditoriumSurrogateKey)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия исключенных или заблокированных связей");
      foreach (var ent in source.Places.Where(c => c.IsDeleted && !c.IsNew && blockedAIds.Contains(c.Item.AuditoriumSurrogateKey)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия исключенных или заблокированных связей");
    }

    /// <summary>
    /// Creates seats missing from each auditorium's RowsCount × ColsCount grid, but only for the
    /// listed combinations of Key flag and wizard sender; in every other case it does nothing.
    /// Existing places are never changed.
    /// </summary>
    public static void PopulateAuditoriumPlaces(this ImportDataSource data)
    {
      if ((Key.IsMoyo && (WizardSettings.Sender == ImportSenderType.ParticipantsAndPlacesAllocationAndPPE || WizardSettings.Sender == ImportSenderType.Ppe || WizardSettings.Sender == ImportSenderType.ParticipantsAndPlacesAllocation)) ||
         (Key.IsValnoren && (WizardSettings.Sender == ImportSenderType.BrusOne || WizardSettings.Sender == ImportSenderType.Ppe)))
      {
        // New seats are collected first and added after the loop. data.Places cannot grow while
        // the aPlaces queries over it are still being enumerated.
        var newPlaces = new List<ImportEntity<PlacesDto>>();
        foreach (var auditorium in data.Auditoriums)
        {
          // aPlaces is a deferred query, so Count() and every Any() below rescan data.Places for
          // this auditorium.
          var aPlaces = data.Places.Where(c => c.Item.AuditoriumSurrogateKey.Equals(auditorium.Item.AuditoriumSurrogateKey));
          // For example, a 3 × 4 auditorium with 10 stored places gives 2 missing. A result of 0
          // skips the grid walk entirely.
          var missingPlacesCount = auditorium.Item.RowsCount * auditorium.Item.ColsCount - aPlaces.Count();
          if (missingPlacesCount == 0)
            continue;
          // Rows and columns are 1-based and inclusive, so every cell from (1,1) to (RowsCount,
          // ColsCount) is checked against the existing places.
          for (var row = 1; row <= auditorium.Item.RowsCount; row++)
          {
            for (var col = 1; col <= auditorium.Item.ColsCount; col++)
            {
              if (aPlaces.Any(c => c.Item.Col == col && c.Item.Row == row))
                continue;
              var newPlaceDto = new PlacesDto();
              // Each generated seat gets a fresh Guid, so seats from separate runs never share an
              // id.
              newPlaceDto.DtoID = Guid.NewGuid();
              newPlaceDto.AuditoriumCode = auditorium.Item.AuditoriumCode;
              newPlaceDto.Station = auditorium.Item.Station;
              newPlaceDto.Col = col;
              newPlaceDto.Row = row;
              // Region comes from the current key rather than from the auditorium. Generated seats
              // always start as not bad.
              newPlaceDto.Region = Key.RegionCode;
              newPlaceDto.IsBad = false;
              // Clearing DbItem leaves the seat with no database counterpart. ImportSource gives
              // it a file-type source whose label says it was created automatically.
              var newPlaceEnt = newPlaceDto.ToImportEntity(); newPlaceEnt.DbItem = null; newPlaceEnt.ImportSource = new ImportSourceFile(Guid.Empty, "Создано автоматически", SourceType.ExcelFile); 
              newPlaces.Add(newPlaceEnt);
            }
          }
        }
        // Added in a single step after all auditoriums have been scanned.
        data.Places.AddRange(newPlaces);
      }
    }

    /// <summary>
    /// Removes participant properties of the seven listed types whose PValue is exactly the string
    /// "0". Values such as "00" or " 0" stay, as does "0" on any other property type.
    /// </summary>
    public static void RemoveZeroProperties(this ImportDataSource data)
    {
      var propTypes = new[] { ParticipantPropopertyType.RbdPropDisability, ParticipantPropopertyType.RbdPropFundings, ParticipantPropopertyType.RbdPropHospital4H, ParticipantPropopertyType.RbdPropHospitalReason, ParticipantPropopertyType.RbdPropHospitalUnit, ParticipantPropopertyType.RbdPropOvzReason, ParticipantPropopertyType.RbdPropPatronizing };
      data.ParticipantProperties.RemoveAll(x => x.Item.PValue == "0" && propTypes.Contains(x.Item.Property));
    }

    /// <summary>
    /// Runs three duplicate-exclusion actions against source in a fixed order: Sbor, then Planning,
    /// then GiaDataCollect. Each one is built fresh and run to completion before the next starts.
    /// </summary>
    public static void ExcludeDuplicates(this ImportDataSource destination, ImportDataSource source)
    {
      new ExcludeDuplicatesSborAction(destination, source).ExecuteAll();
      new ExcludeDuplicatesPlanningAction(destination, source).ExecuteAll();
      new ExcludeDuplicatesGiaDataCollectAction(destination, source).ExecuteAll();
    }

    /// <summary>
    /// Keeps planning data only for exams in the selected waves. An exam qualifies when it is
    /// ReadyToProcess and its WaveCode is in ImportPlanningWavesIds. Ids outside that set are
    /// removed from the sender's exported exams, and SeparateItemsByExams then excludes everything
    /// tied to other exams.
    /// </summary>
    public static void SeparatePlanningBySelectedWaves(this ImportDataSource source, List<ImportEntity<ExamsDto>> exams)
    {
      var examsByWavesIds = new HashSet<Int32>();
      examsByWavesIds.UnionWith(exams.Where(c => c.ReadyToProcess && WizardSettings.ImportPlanningWavesIds.Contains(c.Item.WaveCode)).Select(c => c.Item.ExamGlobalID));
      // The ids to drop are copied into their own set first, because removing from
      // ExportedExamsIds while the Where over it is still enumerating would throw. For example,
      // exported {1, 2, 3} with wave exams {2} gives {1, 3} to remove, leaving {2}.
      var exportedExamsIds = new HashSet<int>(source.Sender.ExportSettings.ExportedExamsIds.Where(c => !examsByWavesIds.Contains(c)));
      source.Sender.ExportSettings.ExportedExamsIds.ExceptWith(exportedExamsIds);
      source.SeparateItemsByExams(examsByWavesIds, "Исключено по этапу");
    }

    /// <summary>
    /// New participant exam assignments on exams dated before today are excluded. For ЕГЭ exams,
    /// deletions are excluded too. The comparison uses dates only, so an exam dated today still
    /// counts as valid.
    /// </summary>
    public static void SeparateByCompletedExams(this ImportDataSource source, List<ImportEntity<ExamsDto>> exams)
    {
      var validExams = new HashSet<Int32>();
      // Only dates are compared. With today as the 10th, an exam on the 10th is valid and one on
      // the 9th is not. An assignment whose exam is missing from exams is also treated as not
      // valid, because its id never enters this set.
      validExams.UnionWith(exams.Where(c => c.Item.ExamDate.ToDate().Date >= DateTimeService.Now.Date).Select(c => c.Item.ExamGlobalID));
      // Applies to every new assignment that is not permanently deleted, whatever the exam type.
      foreach (var participantsExam in source.ParticipantsExams.Where(c => !c.IsDeletedPermanently).Where(c => c.IsNew).Where(c => !validExams.Contains(c.Item.Exam)))
      RefreshActions.MarkExcludedFromImport(participantsExam, "Заблокировано, так как экзамен уже прошел");
      // Entries with no ExamDto are skipped here, so their deletion is never held back by this
      // step.
      foreach (var participantsExam in source.ParticipantsExams.Where(c => c.Item.ExamDto != null).Where(c => c.Item.ExamDto.TestTypeCode == (Int32)RBD.Common.Enums.TestTypeCode.Ege)
                                              .Where(c => !c.IsDeletedPermanently).Where(c => c.IsDeleted).Where(c => !validExams.Contains(c.Item.Exam)))
      RefreshActions.MarkExcludedFromImport(participantsExam, "Заблокировано, так как экзамен уже прошел");
    }

    /// <summary>
    /// The reverse of the completed-exam filter: exams dated today or earlier stay, and data on
    /// later exams is excluded through SeparateItemsByExams. Nothing is done for the
    /// ParticipantsAndPlacesAllocation sender.
    /// </summary>
    public static void SeparatePpeDataByExams(this ImportDataSource source, List<ImportEntity<ExamsDto>> exams)
    {
      if (WizardSettings.Sender == ImportSenderType.ParticipantsAndPlacesAllocation)
        return;
      var examsByDateIds = new HashSet<Int32>();
      // With today as the 10th, exams on the 9th and 10th are kept and one on the 11th is
      // excluded. Exams missing from the list are excluded as well.
      examsByDateIds.UnionWith(exams.Where(c => c.Item.ExamDate.ToDate().Date <= DateTimeService.Now.Date).Select(c => c.Item.ExamGlobalID));
      source.SeparateItemsByExams(examsByDateIds, "Заблокировано к загрузке, так как экзамен еще не прошел");
    }

    /// <summary>
    /// For seven reference collections, locks and excludes unlocked entities that are marked for
    /// deletion and whose id is in the matching Locker set. The deletion test differs by
    /// collection: areas use Item.IsDeleted, participants and stations use DeleteType.IsDeleted(),
    /// and the others use DeleteType != None. Stations are matched against
    /// Locker.LockedStationsIds. The planning pass runs at the end.
    /// </summary>
    public static void SeparateDeletedDataByLocks(this ImportDataSource source)
    {
      if (WizardSettings.Sender == ImportSenderType.ParticipantsAndPlacesAllocation)
        return;

      // Each Locker set is read inside the filter, so the container is resolved once for every
      // candidate entity.
      foreach (var ent in source.Areas.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && c.Item.IsDeleted && 
                                                   Locker.LockedToDeleteAreasIds.Contains(c.DtoId)))
      {
        // Setting IsLocked means any later lock-aware pass treats the entity as locked. For
        // example, if RefreshLockedHiddenDeletionsToUpObjectsTree runs afterwards, a participant
        // locked here holds its deleted school.
        ent.IsLocked = true;
        RefreshActions.MarkExcludedFromImport(ent, "Заблокирована к удалению из-за наличия блокировок");
      }

      foreach (var ent in source.Auditoriums.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && c.Item.DeleteType != DeleteType.None &&
                                                        Locker.LockedToDeleteAuditoriumsIds.Contains(c.DtoId)))
      {
        ent.IsLocked = true;
        RefreshActions.MarkExcludedFromImport(ent, "Заблокирована к удалению из-за наличия блокировок");
      }

      foreach (var ent in source.Governments.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && c.Item.DeleteType != DeleteType.None &&
                                                  Locker.LockedToDeleteGovernmentsIds.Contains(c.DtoId)))
      {
        ent.IsLocked = true;
        RefreshActions.MarkExcludedFromImport(ent, "Заблокировано к удалению из-за наличия блокировок");
      }

      foreach (var ent in source.Participants.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && c.Item.DeleteType.IsDeleted() &&
                                                  Locker.LockedToDeleteParticipantsIds.Contains(c.DtoId)))
      {
        ent.IsLocked = true;
        RefreshActions.MarkExcludedFromImport(ent, "Заблокирован к удалению из-за наличия блокировок");
      }

      foreach (var ent in source.Schools.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && c.Item.DeleteType != DeleteType.None && 
                                                   Locker.LockedToDeleteSchoolsIds.Contains(c.DtoId)))
      {
        ent.IsLocked = true;
        RefreshActions.MarkExcludedFromImport(ent, "Заблокирована к удалению из-за наличия блокировок");
      }

      foreach (var ent in source.Stations.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && c.Item.DeleteType.IsDeleted() && 
                                                   Locker.LockedStationsIds.Contains(c.DtoId)))
      {
        ent.IsLocked = true;
        RefreshActions.MarkExcludedFromImport(ent, "Заблокировано к удалению из-за наличия блокировок");
      }

      foreach (var ent in source.StationWorkers.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && c.Item.DeleteType != DeleteType.None && 
                                                     Locker.LockedToDeleteStationWorkersIds.Contains(c.DtoId)))
      {
        ent.IsLocked = true;
        RefreshActions.MarkExcludedFromImport(ent, "Заблокирован к удалению из-за наличия блокировок");
      }

      // Runs after the reference-data locks. This method has already returned for
      // ParticipantsAndPlacesAllocation, and the same check at the start of
      // SeparatePlanningByLocks covers direct calls.
      source.SeparatePlanningByLocks();
    }

    /// <summary>
    /// seItems collects station exams that must stay untouched. It holds those in
    /// Locker.LockedStationExams plus every station exam behind a seat or verbal-seat assignment in
    /// source. peItems and vpeItems hold the participant exams behind those seats. excludedse holds
    /// the station exams that RbdStationsExams reports as locked by PPE export, minus those in
    /// source that are ReadyToImport and not LockOnStation. It only decides IsExportedToPPE on the
    /// entities excluded below.
    /// </summary>
    public static void SeparatePlanningByLocks(this ImportDataSource source)
    {
      if (WizardSettings.Sender == ImportSenderType.ParticipantsAndPlacesAllocation)
        return;
      var seItems = new HashSet<StationsExamsDto>();
      var peItems = new HashSet<ParticipantsExamsDto>();
      var vpeItems = new HashSet<ParticipantsExamsDto>();
      HashSet<StationsExamsDto> excludedse = new HashSet<StationsExamsDto>(), importedse = new HashSet<StationsExamsDto>();
      seItems.UnionWith(Locker.LockedStationExams);
      importedse.UnionWith(source.StationsExams.Where(c => c.ReadyToImport && !c.Item.LockOnStation).Select(c => c.Item));
      seItems.UnionWith(source.ParticipantsExamPlacesOnStation.Select(c => c.Item.StationExamDto));
      seItems.UnionWith(source.ParticipantsVerbalExamPlacesOnStation.Select(c => c.Item.StationExamDto));
      peItems.UnionWith(source.ParticipantsExamPlacesOnStation.Select(c => c.Item.With(x => x.ParticipantExamOnStationDto).ParticipantExamDto));
      vpeItems.UnionWith(source.ParticipantsVerbalExamPlacesOnStation.Select(c => c.Item.With(x => x.ParticipantExamOnStationDto).ParticipantExamDto));
      excludedse.UnionWith(RbdStationsExams.FindDtoAllLockedByExportPPE());
      excludedse.ExceptWith(importedse);
      // In a down import, only stations whose Government equals Key.MOYOId are protected. Station
      // exams on other stations leave both seItems and excludedse, and their LockOnStation flag is
      // cleared and marked as changed. For example, a seated station exam on another government's
      // station is not excluded here.
      if (WizardSettings.IsDownImport)
      {
        var myStationsIds = new HashSet<Guid>();
        myStationsIds.UnionWith(source.Stations.Where(c => c.Item.Government == Key.MOYOId).Select(c => c.DtoId));
        // ToList is needed because ExceptWith changes seItems, which the Where is enumerating.
        var notMoyoStations = seItems.Where(c => !myStationsIds.Contains(c.Station)).ToList();
        seItems.ExceptWith(notMoyoStations);
        excludedse.ExceptWith(notMoyoStations);
        foreach (var se in source.StationsExams.Where(c => !myStationsIds.Contains(c.Item.Station) && c.Item.LockOnStation))
        {
          se.IsChanged = true; se.Item.LockOnStation = false;
        }
      }

      // Participant exams behind seat assignments are excluded first. These two passes do not
      // depend on seItems, so they are excluded even when their station exam was dropped in a down
      // import.
      foreach (var ent in source.ParticipantsExams.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && peItems.Contains(c.Item)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия блокировок");
      foreach (var ent in source.ParticipantsExams.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && vpeItems.Contains(c.Item)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия блокировок");
      foreach (var ent in source.StationsExams.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && seItems.Contains(c.Item)))
      {
        RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия блокировок"); ent.IsExportedToPPE = excludedse.Contains(ent.Item);
      }
      foreach (var ent in source.StationExamAuditory.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && seItems.Contains(c.Item.StationExamDto)))
      {
        RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия блокировок"); ent.IsExportedToPPE = excludedse.Contains(ent.Item.StationExamDto);
      }
      var excludedpe = new HashSet<ParticipantsExamsDto>();
      // Matches on the current station exam or on the database version's. This also holds back an
      // assignment being moved away from a blocked station exam.
      foreach (var ent in source.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && (seItems.Contains(c.Item.StationExamDto) || (c.DbItem != null && seItems.Contains(c.DbItem.DirtyStationExamDto())))))
      {
        RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия блокировок"); ent.IsExportedToPPE = excludedse.Contains(ent.Item.StationExamDto); excludedpe.Add(ent.Item.DirtyParticipantsExamsDto());
      }
      // Every unlocked seat assignment on a blocked station exam is excluded; seItems holds their
      // station exams, so the whole chain stays consistent.
      foreach (var ent in source.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && seItems.Contains(c.Item.StationExamDto)))
      {
        RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия блокировок"); ent.IsExportedToPPE = excludedse.Contains(ent.Item.StationExamDto); excludedpe.Add(ent.Item.DirtyParticipantsExamsDto());
      }
      foreach (var ent in source.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && seItems.Contains(c.Item.StationExamDto)))
      {
        RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия блокировок"); ent.IsExportedToPPE = excludedse.Contains(ent.Item.StationExamDto); excludedpe.Add(ent.Item.DirtyParticipantsExamsDto());
      }

      // Only deletions are held here: a participant exam flagged IsAnyDeleted whose on-station or
      // seat assignment was excluded above.
      foreach (var ent in source.ParticipantsExams.Where(c => !c.IsDeletedPermanently)
                                                  .Where(c => !c.IsLocked && c.IsAnyDeleted && excludedpe.Contains(c.Item)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия блокировок (удаление назн. уч. на экз.)");
      // A worker placement on a station is excluded only when an excluded worker-on-exam points to
      // it and no unlocked, non-permanently-deleted worker-on-exam does. Both sets use
      // DirtyStationWorkerOnStation().
      var excludedswos = new HashSet<StationWorkerOnStationDto>();
      foreach (var ent in source.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && seItems.Contains(c.Item.StationExamDto)))
      {
        RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия блокировок"); ent.IsExportedToPPE = excludedse.Contains(ent.Item.StationExamDto); excludedswos.Add(ent.Item.DirtyStationWorkerOnStation());
      }
      var not_excludedswos = new HashSet<StationWorkerOnStationDto>(
          source.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently)
                                    .Where(c => !c.IsLocked).Select(c => c.Item.DirtyStationWorkerOnStation())
      );
      foreach (var ent in source.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently).Where(c => !c.IsLocked && excludedswos.Contains(c.Item) && !not_excludedswos.Contains(c.Item)))
      RefreshActions.MarkExcludedFromImport(ent, "Исключено из-за наличия блокировок");
    }

    /// <summary>
    /// Excludes every entity tied to an exam outside exams, then follows the references up to
    /// parents that are marked deleted. An empty exams set excludes all of them. Participant exams
    /// only contribute participant ids and are not themselves sent to MarkExcludedFromImport here.
    /// </summary>
    public static void SeparateItemsByExams(this ImportDataSource source, HashSet<Int32> exams, string message)
    {
      var participantsIds = new HashSet<Guid>();
      var stationsIds = new HashSet<Guid>();
      var workersIds = new HashSet<Guid>();
      var auditoriumsKeys = new HashSet<AuditoriumSurrogateKey>();
      var expertsIds = new HashSet<Guid>();

      foreach (var ent in source.ParticipantsExams.Where(c => !c.IsDeletedPermanently).Where(c => !exams.Contains(c.Item.Exam)))
      participantsIds.Add(ent.Item.Participant);

      foreach (var ent in source.StationsExams.Where(c => !c.IsDeletedPermanently).Where(c => !exams.Contains(c.Item.Exam)))
      {
        stationsIds.Add(ent.Item.Station); RefreshActions.MarkExcludedFromImport(ent, message);
      }

      foreach (var ent in source.StationExamAuditory.Where(c => !c.IsDeletedPermanently).Where(c => !exams.Contains(c.Item.Exam)))
      {
        auditoriumsKeys.Add(ent.Item.AuditoriumSurrogateKey); RefreshActions.MarkExcludedFromImport(ent, message);
      }

      foreach (var ent in source.ParticipantsExamsOnStation.Where(c => !c.IsDeletedPermanently).Where(c => !exams.Contains(c.Item.Exam)))
      {
        stationsIds.Add(ent.Item.Station); participantsIds.Add(ent.Item.Participant); RefreshActions.MarkExcludedFromImport(ent, message);
      }

      foreach (var ent in source.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently).Where(c => !exams.Contains(c.Item.Exam)))
      {
        stationsIds.Add(ent.Item.Station); auditoriumsKeys.Add(ent.Item.AuditoriumSurrogateKey); participantsIds.Add(ent.Item.Participant); RefreshActions.MarkExcludedFromImport(ent, message);
      }

      foreach (var ent in source.ParticipantsVerbalExamPlacesOnStation.Where(c => !c.IsDeletedPermanently).Where(c => !exams.Contains(c.Item.Exam)))
      {
        stationsIds.Add(ent.Item.Station); auditoriumsKeys.Add(ent.Item.AuditoriumSurrogateKey); participantsIds.Add(ent.Item.Participant); RefreshActions.MarkExcludedFromImport(ent, message);
      }

      foreach (var ent in source.ExpertsExams.Where(c => !c.IsDeletedPermanently).Where(c => !exams.Contains(c.Item.Exam)))
      {
        expertsIds.Add(ent.Item.Expert); RefreshActions.MarkExcludedFromImport(ent, message);
      }

      // Worker placements are collected here and handled after all links, since the check below
      // needs the full set of workers that remain.
      HashSet<StationWorkerOnStationDto> excludedswos = new HashSet<StationWorkerOnStationDto>();
      foreach (var ent in source.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently).Where(c => !exams.Contains(c.Item.Exam)))
      {
        stationsIds.Add(ent.Item.Station); workersIds.Add(ent.Item.StationWorker);
        RefreshActions.MarkExcludedFromImport(ent, message);
        excludedswos.Add(ent.Item.DirtyStationWorkerOnStation());
      }

      // Unlike SeparatePlanningByLocks, this set uses ReadyToImport entries and their
      // StationWorkerOnStationDto, not the dirty value.
      HashSet<StationWorkerOnStationDto> not_excludedswos = new HashSet<StationWorkerOnStationDto>(source.StationWorkerOnExam.Where(c => c.ReadyToImport).Select(c => c.Item.StationWorkerOnStationDto));
      foreach (var ent in source.StationWorkerOnStation.Where(c => !c.IsDeletedPermanently).Where(c => excludedswos.Contains(c.Item) && !not_excludedswos.Contains(c.Item)))
      {
        // Only observer placements are excluded; other worker types stay, even when all of their
        // exam links were excluded.
        if (ent.Item.WorkerType == WorkerType.Observer) RefreshActions.MarkExcludedFromImport(ent, message);
      }

      // schoolsIds gathers schools from deleted participants, workers and experts, so the school
      // pass has to run last to see all three sources.
      var schoolsIds = new HashSet<Guid>();
      foreach (var ent in source.Participants.Where(c => !c.IsDeletedPermanently).Where(c => c.IsDeleted && participantsIds.Contains(c.DtoId)))
      {
        schoolsIds.Add(ent.Item.SchoolRegistration); RefreshActions.MarkExcludedFromImport(ent, message);
      }

      // Stations, auditoriums and places are excluded only when marked deleted; stations and
      // auditoriums that are still active are left alone even if referenced.
      foreach (var ent in source.Stations.Where(c => !c.IsDeletedPermanently).Where(c => c.IsDeleted && stationsIds.Contains(c.DtoId)))
      RefreshActions.MarkExcludedFromImport(ent, message);
      foreach (var ent in source.Auditoriums.Where(c => !c.IsDeletedPermanently).Where(c => c.IsDeleted && auditoriumsKeys.Contains(c.Item.AuditoriumSurrogateKey)))
      RefreshActions.MarkExcludedFromImport(ent, message);
      foreach (var ent in source.Places.Where(c => !c.IsDeletedPermanently).Where(c => c.IsDeleted && auditoriumsKeys.Contains(c.Item.AuditoriumSurrogateKey)))
      RefreshActions.MarkExcludedFromImport(ent, message);

      foreach (var ent in source.StationWorkers.Where(c => !c.IsDeletedPermanently).Where(c => c.IsDeleted && workersIds.Contains(c.DtoId)))
      {
        // Workers and experts with no School value add nothing to schoolsIds but are still
        // excluded.
        if (ent.Item.School.HasValue) schoolsIds.Add(ent.Item.School.Value); RefreshActions.MarkExcludedFromImport(ent, message);
      }

      foreach (var ent in source.Experts.Where(c => !c.IsDeletedPermanently).Where(c => c.IsDeleted && expertsIds.Contains(c.DtoId)))
      {
        if (ent.Item.School.HasValue) schoolsIds.Add(ent.Item.School.Value); RefreshActions.MarkExcludedFromImport(ent, message);
      }

      foreach (var ent in source.Schools.Where(c => !c.IsDeletedPermanently).Where(c => c.IsDeleted && schoolsIds.Contains(c.DtoId)))
      RefreshActions.MarkExcludedFromImport(ent, message);
    }

   
    #region Cross-munipicipal

    /// <summary>
    /// Picks predicates by sender and key, then passes every matching, non-permanently-deleted
    /// entity to EntityRunners.RunLeafs with the branch's reason. If no branch matches, every
    /// predicate stays null and nothing runs. Broken entities are never picked.
    /// </summary>
    public static void SeparateCrossedData(this ImportDataSource source)
    {
      string reason = null;
      Func<ImportEntity<GovernmentsDto>, bool> cgovs = null;
      Func<ImportSchoolEntity, bool> csch = null;
      Func<ImportParticipantEntity, bool> cpar = null;
      Func<ImportStationEntity, bool> cst = null;
      Func<ImportStationWorkerEntity, bool> cswrs = null;

      // For Brus or BrusArchive under IsMoyo, anything belonging to a government other than
      // Key.MOYOId is separated. Participants are not checked in this branch.
      if ((WizardSettings.Sender == ImportSenderType.Brus || WizardSettings.Sender == ImportSenderType.BrusArchive) && Key.IsMoyo)
      {
        // ЦОиКО - для МСУ оставляем только данные МСУ
        reason = "Принадлежит стороннему МСУ";
        cgovs = (c => !c.IsBroken && c.DtoId != Key.MOYOId);
        csch = (c => !c.IsBroken && c.Item.Government != Key.MOYOId);
        cst = (c => !c.IsBroken && c.Item.Government != Key.MOYOId);
        cswrs = (c => !c.IsBroken && c.Item.Government != Key.MOYOId);
      }
      else if (Key.IsValnoren && WizardSettings.Sender == ImportSenderType.BrusOne)
      {
        // РЦОИ - выгружаем только данные МСУ
        reason = "Принадлежит стороннему МСУ в БД";
        // Here only entities that already exist in the database qualify, when their government
        // differs from the stored one. New entities (DbItem null) are kept.
        csch = (c => !c.IsBroken && c.DbItem != null && c.Item.Government != c.DbItem.Government);
        cst = (c => !c.IsBroken && c.DbItem != null && c.Item.Government != c.DbItem.Government);
        // For workers, both governments must have a value; a null on either side does not count as
        // a change.
        cswrs = (c => !c.IsBroken && c.DbItem != null && c.Item.Government.HasValue && c.DbItem.Government.HasValue && c.Item.Government.Value != c.DbItem.Government.Value);
      }
      else if (WizardSettings.Sender == ImportSenderType.Ppe)
      {
        // РЦОИ, МСУ - выгружаем только данные ОО
        reason = "Принадлежит стороннему ОО в БД";
        cpar = (c => !c.IsBroken && c.DbItem != default(ParticipantsDto) && c.Item.SchoolRegistration != c.DbItem.SchoolRegistration);
        // Stations and workers qualify only when both the new and the stored School have a value
        // and those values differ.
        cst = (c => !c.IsBroken && c.DbItem != null && c.Item.School.HasValue && c.DbItem.School.HasValue && c.Item.School.Value != c.DbItem.School.Value);
        cswrs = (c => !c.IsBroken && c.DbItem != null && c.Item.School.HasValue && c.DbItem.School.HasValue && c.Item.School.Value != c.DbItem.School.Value);
      }

      // The passes run in a fixed order: governments, schools, participants, stations, then
      // workers.
      if (cgovs != null)
      {
        foreach (var ent in source.Governments.Where(c => !c.IsDeletedPermanently).Where(cgovs))
        {
          EntityRunners.RunLeafs(ent, source, reason);
        }
      }
      if (csch != null)
      {
        foreach (var ent in source.Schools.Where(c => !c.IsDeletedPermanently).Where(csch))
        {
          EntityRunners.RunLeafs(ent, source, reason);
        }
      }
      if (cpar != null)
      {
        foreach (var ent in source.Participants.Where(c => !c.IsDeletedPermanently).Where(cpar))
        {
          EntityRunners.RunLeafs(ent, source, reason);
        }
      }
      if (cst != null)
      {
        foreach (var ent in source.Stations.Where(c => !c.IsDeletedPermanently).Where(cst))
        {
          EntityRunners.RunLeafs(ent, source, reason);
        }
      }
      if (cswrs != null)
      {
        foreach (var ent in source.StationWorkers.Where(c => !c.IsDeletedPermanently).Where(cswrs))
        {
          EntityRunners.RunLeafs(ent, source, reason);
        }
      }
    }

    #endregion

    #region Managers

    /// <summary>
    /// Each of these properties resolves its service from the container on every access and keeps
    /// no cached copy. When used inside a LINQ filter, resolution happens once for each element.
    /// </summary>
    public static WizardMessageManager MessageManager { get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); } }

    public static WizardSettingsManager WizardSettings { get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); } }

    /// <summary>
    /// Source of every locked-id set and locked station exam used by the lock filters above.
    /// </summary>
    public static ILocker Locker { get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); } }

    /// <summary>
    /// Supplies the IsMoyo and IsValnoren flags, MOYOId and RegionCode, which decide branches and
    /// values throughout this class.
    /// </summary>
    public static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

    /// <summary>
    /// Every date comparison in this class takes "now" from this registered service rather than
    /// from the system clock directly.
    /// </summary>
    static IDateTimeService DateTimeService { get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); } }

    #endregion
  }
}
