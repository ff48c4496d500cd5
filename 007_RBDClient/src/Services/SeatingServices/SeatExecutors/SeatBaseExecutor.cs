/*
 * Seats exam participants into two sets of bar places, picks one of two seating variants, assigns
 * organizers, assistants and interlocutors to auditoriums, and writes the results to the database.
 * A subclass supplies GetMaxSchool. Execute walks stations and exams, DoSeatByCategory orders
 * participants by category and limit, and DoSeat writes a school and class into the shared Bar1
 * and Bar2 place objects. GetBestSeat compares two executors, and SeatWorkers fills each
 * auditorium's WorkersFightSeat. WriteToDB then saves the chosen executor's places and those
 * workers in one transaction, so workers are saved only if SeatWorkers ran first. WriteToDBVoice
 * saves the speaking part through a query saver, and the batch helpers send XML in chunks of Step
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate;
using NHibernate.Type;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Domain.SeatingQueries;
using RBD.Client.Domain.Stations;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Interfaces;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Services.SeatingServices.Extensions;
using RBD.Client.Services.SeatingServices.SeatExecutors.DB;
using RBD.Common.Enums;
using TELBETEC;

namespace RBD.Client.Services.SeatingServices.SeatExecutors
{
    /// <summary>
    /// Holds one seating variant: the two bar place sets and the seat-filling loop, with the choice
    /// of the next school left to subclasses through GetMaxSchool. The static members get
    /// everything they use as arguments, so they can work on any executor, such as the one
    /// GetBestSeat returns.
    /// </summary>
    abstract class SeatBaseExecutor
    {
        /// <summary>
        /// Batch size for the XML writes. A set of 2500 rows goes out as 1000, 1000 and 500 rows,
        /// in three stored-procedure calls.
        /// </summary>
        private const int Step = 1000;

        #region sql cmd

        /// <summary>
        /// Сохранить рассадку участников в аудитории
        /// </summary>
        private const string cmd = @"exec usp_SeatingDto_fromXml :hash, :limit, :xml, :examFormatCode";

        /// <summary>
        /// Назначить аудитории на станцию
        /// </summary>
        private const string cmdAuditory = @"exec usp_SeatingAuditoryDto_fromXml :xml, :examFormatCode";

        /// <summary>
        /// Назначить аудитории на станцию
        /// </summary>
        private const string cmdVoiceAuditory = @"exec usp_SeatingVoiceAuditoryDto_fromXml :xml";
        /// <summary>
        /// Сохранить рассадку участников в подготовку к говорению.
        /// </summary>
        private const string OrlSeatingTrainingDtoFromXml = @"exec usp_OrlSeatingTrainingDto_fromXml :hash, :xml";

        /// <summary>
        /// Сохранить рассадку участников в говорении.
        /// </summary>
        private const string OrlSeatingVoiceDtoFromXml = @"exec usp_OrlSeatingVoiceDto_fromXml :hash, :xml";

        #endregion

        /// <summary>
        /// Places of the first bar, flattened from the constructor's dictionary. DoSeat writes
        /// SchoolId and ClassName into these objects, so the readonly reference has changing
        /// contents. A SchoolId of Guid.Empty marks a place that is still free.
        /// </summary>
        public readonly HashSet<PlacesEntitySchoolSeating> Bar1;
        /// <summary>
        /// Places of the second bar, built and filled the same way as Bar1.
        /// </summary>
        public readonly HashSet<PlacesEntitySchoolSeating> Bar2;

        /// <summary>
        /// Flattens each dictionary into one set, passing each entry's key along with every place
        /// in it; GetBar keys these dictionaries by exam id. Places whose wrappers compare equal
        /// collapse into one entry of the HashSet.
        /// </summary>
        protected SeatBaseExecutor(Dictionary<int, HashSet<PlacesEntitySeating>> bar1, Dictionary<int, HashSet<PlacesEntitySeating>> bar2)
        {
            Bar1 = new HashSet<PlacesEntitySchoolSeating>();
            Bar2 = new HashSet<PlacesEntitySchoolSeating>();

            foreach (var key in bar1.Keys)
            {
                var i = key;
                foreach (var item in bar1[i])
                {
                    var t = item;
                    Bar1.Add(new PlacesEntitySchoolSeating(t, i));
                }
            }

            foreach (var key in bar2.Keys)
            {
                var i = key;
                foreach (var item in bar2[i])
                {
                    var t = item;
                    Bar2.Add(new PlacesEntitySchoolSeating(t, i));
                }
            }
        }

        /// <summary>
        /// Производит рассадку
        /// </summary>
        /// <param name="parametersSeating">параметры рассадки</param>
        /// <param name="stations">станции экзамена</param>
        /// <param name="participants">участники</param>
        /// <param name="examFormatCode">Код формата экзамена для которого осуществляется рассадка</param>
        public void Execute(ParametersSeating parametersSeating, 
                            List<StationEntitySeating> stations, 
                            List<ParticipantEntitySeating> participants, 
                            int examFormatCode)
        {
            // собираем список всех предметов на станциях
            using (var enumerator1 = stations.GetEnumerator())
            {
                // Each station is handled on its own, so places and participants of different
                // stations never mix in one DoSeat call.
                while (enumerator1.MoveNext())
                {
                    var station = enumerator1.Current;

                    var exams = new HashSet<int>();     //  список экзаменов
                    // Each auditory carries a collection of exam ids. UnionWith merges them, so an
                    // exam held in several auditoriums of a station is seated once for that
                    // station, not once per auditorium.
                    station.Auditory
                           .Where(x => x.ExamFormatCode == examFormatCode)
                           .Select(x => x.ExamGlobalId)
                           .Do(exams.UnionWith);

                    using (var enumerator2 = exams.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            // The Bar1, Bar2 and participant filters below are deferred queries.
                            // Every enumeration in DoSeat re-reads the current SchoolId values, so
                            // places filled for one category already count as taken for the next.
                            var exam = enumerator2.Current;

                            // 1 обор
                            var tmp1 = Bar1.Where(x => x.StationId == station.StationId && x.ExamGlobalId == exam);
                            // 2 обор
                            var tmp2 = Bar2.Where(x => x.StationId == station.StationId && x.ExamGlobalId == exam);

                            //  участники, которые однозначно идут на станцию и сдают данный предмет
                            var pttmp = participants.Where(x => x.ExamFormatCode == examFormatCode
                                                                    && x.StationId == station.StationId
                                                                    && x.ExamGlobalId == exam);

                            // Отсортировываем по категории участника.
                            DoSeatByCategory(tmp1, tmp2, pttmp.Where(x => x.ExamFormatCode == examFormatCode), parametersSeating);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Seats the participants of one station and exam in two passes over their categories, each
        /// in ascending order. The first pass takes those with LimitPotencial.Special and the
        /// second those with None, so special-needs participants claim places before regular ones.
        /// Example: categories {3, 1} are seated as Special-1, Special-3, None-1, None-3.
        /// </summary>
        public void DoSeatByCategory(IEnumerable<PlacesEntitySchoolSeating> schoolBar1,
                                     IEnumerable<PlacesEntitySchoolSeating> schoolBar2,
                                     IEnumerable<ParticipantEntitySeating> participant,
                                     ParametersSeating parametersSeating)
        {
            // The distinct categories present among these participants; a category with no
            // participants is never visited.
            var categoryList = new HashSet<int>(participant.Select(x => x.ParticipantCategory));

            foreach (var cat in categoryList.OrderBy(x => x))
            {
                // With IsSpecialSeat set, special participants may take only places marked
                // Special. Otherwise every place in either bar is open to them.
                if (parametersSeating.IsSpecialSeat)
                {
                    DoSeat(schoolBar1.Where(x => x.LimitPotencial == LimitPotencial.Special), 
                        schoolBar2.Where(x => x.LimitPotencial == LimitPotencial.Special), 
                        participant.Where(x => x.ParticipantCategory == cat && x.LimitPotencial == LimitPotencial.Special));
                }
                else
                {
                    DoSeat(schoolBar1, schoolBar2, participant.Where(x => x.ParticipantCategory == cat && x.LimitPotencial == LimitPotencial.Special));
                }
            }
            foreach (var cat in categoryList.OrderBy(x => x))
            {
                // проверяем, нужно ли участников с обыкновенной рассадкой отсаживать на специальную
                if (!parametersSeating.AllowNormalSeatToLimit)
                {
                    // Unless AllowNormalSeatToLimit is set, regular participants are held to None
                    // places. With it set, they can also fill Special places that the first pass
                    // left free.
                    DoSeat(schoolBar1.Where(x => x.LimitPotencial == LimitPotencial.None),
                        schoolBar2.Where(x => x.LimitPotencial == LimitPotencial.None),
                        participant.Where(x => x.ParticipantCategory == cat && x.LimitPotencial == LimitPotencial.None));
                }
                else
                {
                    DoSeat(schoolBar1, schoolBar2, participant.Where(x => x.ParticipantCategory == cat && x.LimitPotencial == LimitPotencial.None));
                }
            }
        }

        /// <summary>
        /// Fills free places one school and class at a time. GetMaxSchool names the next pair, with
        /// X3 places still needed, leaving out pairs already in syncSchools. Each pass writes that
        /// pair into shuffled free places of the emptier bar. The loop stops when GetMaxSchool
        /// returns null, or when neither bar has a free place.
        /// </summary>
        private void DoSeat(IEnumerable<PlacesEntitySchoolSeating> bar1,
                            IEnumerable<PlacesEntitySchoolSeating> bar2,
                            IEnumerable<ParticipantEntitySeating> participant)
        {
             // Pairs of school and class already seated in this call. They are passed back to
             // GetMaxSchool as its exclusion set.
             var syncSchools = new HashSet<Common.Entity.Tuple<Guid, string>>();

             var min = GetMaxSchool(participant, syncSchools);

             while (min != null)
             {
                 // GetMaxBar returns the bar with more free places. If even that bar has none,
                 // both are full and seating ends here.
                 var maxBar = GetMaxBar(bar1, bar2);

                if (maxBar.Where(z => z.SchoolId == Guid.Empty).Count() == 0)
                {
                    return;
                }

                // Free places are taken in shuffled order, so a school's participants are spread
                // at random over the chosen bar rather than filling it front to back.
                foreach (var bar in maxBar.Where(z => z.SchoolId == Guid.Empty).Shuffle())
                {
                    if (min.X3 == 0)
                    {
                        break;
                    }

                    // назначаем место и участника
                    bar.SchoolId = min.X1;
                    bar.ClassName = min.X2;
                    min.X3 -= 1;
                    // Every participant entry with this school and class loses one from
                    // ParticipantCount2, keeping that count in step with the places just filled.
                    participant.Where(x => x.SchoolId == bar.SchoolId && x.ClassName == bar.ClassName).Do(x => x.ParticipantCount2 -= 1);

                    // Recording the pair makes the next GetMaxSchool call skip it.
                    syncSchools.Add(new Common.Entity.Tuple<Guid, string>(bar.SchoolId, bar.ClassName));
                }

                // Example: bar1 has 3 free places, bar2 has 5, and the school needs 7. The first
                // pass picks bar2 and fills 5, leaving X3 = 2. Here GetMaxBar sees 3 against 0,
                // picks bar1, and fills the last 2.
                if (min.X3 > 0)
                {
                    // предыдущий список уже пустой, поэтому нужно брать список, который остался
                    maxBar = GetMaxBar(bar1, bar2);

                    foreach (var bar in maxBar.Where(z => z.SchoolId == Guid.Empty).Shuffle())
                    {
                        if (min.X3 == 0)
                        {
                            break;
                        }

                        // назначаем место и участника
                        bar.SchoolId = min.X1;
                        bar.ClassName = min.X2;
                        min.X3 -= 1;
                        participant.Where(x => x.SchoolId == bar.SchoolId && x.ClassName == bar.ClassName).Do(x => x.ParticipantCount2 -= 1);

                        syncSchools.Add(new Common.Entity.Tuple<Guid, string>(bar.SchoolId, bar.ClassName));
                    }
                }

                min = GetMaxSchool(participant, syncSchools);
            }
        }

        /// <summary>
        /// Получить разделитель с максимальным количеством оставшихся мест
        /// </summary>
        /// <param name="bar1">разделитель первого обора</param>
        /// <param name="bar2">разделитель второго обора</param>
        protected static IEnumerable<PlacesEntitySchoolSeating> GetMaxBar(IEnumerable<PlacesEntitySchoolSeating> bar1,
                                                                          IEnumerable<PlacesEntitySchoolSeating> bar2)
        {
            // Counts free places on every call, so it sees the assignments made since the last
            // call. Ties go to bar2: 4 free against 4 free returns bar2.
            return bar1.Count(x => x.SchoolId == Guid.Empty) > bar2.Count(x => x.SchoolId == Guid.Empty) ? bar1 : bar2;
        }

        /// <summary>
        /// DoSeat reads the result as school id X1, class name X2 and places still to fill X3. It
        /// passes the pairs already seated as exceptSchools and treats null as nothing left to
        /// seat.
        /// </summary>
        public abstract Common.Entity.Tuple<Guid, string, int> GetMaxSchool(IEnumerable<ParticipantEntitySeating> participants, HashSet<Common.Entity.Tuple<Guid, string>> exceptSchools);

        /// <summary>
        /// Получение разделителей на вариант рассадке
        /// </summary>
        /// <param name="bar1">Разделители в первом обор</param>
        /// <param name="bar2">Разделители во втором обор</param>
        /// <param name="maxBar">Максимальное число разделителей на одну аудиторию</param>
        /// <param name="ExamGlobalId">Идентификатор предмета</param>
        /// <param name="pl">Сгенерированные разделители для ряда и строки</param>
        public static void GetBar(
            Dictionary<int, HashSet<PlacesEntitySeating>> bar1,
            Dictionary<int, HashSet<PlacesEntitySeating>> bar2,
            int maxBar,
            int ExamGlobalId,
            IOrderedEnumerable<Common.Entity.Tuple<int, PlacesEntitySeating[]>> pl)
        {
            // Creates empty sets for an exam seen for the first time, so that the counts below can
            // be read without a missing key.
            if (!bar1.ContainsKey(ExamGlobalId))
            {
                bar1.Add(ExamGlobalId, new HashSet<PlacesEntitySeating>());
            }

            if (!bar2.ContainsKey(ExamGlobalId))
            {
                bar2.Add(ExamGlobalId, new HashSet<PlacesEntitySeating>());
            }

            // Only the first two elements of pl are read. With fewer than two, First throws
            // InvalidOperationException. When the exam has no places yet, bar1 takes the first
            // array and bar2 the second.
            if (bar1[ExamGlobalId].Count == 0 && bar2[ExamGlobalId].Count == 0)
            {
                // если разделителей нет на предмет, то просто их добавляем
                bar1[ExamGlobalId].UnionWith(pl.First().X2);
                bar2[ExamGlobalId].UnionWith(pl.Skip(1).First().X2); 
            }
            else
            {
                // Once either bar has reached maxBar, the smaller bar (bar1 on a tie) gets pl's
                // first array and the larger bar gets the second. Example: maxBar 10, bar1 with 12
                // and bar2 with 8 send the first array to bar2 and the second to bar1.
                if (maxBar <= bar1[ExamGlobalId].Count || maxBar <= bar2[ExamGlobalId].Count)
                {
                    // првоеряем, для какого обора не хватает 
                    if (bar1[ExamGlobalId].Count > bar2[ExamGlobalId].Count)
                    {
                        bar2[ExamGlobalId].UnionWith(pl.First().X2);
                        bar1[ExamGlobalId].UnionWith(pl.Skip(1).First().X2);
                    }
                    else
                    {
                        bar1[ExamGlobalId].UnionWith(pl.First().X2);
                        bar2[ExamGlobalId].UnionWith(pl.Skip(1).First().X2);                        
                    }
                }
                else
                {
                    // Below the limit it is the other way round: the larger bar gets the first
                    // array, and on a tie bar2 gets it. UnionWith ignores places that compare
                    // equal to ones already present.
                    if (bar1[ExamGlobalId].Count > bar2[ExamGlobalId].Count)
                    {
                        bar1[ExamGlobalId].UnionWith(pl.First().X2);
                        bar2[ExamGlobalId].UnionWith(pl.Skip(1).First().X2);                        
                    }
                    else
                    {
                        bar2[ExamGlobalId].UnionWith(pl.First().X2);
                        bar1[ExamGlobalId].UnionWith(pl.Skip(1).First().X2);
                    }
                }
            }
        }

        /// <summary>
        /// Выбирает лучший из вариантов рассадки, полученной по первым и вторым разделителям.
        /// </summary>
        /// <param name="execBySchool">вариант рассадки первого и второго оборов школьников по первым разделителям</param>
        /// <param name="execByClass">вариант рассадки первого и второго оборов школьников по вторым разделителям</param>
        public static SeatBaseExecutor GetBestSeat(SeatBaseExecutor execBySchool, SeatBaseExecutor execByClass)
        {
            // Copies every place of execBySchool's two bars with PlaceId set to Guid.Empty, so
            // copies that differ only in PlaceId can compare equal under the type's equality and
            // merge here.
            var checkSet = new HashSet<PlacesEntitySchoolSeating>();

            foreach (var x in execBySchool.Bar1)
            {
                var x1 = x;
                var tt = new PlacesEntitySchoolSeating(x, x1.ExamGlobalId);
                tt.PlaceId = Guid.Empty;
                tt.SchoolId = x1.SchoolId;
                tt.ClassName = x1.ClassName;
                checkSet.Add(tt);
            }

            foreach (var x in execBySchool.Bar2)
            {
                var x1 = x;
                var tt = new PlacesEntitySchoolSeating(x, x1.ExamGlobalId);
                tt.PlaceId = Guid.Empty;
                tt.SchoolId = x1.SchoolId;
                tt.ClassName = x1.ClassName;
                checkSet.Add(tt);
            }

            var rowSet = new HashSet<PlacesEntitySchoolSeating>();

            // Builds two shifted copies of each checked place: one with Col + 1 here and one with
            // Row + 1 in the next loop. Both go into the same set.
            foreach (var t in checkSet)
            {
                var tt = t;

                var tmp = new PlacesEntitySchoolSeating(tt, tt.ExamGlobalId);
                tmp.Col += 1;
                tmp.PlaceId = Guid.Empty;
                tmp.SchoolId = tt.SchoolId;
                tmp.ClassName = tt.ClassName;

                rowSet.Add(tmp);
            }

            foreach (var x in checkSet)
            {
                var x1 = x;

                var tt = new PlacesEntitySchoolSeating(x1, x1.ExamGlobalId);
                tt.Row++;
                tt.PlaceId = Guid.Empty;
                tt.SchoolId = x1.SchoolId;
                tt.ClassName = x1.ClassName;

                rowSet.Add(tt);
            }

            // The answer rests on the type's equality. execBySchool is kept only when all
            // column-shifted and row-shifted copies stay distinct, so the set holds exactly twice
            // as many entries. Any collision returns execByClass. Example: 10 checked places must
            // give 20 shifted copies. Only execBySchool's places are inspected.
            return rowSet.Count == checkSet.Count*2 ? execBySchool : execByClass;
        }

        /// <summary>
        /// Запись в базу данных результатов рассадки голосовых участников
        /// </summary>
        /// <param name="auditoriumAppointEntities">мастер-записи назначения аудиторий на станции говорения.</param>
        /// <param name="preparationAuditoriumAppointEntities">записи назначения аудиторий на подготовку к говорению</param>
        /// <param name="stationIds">идентификаторы станций экзамена, полученные в результате выполнения процедуры.</param>
        /// <param name="auditoryAppointDtos">список назначаемых аудиторий (DTO для сохранения в БД)</param>
        /// <param name="examGlobalIds">Идентификаторы предметов, подлежащих рассадке.</param>
        public static void WriteToDBVoice(List<PlaceAppointEntity> auditoriumAppointEntities,
                                               List<PlaceAppointEntity> preparationAuditoriumAppointEntities,
                                               Guid[] stationIds,
                                               List<AuditoryAppointDto> auditoryAppointDtos, 
                                               int[] examGlobalIds,
                                                List<AuditorySeatEntityDto> workers)
        {
            // Speaking-part DTOs carry the working place, its auditorium, the queue number and the
            // manual flag. The preparation DTOs below carry only the place, participant and exam.
            var places = auditoriumAppointEntities.Select(x => new PlacesEntityVoiceDto
                                                                   {
                                                                       PlaceId = x.VoiceWorkPlace.PlaceId,
                                                                       ParticipantId = x.Participant.ParticipantId,
                                                                       ExamGlobalId = x.ExamGlobalId,
                                                                       VoiceAuditoriumId = x.VoiceWorkPlace.Auditorium.AuditoriumId,
                                                                       QueueNumber = x.Queue,
                                                                       IsManual = x.Participant.IsManual
                                                                   }).ToArray();

            var preparationPlaces = preparationAuditoriumAppointEntities.Select(x => new PlacesEntityVoiceDto
                                                        { PlaceId = x.VoiceWorkPlace.PlaceId, ParticipantId = x.Participant.ParticipantId, ExamGlobalId = x.ExamGlobalId })
                                                                        .ToArray();


            // Cancels the seating for these stations and exams; IsManual is set to true on the
            // query.
            var cancelQuery = new CancelParticipantSeatVoiceQuery
                                  {
                                      StationIds = stationIds.ToArray(),
                                      ExamGlobalIds = examGlobalIds,
                                      IsManual = true
                                  };


            // The queries are queued in this order before Flush: cancel, auditorium appointments,
            // speaking places, preparation places, workers, and last the limit update for the
            // stations. The cancel step therefore comes ahead of all the writes.
            new Domain.Stations.StationEntityActions.DatabaseSeatDataSaver()
                .AddQuery(cancelQuery)
                .AddQuery(new AuditoriumAppointStoredSave().AddRange(auditoryAppointDtos))
                .AddQuery(new PlaceAppointEntitiesStored().AddRange(places))
                .AddQuery(new OrlSeatingTrainingStored().AddRange(preparationPlaces))
                .AddQuery(new ExecuteSeatWorkerStored().AddRange(workers))
                .AddQuery(new AuditoriumsUpdateLimitPotencial
                              {
                                  ExamGlobalIds = examGlobalIds
                              }.AddRange(stationIds))
                .Flush();
        }

        ///<summary>
        /// Записывает в БД рассадку для всех участников распределеннус в обычную аудиторию и в ауд. ограниченного зрения на всех станциях
        /// </summary>
        public static void WriteToDB(SeatBaseExecutor theBestSeat, List<StationEntitySeating> stations, int examFormatCode, int[] examGlobalIds)
        {
            // Both bars go into one set, so a place that compares equal in both is written once.
            var items = new HashSet<PlacesEntitySchoolSeating>(theBestSeat.Bar1);
            items.UnionWith(theBestSeat.Bar2);

            // Every write below runs on this session inside one transaction, so a failure in any
            // step rolls back all of them.
            var session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));
            using (var tr = session.BeginTransaction())
            {
                try
                {
                    // сохраняем информацию по аудиториям установленным на станции
                    new AppoinAuditoriumsStored{ExamFormatCode = examFormatCode}
                        .AddRange(stations)
                        .ExecuteNonQuery(session);

                    new AuditoriumsUpdateLimitPotencial
                    {
                        ExamGlobalIds = examGlobalIds
                    }.AddRange(stations.Select(x => x.StationId)).ExecuteNonQuery(session);

                    // Each WriteToDbParticipantStored call gets the places picked by its Where
                    // filter, together with the LimitPotencial and exam format set on the wrapper.
                    new WriteToDbParticipantStored
                            { LimitPotencial = LimitPotencial.Special, ExamFormatCode = examFormatCode}
                        .AddRange(items.Where(z => z.LimitPotencial == LimitPotencial.Special))
                        .ExecuteNonQuery(session);
                        
                    new WriteToDbParticipantStored
                            { LimitPotencial = LimitPotencial.None, ExamFormatCode = examFormatCode }
                        .AddRange(items.Where(z => z.LimitPotencial == LimitPotencial.Special))
                        .ExecuteNonQuery(session);

                    new WriteToDbParticipantStored
                            { LimitPotencial = LimitPotencial.None, ExamFormatCode = examFormatCode }
                        .AddRange(items.Where(z => z.LimitPotencial == LimitPotencial.None))
                        .ExecuteNonQuery(session);
                    
                    // Запись аудиторий к назначению
                    var workers = new List<AuditorySeatEntityDto>();

                    // Builds one worker row for each auditorium, exam id and worker in
                    // WorkersFightSeat. An auditorium with 2 exams and 3 workers gives 6 rows.
                    // Only auditoriums of this exam format are included.
                    foreach (var station in stations)
                    {
                        foreach (var auditory in station.Auditory.Where(x => x.ExamFormatCode == examFormatCode))
                        {
                            auditory.ExamGlobalId
                                    .ToList()
                                    .ForEach(x =>
                                                 {
                                                     foreach (var fightSeat in auditory.WorkersFightSeat)
                                                     {
                                                         var t = new AuditorySeatEntityDto();
                                                         t.AuditoryId = auditory.AuditoryId;
                                                         t.ExamGlobalId = x;
                                                         t.StationId = auditory.StationId;
                                                         t.WorkerId = fightSeat.StationWorkerId;

                                                         workers.Add(t);
                                                     }
                                                 });
                        }
                    }

                    new ExecuteSeatWorkerStored().AddRange(workers).ExecuteNonQuery(session);

                    // Stations are marked as appointed only after every write has run without
                    // throwing.
                    stations.Do(x => x.IsAppoint = true);
                    tr.Commit();
                }
                catch(Exception ex)
                {
                    // Rolls back, logs the message, then rethrows under the message WriteToDB,
                    // keeping the original exception as the inner exception.
                    tr.Rollback();
                    Components.Logger.GetLogger().Error(ex.Message, ex);

                    throw new Exception("WriteToDB",ex);
                }
            }
        }

        /// <summary>
        /// Sends places to the seating procedure in batches of Step. Each batch is removed from the
        /// caller's set, so items is empty when the method returns. The limit flag and format code
        /// go with every batch.
        /// </summary>
        private static void WriteToDBParticipant(ISession session, HashSet<PlacesEntitySchoolSeating> items, bool limit, int examFormatCode)
        {
            while (items.Count > 0)
            {
                // Take returns the first Step elements in set order. ExceptWith below removes
                // them, so each round reads the next batch until the set is empty.
                var tmp = items.Take(Step).ToArray();

                var xml = Serializer.Serialize(
                    tmp.Select(x =>
                               new PlacesEntityDto
                               {
                                   AuditoryId = x.AuditoryId,
                                   ClassName = x.ClassName,
                                   PlaceId = x.PlaceId,
                                   SchoolId = x.SchoolId,
                                   ExamGlobalId = x.ExamGlobalId,
                                   StationId = x.StationId
                               }).ToArray());

                items.ExceptWith(tmp);

                var execute = session.CreateSQLQuery(cmd);

                // Each batch carries the registration code from Seat as hash. The xml parameter is
                // bound as StringClob, so the serialized batch is passed as a large text value
                // rather than a length-limited string.
                execute.SetParameter("hash", Seat.RegistrationCode());
                execute.SetParameter("limit", limit);
                execute.SetParameter("xml", xml, NHibernateUtil.StringClob);
                execute.SetParameter("examFormatCode", examFormatCode);

                execute.ExecuteUpdate();
            }
        }

        /// <summary>
        /// записывает в бд назначения по распределению участников по подготовке к говорению
        /// </summary>
        public static void WriteToDBParticipantToPreparation(ISession session, IEnumerable<PlaceAppointEntity> appointEntities)
        {
            // Copying into a new set leaves the caller's sequence intact and drops entries that
            // compare equal. The copy is then drained Step entries at a time.
            var items = new HashSet<PlaceAppointEntity>(appointEntities);

            while (items.Count > 0)
            {
                var list = items.Take(Step).ToArray();

                var xml = Serializer.Serialize(
                    list.Select(x =>
                               new PlacesEntityVoiceDto
                                   {
                                       PlaceId = x.VoiceWorkPlace.PlaceId,
                                       ParticipantId = x.Participant.ParticipantId,
                                       ExamGlobalId = x.ExamGlobalId,
                                   }).ToArray());

                items.ExceptWith(list);

                // Each batch runs the preparation procedure with the registration code and the XML
                // of that batch only.
                var execute = session.CreateSQLQuery(OrlSeatingTrainingDtoFromXml);
                execute.SetParameter("hash", Seat.RegistrationCode());
                execute.SetParameter("xml", xml, NHibernateUtil.StringClob);

                execute.ExecuteUpdate();
            }
        }
        
        
        /// <summary>
        /// записывает в бд назначения по распределению участников по говорению
        /// </summary>
        public static void WriteToDBParticipantToVoice(ISession session, IEnumerable<PlaceAppointEntity> appointEntities)
        {
            // Works like the preparation write, but its DTOs also carry the speaking auditorium,
            // the queue number and the participant's manual flag.
            var items = new HashSet<PlaceAppointEntity>(appointEntities);

            while (items.Count > 0)
            {
                var list = items.Take(Step).ToArray();

                var xml = Serializer.Serialize(
                    list.Select(x =>
                               new PlacesEntityVoiceDto
                               {
                                   PlaceId = x.VoiceWorkPlace.PlaceId,
                                   ParticipantId = x.Participant.ParticipantId,
                                   ExamGlobalId = x.ExamGlobalId,
                                   VoiceAuditoriumId = x.VoiceWorkPlace.Auditorium.AuditoriumId,
                                   QueueNumber = x.Queue,
                                   IsManual = x.Participant.IsManual
                               }).ToArray());

                items.ExceptWith(list);


                var execute = session.CreateSQLQuery(OrlSeatingVoiceDtoFromXml);
                execute.SetParameter("hash", Seat.RegistrationCode());
                execute.SetParameter("xml", xml, NHibernateUtil.StringClob);

                execute.ExecuteUpdate();
            }
        }

        /// <summary>
        /// Drains the caller's set into the speaking-auditorium procedure in batches of Step, so
        /// the set is empty afterwards. The DTOs are serialized as they are, with no projection.
        /// </summary>
        private static void DoAppointAuditory(ISession session, HashSet<AuditoryAppointDto> auditoryAppoint)
        {
            while (auditoryAppoint.Count > 0)
            {
                var tmp = auditoryAppoint.Take(Step).ToArray();
                var xml = Serializer.Serialize(tmp);

                auditoryAppoint.ExceptWith(tmp);

                var execute = session.CreateSQLQuery(cmdVoiceAuditory);
                execute.SetParameter("xml", xml, NHibernateUtil.StringClob);

                execute.ExecuteUpdate();
            }
        }

        /// <summary>
        /// Collects a (station, auditorium, exam) triple for every appointment that has at least
        /// one seated participant, in auditoriums of this format whose status is ReadyToAppoint. It
        /// then writes the triples in batches of Step, each with the format code.
        /// </summary>
        private static void DoAppointAuditory(ISession session, IEnumerable<StationEntitySeating> stations, int examFormatCode)
        {
            var auditoryAppoint = new HashSet<Common.Entity.Tuple<Guid, Guid, int>>();

            foreach (var station in stations)
            {
                foreach (var auditory in station.Auditory
                                                .Where(x=>x.ExamFormatCode == examFormatCode)
                                                .Where(z=>z.AuditoryAppointStatus == AppointStatus.ReadyToAppoint))
                {
                    auditory.AuditoryAppoint.Where(x => x.ParticipantsSeat > 0)
                            .Do(z => auditoryAppoint.Add(new Common.Entity.Tuple<Guid, Guid, int>(station.StationId, 
                                                                                    auditory.AuditoryId, 
                                                                                    z.ExamGlobalId)));
                }
            }

            /* 
             * в БД писать не сразу	всё, а небольшими кусочками по 1000 штук
             */
            var c = 0;
            while (auditoryAppoint.Count > 0)
            {
                var tmp = auditoryAppoint.Take(Step).ToArray();
                // c adds up how many triples have been sent so far.
                c += tmp.Length;
                var xml = Serializer.Serialize(tmp.ToArray());

                auditoryAppoint.ExceptWith(tmp);

                var execute = session.CreateSQLQuery(cmdAuditory);
                execute.SetParameter("xml", xml, NHibernateUtil.StringClob);
                execute.SetParameter("examFormatCode", examFormatCode);

                execute.ExecuteUpdate();
            }
        }

        /// <summary>
        /// Resolves ISerializer from the container on every access, so each batch loop above
        /// resolves it once per batch.
        /// </summary>
        protected static ISerializer Serializer
        {
            get { return WinsdorContainer.GetContainer.Resolve<ISerializer>(); }
        }

        #region Назначение организаторов в аудиторию

        /// <summary>
        /// Назначение организаторов в ауди
        /// </summary>
        /// <param name="workers">организаторы</param>
        /// <param name="stations">станции</param>
        /// <param name="examIds">идент-ры предметов для рассадки</param>
        /// <param name="participantSeatInfo">распределение по аудиториям</param>
        /// <param name="examFormatCode">код формата экзамена</param>
        public static void SeatWorkers(List<WorkerEntitySeating> workers,
                                       List<StationEntitySeating> stations,
                                       int[] examIds,
                                       SeatBaseExecutor participantSeatInfo,
                                       int examFormatCode)
        {
            #region Назначение организаторов в ауди

            // Organizers are seated first, then assistants, then interlocutors. Each step gets
            // only the workers of its own position.
            var sw = workers.Where(x => x.Position == WorkerPositionCode.Organizer).ToList();
            SeatOrganizatorsInAuditorium(sw, stations, examIds, participantSeatInfo, examFormatCode);

            #endregion

            #region Назначение ассистентов в ауди

            var sw1 = workers.Where(x => x.Position == WorkerPositionCode.Assistant).ToList();
            SeatLaborants(sw1, stations, examIds, participantSeatInfo, examFormatCode);

            #endregion

            #region Назначение собеседников в ауди

            var sw2 = workers.Where(x => x.Position == WorkerPositionCode.Interlocutor).ToList();
            SeatInterlocuters(sw2, stations, examIds, participantSeatInfo, examFormatCode);

            #endregion
        }

        /// <summary>
        /// Назначения ассистентов в аудитории
        /// </summary>
        /// <param name="examFormatCode">код формата экзамена</param>
        public static void SeatLaborants(List<WorkerEntitySeating> workers,
                                       List<StationEntitySeating> stations,
                                       int[] examIds,
                                       SeatBaseExecutor participantSeatInfo,
                                       int examFormatCode)
        {
            foreach (var station in stations)
            {
                foreach (var auditory in station.Auditory.Where(x => x.ExamFormatCode == examFormatCode))
                {
                    // Assistants come from each auditorium's own worker list. Each one is added to
                    // WorkersFightSeat and flagged IsFightSeat, which WriteToDB later reads.
                    var laborant = auditory.GetWorkers(WorkerPositionCode.Assistant);

                    foreach (var w in laborant)
                    {
                        auditory.WorkersFightSeat.Add(w);
                        w.IsFightSeat = true;
                    }
                }
            }
        }

        /// <summary>
        /// Назначения собеседников в аудитории
        /// </summary>
        public static void SeatInterlocuters(List<WorkerEntitySeating> workers,
                                       List<StationEntitySeating> stations,
                                       int[] examIds,
                                       SeatBaseExecutor participantSeatInfo,
                                       int examFormatCode)
        {

            foreach (var station in stations)
            {
                foreach (var auditory in station.Auditory.Where(x => x.ExamFormatCode == examFormatCode))
                {
                    // Same as for assistants, using the interlocutors listed on each auditorium.
                    var laborant = auditory.GetWorkers(WorkerPositionCode.Interlocutor);

                    foreach (var w in laborant)
                    {
                        auditory.WorkersFightSeat.Add(w);
                        w.IsFightSeat = true;
                    }
                }
            }
        }

        /// <summary>
        /// Назначение организаторов в ауди
        /// </summary>
        public static void SeatOrganizatorsInAuditorium(List<WorkerEntitySeating> workers,
                                                        List<StationEntitySeating> stations,
                                                        int[] examIds,
                                                        SeatBaseExecutor participantSeatInfo,
                                                        int examFormatCode)
        {
            // все участники, кто рассажен по станциям
            var items = new HashSet<PlacesEntitySchoolSeating>(participantSeatInfo.Bar1);
            // Union of both bars. Free places with SchoolId Guid.Empty stay in, and in the rule
            // list below they form their own station-auditorium group with their count.
            items.UnionWith(participantSeatInfo.Bar2);

            // создаем список станция/аудитория/школа = кол-во участников, которые сдают в данной аудитории, станции предмет
            // кол-во организаторов в аудитории он будет использовать для назначения только тех организаторов, которых хватит для порсадки
            var stationAuditoryRule = items.GroupBy(_w => new {_w.StationId, _w.AuditoryId, _w.SchoolId})
                                           .Select(g => new StationAuditorySchoolEntity(g.Key.StationId, g.Key.AuditoryId, g.Key.SchoolId, g.Count()))
                                           .ToArray();

            // устанавливаем список предметов
            var appointToSubject = new HashSet<int>();
            // Subject codes of the exams being seated. Worker profiles are narrowed to these
            // codes.
            var subj = DatExams.FindAll(examIds).Select(x => x.SubjectCode.SubjectCode).ToArray();

            // создаем список станция/список кодов предметов
            // это диапозон код предметов, на которые назначены участники в данной станции
            var stationSubject =
                stations.GroupBy(p => p.StationId)
                        .Select(g => new {Id = g.Key, Ex = g.Where(c => c.StationId == g.Key).Aggregate(new HashSet<int>(), (total, next) =>
                                                                                                                               {
                                                                                                                                   // рассадка по предметам в аудиториях
                                                                                                                                   next.Auditory
                                                                                                                                       .Where(x=>x.ExamFormatCode == examFormatCode)
                                                                                                                                       .Do(z => total.UnionWith(z.ExamGlobalId));
                                                                                                                                   // The accumulator set is created once per station
                                                                                                                                   // group, so each station id maps to the union of
                                                                                                                                   // exam ids (not subject codes) of its auditoriums in
                                                                                                                                   // this format. Grouping first gives ToDictionary
                                                                                                                                   // unique keys.
                                                                                                                                   return total;
                                                                                                                               })})
                        .ToDictionary(x => x.Id, y => y.Ex);
            
            // проверяем, на какие предметы могут быть назначены организаторы
            foreach (var workerEntity in workers)
            {
                // Cuts the worker's profile down to the subjects of this seating, then compares it
                // with the subjects the worker already has appointments for.
                workerEntity.SubjectCodeProfile.IntersectWith(subj);
                appointToSubject.Clear();

                // имеющиеся назначения
                workerEntity.StationExams.Do(x => x.ExamGlobalIds.ToList()
                                                             .ForEach(z =>
                                                             {
                                                                 var exam = DatExams.Find(z);
                                                                 appointToSubject.Add(exam.SubjectCode.SubjectCode);
                                                             }));

                // toRemove is deferred and reads appointToSubject, which is cleared for the next
                // worker. It is therefore used only inside this iteration.
                var toRemove = workerEntity.SubjectCodeProfile.Intersect(appointToSubject);

                if (toRemove.Any())
                {
                    // удаляем назначения на предметы, входящие в профиль
                    foreach (var item in workerEntity.StationExams)
                    {
                        // Example: a profile {1, 2} and existing appointments in subject 2 remove
                        // every subject-2 exam id from all of the worker's StationExams entries.
                        // Subject-1 exams stay.
                        item.ExamGlobalIds.RemoveWhere(z =>
                                                           {
                                                               var exam = DatExams.Find(z);
                                                               return toRemove.Contains(exam.SubjectCode.SubjectCode);
                                                           });
                    }
                }
            }

            // так мы получим все задействаванные аудитории
            var auditories = new HashSet<AuditoryEntitySeating>();
            // All auditoriums of this format across the stations. A station whose search fails is
            // taken out of this set in the loop below.
            stations.Do(x => auditories.UnionWith(x.Auditory.Where(y => y.ExamFormatCode == examFormatCode)));

            // опять же проверяем, на какие предметы могут быть назначены организаторы, сейчас мере того, как было назначено
            auditories.Do(x => x.GetWorkers(WorkerPositionCode.Organizer).Do(z => z.SubjectCodeProfile.IntersectWith(subj)));

            while (true)
            {
                // Example: an auditorium that needs 2 organizers and has 1 in WorkersFightSeat is
                // in toSeat. With 2 it is not.
                var toSeat = auditories.Where(x => x.OrganizatorInAuditoriumNeeded - 
                                                   x.WorkersFightSeat
                                                    .Where(y => y.Position == WorkerPositionCode.Organizer)
                                                    .Count() > 0)
                                       .ToArray(); // аудитории, в которые нужно выполнить назначения

                // The loop ends when every auditorium still searched has enough organizers.
                if (toSeat.Length == 0) return;

                // Each round gives at most one worker to each auditorium still short, then the
                // while loop recomputes the list. Every searched auditorium came from stations, so
                // stationSubject always has an entry for its station.
                foreach (var auditory in toSeat)
                {
                    // ищем организаторов, которх можно назначить
                    var worker = SeatWorkersAlg.GetOneWorker(auditory,
                                                             workers.Where(x => x.IsFightSeat == false),
                                                             stationSubject[auditory.StationId],
                                                             stationAuditoryRule.Where(x => x.Station == auditory.StationId));

                    // No suitable worker: the station's auditoriums fall back to their preset
                    // organizers, the flags are cleared and the station leaves the search; the
                    // while loop then checks the other auditoriums again.
                    if (worker == null)
                    {
                        // назначение не было совершено, сбрасываем назначения организаторов в аудиториях станции
                        stations.Where(x => x.StationId == auditory.StationId)
                                .Do(z => z.Auditory
                                          .Where(x => x.ExamFormatCode == examFormatCode)
                                          .Do(x =>
                                              {
                                                  // Устанавливаем список пожарников всех
                                                  x.WorkersFightSeat.Clear();
                                                  x.WorkersFightSeat.UnionWith(x.GetWorkers(WorkerPositionCode.Organizer));

                                                  // снимаем отметку о назначении с организаторов
                                                  foreach (var workerEntity in x.GetWorkers(WorkerPositionCode.Organizer))
                                                  {
                                                      workerEntity.IsFightSeat = false;
                                                  }
                                              }));
                        // Removing the station's auditoriums stops the while loop from retrying
                        // them. This ends the search for the whole station, even for auditoriums
                        // that were already complete.
                        auditories.RemoveWhere(x => x.StationId == auditory.StationId);
                        break;
                    }

                    // Only free workers (IsFightSeat false) are offered to GetOneWorker. The
                    // chosen one is added to this auditorium here.
                    auditory.WorkersFightSeat.Add(worker);
                }
            }
    }

        #endregion
    }
}
