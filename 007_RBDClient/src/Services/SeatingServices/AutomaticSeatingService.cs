/*
 * Seats exam participants into auditoriums at the selected stations for one exam date, then
 * appoints station workers to the filled auditoriums and builds a report per station and exam.
 * TrySeat drives the flow: it loads auditoriums and participant groups, runs an optional special
 * pass and then a general pass through a strategy from AutomaticSeatingExecute, evens out
 * auditoriums holding a single participant, and finally calls AppointWorkers and GetReport.
 * ResultSeating and WorkersSeating are shared state filled in that order, so each later step reads
 * what the earlier ones wrote.
 */
namespace RBD.Client.Services.SeatingServices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common;
    using Common.Entity;
    using RBD.Common.Enums;
    using RBD.Client.Domain;

    public class AutomaticSeatingService
    {
        /// <summary>
        /// Passed unchanged to AutomaticSeatingExecute.GetMethod; this class does not read it
        /// otherwise.
        /// </summary>
        private readonly bool AllowNormalSeatToLimit;

        private readonly string ExamDate;

        private readonly AuditoriumFillOrder FillOrder;

        private readonly bool IsSpecialSeat;

        /// <summary>
        /// Seated participant count per station, exam, subject and auditorium; the seating strategy
        /// fills it, SeattingNormalize shifts counts, and AppointWorkers adds zero entries for
        /// earlier seatings.
        /// </summary>
        private readonly Dictionary<AutomaticAppointmentResult, long> ResultSeating = new Dictionary<AutomaticAppointmentResult, long>();

        /// <summary>
        /// Worker ids appointed per station and auditorium, filled by AppointWorkers and read by
        /// GetReport.
        /// </summary>
        private readonly Dictionary<WorkerAppointSeating, List<Guid>> WorkersSeating = new Dictionary<WorkerAppointSeating, List<Guid>>();

        /// <summary>
        /// Station ids used as the filter for every GetSeatingData call.
        /// </summary>
        private readonly Guid[] PPESelected;

        public AutomaticSeatingService(
            IEnumerable<AutomaticAppointmentEntity> entitys,
            string examDate,
            AuditoriumFillOrder fillOrder,
            bool isSpecialSeat,
            bool allowNormalSeatToLimit)
        {
            // Only the StationId of each entity is kept.
            this.PPESelected = entitys.Select(x => x.StationId).ToArray();
            this.IsSpecialSeat = isSpecialSeat;
            this.AllowNormalSeatToLimit = allowNormalSeatToLimit;

            this.ExamDate = examDate;
            this.FillOrder = fillOrder;
        }

        public AutomaticSeatingService(
            Guid[] PPE,
            string examDate,
            AuditoriumFillOrder fillOrder,
            bool isSpecialSeat,
            bool allowNormalSeatToLimit)
        {
            this.PPESelected = PPE;
            this.IsSpecialSeat = isSpecialSeat;
            this.AllowNormalSeatToLimit = allowNormalSeatToLimit;

            this.ExamDate = examDate;
            this.FillOrder = fillOrder;
        }

        /// <summary>
        /// Grouping key for AppointWorkers; after projection it also carries the subjects of the
        /// auditorium and the number of workers still to appoint.
        /// </summary>
        private class ResultGroupping : IEquatable<ResultGroupping>
        {
            public Guid Auditory { get; set; }

            public Dictionary<int, int> ExamsSubjects { get; set; }

            public Guid StationID { get; set; }

            public int WorkerNeed { get; set; }

            public bool Equals(ResultGroupping obj)
            {
                if (ReferenceEquals(null, obj))
                {
                    return false;
                }
                if (ReferenceEquals(this, obj))
                {
                    return true;
                }
                // ExamsSubjects is left out of equality and hashing, so GroupBy treats keys with
                // the same auditorium and station as one group.
                return obj.Auditory.Equals(this.Auditory) && obj.StationID.Equals(this.StationID) && obj.WorkerNeed == this.WorkerNeed;
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj))
                {
                    return false;
                }
                if (ReferenceEquals(this, obj))
                {
                    return true;
                }
                if (obj.GetType() != typeof (ResultGroupping))
                {
                    return false;
                }
                return this.Equals((ResultGroupping) obj);
            }

            public override int GetHashCode()
            {
                // Combines the three compared fields with the usual multiply-by-397 and XOR
                // pattern, consistent with Equals.
                int result = this.Auditory.GetHashCode();
                result = (result * 397) ^ this.StationID.GetHashCode();
                result = (result * 397) ^ this.WorkerNeed;
                return result;
            }
        }

        public Dictionary<AutomaticStationKey, AutomaticStationReport> TrySeat()
        {
            var auditory = RbdParticipantsExamsOnStation.GetSeatingData<PPEAuditorySeating>(ExamDate, this.PPESelected);
            // Participant groups are keyed by their SeatingLimitBase view; the same dictionary
            // object goes to both seating passes and later to GetReport.
            var participantsSeating = RbdParticipantsExamsOnStation.GetSeatingData<PPEPartisipantSeating>(ExamDate, this.PPESelected).ToDictionary(x => (SeatingLimitBase)x);
            auditory = auditory.SortBy(FillOrder);

            // When special seating is on, a first pass seats into auditoriums with
            // LimitPotencial.Special only, before the general pass over all auditoriums writes
            // into the same ResultSeating.
            if (IsSpecialSeat)
            {
                AutomaticSeatingExecute.GetMethod(ResultSeating, FillOrder, AllowNormalSeatToLimit).Execute(participantsSeating, IsSpecialSeat, auditory.Where(x => x.Limit == LimitPotencial.Special), LimitPotencial.Special);
            }

            AutomaticSeatingExecute.GetMethod(ResultSeating, FillOrder, AllowNormalSeatToLimit).Execute(participantsSeating, IsSpecialSeat, auditory, LimitPotencial.None);

            // Runs after both passes, so it sees the final counts before workers are appointed
            // from them.
            SeattingNormalize(auditory);

            var workers = RbdParticipantsExamsOnStation.GetSeatingData<WorkerSeating>(ExamDate, this.PPESelected);

            // Must come before GetReport, which reads WorkersSeating and the zero entries this
            // step adds to ResultSeating.
            AppointWorkers(workers);

            return GetReport(participantsSeating, workers);
        }

        /// <summary>
        /// Builds one report per station and exam from ResultSeating, adding per-auditorium seated
        /// counts, appointed workers and needed workers, then adds reports for exams whose
        /// participants were left entirely unseated.
        /// </summary>
        private Dictionary<AutomaticStationKey, AutomaticStationReport> GetReport(
            Dictionary<SeatingLimitBase, PPEPartisipantSeating> participantsSeating,
            WorkerSeating[] workers)
        {
            var result = new Dictionary<AutomaticStationKey, AutomaticStationReport>();

            // Lazy query over the participant groups with a remaining count, re-evaluated at each
            // use.
            var notSeat = participantsSeating.Where(x => x.Value.ParticipantCount != 0);
            foreach (var resultItem in ResultSeating.Keys)
            {
                var participants =
                    notSeat.Where(x => x.Key.ExamGlobalId == resultItem.ExamGlobalId && x.Key.Station == resultItem.Station && x.Value.ParticipantCount != 0);

                var key = new AutomaticStationKey(
                    resultItem.Station, resultItem.ExamGlobalId, resultItem.StationExam, resultItem.SubjectName);

                if (!result.ContainsKey(key))
                {
                    result.Add(key, new AutomaticStationReport(key));
                }

                var report = result[key];
                if (participants != null)
                {
                    // Assigned rather than added, so several auditoriums of the same station and
                    // exam leave the same total for that pair.
                    report.ParticipantsNotSeat = participants.Sum(x => x.Value.ParticipantCount); 
                }

                var auditoriesData = report.GetAuditories(resultItem.Auditory);
                // Added, since one auditorium can appear under several result keys of the same
                // station and exam.
                auditoriesData.ParticipantsSeat += ResultSeating[resultItem];
                var appointKey = new WorkerAppointSeating { StationID = resultItem.Station, Auditory = resultItem.Auditory };
                if (this.WorkersSeating.ContainsKey(appointKey))
                {
                    auditoriesData.WorkersAppoint = this.WorkersSeating[appointKey];
                }
                auditoriesData.WorkersNeed = resultItem.WorkersNeed;

                // Only when no participant anywhere is left unseated does an incomplete report
                // record how many distinct workers at the station got no appointment.
                if (!report.IsComplete && !notSeat.Any())
                {
                    var count = workers.Where(x => !x.IsApplay && x.Station == resultItem.Station).Select(x => x.StationWorker).Distinct().Count();
                    if (count > 0)
                    {
                        report.BadWorker = count;
                    }
                }
            }

            if (notSeat.Count() > 0)
            {
                foreach (var participant in notSeat)
                {
                    // Skips groups whose station and exam already have a report from the loop
                    // above, where their count was set.
                    if (ResultSeating.Keys.Count(x => ((x.Station == participant.Key.Station) && (x.ExamGlobalId == participant.Key.ExamGlobalId))) == 0)
                    {
                        var key = new AutomaticStationKey(
                                participant.Key.Station, participant.Key.ExamGlobalId, participant.Key.StationExam, participant.Key.SubjectName);

                        if (!result.ContainsKey(key))
                        {
                            result.Add(key, new AutomaticStationReport(key));
                        }
                        result[key].ParticipantsNotSeat += participant.Value.ParticipantCount;
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Merges new seatings with those already stored, works out how many workers each
        /// auditorium needs and appoints free workers to it one at a time through FindWorker.
        /// </summary>
        private void AppointWorkers(IEnumerable<WorkerSeating> workers)
        {
            var alreadySeat = RbdParticipantsExamsOnStation.GetSeatingData<AutomaticAppointmentAlreadySeat>(ExamDate, this.PPESelected)
                .ToDictionary(x => (AutomaticAppointmentResult)x, y => y.ParticipantCount);

            // Each new count gets the stored count for the same key added, and that key is removed
            // from alreadySeat so only keys absent from ResultSeating remain there.
            var allItem = new Dictionary<AutomaticAppointmentResult, long>();
            foreach (var item in ResultSeating.Keys)
            {
                allItem.Add(item, ResultSeating[item]);
                if (alreadySeat.ContainsKey(item))
                {
                    allItem[item] += alreadySeat[item];
                    alreadySeat.Remove(item);
                }
            }
            foreach (var item in alreadySeat.Keys)
            {
                allItem.Add(item, alreadySeat[item]);
            }

            // Groups by auditorium and station, smallest groups first. WorkerNeed is the
            // auditorium total divided by 15, rounded up, plus one: 31 participants give 3 + 1 = 4
            // workers, 15 give 2, an empty auditorium gives 0. Subjects are collected by exam id
            // across all entries of that auditorium.
            var resultGroupping = allItem.Keys
                    .GroupBy(o => new ResultGroupping
                                      {
                                          Auditory = o.Auditory,
                                          StationID = o.Station
                                      })
                     .OrderBy(g => g.Count())
                     .Select(
                         g => new ResultGroupping
                                  {
                                      Auditory = g.Key.Auditory,
                                      StationID = g.Key.StationID,
                                      ExamsSubjects =
                                          allItem.Where(x => x.Key.Auditory == g.Key.Auditory)
                                          .Select(x => new { x.Key.ExamGlobalId, x.Key.SubjectCode })
                                          .ToDictionary(x => x.ExamGlobalId, y => y.SubjectCode),
                                      WorkerNeed = allItem.Where(x => x.Key.Auditory == g.Key.Auditory).Sum(x => x.Value) != 0
                                          ? (int)
                                            Math.Ceiling(
                                                allItem.Where(x => x.Key.Auditory == g.Key.Auditory)
                                                            .Sum(x => x.Value) / 15d) + 1
                                          : 0
                                  });

            foreach (var key in resultGroupping)
            {
                if (key.WorkerNeed > 0)
                {
                    // Each result entry of a staffed auditorium records 2 as its WorkersNeed
                    // whatever the computed count.
                    ResultSeating.Where(x => x.Key.Auditory == key.Auditory && key.StationID == x.Key.Station).ToList().ForEach(x => x.Key.WorkersNeed = 2);
                }

                // Stops early when FindWorker returns null, leaving the auditorium understaffed.
                while (key.WorkerNeed > 0)
                {
                    var worker =
                    FindWorker(
                        workers.Where(x => !x.IsApplay).ToArray(),
                        key.Auditory,
                        key.ExamsSubjects,
                        key.StationID);

                    if (worker == null)
                    {
                        break;
                    }

                    var appointKey = new WorkerAppointSeating { StationID = key.StationID, Auditory = key.Auditory };
                    if (!this.WorkersSeating.ContainsKey(appointKey))
                    {
                        this.WorkersSeating.Add(appointKey, new List<Guid>());
                    }
                    this.WorkersSeating[appointKey].Add(worker.StationWorker);

                    key.WorkerNeed -= 1;

                    // Every row of the chosen StationWorker is flagged IsApplay, and the loop
                    // passes only unflagged rows to FindWorker, so one worker is appointed once.
                    workers.Where(x => x.StationWorker == worker.StationWorker).Do(p => p.IsApplay = true);
                }
            }

            // Keys seated earlier but not in this run get a zero count so GetReport still lists
            // their auditoriums.
            foreach (var item in alreadySeat.Keys)
            {
                if (!this.ResultSeating.ContainsKey(item))
                    this.ResultSeating.Add(item, 0);
            }
        }

        /// <summary>
        /// Picks a worker at the station who is linked to one of the auditorium's exams but to none
        /// of its subject codes, preferring one whose subject is seated in another auditorium of
        /// the same station; null when none qualifies.
        /// </summary>
        private WorkerSeating FindWorker(
            IEnumerable<WorkerSeating> workers, Guid auditory, Dictionary<int, int> ExamSubject, Guid stationId)
        {
            // The last filter drops a worker if any of that worker's rows has a subject code of
            // the auditorium.
            var _workers = workers.Where(x => ExamSubject.ContainsKey(x.ExamGlobalId)).Where(x => x.Station == stationId).Where(
                x => !workers.Where(y => ExamSubject.ContainsValue(y.SubjectCode)).Select(y => y.StationWorker).Contains(x.StationWorker));

            if (!_workers.Any())
            {
                return null;
            }

            var subj = ResultSeating.Where(x => x.Key.Station == stationId && x.Key.Auditory != auditory).Select(x => x.Key.SubjectCode);

            var result = _workers.FirstOrDefault(x => subj.Contains(x.SubjectCode));
            if (result == null)
            {
                return _workers.First();
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Handles auditoriums where exactly one participant ended up: takes participants from
        /// another auditorium of the same station and exam so neither keeps fewer than two.
        /// </summary>
        private void SeattingNormalize(IEnumerable<PPEAuditorySeating> auditories)
        {
            // Snapshot taken first, because the loop changes counts in ResultSeating.
            var notPlace = ResultSeating.Where(x => x.Value == 1).ToArray();
            foreach (var participant in notPlace)
            {
                var seatingAuditory = auditories.First(x => x.AuditoryID == participant.Key.Auditory);

                // Candidates share the station and exam; in special mode a special auditorium only
                // takes from other special ones.
                var _auditories = auditories.Where(x => x.Station == participant.Key.Station && x.ExamGlobalId == participant.Key.ExamGlobalId && x.AuditoryID != participant.Key.Auditory);

                if (IsSpecialSeat)
                {
                    if (seatingAuditory.Limit == LimitPotencial.Special)
                    {
                        _auditories = _auditories.Where(x=>x.Limit == LimitPotencial.Special);
                    }
                }

                // Candidates with the highest SortOrder are tried first, and only the first one
                // that can give participants is used.
                _auditories = _auditories.OrderByDescending(x => x.SortOrder);

                // The lone auditorium's place count caps how many participants it can receive.
                var move = seatingAuditory.PlaceCount;

                foreach (var candidate in _auditories)
                {
                    var key = new AutomaticAppointmentResult
                                  {
                                      Station = participant.Key.Station,
                                      ExamGlobalId = participant.Key.ExamGlobalId,
                                      Auditory = candidate.AuditoryID,
                                      SubjectCode = participant.Key.SubjectCode,
                                      SubjectName = participant.Key.SubjectName,
                                      StationExam = participant.Key.StationExam
                                  };

                    var keyMe = new AutomaticAppointmentResult
                    {
                        Station = participant.Key.Station,
                        ExamGlobalId = participant.Key.ExamGlobalId,
                        Auditory = participant.Key.Auditory,
                        SubjectCode = participant.Key.SubjectCode,
                        SubjectName = participant.Key.SubjectName,
                        StationExam = participant.Key.StationExam
                    };

                    // если выбранная аудитория пуста, то smove не выполняется.
                    if (!ResultSeating.ContainsKey(key))
                    {
                        continue;
                    }
                    if (ResultSeating[key] > 2)
                    {
                        // Moves up to half of the candidate, rounded down, capped by the place
                        // count: 9 seated with 10 places moves 4, leaving 5 and 5; 3 seated moves
                        // 1, leaving 2 and 2.
                        long muve = Math.Min(move, ResultSeating[key]/2);
                        // A move that would leave the candidate with fewer than two is skipped,
                        // and the next candidate is tried.
                        if ((ResultSeating[key] - muve) < 2)
                        {
                            continue;
                        }
                        ResultSeating[keyMe] += muve;
                        ResultSeating[key] -= muve;
                        break;
                    }
                }
            }
        }
    }
}
