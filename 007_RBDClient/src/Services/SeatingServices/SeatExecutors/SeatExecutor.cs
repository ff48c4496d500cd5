/*
 * Distributes exam participants over the auditoriums of stations, gives them concrete places and
 * attaches workers. The caller passes shared station and participant lists through AddStation and
 * AddParticipants. Execute then spreads participant counts with a strategy picked from the fill
 * order, and may move participants into underfilled auditories. LoadPlaces turns each appoint's
 * count into concrete places, and AppointWorkers assigns organizers, laborants and interlocutors.
 * CreateAllowPlaces, per exam format, builds school barriers, compares seating by school with
 * seating by class, and writes the better result with its workers. Every step changes the shared
 * entities in place, so the order of calls affects the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Services.SeatingServices.DBExecutors;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Services.SeatingServices.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices.SeatExecutors
{
    internal class SeatExecutor
    {
        /// <summary>
        /// Holds the caller's list by reference, set by AddStation; every public method reads or
        /// changes these entities, so AddStation has to run before any of them.
        /// </summary>
        private List<StationEntitySeating> Stations;
        /// <summary>
        /// Set by AddParticipants and shared with the caller; Execute and CreateAllowPlaces read it
        /// without a null check.
        /// </summary>
        private List<ParticipantEntitySeating> Participants;
        /// <summary>
        /// Set only by AppointWorkers and later passed to SeatWorkers in CreateAllowPlaces, so that
        /// method sees workers only if AppointWorkers ran before it.
        /// </summary>
        private List<WorkerEntitySeating> _workers;

        public void Execute(ParametersSeating parametersSeating)
        {
            BaseSeat seat;

            // Equable picks UniformlySeat and any other fill order picks AscendingSeat; the
            // strategy is built with this same parameters object, whose MinComplect flag is
            // toggled below.
            if (parametersSeating.FillOrder == AuditoriumFillOrder.Equable)
                seat = new UniformlySeat(parametersSeating);
            else
                seat = new AscendingSeat(parametersSeating);

            // Special participants are seated before normal ones: with DoSeat when IsSpecialSeat
            // is set, otherwise with DoSeatCommon, ignoring the limit.
            if (parametersSeating.IsSpecialSeat)
            {
                seat.DoSeat(Stations, Participants, LimitPotencial.Special);
                // When MinComplect is on and Special participants still have a non-zero
                // ParticipantCount after the first pass, a second pass runs with MinComplect off,
                // and the flag is then set back so later steps see the caller's value.
                if (parametersSeating.MinComplect)
                    if (Participants.Where(x => x.LimitPotencial == LimitPotencial.Special).Sum(x => x.ParticipantCount) > 0)
                    {
                        parametersSeating.MinComplect = false;
                        seat.DoSeat(Stations, Participants, LimitPotencial.Special);
                        parametersSeating.MinComplect = true;
                    }
            }
            else // если общий корпус устанавливаем с пренебрежением ограничения
            {
                seat.DoSeatCommon(Stations, Participants, LimitPotencial.Special);
                if (parametersSeating.MinComplect)
                    if (Participants.Where(x => x.LimitPotencial == LimitPotencial.Special).Sum(x => x.ParticipantCount) > 0)
                    {
                        parametersSeating.MinComplect = false;
                        seat.DoSeatCommon(Stations, Participants, LimitPotencial.Special);
                        parametersSeating.MinComplect = true;
                    }
            }

            // The same two-pass pattern for normal participants: DoSeat when
            // AllowNormalSeatToLimit is off, DoSeatCommon when it is on.
            if (!parametersSeating.AllowNormalSeatToLimit)
            {
                //сначала размещаем участников со специальными потребностями, чтобы места для специальных не получали обычные участники
                seat.DoSeat(Stations, Participants, LimitPotencial.None);
                if (parametersSeating.MinComplect)
                    if (Participants.Where(x => x.LimitPotencial == LimitPotencial.None).Sum(x => x.ParticipantCount) > 0)
                    {
                        parametersSeating.MinComplect = false;
                        seat.DoSeat(Stations, Participants, LimitPotencial.None);
                        parametersSeating.MinComplect = true;
                    }
            }
            else // можно размещать обычных без учета специальных мест
            {
                seat.DoSeatCommon(Stations, Participants, LimitPotencial.None);
                if (parametersSeating.MinComplect)
                    if (Participants.Where(x => x.LimitPotencial == LimitPotencial.None).Sum(x => x.ParticipantCount) > 0)
                    {
                        parametersSeating.MinComplect = false;
                        seat.DoSeatCommon(Stations, Participants, LimitPotencial.None);
                        parametersSeating.MinComplect = true;
                    }
            }
            // удаляем пустые аудитории, в которых не сажают
            Stations.Do(x => x.RemoveUnusedAuditory());

            //Нормализация рассадки что бы  у всех потоков  было минимальное число участников 
            if (parametersSeating.MinimalParticipant > 1)
            {
                // Runs after unused auditories are removed, so only the remaining auditories can
                // donate or receive participants.
                NormalizeSeating(Stations, parametersSeating);
            }
        }

        /// <summary>
        /// Tops up underfilled auditories with participants moved from earlier auditories in the
        /// same station that share an exam. A donor keeps at least MinimalParticipant, and a
        /// recipient is not filled beyond its free room. Example: minimum 10, donor with 25 seated,
        /// recipient with 4 seated, Volume 30 and AlreadySeat 0: potencial is min(25-10, 30-4-0) =
        /// 15 and lack is min(10-4, 15) = 6, so 6 participants move.
        /// </summary>
        private static void NormalizeSeating(IEnumerable<StationEntitySeating> stations, ParametersSeating parametersSeating)
        {
            // Stations are selected by ParticipantsSeatAllExams alone; the recipient test below
            // also counts AlreadySeat.
            var needed = stations.Where(x => x.Auditory.Any(z => z.ParticipantsSeatAllExams < parametersSeating.MinimalParticipant));

            foreach (var seating in needed)
            {
                // Pairs each auditory with its position in the station's list; donors are looked
                // up by this position.
                var auditories = seating.Auditory.Select((item, indx) => new { item, indx }); // добавим порядковые номера аудиторий

                // Recipients are handled from the last auditory back to the first, each drawing on
                // auditories placed before it.
                foreach (var index in auditories.Where(x => seating.Auditory.Where(z => z.ParticipantsSeatAllExams + z.AlreadySeat < parametersSeating.MinimalParticipant).Contains(x.item)).OrderByDescending(x => x.indx))
                {

                    // Walks from the nearest earlier auditory back to the first one, so several
                    // donors can give in turn while potencial and lack stay positive.
                    for (var i = index.indx - 1; i >= 0; i--)
                    {
                        var donor = auditories.FirstOrDefault(x => x.indx == i && x.item.ExamGlobalId.Intersect(index.item.ExamGlobalId).Count() > 0);
                        if (donor == null)
                            continue;
                        // With special seating on and normal seats not allowed in limited
                        // auditories, a Special recipient never takes participants from a normal
                        // donor.
                        if (parametersSeating.IsSpecialSeat && !parametersSeating.AllowNormalSeatToLimit)
                        {
                            if (index.item.LimitPotencial == LimitPotencial.Special && donor.item.LimitPotencial == LimitPotencial.None)
                                continue;
                        }
                        // With special seating on, a normal recipient never takes participants
                        // from a Special donor.
                        if (parametersSeating.IsSpecialSeat)
                        {
                            if (index.item.LimitPotencial == LimitPotencial.None && donor.item.LimitPotencial == LimitPotencial.Special)
                                continue;
                        }

                        // A donor at or below the minimum gives a non-positive potencial and is
                        // skipped.
                        int potencial = donor.item.ParticipantsSeatAllExams - parametersSeating.MinimalParticipant;
                        potencial = Math.Min(index.item.Volume - index.item.ParticipantsSeatAllExams - index.item.AlreadySeat, potencial);
                        if (potencial > 0)
                        {
                            var intersect = donor.item.ExamGlobalId.Intersect(index.item.ExamGlobalId);
                            foreach (var exam in intersect)
                            {
                                foreach (var appointsPart in donor.item.AuditoryAppoint.Where(x => x.ExamGlobalId == exam))
                                {
                                    // The lack is counted from ParticipantsSeatAllExams of the
                                    // recipient as it was before any transfer in this loop and is
                                    // capped by what is left of potencial.
                                    int lack = Math.Min(parametersSeating.MinimalParticipant - index.item.ParticipantsSeatAllExams, potencial);
                                    // Leaves only this exam's appoints; the next shared exam is
                                    // still tried with the potencial that remains.
                                    if (lack <= 0)
                                        break;
                                    // If the appoint holds more than the lack, only the lack
                                    // moves; otherwise the whole appoint is emptied into the
                                    // recipient.
                                    if (appointsPart.ParticipantsSeat > lack)
                                    {
                                        appointsPart.ParticipantsSeat = appointsPart.ParticipantsSeat - lack;
                                        potencial -= lack;
                                        // Expects the recipient to have an appoint for this exam;
                                        // if FirstOrDefault returns null here, the property access
                                        // throws.
                                        index.item.AuditoryAppoint.FirstOrDefault(x => x.ExamGlobalId == exam).ParticipantsSeat = index.item.AuditoryAppoint.FirstOrDefault(x => x.ExamGlobalId == exam).ParticipantsSeat + lack;
                                    }
                                    else
                                    {
                                        index.item.AuditoryAppoint.FirstOrDefault(x => x.ExamGlobalId == exam).ParticipantsSeat = index.item.AuditoryAppoint.FirstOrDefault(x => x.ExamGlobalId == exam).ParticipantsSeat + appointsPart.ParticipantsSeat;
                                        potencial -= appointsPart.ParticipantsSeat;
                                        appointsPart.ParticipantsSeat = 0;
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Keeps the given list itself, not a copy, and returns this for chaining with
        /// AddParticipants.
        /// </summary>
        public SeatExecutor AddStation(List<StationEntitySeating> stations)
        {
            this.Stations = stations;
            return this;
        }

        public SeatExecutor AddParticipants(List<ParticipantEntitySeating> participants)
        {
            this.Participants = participants;
            return this;
        }

        /// <summary>
        /// Loads places for all stations at once, keyed by auditory id; auditories without an entry
        /// are left unchanged. The number of places each appoint gets comes from its current
        /// ParticipantsSeat, so counts changed by Execute are used.
        /// </summary>
        public void LoadPlaces(int[] examIds)
        {
            var stationIDs = Stations.Select(z => z.StationId).ToArray();
            var places = StationsExecutor.LoadPlaces(stationIDs, examIds);

            foreach (var station in Stations)
            {
                station.Auditory.Do(z =>
                {
                    if (places.ContainsKey(z.AuditoryId))
                    {
                        AppointPlace(z, places[z.AuditoryId]);
                    }
                });
            }
        }

        /// <summary>
        /// The direction of the first place decides the order for all places, so the sequence must
        /// not be empty, or First throws. RightOrLeftRows sorts by row then column; any other value
        /// sorts by column then row.
        /// </summary>
        private static void AppointPlace(AuditoryEntitySeating auditoryEntity,
            IEnumerable<PlacesEntitySeating> placesEntitySeatings)
        {
            var item = placesEntitySeatings.First();
            if (item.OrganizerOrder == AuditoriumDirection.RightOrLeftRows)
            {
                placesEntitySeatings =
                    placesEntitySeatings.OrderBy(x => x.Row)
                        .ThenBy(x => x.Col);
            }
            else
            {
                placesEntitySeatings =
                   placesEntitySeatings.OrderBy(x => x.Col)
                        .ThenBy(x => x.Row);
            }

            // Each appoint takes up to ParticipantsSeat places and those places are removed from
            // the pool, so no place goes to two appoints. Example: 10 places and appoints of 4 and
            // 3 leave 3 places unused; an appoint asking for more than remain gets only what is
            // left.
            foreach (var appoint in auditoryEntity.AuditoryAppoint)
            {
                appoint.Places = new HashSet<PlacesEntitySeating>(placesEntitySeatings.Take(appoint.ParticipantsSeat));
                placesEntitySeatings = new HashSet<PlacesEntitySeating>(placesEntitySeatings.Except(appoint.Places));
            }
        }

        /// <summary>
        /// Organizers are assigned first, then laborants, then interlocutors. IsApplay marks a
        /// worker as used, so a worker is placed at most once, and workers already marked before
        /// this call are skipped. Earlier stations and auditories get first pick.
        /// </summary>
        public void AppointWorkers(List<WorkerEntitySeating> workers)
        {
            _workers = workers;
            WorkerEntitySeating[] organizers = workers.Where(x => x.Position == WorkerPositionCode.Organizer).ToArray();
            DoAppointOrganizerInAuditorium(organizers);
            WorkerEntitySeating[] laborants = workers.Where(x => x.Position == WorkerPositionCode.Laborant).ToArray();
            DoAppointLaborants(laborants);
            WorkerEntitySeating[] interlocutors = workers.Where(x => x.Position == WorkerPositionCode.Interlocutor).ToArray();
            DoAppointInterlocuter(interlocutors);
        }

        // Распределение лаборантов по аудиториям
        private void DoAppointLaborants(WorkerEntitySeating[] workers)
        {
            foreach (var station in Stations)
            {
                // лаборанты, принадлежащие данному пункту.
                var stationLaborants = workers.Where(x => x.StationExams.Any(z => z.StationId == station.StationId)).ToArray();
                foreach (var auditory in station.Auditory)
                {
                    // Auditories whose exams need laboratories get at most one laborant: the first
                    // unassigned one whose exams overlap the auditory's exams.
                    bool laboratories = RbdSettings.NeedLaboratories(auditory.ExamGlobalId.ToArray());
                    if (laboratories)
                    {
                        var appropriateLaborants = stationLaborants.Where(x => !x.IsApplay)
                            .Where(x => auditory.ExamGlobalId.Intersect(WorkerExamAppointed(x)).Any()).ToList();

                        if (appropriateLaborants.Any())
                        {
                            var lab = appropriateLaborants.First();
                            auditory.Workers.Add(lab);
                            lab.IsApplay = true;
                        }
                    }
                }
            }
        }

        //распределение 3 членов по аудиториям
        private void DoAppointInterlocuter(WorkerEntitySeating[] workers)
        {
            foreach (var station in Stations)
            {
                // 3ки, принадлежащие данному пункту.
                var stationWorkers = workers.Where(x => x.StationExams.Any(z => z.StationId == station.StationId)).ToArray();
                foreach (var auditory in station.Auditory)
                {
                    if (auditory.ExamFormatCode == 1) // Только в аудиториях с письменным форматом нужны 3ки
                    {
                        // One interlocutor per appoint with seated participants, so an auditory
                        // with two such appoints can receive two.
                        foreach (var appoint in auditory.AuditoryAppoint.Where(x => x.ParticipantsSeat > 0))
                        {
                            var appropriateInterlocuters = stationWorkers.Where(x => !x.IsApplay) // Не присвоенных в данной аудитории
                                .Where(x => WorkerExamAppointed(x).Contains(appoint.ExamGlobalId))
                                .ToList();

                            if (appropriateInterlocuters.Any())
                            {
                                var interlocuter = appropriateInterlocuters.First();
                                auditory.Workers.Add(interlocuter);
                                interlocuter.IsApplay = true;
                            }
                        }
                    }
                }
            }
        }

        //распределяем организаторов в аудиториях
        private void DoAppointOrganizerInAuditorium(WorkerEntitySeating[] workers)
        {
            foreach (var station in Stations)
            {
                // организаторы, принадлежащие данному пункту.
                var stationOrgs = workers.Where(x => x.StationExams.Any(z => z.StationId == station.StationId)).ToArray();
                // Orders auditories by their type's default comparer, which the auditory type must
                // support.
                var stationAuditories = station.Auditory.OrderBy(x => x);
                foreach (var auditory in stationAuditories)
                {
                    var auditoriumExamIds = auditory.ExamGlobalId;
                    var appropriateOrgs = stationOrgs.Where(x => !x.IsApplay)
                        .Where(x => auditoriumExamIds.Intersect(WorkerExamAppointed(x)).Any()).ToArray();

                    // If the exam or subject lookup throws, the exception is swallowed, the
                    // subject filter is skipped, and all matching organizers stay candidates.
                    try
                    {
                        // организаторы не назначаются в аудитории с экзаменами по своему предмету
                        var subjectCodes = DatExams.FindAll(auditoriumExamIds.ToArray()).Select(x => x.SubjectCode.SubjectCode).ToArray();
                        appropriateOrgs = appropriateOrgs.Where(x => !subjectCodes.Intersect(x.SubjectCodeProfile).Any()).ToArray();
                    }
                    catch (Exception)
                    {
                    }

                    // Takes up to OrganizatorInAuditoriumNeeded organizers; with fewer candidates
                    // the auditory gets fewer.
                    var orgs = appropriateOrgs.OrderBy(x => x.StationExams.First())
                        .ThenByDescending(x => x.SubjectCodeProfile.Count)
                        .Take(auditory.OrganizatorInAuditoriumNeeded);

                    foreach (var org in orgs)
                    {
                        auditory.Workers.Add(org);
                        org.IsApplay = true;
                    }
                }
            }
        }
      

        /// <summary>
        /// Unites the exam ids from all of the worker's station entries, not only those of the
        /// current station; the HashSet drops duplicates.
        /// </summary>
        private static IEnumerable<int> WorkerExamAppointed(WorkerEntitySeating worker)
        {
            var workerExamAppointed = new HashSet<int>();
            worker.StationExams.Select(x => x.ExamGlobalIds).Do(workerExamAppointed.UnionWith);

            return workerExamAppointed;
        }

        /// <summary>
        /// Format 0 is always yielded first. The iterator is lazy, so the lookup of the first exam
        /// runs only when enumeration moves past 0, after CreateAllowPlaces has finished the whole
        /// format 0 pass. An empty array throws at that point.
        /// </summary>
        private IEnumerable<int> GetExamFormatCodes(int[] examGlobalIds)
        {
            yield return 0;

            if (DatExams.Find(examGlobalIds.First()).TestTypeCode == 5)
            {
                yield return 2;
                yield return 4;
                yield return 3;
                yield return 1;
            }
        }

        /// <summary>
        /// Runs one complete pass per format code: building barriers, seating by school and by
        /// class, choosing the best, seating workers and writing to the database. Workers come from
        /// _workers, so AppointWorkers should run first.
        /// </summary>
        public void CreateAllowPlaces(ParametersSeating parametersSeating)
        {
            IEnumerable<int> pointFormats = GetExamFormatCodes(parametersSeating.ExamGlobalIds);

            // заполняем пункт для всех потоков участников
            // пункт можетбыть записан уже для другого потока
            // Предполагаем, что в пункте есть письменные и устные экзамены одновременно

            foreach (int formatCode in pointFormats)
            {
                // переменные барьеров
                var maxBar1 = new Dictionary<int, HashSet<PlacesEntitySeating>>();
                // Both barrier dictionaries are shared by all stations within one format and are
                // created anew for each format.
                var maxBar2 = new Dictionary<int, HashSet<PlacesEntitySeating>>();

                // Ищем разделение по школам
                foreach (var station in Stations)
                {
                    // Only category 1 participants of this station and format count toward the
                    // school barrier.
                    var schoolS = Participants.Where(x => x.StationId == station.StationId && x.ParticipantCategory == 1)
                        .Where(x => x.ExamFormatCode == formatCode)
                        .Select(s => new { School = s.SchoolId, Exam = s.ExamGlobalId, Count = s.ParticipantCount2 }).ToArray();
                    var maxBarSchool =
                        schoolS.GroupBy(s => new { s.School, s.Exam })
                            .Select(
                                g =>
                                    new
                                        {
                                            g.Key.Exam,
                                            GroupBy = g.Sum(z => z.Count)
                                        });

                    // For each exam, the barrier is the largest total of a single school. Example:
                    // school A with 12 and school B with 5 on exam 7 give maxBar[7] = 12.
                    var maxBar = maxBarSchool.Select(z => z.Exam).Distinct().ToDictionary(x => x, y => maxBarSchool.Where(z => z.Exam == y).Max(z => z.GroupBy));

                    // Заполняем барьеры по обычным аудиториям
                    station.Auditory.Where(x => x.ExamFormatCode == formatCode).Do(x =>
                    {
                        foreach (var appoint in x.AuditoryAppoint)
                        {
                            // Exams with no such participants get a barrier of 0, so GetBar always
                            // finds a value.
                            if (!maxBar.ContainsKey(appoint.ExamGlobalId))
                            {
                                maxBar.Add(appoint.ExamGlobalId, 0);
                            }
                            // Allowed places are passed to GetBar ordered by X1 from largest to
                            // smallest.
                            var places = from item in appoint.AllowPlaces()
                                         orderby item.X1 descending
                                         select item;
                            SeatBaseExecutor.GetBar(maxBar1, maxBar2, maxBar[appoint.ExamGlobalId],
                                                      appoint.ExamGlobalId,
                                                      places);
                        }
                    });
                }


                // Both executors get the same barrier dictionaries and shared lists, and
                // GetBestSeat picks one result for seating workers and writing.
                var seat1 = new SeatBySchoolExecutors(maxBar1, maxBar2);
                seat1.Execute(parametersSeating, Stations, Participants, formatCode);

                var seat2 = new SeatByClassExecutors(maxBar1, maxBar2);
                seat2.Execute(parametersSeating, Stations, Participants, formatCode);

                var theBestSeat = SeatBaseExecutor.GetBestSeat(seat1, seat2);

                SeatBaseExecutor.SeatWorkers(_workers, Stations, parametersSeating.ExamGlobalIds, theBestSeat, formatCode);

                SeatBaseExecutor.WriteToDB(theBestSeat, Stations, formatCode, parametersSeating.ExamGlobalIds);
            }
        }
    }
}
