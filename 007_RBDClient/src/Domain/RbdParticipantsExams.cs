/*
 * Maps a participant's exam entry to the rbd_ParticipantsExams table and gathers the queries that
 * read, count, batch-load, delete and update these rows. Instance methods work on one entry and
 * its links: one station link, one school link, an exam passport and history rows. Static methods
 * run criteria or raw SQL over many participants, schools or stations. Long id lists are split
 * into fixed-size batches, and empty input returns an empty result without querying. The DTO
 * queries share one SQL template whose WHERE clause is filled in by each caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Common.Enums;
using IDtoBase = TORNETOR.Client.Dto.Interfaces.DtoBase;

namespace RBD.Client.Domain
{
    using Iesi.Collections.Generic;
    /// <summary>
    /// Класс экзаменов для участника
    /// </summary>
    [ActiveRecord("rbd_ParticipantsExams", Lazy = true)]
    public partial class RbdParticipantsExams : BaseGuidCreateDate<RbdParticipantsExams>
    {
        /// <summary>Идентификатор</summary>
        private Guid id;

        /// <summary>Участник</summary>
        private RbdParticipants participant;

        /// <summary>Предмет</summary>
        private DatExams exam;

        /// <summary>Привязки к ППС</summary>
        private ISet<RbdParticipantsExamsOnStation> participantsExamsOnStation;

        /// <summary>Решения по участнику</summary>
        private ISet<RbdParticipantExamDecisions> decision;

        /// <summary>Привязки к ППЭ - для ЕГЭ вывоза тоже</summary>
        private ISet<RbdParticipantsExamsOnSchool> participantsExamsOnSchool;

        /// <summary>Месторасположение экзаменов у участников</summary>
        private IList<RbdExamPassport> examPassports;

        /// <summary>Формат сдачи</summary>
        private ExamFormatCode examFormatCode;

        /// Запрос получения списка участников
        private const string FindDtoAllQuery = @"
                SELECT 
                    pe.ParticipantsExamsID as DtoID,                    
                    pe.REGION as Region,
                    pe.ParticipantID as Participant,
                    pe.ExamGlobalID as Exam,
                    pe.CreateDate,
                    pe.UpdateDate,
                    CAST(ep.ExamPassStatus as INTEGER) as ExamPassStatusProperty,
                    pe.ExamFormatCode AS ExamFormatCode
                FROM 
	                rbd_ParticipantsExams pe 
	                JOIN rbd_Participants p on p.ParticipantID = pe.ParticipantID
	                LEFT JOIN rbd_ExamPassport ep ON ep.ParticipantsExamsId = pe.ParticipantsExamsID
                        AND ep.ExamPassStatus < 8
                WHERE {0}";

        /// <summary>
        /// Unlike the shared template, every join here is an inner join. A row comes back only if
        /// the entry is bound to a station exam and has a passport with status below 8. The result
        /// has no ExamFormatCode column, so that DTO field is not set from this query.
        /// </summary>
        private const string FindDtoAllWithPassportsByStationsQuery = @"
                SELECT 
                    pe.ParticipantsExamsID as DtoID,                    
                    pe.REGION as Region,
                    pe.ParticipantID as Participant,
                    pe.ExamGlobalID as Exam,
                    pe.CreateDate,
                    pe.UpdateDate,
                    CAST(ep.ExamPassStatus as INTEGER) as ExamPassStatusProperty
                FROM 
                    rbd_ParticipantsExams pe 
                    JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
                    JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                    JOIN rbd_ExamPassport ep ON ep.ParticipantsExamsId = pe.ParticipantsExamsID
                        AND ep.ExamPassStatus < 8
                WHERE {0}";

        /// <summary>
        /// Конструктор
        /// </summary>
        public RbdParticipantsExams()
        {
            // Only the station and school sets are created here, so IsDistributed,
            // AddExamsOnStation and AddExamOnSchool work on a new, unsaved entry. Decision and
            // ExamPassports stay null until NHibernate loads the entry.
            ParticipantsExamsOnStation = new HashedSet<RbdParticipantsExamsOnStation>();
            ParticipantsExamsOnSchool = new HashedSet<RbdParticipantsExamsOnSchool>();

            // Both dates take separate readings of DateTimeService.Now, so on a new instance they
            // may differ slightly.
            CreateDate = DateTimeService.Now;
            UpdateDate = DateTimeService.Now;
        }

        #region Properties

        /// <summary>
        /// Идентификатор
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, "ParticipantsExamsID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id
        {
            // Overrides the base Id so the attribute above can map it to ParticipantsExamsID,
            // generated as a GuidComb when the row is saved.
            get => id;
            set => id = value;
        }

        /// <summary>
        /// Участник
        /// </summary>
        [BelongsTo("ParticipantID", Lazy = FetchWhen.OnLaunch)]
        public virtual RbdParticipants Participant
        {
            get => participant;
            set => participant = value;
        }

        /// <summary>
        /// Предмет
        /// </summary>
        [BelongsTo("ExamGlobalID", NotNull = true)]
        public virtual DatExams Exam
        {
            // The mapping marks ExamGlobalID as not null, and AddExamsOnStation and
            // NotOpusExamsFilter read Exam without a null check, so every saved entry needs an
            // exam.
            get => exam;
            set => exam = value;
        }

        /// <summary>
        /// Привязки к ППС
        /// </summary>
        [HasMany(Table = "rbd_ParticipantsExamsOnStation", ColumnKey = "ParticipantsExamsID",
            Cascade = ManyRelationCascadeEnum.AllDeleteOrphan, Lazy = true, Inverse = true)]
        public virtual ISet<RbdParticipantsExamsOnStation> ParticipantsExamsOnStation
        {
            // The mapping is inverse, so the child's ParticipantExam reference writes the foreign
            // key. Adding a link to this set alone does not store it, which is why
            // AddExamsOnStation sets ParticipantExam and calls Create.
            get => participantsExamsOnStation;
            set => participantsExamsOnStation = value;
        }

        /// <summary>
        /// Решения по участнику
        /// </summary>
        [HasMany(Table = "rbd_ParticipantExamDecisions", ColumnKey = "ParticipantsExamsID",
            Cascade = ManyRelationCascadeEnum.AllDeleteOrphan, Lazy = true, Inverse = true)]
        public virtual ISet<RbdParticipantExamDecisions> Decision
        {
            get => decision;
            set => decision = value;
        }

        /// <summary>
        /// Привязки к ППЭ - для ЕГЭ вывоза тоже
        /// </summary>
        [HasMany(Table = "rbd_ParticipantsExamsOnSchool", ColumnKey = "ParticipantsExamsID",
            Cascade = ManyRelationCascadeEnum.AllDeleteOrphan, Lazy = true, Inverse = true)]
        public virtual ISet<RbdParticipantsExamsOnSchool> ParticipantsExamsOnSchool
        {
            get => participantsExamsOnSchool;
            set => participantsExamsOnSchool = value;
        }

        /// <summary>
        /// Месторасположение экзаменов у участников
        /// </summary>
        [HasMany(Table = "rbd_ExamPassport", ColumnKey = "ParticipantsExamsId",
            Lazy = true, Cascade = ManyRelationCascadeEnum.AllDeleteOrphan, Inverse = true)]
        public virtual IList<RbdExamPassport> ExamPassports
        {
            get => examPassports;
            set => examPassports = value;
        }

        /// <summary>
        /// Формат сдачи
        /// </summary>
        [Property(Column = "ExamFormatCode")]
        public virtual ExamFormatCode ExamFormatCode
        {
            get => examFormatCode;
            set => examFormatCode = value;
        }
        #endregion


        /// <summary>
        /// Метод возвращает кол-во участников по предметам из фильтра
        /// </summary>
        /// <param name="filter">Фильтр предметов</param>
        /// <returns>Кол-во уч-ков</returns>
        public static int GetParticipantsCount(IExamMainControl filter)
        {
            // Counts join rows, not distinct people: one participant with two of the selected
            // exams adds 2. Only participants whose DeleteType is 0 are counted.
            var q = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql, $@"   
                select count(*) from rbd_ParticipantsExams pe
                inner join rbd_Participants p
                    on pe.ParticipantID = p.ParticipantID
                where pe.ExamGlobalID in (:examGlobalID) and p.DeleteType = 0");
            // filter.Exams fills the IN list, and each id becomes its own bound parameter.
            q.SetParameterList("examGlobalID", filter.Exams);
            return q.Execute();
        }

        /// <summary>
        /// Получить количество участников
        /// </summary>
        /// <param name="governmentId">ID округа</param>
        /// <param name="areaId">ID района</param>
        /// <param name="exam">Предмет</param>
        /// <param name="limitPotential">Ограниченные возможности</param>
        /// <returns>Количество участников</returns>
        public static int GetParticipantsCount(Guid? governmentId, Guid? areaId, DatExams exam, bool limitPotential)
        {
            // The optional district and area conditions are added to the SQL text only when their
            // ids have values. Limited-abilities adds a literal condition with no parameter. The
            // school join drops participants with no registration school, and schools whose
            // DeleteType is not 0.
            var qString = $@"   
                                select count(*) from rbd_ParticipantsExams pe
                                inner join rbd_Participants p
		                            on pe.ParticipantID = p.ParticipantID and p.DeleteType = 0
	                            inner join rbd_Schools s
		                            on s.SchoolID = p.SchoolRegistration and s.DeleteType = 0
                                where ExamGlobalID = :examGlobalID {(governmentId.HasValue ? " and s.GovernmentID = :governmentId" : "")} {(areaId.HasValue ? " and s.AreaFK = :areaId" : "")} {(limitPotential ? " and p.LimitPotencial = 1" : string.Empty)}";
            var q = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql, qString);
            // exam must not be null, because its ExamGlobalID is read here.
            q.SetParameter("examGlobalID", exam.ExamGlobalID);
            // Each SetParameter call must match the condition added above. Binding a name that is
            // not in the SQL text, or leaving one unbound, breaks the query.
            if (governmentId.HasValue)
            {
                q.SetParameter("governmentId", governmentId.Value);
            }
            if (areaId.HasValue)
            {
                q.SetParameter("areaId", areaId.Value);
            }

            return q.Execute();
        }    

        /// <summary>
        /// Найти по участник-экзамен
        /// </summary>
        /// <param name="participantId">Идентификатор участника</param>
        /// <param name="examGlobalId">Идентификатор предмета</param>
        /// <returns>Результат</returns>
        public static RbdParticipantsExams Find(Guid participantId, int examGlobalId)
        {
            // Matches on the participant's id and the exam's global id. FindFirst returns one
            // matching entry.
            return FindFirst(Restrictions.Eq("Participant.Id", participantId), Restrictions.Eq("Exam.ExamGlobalID", examGlobalId));
        }

        /// <summary>
        /// Найти связи по идентификатору тестового типа
        /// </summary>
        /// <param name="participantId">Идентификатор участника</param>
        /// <param name="testTypeCode">Тестовый тип</param>
        /// <returns>Результат</returns>
        public static RbdParticipantsExams[] FindByTestTypeCode(Guid participantId, int testTypeCode)
        {
            // Participant and Exam each get a subcriteria join. GetCriteriaByAlias("this") goes
            // back to the root first, so the Exam join hangs off the entry itself and not off
            // Participant.
            var criteria = DetachedCriteria.For<RbdParticipantsExams>("this")
                .CreateCriteria("Participant")
                .Add(Restrictions.Eq("Id", participantId))
                .GetCriteriaByAlias("this")
                .CreateCriteria("Exam")
                .Add(Restrictions.Eq("TestTypeCode", testTypeCode));

            return FindAll(criteria);
        }

        /// <summary>
        /// Найти dto привязок к экзамену для множества участников
        /// </summary>
        /// <param name="participants">Множество участников</param>
        /// <returns>Найденные участники</returns>
        public static ParticipantsExamsDto[] FindHugeByParticipants(IEnumerable<ParticipantsDto> participants)
        {
            // Materialized once, so the input sequence is read a single time.
            var participantsArr = participants.ToArray();

            if (participantsArr.Length == 0) return new ParticipantsExamsDto[0];
            // Loads every entry for the participants' registration schools, then filters in memory
            // below. Entries of other pupils at the same schools are fetched and dropped.
            var uniqueSchoolsIds = participantsArr.Select(c => c.SchoolRegistration).Distinct();
            // A HashSet gives constant-time lookups in the filter below, and duplicate participant
            // ids fold into one.
            var participantsIds = new HashSet<Guid>(participantsArr.Select(c => c.DtoID));
            var examsDtos = FindAllBySchools(uniqueSchoolsIds.ToArray());
            // Keeps only rows whose Participant id was passed in. A participant with several
            // passports below status 8 can appear once per passport, because of the template's
            // LEFT JOIN.
            return examsDtos.Where(c => participantsIds.Contains(c.Participant)).ToArray();
        }

        /// <summary>
        /// Найти связи по участнику-предмету
        /// </summary>
        /// <param name="participants">Множество ID участников</param>
        /// <param name="examGlobalId">Идентификатор предмета</param>
        /// <returns>Найденные связи</returns>
        public static RbdParticipantsExams[] FindAllByParticipantsExams(Guid[] participants, int examGlobalId)
        {
            // An empty array returns early, before any criteria is built.
            if (participants.Length == 0) return new RbdParticipantsExams[0];
            var rpes = new List<RbdParticipantsExams>();
            var ppl = new List<Guid>();
            var iteration = participants.Length;
            var n = 0;
            foreach (var p in participants)
            {
                n++;
                ppl.Add(p);
                // Sends a query every 200 ids and once more at the last id. For 450 ids: queries
                // at n = 200, 400 and 450, with 200, 200 and 50 ids. The list is cleared after
                // each query so batches never overlap.
                if (n % 200 != 0 && n != iteration) continue;
                var criteria = DetachedCriteria.For<RbdParticipantsExams>("this")
                    .Add(Restrictions.In("Participant.Id", ppl.ToArray()))
                    .Add(Restrictions.Eq("Exam.ExamGlobalID", examGlobalId));
                rpes.AddRange(FindAll(criteria));
                ppl.Clear();
            }
            return rpes.ToArray();
        }

        /// <summary>
        /// Найти связи по участнику-предмету
        /// </summary>
        /// <param name="participantsId">Множество ID участников</param>
        /// <param name="exams">Множество идентификаторов предметов</param>
        /// <returns>Найденные связи</returns>
        public static RbdParticipantsExams[] FindAllByParticipantsExams(IEnumerable<Guid> participantsId, IEnumerable<int> exams)
        {
            // The id sequence is counted here, counted again for iteration and then enumerated, so
            // it is read several times.
            if (participantsId.Count() == 0)
            {
                return new RbdParticipantsExams[0];
            }
            var rpes = new List<RbdParticipantsExams>();
            var ppl = new List<Guid>();
            var iteration = participantsId.Count();
            var n = 0;
            foreach (var p in participantsId)
            {
                n++;
                ppl.Add(p);
                // Same 200-id batching as the overload above. Each batch also filters by the whole
                // exam list, which is copied to a list on every batch.
                if (n % 200 != 0 && n != iteration) continue;
                var criteria = DetachedCriteria.For<RbdParticipantsExams>("this")
                    .Add(Restrictions.In("Participant.Id", ppl.ToArray()))
                    .Add(Restrictions.In("Exam.ExamGlobalID", exams.ToList()));
                rpes.AddRange(FindAll(criteria));
                ppl.Clear();
            }
            return rpes.ToArray();
        }

        /// <summary>
        /// Удалить дополнительные доп. волны для участников
        /// </summary>
        /// <param name="participants">Множество ID участников</param>
        public static void DeleteAdditionalWavePlanning(IEnumerable<Guid> participants)
        {
            // Deletes station links of the selected participants' entries whose exam has WaveCode
            // 3. The join also requires the link's ExamGlobalID to equal the entry's.
            var q1 = new SimpleQuery<object>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql, @"
				DELETE FROM rbd_ParticipantsExamsOnStation WHERE ParticipantsExamsOnStationID in
				(
					SELECT pes.ParticipantsExamsOnStationID
					FROM rbd_ParticipantsExamsOnStation pes
					JOIN rbd_ParticipantsExams pe ON pes.ParticipantsExamsID = pe.ParticipantsExamsID AND pe.ExamGlobalID = pes.ExamGlobalID
					JOIN dat_Exams ex ON pe.ExamGlobalID = ex.ExamGlobalID AND ex.WaveCode	= 3
					WHERE pe.ParticipantID IN (:pp)
				)				
			");
            // The participant sequence is read once for each of the two statements.
            q1.SetParameterList("pp", participants.ToArray());
            q1.Execute();


            // Runs after the link delete. If it ran first, the link query's join to
            // rbd_ParticipantsExams would match nothing, and those station links would stay
            // behind.
            var q2 = new SimpleQuery<object>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql, @"
				DELETE from rbd_ParticipantsExams Where ParticipantsExamsID in
				(
					SELECT pe.ParticipantsExamsID FROM rbd_ParticipantsExams pe 
					JOIN dat_Exams ex ON pe.ExamGlobalID = ex.ExamGlobalID AND ex.WaveCode = 3
					WHERE pe.ParticipantID IN (:pp)
				)
			");
            q2.SetParameterList("pp", participants.ToArray());
            q2.Execute();
        }

        /// <summary>
        /// Найти участников-ны
        /// </summary>
        /// <param name="participant">Участник</param>
        /// <returns>Участники-ны</returns>
        public static RbdParticipantsExams[] FindAllByParticipant(Guid participant)
        {
            // Returns every entry of one participant, with no filter on exam.
            return FindAll(Restrictions.Eq("Participant.Id", participant));
        }

        /// <summary>
        /// Найти участников-ны
        /// </summary>
        /// <param name="participants">Участник</param>
        /// <returns>Участники-ны</returns>
        public static RbdParticipantsExams[] FindAllByParticipants(Guid[] participants)
        {
            // The array goes into one IN restriction without the 200-id batching used in
            // FindAllByParticipantsExams.
            return FindAll(Restrictions.In("Participant.Id", participants));
        }
        
        /// <summary>
        /// Получить экзаменационный пропуск
        /// </summary>
        /// <returns>Экзаменационный пропуск</returns>
        public virtual RbdExamPassport GetExamPassport()
        {
            // Looks the passport up by this entry's Id through RbdExamPassport.
            return RbdExamPassport.GetExamPassport(Id);
        }

        /// <summary>
        /// Распечатать пропуск
        /// </summary>
        public virtual void PrintPass()
        {
            // Passes this entry itself, so printing uses the loaded entry, not just its id.
            RbdExamPassport.PrintPass(this);
        }

        /// <summary>
        /// Распечатать пропуска
        /// </summary>
        /// <param name="participantExamIds"></param>
        public static void PrintPasses(IEnumerable<Guid> participantExamIds)
        {
            var ids = participantExamIds.ToArray();
            // Loads the entries by primary key, then prints each loaded entry in turn.
            FindAll(ids).Do(x => x.PrintPass());
        }

        /// <summary>
        /// Установить статус экзамена для участника
        /// </summary>
        /// <param name="examPassType">Тип прохождения экзамена</param>
        public virtual void SetExamPassStatus(ExamPassType examPassType)
        {
            var passport = GetExamPassport();
            // If the entry has no passport, nothing happens and no error is raised.
            passport?.SetExamPassStatus(examPassType);
        }
        /// <summary>
        /// Создать историю изменения
        /// </summary>
        /// <param name="actionType">Тип действия</param>
        public virtual void CreateHistoryRecord(PEActionType actionType)
        {
            // Copies the entry's own fields, including its Id as ParticipantsExamsID, into a
            // history row stamped with the current time.
            var history = new RbdParticipantsExamsHistory
            {
                Region = Region,
                Participant = Participant,
                Exam = Exam,
                ParticipantsExamsID = Id,
                CreateDate = CreateDate,
                UpdateDate = UpdateDate,
                ImportCreateDate = ImportCreateDate,
                ImportUpdateDate = ImportUpdateDate,
                HistoryDate = DateTimeService.Now,
                ActionType = actionType
            };
            // Create is called on the history row only; the entry itself is not saved here.
            history.Create();
        }

        /// <summary>
        /// Копирование истории заблокированных участников
        /// </summary>
        /// <param name="participant">Участник</param>
        public virtual void CopyHistoryBlocked(RbdParticipants participant)
        {
            // Differs from CreateHistoryRecord in two ways: the participant comes from the
            // argument, not from this entry, and the action is always Blocked.
            var history = new RbdParticipantsExamsHistory()
            {
                Region = Region,
                Participant = participant,
                Exam = Exam,
                ParticipantsExamsID = Id,
                CreateDate = CreateDate,
                UpdateDate = UpdateDate,
                ImportCreateDate = ImportCreateDate,
                ImportUpdateDate = ImportUpdateDate,
                HistoryDate = DateTimeService.Now,
                ActionType = PEActionType.Blocked
            };

            // Only the history row is created; this entry is left unchanged.
            history.Create();
        }

        /// <summary>
        /// Участники распределены на ППЭ
        /// </summary>
        public virtual bool IsDistributed => ParticipantsExamsOnStation.Count > 0;

        /// <summary>
        /// Сбросить распределение
        /// </summary>
        public virtual void ClearDistributed()
        {
            // An entry with no station link returns without any database call.
            if (!IsDistributed)
                return;

            // Only the first link is removed. The rest of the class keeps at most one link per
            // entry, because AddExamsOnStation reuses an existing link.
            var pes = ParticipantsExamsOnStation.First();
            ParticipantsExamsOnStation.Remove(pes);

            // The link leaves the set before Delete is called, so the in-memory collection matches
            // the database afterwards.
            pes.Delete();
        }

        /// <summary>
        /// Добавить привязку к ППС
        /// </summary>
        /// <param name="stationExam">Привязка ППС-Предмет</param>
        /// <returns>Ссылка на привязку</returns>
        public virtual RbdParticipantsExamsOnStation AddExamsOnStation(RbdStationsExams stationExam)
        {
            RbdParticipantsExamsOnStation peos;

            // An entry that already has a link gets that link moved to the new station exam. This
            // method calls no save on the moved link; the change is stored only if the session
            // flushes it.
            if (IsDistributed)
            {
                peos = ParticipantsExamsOnStation.First();
                peos.StationExam = stationExam;
            }
            else
            {
                // Создаем привязку.
                peos = new RbdParticipantsExamsOnStation
                {
                    Id = Guid.NewGuid(),
                    ExamGlobalID = Exam.ExamGlobalID,
                    ParticipantExam = this,
                    StationExam = stationExam,
                };
                // Create stores the new link right away, and it is added to the set so
                // IsDistributed is true at once. For example, a second call on the same entry then
                // takes the reuse branch above.
                peos.Create();
                ParticipantsExamsOnStation.Add(peos);
            }
            return peos;
        }

        /// <summary>
        /// Добавить привязку к ППЭ
        /// </summary>
        /// <param name="school">ППЭ</param>
        /// <returns>Ссылка на привязку</returns>
        public virtual RbdParticipantsExamsOnSchool AddExamOnSchool(RbdSchools school)
        {
            RbdParticipantsExamsOnSchool peos;

            // Same rule as for stations: an existing school link is moved to the new school,
            // otherwise one is created, so an entry has at most one school link through this
            // method.
            if (ParticipantsExamsOnSchool.Count > 0)
            {
                peos = ParticipantsExamsOnSchool.First();
                peos.School = school;
            }
            else
            {
                // Создаем привязку.
                peos = new RbdParticipantsExamsOnSchool
                {
                    Id = Guid.NewGuid(),
                    CreateDate = DateTimeService.Now,
                    ParticipantExam = this,
                    UpdateDate = DateTimeService.Now,
                    School = school,
                };
                // The new school link gets a fresh Guid and both dates set to now before Create
                // stores it.
                peos.Create();
                ParticipantsExamsOnSchool.Add(peos);
            }
            return peos;
        }

        /// <summary>
        /// An empty id list returns an empty list without a query. Otherwise the shared template is
        /// filtered by participant id and the ids go to FindHugeData under the name ids.
        /// </summary>
        public static List<ParticipantsExamsDto> FindDtoAllByParticipants(IEnumerable<Guid> participantsIds)
        {
            var ids = participantsIds.ToArray();

            return ids.Length <= 0
                ? new List<ParticipantsExamsDto>()
                : ActiveRecordExtensions.FindHugeData<ParticipantsExamsDto, RbdParticipantsExams, Guid>(ids,
                    string.Format(FindDtoAllQuery, "pe.ParticipantID IN (:ids)"));
        }

        /// <summary>
        /// A predicate for Where clauses: false for entries whose exam has TestTypeCode 3, true for
        /// all others. The entry must have a loaded Exam.
        /// </summary>
        public static bool NotOpusExamsFilter(RbdParticipantsExams participantsExam)
        {
            return participantsExam.Exam.TestTypeCode != 3;
        }

        /// <summary>
        /// Updates the last print date on the passport returned by GetIssueDate. If none is found,
        /// it creates a passport with status IssueToDSP. Both branches flush at once.
        /// </summary>
        public virtual void IssueDateSave(DateTime issueDate)
        {
            var exp = RbdExamPassport.GetIssueDate(Id);

            if (exp != null)
            {
                exp.ExamPassLastPrintDate = issueDate;
                exp.SaveAndFlush();
            }
            else
            {
                // The new passport is tied to this entry through ParticipantExam, the column that
                // the inverse ExamPassports mapping reads.
                exp = new RbdExamPassport
                {
                    ExamPassLastPrintDate = issueDate,
                    ExamPassStatus = ExamPassType.IssueToDSP,
                    ParticipantExam = this
                };
                exp.CreateAndFlush();
            }
        }

        /// <summary>
        /// Uses the same template as FindDtoAllByParticipants, filtered by registration school.
        /// FindHugeByParticipants calls it and then narrows the rows to chosen participants.
        /// </summary>
        public static List<ParticipantsExamsDto> FindAllBySchools(IEnumerable<Guid> schoolsIds)
        {
            var ids = schoolsIds.ToArray();

            return ids.Length <= 0
                ? new List<ParticipantsExamsDto>()
                : ActiveRecordExtensions.FindHugeData<ParticipantsExamsDto, RbdParticipantsExams, Guid>(ids,
                    string.Format(FindDtoAllQuery, "p.SchoolRegistration IN (:ids)"));
        }

        /// <summary>
        /// Filters the stations template by StationID. Stations with no bound entries, or whose
        /// entries have no passport below status 8, add no rows.
        /// </summary>
        public static List<ParticipantsExamsDto> FindDtoWithPassportsAllByStations(IEnumerable<Guid> stationsIds)
        {
            var ids = stationsIds.ToArray();

            return ids.Length <= 0
                ? new List<ParticipantsExamsDto>()
                : ActiveRecordExtensions.FindHugeData<ParticipantsExamsDto, RbdParticipantsExams, Guid>(ids,
                    string.Format(FindDtoAllWithPassportsByStationsQuery, "se.StationID IN (:ids)"));
        }

        /// <summary>
        /// Sets a raw status number on passports of the given entries. Passports already at status
        /// 8 or above are left unchanged. An empty list returns without a query.
        /// </summary>
        public static void UpdateExamPassStatus(IEnumerable<Guid> peIds, int status)
        {
            var ids = peIds.ToArray();
            if (ids.Length <= 0)
            {
                return;
            }

            var query = @"UPDATE rbd_ExamPassport
                SET ExamPassStatus = :status
                WHERE ParticipantsExamsId IN (:peIds)
                    AND ExamPassStatus < 8";

            // Batches of 800 ids: for 1700 ids, updates run at n = 800, 1600 and 1700. The HashSet
            // folds duplicates within a batch, but n still counts each input id.
            var set = new HashSet<Guid>();
            var iteration = ids.Length;
            var n = 0;
            foreach (var p in ids)
            {
                n++;
                set.Add(p);
                if (n % 800 != 0 && n != iteration) continue;

                // A new query object per batch. Each one binds the same status and only the ids
                // gathered since the last clear.
                var q1 = new SimpleQuery<object>(typeof(RbdExamPassport), QueryLanguage.Sql, query);
                q1.SetParameter("status", status);
                q1.SetParameterList("peIds", set.ToArray());
                q1.Execute();
                set.Clear();
            }
        }
    }
}
