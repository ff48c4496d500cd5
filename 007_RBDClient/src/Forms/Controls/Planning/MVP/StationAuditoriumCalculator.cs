/*
 * Chooses which auditoriums of one exam station to reserve for an exam so that their seats cover
 * the participants who need places, and builds the link records for the chosen rooms. The
 * constructor narrows the given auditorium list and fixes how many places are needed.
 * CalculateStation then drops locked rooms and rooms already in ResultsList. If total capacity
 * falls short it takes every room; otherwise it runs one of two greedy searches, chosen by
 * IsFreePlacesMinimize or IsAuditoriumCountMinimize. Both searches grow a working selection in
 * StationExamAuditoriums, copy the winner into BestAuditoriums (which Exclusions reads), and get
 * each link through GetStationExamAuditory, which also deletes clashing bookings of that room.
 */
namespace RBD.Client.Forms.Controls.Planning.MVP
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Castle.ActiveRecord;

  using RBD.Client.Common.Entity;
  using RBD.Client.Domain;
  using RBD.Client.Services;

  public class StationAuditoriumCalculator
  {
    /// <summary>
    /// Leftover of the best selection: zero for an exact fit, negative by the number of empty
    /// seats, positive when the need could not be covered; written by both searches and compared in
    /// FreePlacesMinimizeCalculate.
    /// </summary>
    private int? optimumFreePlaces;

    public IList<AuditoriumApointmentEntity> AuditoriumsCollection { get; private set; }

    /// <summary>
    /// Selection of the last finished calculation; Exclusions compares ids against it, so before
    /// any calculation every room with an existing link counts as excluded.
    /// </summary>
    private readonly List<RbdStationExamAuditory> BestAuditoriums = new List<RbdStationExamAuditory>();

    /// <summary>
    /// Working selection grown by the searches; when FreePlacesMinimizeCalculate ends, it is
    /// refilled from BestAuditoriums.
    /// </summary>
    private List<RbdStationExamAuditory> StationExamAuditoriums = new List<RbdStationExamAuditory>();

    public StationAuditoriumCalculator(
      AuditoriumExamsApointmentEntity currentStation,
      bool isAuditoriumSpecNotUsing,
      bool isAuditoriumSpecAsExamsSpec,
      StationAuditoriumCalculatorType calculatorType,
      AuditoriumExamsItem auditoriumExamsItem,
      IList<AuditoriumApointmentEntity> auditoriumsCollection)
    {
      this.AuditoriumsCollection = auditoriumsCollection;
      this.CalculatorType = calculatorType;
      this.ExamGlobalID = auditoriumExamsItem.ExamGlobalID;
      this.StationsExamsID = auditoriumExamsItem.StationsExamsID;

      this.CurrentStation = currentStation;
      this.IsAuditoriumSpecNotUsing = isAuditoriumSpecNotUsing;
      this.IsAuditoriumSpecAsExamsSpec = isAuditoriumSpecAsExamsSpec;

      // Each filter builds a new list: keep rooms of this station exam with positive Volume, only
      // laboratories when the exam needs them, and none used by other exams that day. Later steps
      // treat Volume as seat capacity.
      this.AuditoriumsCollection = this.AuditoriumsCollection.Where(c => c.StationsExamsID == this.StationsExamsID).ToList();
      this.AuditoriumsCollection = this.AuditoriumsCollection.Where(c => c.Volume > 0).ToList();
      if (RbdSettings.NeedLaboratories(this.ExamGlobalID))
      {
        this.AuditoriumsCollection = this.AuditoriumsCollection.Where(c => c.IsLab).ToList();
      }
      this.AuditoriumsCollection = this.AuditoriumsCollection.Where(c => !c.UsedOthersOnThisDay).ToList();

      // Recalculate needs seats for every applied participant; Addon needs seats only for those
      // not covered by the PlacesCount of the rooms left after filtering, e.g. 120 applied and 100
      // reserved gives 20. Any other type leaves PlacesNeeded at 0, so CalculateStation stops with
      // its no-participant message.
      if (calculatorType == StationAuditoriumCalculatorType.Recalculate)
      {
        this.PlacesNeeded = auditoriumExamsItem.AppliedParticipantsCount;
      }
      else if (calculatorType == StationAuditoriumCalculatorType.Addon)
      {
        this.PlacesNeeded = auditoriumExamsItem.AppliedParticipantsCount - this.AuditoriumsCollection.Sum(c => c.PlacesCount);
      }
    }

    public int ExamGlobalID { get; set; }

    public Guid StationsExamsID { get; set; }

    public bool IsFreePlacesMinimize { get; set; } 

    public bool IsAuditoriumCountMinimize { get; set; }


    private StationAuditoriumCalculatorType CalculatorType { get; set; }

    public bool IsAuditoriumSpecNotUsing { get; set; }

    private bool IsAuditoriumSpecAsExamsSpec { get; set; }

    public List<RbdStationExamAuditory> ResultsList { get; set; }

    /// <summary>
    /// Rooms in the current collection that already have a link (StationExamAuditoryID) but whose
    /// link the last calculation did not choose; the searches shrink AuditoriumsCollection, so the
    /// list depends on when it is read.
    /// </summary>
    public IList<AuditoriumApointmentEntity> Exclusions
    {
      //получить исключения
      get
      {
        return this.AuditoriumsCollection.Where(c => c.StationExamAuditoryID.HasValue && !this.BestAuditoriums.Select(x => x.Id).Contains(c.StationExamAuditoryID.Value)).ToList();
      }
    }

    public AuditoriumExamsApointmentEntity CurrentStation { get; set; }
    
    private int PlacesNeeded { get; set; }


    public bool IsFinished { get; set; }
    
    /// <summary>
    /// result is only ever set to true and never reset, so on every null return the caller's own
    /// value stands. ResultsList must be assigned before the call, because its room ids are read
    /// during filtering.
    /// </summary>
    public IList<RbdStationExamAuditory> CalculateStation(ref bool result, out string resultDescription)
    {
      resultDescription = "";

      //задача - определить сколько нам надо аудиторий для резервирования и каких
      //аудитории на ППЭ упорядочены по вместимости по возрастанию
      //перед нами поставлена задача удержания минимального числа аудиторий

      if (CurrentStation == null)
      {
        this.IsFinished = true;
        resultDescription = "ППЭ неопределено";
        return null;
      }

      // Also reached for Addon when the existing reservations already cover every participant.
      if (this.PlacesNeeded <= 0)
      {
        this.IsFinished = true;
        resultDescription = "Не распределено ни одного участника";
        return null;
      }
      //выбираем аудитории которые не заблокированы вручную и
      //не назначены на экзамен
      this.AuditoriumsCollection = this.AuditoriumsCollection
                                       .Where(c => !c.IsAuditoriumLocked)
                                       .Where(c => !this.ResultsList.Select(x => x.Auditorium.Id).Contains(c.AuditoriumID))
                                       .ToList();

      // The message names the station, and the exam date and subject looked up by ExamGlobalID.
      if (this.AuditoriumsCollection.Count == 0)
      {
        resultDescription = string.Format(
          "Внимание!\nНазначение аудиторий на экзамен '{1} - {2}' невозможно,\nтак как ППЭ '{0}' не содержит свободных для назначения аудиторий.",
          this.CurrentStation.StationName,
          DatExams.Find(ExamGlobalID).ExamDate,
          DatExams.Find(ExamGlobalID).SubjectCode.SubjectName);
        this.IsFinished = true;
        return null;
      }

      //если во всех аудиториях меньше мест чем человек в этом случае
      //надо взять все аудитории и вывести пользователю на экран
      var seats = this.AuditoriumsCollection.Sum(c => c.Volume);
      // Total Volume is below the need, so every remaining room is taken and the shortage stays
      // visible to the user; rooms whose record is gone are skipped. E.g. a need of 80 with rooms
      // of 30 and 40 reserves both and leaves 10 uncovered.
      if (seats < this.PlacesNeeded)
      {
        foreach (var a in AuditoriumsCollection)
        {
          var rbdStationExamAuditory = this.GetStationExamAuditory(a, this.CurrentStation, this.StationsExamsID, this.PlacesNeeded);
          if (rbdStationExamAuditory != null) this.StationExamAuditoriums.Add(rbdStationExamAuditory);
        }

        this.BestAuditoriums.Clear();
        this.BestAuditoriums.AddRange(this.StationExamAuditoriums);
        result = true;
        this.IsFinished = true;
        return this.StationExamAuditoriums;
      }

      //резервируем по минимизации свободных мест
      if (this.IsFreePlacesMinimize)
      {
        this.StationExamAuditoriums = this.FreePlacesMinimizeCalculate();
      }
      //резервируем по минимизации количества аудиторий
      else if (this.IsAuditoriumCountMinimize)
      {
        this.StationExamAuditoriums = this.AuditoriumCountMinimizeCalculate();
      }

      // With both flags false no search runs, and the working list is returned as it stands; it is
      // empty on a fresh instance, yet result is still set.
      result = true;

      return this.StationExamAuditoriums;
    }

    /// <summary>
    /// Greedy search for the fewest empty seats. While the rooms no larger than the remaining need
    /// can still cover it together, it takes the largest of them; once they cannot, it takes the
    /// smallest room that covers the rest and stops. E.g. a need of 50 with rooms 20, 30, 60 takes
    /// 30 then 20, an exact fit; with rooms 20, 25, 30, 40 it takes 40, then 20 for the remaining
    /// 10, leaving 10 empty seats.
    /// </summary>
    private List<RbdStationExamAuditory> FreePlacesMinimizeCalculate()
    {
      var loopStatus = false;

      //проходим по всем аудиториям в ППЭ
      while (loopStatus == false)
      {
        while (this.PlacesNeeded > 0)
        {
          List<AuditoriumApointmentEntity> minAuditoriums = this.AuditoriumsCollection
                                            .Where(c => c.Volume <= this.PlacesNeeded)
                                            .Where(c => !this.StationExamAuditoriums.Select(x => x.Auditorium.Id).Contains(c.AuditoriumID))
                                            .ToList();
                                                  
                                                    
          // No smaller room fits while the whole need is still open: mark the search as ending;
          // the else branch below then looks for one room large enough for everyone.
          if (minAuditoriums.Count == 0 && this.PlacesNeeded == this.CurrentStation.AppliedParticipantsCount)
          {
            loopStatus = true;
            this.IsFinished = true;
          }

          //ищем подходящие аудитории - такие которые можно сдвинуть в следующую аудиторию
          if (minAuditoriums.Sum(c => c.Volume) >= this.PlacesNeeded)
          {
            var minA = minAuditoriums.FirstOrDefault(x => x.Volume == minAuditoriums.Max(c => c.Volume));
            if (minA == null) throw new ApplicationException("maxA == null - хм ... такого просто не может быть!");

            // Holds on this branch because minAuditoriums has only rooms with Volume up to
            // PlacesNeeded, so PlacesNeeded does not drop below zero here.
            if (this.PlacesNeeded - minA.Volume >= 0)
            {
              var rbdStationExamAuditory = this.GetStationExamAuditory(minA,
              this.CurrentStation, this.StationsExamsID, this.PlacesNeeded);
              // A room whose record is gone is dropped from the collection, and the pass repeats
              // with the same need.
              if (rbdStationExamAuditory == null)
              {
                this.AuditoriumsCollection.Remove(minA);
                continue;
              }
              this.StationExamAuditoriums.Add(rbdStationExamAuditory);
              this.PlacesNeeded -= minA.Volume;
            }
          }
          else
          {
          //ищем аудиторию в которую надо будет сдвигать
            this.AuditoriumsCollection = this.AuditoriumsCollection
              .Where(c => !this.StationExamAuditoriums.Select(x => x.Auditorium.Id).Contains(c.AuditoriumID))
              .ToList();
              
            // Rooms already picked were removed just above, so the smallest room with Volume at
            // least the remainder closes the gap with the fewest spare seats; PlacesNeeded then
            // becomes zero or negative.
            var maxAuditoriums = AuditoriumsCollection.Where(c => c.Volume >= this.PlacesNeeded).ToList();


            var maxA = maxAuditoriums.FirstOrDefault(x => x.Volume == maxAuditoriums.Min(c => c.Volume));

            // No room can cover the rest: stop with PlacesNeeded still positive and keep the
            // partial selection.
            if (maxA == null || this.AuditoriumsCollection.Count == 0)
            {
              loopStatus = true;
              this.IsFinished = true;
              break;
            }
            var rbdStationExamAuditory = this.GetStationExamAuditory(maxA,
            this.CurrentStation, this.StationsExamsID, this.PlacesNeeded);
            if (rbdStationExamAuditory == null)
            {
              this.AuditoriumsCollection.Remove(maxA);
              continue;
            }
            this.StationExamAuditoriums.Add(rbdStationExamAuditory);
            this.PlacesNeeded -= maxA.Volume;

            //флаг по которому сообщаем  что нашли решение
            loopStatus = true;
            this.IsFinished = true;

            break;
          }
        }

        // Exact fit: keep it as best and leave both loops.
        if (this.PlacesNeeded == 0)
        {
          this.BestAuditoriums.Clear();
          this.BestAuditoriums.AddRange(this.StationExamAuditoriums);
          this.StationExamAuditoriums.Clear();
          this.IsFinished = true;
          break;
        }

        //если мест осталось меньше чем было оптимально - или не рассчитывали
        if (!this.optimumFreePlaces.HasValue || this.PlacesNeeded < 0 && this.PlacesNeeded > this.optimumFreePlaces.GetValueOrDefault() && this.optimumFreePlaces.HasValue)
        {
          this.optimumFreePlaces = this.PlacesNeeded;
          this.BestAuditoriums.Clear();
          this.BestAuditoriums.AddRange(this.StationExamAuditoriums);
          this.StationExamAuditoriums.Clear();

          //если флаг на завершен то выходим
          if (loopStatus)
          {
            break;
          }
        }

        //обнуляем необходимое количество мест
        this.PlacesNeeded = this.CurrentStation.AppliedParticipantsCount;
      }

      // The caller gets BestAuditoriums' content back through the working list.
      this.IsFinished = true;
      this.StationExamAuditoriums.Clear();
      this.StationExamAuditoriums.AddRange(this.BestAuditoriums);
      return this.StationExamAuditoriums;
    }

    /// <summary>
    /// Greedy search for the fewest rooms. It first tries the smallest single room that holds the
    /// whole need, and only if none exists fills the need as FreePlacesMinimizeCalculate does. E.g.
    /// a need of 50 with rooms 20, 30, 60 takes 60 alone, leaving 10 free seats, where the other
    /// search fits exactly with two rooms.
    /// </summary>
    private List<RbdStationExamAuditory> AuditoriumCountMinimizeCalculate()
    {
      var maxAuditoriums = this.AuditoriumsCollection.Where(c => c.Volume >= this.PlacesNeeded && !this.StationExamAuditoriums.Select(x => x.Auditorium.Id).Contains(c.AuditoriumID)).ToList();
      var maxA = maxAuditoriums.FirstOrDefault(x => x.Volume == maxAuditoriums.Min(c => c.Volume));
      if (maxA != null)
      {
        var rbdStationExamAuditory = this.GetStationExamAuditory(maxA,
          this.CurrentStation, this.StationsExamsID, this.PlacesNeeded);
        // Missing room record: drop it and retry the single-room search. Each retry shrinks the
        // collection by one, so the recursion ends.
        if (rbdStationExamAuditory == null)
        {
          this.AuditoriumsCollection.Remove(maxA);
          return this.AuditoriumCountMinimizeCalculate();
        }
        this.StationExamAuditoriums.Add(rbdStationExamAuditory);
        this.PlacesNeeded -= maxA.Volume;
        this.IsFinished = true;
      }
      else
      {
        // No single room is big enough, so rooms are combined as in FreePlacesMinimizeCalculate,
        // here without an outer retry loop.
        while (this.PlacesNeeded > 0)
        {
          List<AuditoriumApointmentEntity> minAuditoriums = this.AuditoriumsCollection
                                            .Where(c => c.Volume <= this.PlacesNeeded)
                                            .Where(c => !this.StationExamAuditoriums.Select(x => x.Auditorium.Id).Contains(c.AuditoriumID))
                                            .ToList();

          //если текущая аудитория меньше чем необходимое количество
          if (minAuditoriums.Sum(c => c.Volume) >= this.PlacesNeeded)
          {
            var minA = minAuditoriums.FirstOrDefault(x => x.Volume == minAuditoriums.Max(c => c.Volume));
            if (minA == null) throw new ApplicationException("maxA == null - хм ... такого просто не может быть!");

            if (this.PlacesNeeded - minA.Volume >= 0)
            {
              var rbdStationExamAuditory = this.GetStationExamAuditory(minA,
              this.CurrentStation, this.StationsExamsID, this.PlacesNeeded);
              if (rbdStationExamAuditory == null)
              {
                this.AuditoriumsCollection.Remove(minA);
                continue;
              }
              this.StationExamAuditoriums.Add(rbdStationExamAuditory);
              this.PlacesNeeded -= minA.Volume;
            }
          }
          else
          {
            //ищем аудиторию в которую надо будет сдвигать
            var tryMaxAuditoriums = this.AuditoriumsCollection.Where(c => c.Volume >= this.PlacesNeeded && !this.StationExamAuditoriums.Select(x => x.Auditorium.Id).Contains(c.AuditoriumID))
                           .ToList();
            var maxA1 = tryMaxAuditoriums.FirstOrDefault(x => x.Volume == tryMaxAuditoriums.Min(c => c.Volume));

            // No room covers the rest: keep the partial selection with PlacesNeeded still
            // positive.
            if (maxA1 == null)
            {
              this.IsFinished = true;
              break;
            }
            var rbdStationExamAuditory = this.GetStationExamAuditory(maxA1, this.CurrentStation, this.StationsExamsID, this.PlacesNeeded);
            if (rbdStationExamAuditory == null)
            {
              this.AuditoriumsCollection.Remove(maxA1);
              continue;
            }
            this.StationExamAuditoriums.Add(rbdStationExamAuditory);
            this.PlacesNeeded -= maxA1.Volume;
            this.IsFinished = true;

            break;
          }
        }
        this.IsFinished = true;
      }

      // Whatever the outcome, the leftover is recorded and the selection becomes best, so
      // Exclusions reflects it.
      this.optimumFreePlaces = this.PlacesNeeded;
      this.BestAuditoriums.Clear();
      this.BestAuditoriums.AddRange(this.StationExamAuditoriums);

      return this.StationExamAuditoriums;
    }

    /// <summary>
    /// Links a room to the station exam, reusing the room's existing link when its id still
    /// resolves and otherwise making a new one.
    /// </summary>
    public RbdStationExamAuditory GetStationExamAuditory(
      AuditoriumApointmentEntity entity,
      AuditoriumExamsApointmentEntity station,
      Guid stationsExams,
      int needToReserve)
    {
      // Returns null when the auditorium record is gone; callers then drop that room from the
      // collection. Volume is only used for the search; the stored seat count comes from
      // auditorium.Size.
      var auditorium = RbdAuditoriums.TryFind(entity.AuditoriumID);
      if (auditorium == null)
      {
        return null;
      }
      var exam = RbdStationsExams.Find(stationsExams);
      // In a new transaction, deletes every other link of this room to an exam with the same date
      // and test type, excluding the entity's own link. The lazy query runs inside the scope when
      // Do enumerates it.
      using (new TransactionScope(TransactionMode.New))
      {
        var existsExams = RbdStationExamAuditory.FindAllByAuditory(entity.AuditoriumID)
          .Where(c => c.Id != entity.StationExamAuditoryID)
          .Where(c => c.StationExam.Exam.ExamDate == exam.Exam.ExamDate)
          .Where(c => c.StationExam.Exam.TestTypeCode == exam.Exam.TestTypeCode);
        existsExams.Do(x => x.Delete());
      }

      // A new instance is also used when the stored id no longer resolves; this method calls no
      // Save on the returned link.
      var rbdStationExamAuditory = entity.StationExamAuditoryID.HasValue ? RbdStationExamAuditory.TryFind(entity.StationExamAuditoryID.Value) : new RbdStationExamAuditory();
      if (rbdStationExamAuditory == null) rbdStationExamAuditory = new RbdStationExamAuditory();
      rbdStationExamAuditory.Auditorium = auditorium;
      rbdStationExamAuditory.StationExam = exam;
      rbdStationExamAuditory.PlacesCount = auditorium.Size;
      return rbdStationExamAuditory;
    }
  }
}
