/*
 * Appoints workers to exam stations school by school, matching each school's workers only to the
 * selected stations based at that school. Appointment walks those schools and takes each school's
 * workers in the order Shuffle yields. Organizers go to the auditorium routines for the written or
 * verbal form. Other positions get a station-to-workers map from PrepareWorker, are looked up
 * against the station exams, and are recorded per exam. SetParameters has to run before
 * Appointment, because AppointTypeParameter is read on these paths.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.StationWorkers;
using RBD.Common.Enums;
using TELBETEC;

#endregion

namespace RBD.Client.Forms.Controls.Planning.MVP.WorkersAppointmentExecutors
{
  internal class AppointmentSchool : AppointmentMethod
  {
    /// <summary>
    /// Set only by SetParameters and null until it runs; it controls whether every compatible
    /// worker is placed or only as many as a station needs.
    /// </summary>
    private IWorkerAppointSchool AppointTypeParameter;

    public AppointmentSchool(
      DateTime date,
      int[] subjects,
      WorkerPositionCode positionCode,
      GiaForm giaForm)
      : base(date, subjects, positionCode, giaForm)
    {
    }

    public override void Appointment()
    {
      // Clears the appointed and deleted records so they describe this run alone.
      StationWorkerOnExamAppointed.Clear();
      StationWorkerOnExamDeleted = new AppointmentMethodCancelLastAction.LastActionData[0];

      var tuples = new RBD.Client.Common.Entity.Tuple<DatExams, Guid, RbdStationsExams>[0];
      var stationAndWokersPair = new Dictionary<Guid, Guid[]>();

      // The set means each school is handled once, even when several stations are based at it.
      var schoolsStationData = new HashSet<Guid>(
        SelectedStationEntities.Where(x => x.StationSchoolBase.HasValue)
                               .Select(x => x.StationSchoolBase.Value));

      // могут присутствовать работники которых не удалось назначить по каким либо причинам
      // например школа указала пол своего работника
      // данная коллекция работников проверяется на их наличие когда Workers.Count > 0
      // Например записи очередных работников для школ не будет если были назначены все МС - страндартная ситуация
      // возможный вариант - школа указала 2 пола для разных работников, а все станции оказались одно полыми
      // в таком случае школа будет пропущена (по этой причине вывод строки о том что остались неустроенные работники, в конце) 

      foreach (var schoolItem in schoolsStationData)
      {
        var stations = SelectedStationEntities.Where(x => x.StationSchoolBase.HasValue && x.StationSchoolBase == schoolItem);

        var workers = Workers.Where(x => x.SchoolID.HasValue && x.SchoolID == schoolItem).Shuffle();
        if (!workers.Any())
        { 
          continue; 
        }
        
        // For members, stations needing no workers are dropped. If every station of the school
        // needs none, one message per station is shown and the school is skipped.
        if (PositionCode == WorkerPositionCode.Member)
        {
          // первый работник на каждую станцию
          if (!stations.Any(x => x.AbsoluteWorkerNeeded != 0))
          {
            stations.Do(x => InvokeMessage(string.Format(SingleManagerStationMessage, x.StationCode)));
            continue;
          }
          stations = stations.Where(x => x.AbsoluteWorkerNeeded != 0);
        }

        var workerId = new HashSet<Guid>();
        if (PositionCode == WorkerPositionCode.Organizer)
        {
          if (GiaForm == GiaForm.Written)
          {
            // Organizers are placed directly in auditoriums, so workerId stays empty here and
            // Workers is not trimmed on this branch.
            AppointOrganizerInAuditorium(stations, workers, AppointTypeParameter.IsSetAllWorker);
          }
          else
          {
            VerbalAppointOrganizerInAuditorium(stations, workers, AppointTypeParameter.IsSetAllWorker);
          }
        }
        else
        {
          stationAndWokersPair = PrepareWorker(workers, stations);
          // An empty map means no station of this school got a worker, so there is nothing to look
          // up or record.
          if (stationAndWokersPair.Count == 0)
          {
            continue;
          }
          tuples = FindStationExams(stationAndWokersPair.Select(x => x.Key).ToArray(), ExamId.Select(x => x.ExamGlobalID).ToArray());

          Appointment(stationAndWokersPair, tuples);
          // получаем ид назначенных работников
          // дата не меняется и не уточняется - для схемы этого достаточно
          // назначенных работников нужно исключить
          stationAndWokersPair.Do(x => workerId.UnionWith(x.Value));
          // Removing the placed workers leaves in Workers only those still unplaced, which the
          // count check below reports on.
          Workers = Workers.Where(x => !workerId.Contains(x.StationWorkerID)).ToList();
        }
      }

      if (Workers.Count > 0)
      {
        InvokeMessage("Для некоторых ППЭ не хватило работников, соответствующих параметрам метода назначения.\nНекоторые работники не были назначены в ППЭ.");
      }
    }
    
    /// <summary>
    /// Every exam in ExamId gets the same worker array for a station. AppiontmentOnExam is passed
    /// only the exam tuples whose X2 equals that station's ID. The dictionary is cleared and reused
    /// on each pass.
    /// </summary>
    private void Appointment(
      Dictionary<Guid, Guid[]> station,
      IEnumerable<RBD.Client.Common.Entity.Tuple<DatExams, Guid, RbdStationsExams>> stationExam)
    {
      var dictionaryStAndSexPair = new Dictionary<DatExams, Guid[]>();

      foreach (var s in station)
      {
        dictionaryStAndSexPair.Clear();
        ExamId.Do(x => dictionaryStAndSexPair.Add(x, s.Value.ToArray()));
        AppiontmentOnExam(dictionaryStAndSexPair, s.Key, stationExam.Where(x => x.X2 == s.Key).ToArray());
      }
    }

    /// <summary>
    /// Builds the map from station ID to worker IDs, keeping only workers
    /// IsStationAndWorkerCompatible accepts for each station.
    /// </summary>
    private Dictionary<Guid, Guid[]> PrepareWorker(
      IEnumerable<WorkersAppointmentEntity> workers,
      IEnumerable<StationAppointmentDtoEntity> stations)
    {
      var stationAndWokersPair = new Dictionary<Guid, Guid[]>();

      foreach (var entity in stations)
      {
        var workerList = workers.Where(x => IsStationAndWorkerCompatible(entity.StationID, x)).ToArray();
        // External experts are further filtered by a checker over the subjects of exams with
        // TestTypeCode 4. A station left with none of them raises no message.
        if (PositionCode == WorkerPositionCode.ExternalExpert)
        {
          var subject = ExamId.Where(x => x.TestTypeCode == 4).Select(x => x.SubjectCode.SubjectCode).Distinct().ToList();
          var qualifiedWorkers = new List<WorkersAppointmentEntity>();
          foreach (var worker in workerList)
          {
            var checker = WorkerAppointmentCheckerFactory.GetChecker(PositionCode, RoleCode, worker.Subjects, ExamId.FirstOrDefault(), subject);
            if (checker.CanAppoint())
            {
              qualifiedWorkers.Add(worker);
            }
          }
          workerList = qualifiedWorkers.ToArray();
        }
        else if (workerList.Length == 0)
        {
          InvokeMessage(ErrorMessage);
        }

        // Members, or any position when not every worker is to be set, are capped at
        // AbsoluteWorkerNeeded, and the taken workers leave the pool. With 2 needed and 5
        // compatible, the first 2 are kept and 3 remain for the next station. Otherwise every
        // compatible worker goes to each station, so one worker can be listed under several
        // stations.
        if (PositionCode == WorkerPositionCode.Member || AppointTypeParameter.IsSetAllWorker == false)
        {
          workerList = workerList.Take(entity.AbsoluteWorkerNeeded).ToArray();
          workers = workers.Except(workerList);
        }

        if (workerList.Length == 0)
        {
          continue;
        }

        // If a station ID repeats, its first worker list is kept.
        if (!stationAndWokersPair.ContainsKey(entity.StationID))
        {
          stationAndWokersPair.Add(entity.StationID, workerList.Select(x => x.StationWorkerID).ToArray());
        }
      }
      return stationAndWokersPair;
    }

    /// <summary>
    /// The cast throws if the parameter is not IWorkerAppointSchool; returning this lets the call
    /// be chained.
    /// </summary>
    public override AppointmentMethod SetParameters(IWorkerAppointType appointTypeParameter)
    {
      AppointTypeParameter = (IWorkerAppointSchool)appointTypeParameter;
      return this;
    }
  }
}
