/*
 * Provides the shared base for ways of appointing station workers to the exams of one day. The
 * constructor fixes Date, Subjects, PositionCode and GiaForm and derives ExamId from them, and
 * chained setters then supply the workers, role, stations and callbacks before a subclass runs
 * Appointment(). The organizer helpers choose workers per station through PrepareWorker and
 * IsStationAndWorkerCompatible, then hand an exam-to-workers map to AppiontmentOnExam, which
 * clears the day, attaches workers to the station and creates exam appointments in a new
 * transaction. The cancel methods look up existing exam appointments and unappoint them. Both
 * paths finish in AfterAppointed and report text through InvokeMessage to MessageAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using NHibernate.Criterion;
using Castle.ActiveRecord;
using Iesi.Collections;
using RBD.Common.Enums;
using RBD.Client.Domain.Helpers;
using RBD.Client.Domain.Extensions;
using NHibernate.SqlCommand;
using RBD.Common.Interfaces;
using RBD.Client.Helpers;
using RBD.Client.Domain.StationWorkers;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using System.Windows.Forms;

namespace RBD.Client.Forms.Controls.Planning.MVP.WorkersAppointmentExecutors
{
    using RBD.Client.Common.Entity;

    /// <summary>
    /// Метод назначения работников в ППЭ
    /// </summary>
    abstract class AppointmentMethod : AppointmentMethodCancelLastAction
    {
        #region Сообщения об ошибках (константы)

        /// <summary>
        /// These are protected instance strings rather than constants, so subclasses read them, and
        /// ErrorMessageSubject and FinalTemplateMessage are format templates that need
        /// string.Format with two and three arguments.
        /// </summary>
        protected string ErrorMessageZeroNeed = "Для некоторых ППЭ не требуются назначения организаторов в аудитории.";
        protected string ErrorMessage = "Для некоторых ППЭ не хватило работников для назначения.";

        protected string ErrorMessageMoyo = "Некоторые работники не распределены,\nт.к. не хватило работников для назначения из \"своего МСУ\"";

        protected string ErrorMessageSubject = "Не все работники назначены на должность {0} в ППЭ\n на предмет {1} из-за совпадения предметной специализации и предмета экзамена.";
        protected string SingleManagerMessage = "В некоторые ППЭ не требуется назначения руководителей.";
        protected string SingleManagerStationMessage = "В ППЭ {0} не требуется назначения руководителей.";
        protected string NoStationMessage = "Выбранные ППЭ не подходят по маске назначения на указанный экзамен.";
        protected string ErrorMessageSchool = "Некоторые работники не были назначены в ППЭ.";
        protected string FinalTemplateMessage = "Назначение работников на должность {0} успешно завершено.\nНазначено работников: {1} в {2} ППЭ.";
        protected string FinalTemplateZeroMessage = "Выбранных работников нельзя назначить в ППЭ,\nт.к. они не подходят по маске распределения";

        protected string ErrorMessageCrossGovernment = "Отмена назначения невозможна из-за межмуниципального планирования";

        #endregion

        /// <summary>
        /// This is raw SQL over rbd_ and dat_ tables despite the hql prefix, and :ExamGlobalID and
        /// :ids are list parameters. The inner join on se requires st.StationsExamsID to match, so
        /// only workers holding an exam appointment on one of the given exams produce rows of
        /// worker id X1, appointment id X2 and exam id X3.
        /// </summary>
        const string hqlOnDayAppoint = @"SELECT distinct w.StationWorkerID as X1, 
	            st.StationWorkerOnExamID as X2, 
	            se.X3
            FROM rbd_StationWorkers w 
            LEFT JOIN rbd_StationWorkerOnStation ss ON w.StationWorkerID = ss.StationWorkerId
            LEFT JOIN rbd_StationWorkerOnExam st ON ss.StationWorkerOnStationID = st.StationWorkerOnStationID /*and st.StationId != :StationId*/
            JOIN 
            (
	            SELECT se.StationsExamsID,e.ExamGlobalID as X3
	            FROM rbd_StationsExams se
	            JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID AND e.ExamGlobalID in (:ExamGlobalID)
            ) se ON st.StationsExamsID = se.StationsExamsID
            where w.StationWorkerID in (:ids)";
        /// <summary>
        /// Set through SetMessageAction, and while it is null every message raised by InvokeMessage
        /// is dropped.
        /// </summary>
        private Action<string> MessageAction;
        /// <summary>
        /// The constructor subscribes AppointmentMethod_Message to this event, and that handler
        /// reads MessageAction when it is called, so the callback can be set after construction and
        /// still receive messages.
        /// </summary>
        private event Action<string> Message;
        protected AppointmentMethod(DateTime date, int[] subjects, WorkerPositionCode positionCode, GiaForm giaForm)
        {
            // The four values are assigned before SetupExams runs because it reads Date, Subjects,
            // PositionCode and GiaForm.
            Date = date;
            Subjects = subjects;
            PositionCode = positionCode;
            GiaForm = giaForm;

            this.Message += new Action<string>(AppointmentMethod_Message);

            SetupExams();
        }

        protected DateTime Date { get; set; }

        protected int[] Subjects { get; set; }

        private void SetupExams()
        {
            // Positions that work in every exam of the day take all exams on Date and ignore
            // Subjects entirely.
            if (WorkerPositionHelper.WorkInAllExamsInDate(PositionCode)) //Работают во всех экзаменах
            {
                ExamId = DatExams.Find(Date);
            }
            else
            {
                // Otherwise only exams whose subject code is in Subjects are kept; for example,
                // with Subjects [5] and exams on Date for subjects 5 and 7, only the subject 5
                // exam remains.
                var temp = DatExams.Find(Date).Where(x => Subjects.Contains(x.SubjectCode.SubjectCode)).ToList();

                if (GiaForm==GiaForm.Verbal)//Устно
                {
                    // The loop enumerates a copy because voice exams are added to temp inside it,
                    // and adding to the list being enumerated would throw. Voice exams added here
                    // are not themselves expanded further.
                    foreach (var e in temp.ToArray())
	                {
                        var v = e.TryFindVoiceExam();
                        // The Contains check stops a duplicate when the voice exam already matched
                        // Subjects on its own.
                        if (v != null && !temp.Contains(v))
                        {
                            temp.Add(v);
                        }
	                }
               }

                ExamId = temp.ToArray();
            }
        }

        private void AppointmentMethod_Message(string message)
        {
            if (MessageAction != null)
            {
                MessageAction(message);
            }
        }

        /// <summary>
        /// Despite its name this holds DatExams objects, not ids, and it is set only in SetupExams.
        /// The cancel methods and organizer helpers use their ExamGlobalID values.
        /// </summary>
        protected DatExams[] ExamId { get; private set; }

        #region Настройка параметров

        /// <summary>
        /// Every setter in this region returns this, so a caller can chain them before calling
        /// Appointment().
        /// </summary>
        public AppointmentMethod SetRole(WorkerRoleCode? roleCode)
        {
            RoleCode = roleCode;
            return this;
        }


        public AppointmentMethod SetWorkers(List<WorkersAppointmentEntity> workersSelectedEntity)
        {
            Workers = workersSelectedEntity;
            return this;
        }

        public List<WorkersAppointmentEntity> Workers { get; set; }
        public WorkerPositionCode PositionCode { get; set; }

        public WorkerRoleCode? RoleCode { get; set; }

        #endregion

        /// <summary>
        /// Subclasses implement the actual appointment, typically through the protected helpers
        /// below and the values given by the setters.
        /// </summary>
        public abstract void Appointment();

        /// <summary>
        /// Параметры способа назначения с панели окна; способы, которым они нужны, их запоминают.
        /// </summary>
        public virtual AppointmentMethod SetParameters(IWorkerAppointType appointTypeParameter)
        {
            return this;
        }

        protected void InvokeMessage(string message)
        {
            // The event is copied to a local before the null check, so an unsubscribe between the
            // check and the call cannot leave a null delegate being invoked.
            var dialog = Message;
            if (dialog != null)
            {
                dialog(message);
            }
        }

        /// <summary>
        /// Список назначенных на ППЭ работников
        /// </summary>
        /// <param name="workerIds">Список работников</param>
        /// <param name="stationId">ППЭ</param>
        /// <returns></returns>
        protected IEnumerable<RbdStationWorkerOnStation> GetAppointOnStation(IEnumerable<Guid> workerIds, Guid stationId)
        {
            // The left outer join to StationWorkerOnStation keeps workers that have no station
            // link yet, so each requested worker is still returned and attached.
            var qGetRbdWorkerOnStation = DetachedCriteria.For<RbdStationWorkers>().Add(Restrictions.In("Id", workerIds.ToArray())).CreateCriteria("StationWorkerOnStation", JoinType.LeftOuterJoin);

            var station = RbdStations.Find(stationId);

            var stationWorkers = RbdStationWorkers.FindAll(qGetRbdWorkerOnStation);

            // This is an iterator, so the queries and AttachToStation calls run only when the
            // caller enumerates it. AppiontmentOnExam does so with ToArray inside its transaction,
            // and each worker is attached as a TempWorker with the current PositionCode.
            foreach (var w in stationWorkers)
            {
                yield return w.AttachToStation(station, PositionCode, WorkerType.TempWorker);

            }
        }

        /// <summary>
        /// Список таблиц RbdStationExams для ППЭ и Экзамена
        /// </summary>
        /// <param name="stationId">Station ID для которых нужно получить таблицы</param>
        /// <param name="examId">Exam ID для которых нужно получить таблицы</param>
        /// <returns></returns>
        protected static Tuple<DatExams, Guid, RbdStationsExams>[] FindStationExams(Guid[] stationId,int[] examId)
        {
            // An empty station or exam array returns an empty result without running the query.
            if (stationId.Length == 0 || examId.Length == 0) return new Tuple<DatExams, Guid, RbdStationsExams>[] { };
            var hql = @"select se
                        from RbdStationsExams se
                        join se.Exam ex
                        where se.Station.Id in (:station ) and ex.ExamGlobalID in (:exam)";
            var q = new SimpleQuery<RbdStationsExams>(typeof(RbdStationsExams), hql);
            q.SetParameterList("station", stationId);
            q.SetParameterList("exam", examId);

            var stationExams = q.Execute();
            // Each tuple holds the exam as X1, the station id as X2 and the station-exam row as
            // X3, and AppiontmentOnExam matches on X1 and X2 and appoints through X3.
            return stationExams.Select(x => new Tuple<DatExams, Guid, RbdStationsExams>(x.Exam, x.Station.Id, x)).ToArray();
        }

        /// <summary>
        /// Назначить работников по указанным ППЭ и экзаменам
        /// </summary>
        /// <param name="examsWorkers">Коллекция словарей для назначения работников на экзамен</param>
        /// <param name="station"></param>
        /// <param name="examStationStationExams"></param>
        protected void AppiontmentOnExam(Dictionary<DatExams, Guid[]> examsWorkers, Guid station, Tuple<DatExams, Guid, RbdStationsExams>[] examStationStationExams)
        {
            // The union collects every worker named under any exam, so each is unappointed and
            // attached once even when listed under several exams.
            var allWorkers = new HashSet<Guid>();
            examsWorkers.Do(x => allWorkers.UnionWith(x.Value));
            using (new SessionScope())
            {
                // Existing appointments on Date are cleared before re-appointing, except when the
                // position is ChiefSpecialist and the runtime type is exactly
                // AppointmentAdditional. A subclass of AppointmentAdditional does not match the
                // exact type test.
                if (PositionCode != WorkerPositionCode.ChiefSpecialist || GetType() != typeof(AppointmentAdditional))
                {
                    var wrks = RbdStationWorkers.FindAll(allWorkers.ToArray());
                    foreach (var w in wrks)
                    {
                        w.Unappoint(Date);
                    }
                }
            }
            // TransactionMode.New gives the appointment writes their own transaction, separate
            // from the session scope used for the unappoint step above.
            using (var transact = new TransactionScope(TransactionMode.New))
            {
                // ToArray forces the lazy GetAppointOnStation to attach the workers inside this
                // transaction.
                var existingStations = GetAppointOnStation(allWorkers, station).ToArray();
                var qExamIdIn = DetachedCriteria.For<RbdStationWorkerOnExam>("main")
                    .CreateCriteria("StationExam", "se");
                // The disjunction ORs one "exam equals key and worker in value" clause per map
                // entry, so a single query loads the existing exam appointments of exactly these
                // worker and exam pairs.
                var disjunction = new Disjunction();

                foreach (var item in examsWorkers)
                {
                    var workersForExamSt = new Conjunction().Add(Restrictions.Eq("se.Exam", item.Key))
                                                     .Add(Restrictions.In("main.StationWorker.Id", item.Value));
                    disjunction.Add(workersForExamSt);
                }

                qExamIdIn.Add(disjunction);
                var oldWorkersOnStationTable = RbdStationWorkerOnExam.FindAll(qExamIdIn);

                foreach (var examworker in examsWorkers)
                {
                    // This finds the station-exam row for this exam at this station, and when the
                    // exam is not set up at the station its workers are skipped without a message.
                    var stationexam = examStationStationExams.FirstOrDefault(
                                                                             x =>
                                                                             x.X1.ExamGlobalID ==
                                                                             examworker.Key.ExamGlobalID &&
                                                                             x.X2 == station);
                    if (stationexam == null) //Если нет таблицы ППЭ-Экзамен
                        continue;
                    // These are the existing appointments on this exam for any worker in the
                    // batch, used to avoid appointing a worker twice.
                    var oldExam = oldWorkersOnStationTable.Where(x => x.StationExam.Exam.ExamGlobalID == examworker.Key.ExamGlobalID).ToList();
                    var qOldPositionWorkers = DetachedCriteria.For<RbdStationWorkers>().Add(Restrictions.In("Id", examworker.Value.Distinct().ToArray()));

                    // This local Workers shadows the Workers property for the rest of the loop.
                    var Workers = RbdStationWorkers.FindAll(qOldPositionWorkers);

                    foreach (var worker in Workers)
                    {
                        // The station link comes from existingStations, and a worker without one
                        // is skipped, so no exam appointment is created for it.
                        var ss= existingStations.FirstOrDefault(x => x.StationWorker.Id == worker.Id); // ранее назначенные на ППЭ
                        if (ss == null)//Если работник не назначен на ППЭ
                            continue;
                        // A worker already on this exam is skipped for other positions. For
                        // ChiefSpecialist it is skipped only if that appointment is at the same
                        // station, so a chief appointed on the exam at another station gets an
                        // appointment here too.
                        if (oldExam.Any(x => x.StationWorker.Id == worker.Id)) //если работник назначен на экзамен
                        {
                            // работник назначен и пытаемся назначить организатором
                            if (PositionCode == WorkerPositionCode.ChiefSpecialist)
                            {
                                if (oldExam.Any(x => x.StationWorker.Id == worker.Id && x.Station.Id == ss.Station.Id))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                        var rbdStationWorkerOnExam = worker.AppointOnExam(stationexam.X3, PositionCode, RoleCode);

                        // A temporary worker whose station link carries a different position is
                        // moved to the current PositionCode, so the link agrees with the new exam
                        // appointment.
                        if (ss.WorkerType == WorkerType.TempWorker && ss.WorkerPosition != rbdStationWorkerOnExam.WorkerPosition)
                        {
                            ss.WorkerPosition = RbdcSWorkerPositions.Find(PositionCode);
                            ss.Save();
                        }

                        // The new appointment id goes into the inherited appointed set, which
                        // AfterAppointed checks and the cancel path trims.
                        StationWorkerOnExamAppointed.Add(rbdStationWorkerOnExam.Id);
                    }
                }
            }


            
                // This runs after the transaction scope has been disposed, so the callback fires
                // once the writes have been committed or rolled back.
                AfterAppointed();
            
        }

        /// <summary>
        /// Выполнить дополнительные действия после назначения
        /// </summary>
        private void AfterAppointed()
        {
            if (AfterAppointedAction != null)
            {
                // The callback receives true when anything has been appointed or deleted; for
                // example, an appointed set of 0 items and a deleted array of 2 items gives true.
                var appoint = StationWorkerOnExamAppointed.Count != 0 || StationWorkerOnExamDeleted.Length != 0;
                AfterAppointedAction(appoint);
            }
        }

        protected static IConfigService ConfigService
        {
            get
            {
                // The service is resolved from the container on every access rather than cached.
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        protected static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        /// <summary>
        /// Отменить назначения работников по выбранной должности
        /// </summary>
        /// <param name="stationsSelected">коллекция ППЭ</param>
        /// <param name="positionCode">должность</param>
        /// <param name="roleCode">Код роли работника утвержден в РЧ с 22.12.2015</param>
        public void CancelAppointStation(Guid[] stationsSelected, WorkerPositionCode positionCode, WorkerRoleCode? roleCode)
        {
            // The role clause is added only when roleCode has a value, which matches CancelAppoint
            // adding the "role" parameter only in that case, so the query and its parameters stay
            // in step.
            string hql = string.Format( @"select sw 
                            from RbdStationWorkerOnExam sw
                        join sw.StationExam se
                        join se.Exam e
                        where e.ExamGlobalID in (:exam) 
                            and sw.WorkerPosition.SWorkerPositionID = :position 
                            and sw.Station.Id in (:ids) {0} ", roleCode.HasValue ? " and sw.SWorkerRole.Id =:role " : "");

            using (new TransactionScope(TransactionMode.New))
            {
                CancelAppoint(stationsSelected, hql, positionCode, roleCode);
            }
        }

        /// <summary>
        /// Проверить, есть ли у работников или в указанных ППЭ назначения на экзамены разных форм ГИА в указанный день
        /// </summary>
        /// <param name="workersSelected"></param>
        /// <param name="examdate"></param>
        /// <param name="stationIds"></param>
        /// <param name="position"></param>
        public bool WorkersAppointManyGiaForm(Guid[] workersSelected, DateTime examdate, Guid[] stationIds, WorkerPositionCode? position)
        {
            // With no workers and no stations there is nothing to check, so it returns false
            // without a query.
            if (workersSelected.Length == 0 && stationIds.Length == 0) return false;
            // This counts the distinct TestTypeCode values among the day's exams; for example,
            // three exams all of one type give 1, which is below 2, so mixed forms are impossible
            // and the database is not queried.
            var countOfGif = DatExams.Find(examdate).Select(x => x.TestTypeCode).Distinct().Count();
            if (countOfGif < 2) return false;

            var ids = RbdStationWorkerOnExam.WorkersAppointManyGiaForm(workersSelected, examdate, stationIds, position);

            return ids.Any();
        }

        /// <summary>
        /// Отменить назначения работников по выбранной должности
        /// </summary>
        /// <param name="workersSelected">коллекция работников</param>
        /// <param name="positionCode">должность</param>
        public void CancelAppointWorkers(Guid[] workersSelected, WorkerPositionCode positionCode)
        {
            // positionCode is not passed on, so appointments on the ExamId exams are cancelled for
            // these workers in every position.
            CancelAppointWorkers(workersSelected);
        }
        private void CancelAppointWorkers(Guid[] workersSelected)
        {
            if (workersSelected.Length == 0) return;
            using (new TransactionScope(TransactionMode.New))
            {
                // Default nulls mean no position or role parameters are added, matching this
                // query, which filters only by exam and worker ids.
                CancelAppoint(workersSelected, @"select sw from RbdStationWorkerOnExam sw
                        join sw.StationExam se
                        join se.Exam e
                        where e.ExamGlobalID in (:exam) and 
                                sw.StationWorker.Id in (:ids) ", default(WorkerPositionCode?), default(WorkerRoleCode?));
            }
        }

        /// <summary>
        /// Although named stationIds, this array fills the query's :ids list, which holds station
        /// ids when called from CancelAppointStation and worker ids when called from
        /// CancelAppointWorkers.
        /// </summary>
        private void CancelAppoint(Guid[] stationIds, string hql, WorkerPositionCode? positionCode, WorkerRoleCode? roleCode)
        {
            // An empty id list or an empty ExamId returns before AfterAppointed, so the callback
            // is not invoked in that case.
            if (stationIds.Length == 0 || ExamId.Length == 0) return;
            
            var hqlParameters = new Dictionary<string, object>();

            hqlParameters.Add("exam", ExamId.Select(x => x.ExamGlobalID).ToArray());
            if (positionCode.HasValue)
                hqlParameters.Add("position", positionCode);
            if (roleCode.HasValue)
                hqlParameters.Add("role", roleCode);

            var workers = stationIds.FindHugeData<RbdStationWorkerOnExam, RbdStationWorkerOnExam, Guid>(hql, QueryLanguage.Hql, hqlParameters);
            var appointed = workers.Select(x => x.Id);
            // The found ids leave the appointed set before the MOYO filter below, so every
            // matching appointment is removed from it.
            StationWorkerOnExamAppointed.ExceptWith(appointed);

            if (Key.IsMoyo)
            {
                // In MOYO mode only appointments where both the worker and the station belong to
                // Key.MOYOId are kept, and the null check on the worker's Government comes first
                // so its Id can be read. If none remain, the cross-government message is raised.
                workers = workers.Where(x => x.StationWorker.Government != null).Where(x => x.StationWorker.Government.Id == Key.MOYOId).Where(x => x.Station.Government.Id == Key.MOYOId).ToList();

                if (workers.Any() == false)
                {
                    InvokeMessage(ErrorMessageCrossGovernment);
                }
            }

            // Distinct makes each worker unappointed once, covering all ExamId exams in a single
            // call.
            var rbdStationWorkerses = workers.Select(x => x.StationWorker).Distinct();
            foreach (var rbdStationWorkerse in rbdStationWorkerses)
            {
                rbdStationWorkerse.Unappoint(ExamId.Select(x => x.ExamGlobalID).ToArray());
            }

            AfterAppointed();
        }

        /// <summary>
        /// Задать для назначения Сотрудников ОИВ
        /// </summary>
        /// <param name="value">Является ли сотрудником ОИВ</param>
        public AppointmentMethod SetParticipantSchoolOutcomingNoWorkerJob(bool value)
        {
            ParticipantSchoolOutcomingNoWorkerJob = value;
            return this;
        }

        /// <summary>
        /// Список ППЭ для назначения
        /// </summary>
        /// <param name="stationsSelectedEntity"></param>
        /// <returns></returns>
        public AppointmentMethod SetStationsEntity(List<StationAppointmentDtoEntity> stationsSelectedEntity)
        {
            SelectedStationEntities = stationsSelectedEntity;
            return this;
        }

        /// <summary>
        /// The station list supplied by SetStationsEntity for subclasses to pass into the organizer
        /// helpers.
        /// </summary>
        protected List<StationAppointmentDtoEntity> SelectedStationEntities;

        protected GiaForm GiaForm { get; private set; }

        /// <summary>
        /// When true for Observer, Expert or OIVGEK, IsStationAndWorkerCompatible applies the day's
        /// station-worker locks.
        /// </summary>
        protected bool ParticipantSchoolOutcomingNoWorkerJob;

        public AppointmentMethod SetAfterAppointedAction(Action<bool> action)
        {
            // The action is stored in the inherited AfterAppointedAction field, which
            // AfterAppointed calls with the changed flag.
            AfterAppointedAction = action;
            return this;
        }

        public AppointmentMethod SetMessageAction(Action<string> action)
        {
            MessageAction = action;
            return this;
        }

        /// <summary>
        /// Подготовить работников для назначения на ППЭ
        /// </summary>
        /// <param name="workerCount">количественный состав работников на должность</param>
        /// <param name="workers">список работников</param>
        /// <param name="exam">ID экзамена</param>
        /// <returns></returns>
        protected virtual IEnumerable<WorkersAppointmentEntity> PrepareWorker(int workerCount, IEnumerable<WorkersAppointmentEntity> workers, IEnumerable<int> exam)
        {
            var temp = workers.ToArray();

            var subjects = DatExams.FromIds(exam).Select(x => x.SubjectCode.SubjectCode).ToList();
            // Workers whose subjects overlap any of the exams' subjects are removed. For example,
            // workers A with math, B with physics and C with none, with a math exam and
            // workerCount 1, keep B only, because Take keeps input order.
            temp = temp.Where(y => !y.Subjects.Intersect(subjects).Any()).ToArray();

            temp = temp.Take(workerCount).ToArray();

            return temp;
        }

        /// <summary>
        /// Назначить организаторов в аудитории без экзаменов
        /// </summary>
        /// <param name="stations"></param>
        /// <param name="workers"></param>
        protected void VerbalAppointOrganizerInAuditorium(IEnumerable<StationAppointmentDtoEntity> stations, IEnumerable<WorkersAppointmentEntity> workers, bool isSetAllWorker)
        {
            // A single map is reused and cleared for each station, since AppiontmentOnExam works
            // on one station at a time.
            var oneExamOnStation = new Dictionary<DatExams, Guid[]>();

            var stationExams = FindStationExams(stations.Select(x => x.StationID).ToArray(), ExamId.Select(x => x.ExamGlobalID).ToArray());

            foreach (var stationAppointmentDtoEntity in stations)
            {
                oneExamOnStation.Clear();
                // A station with no voice need, null or 0, raises the zero-need message and is
                // skipped.
                if (!stationAppointmentDtoEntity.WorkerCountVoiceNeed.HasValue ||
                    stationAppointmentDtoEntity.WorkerCountVoiceNeed.Value == 0)
                {
                    InvokeMessage(ErrorMessageZeroNeed);
                    continue;
                }

                // With isSetAllWorker, int.MaxValue lets Take keep every eligible worker.
                var need = isSetAllWorker
                               ? Int32.MaxValue
                               : stationAppointmentDtoEntity.WorkerCountVoiceNeed.Value;

                // The compatibility filter is applied after Take, so locked workers can leave a
                // station with fewer than need.
                var appointWorker = PrepareWorker(need, workers, ExamId.Select(x => x.ExamGlobalID))
                    .Where(
                        x => IsStationAndWorkerCompatible(stationAppointmentDtoEntity.StationID, x));


                workers = workers.Except(appointWorker);

                // The same chosen workers are mapped to every exam in ExamId.
                foreach (var exam in ExamId)
                    oneExamOnStation.Add(exam,appointWorker.Select(x => x.StationWorkerID).ToArray());

                // Only this station's station-exam rows are passed, so X2 matching inside
                // AppiontmentOnExam finds this station.
                AppiontmentOnExam(oneExamOnStation, stationAppointmentDtoEntity.StationID, stationExams.Where(x => x.X2 == stationAppointmentDtoEntity.StationID).ToArray());

                // The chosen workers are removed from the public Workers list, which the caller
                // can read after the run.
                Workers = Workers.Where(x => !appointWorker.Select(y => y.StationWorkerID).Contains(x.StationWorkerID)).ToList();

            }
        }

        /// <summary>
        /// Назначение организаторов в аудитории на разные экзамены
        /// </summary>
        /// <param name="stations"></param>
        /// <param name="workers"></param>
        /// <param name="isSetAllWorker"></param>
        protected void AppointOrganizerInAuditorium(IEnumerable<StationAppointmentDtoEntity> stations, IEnumerable<WorkersAppointmentEntity> workers, bool isSetAllWorker)
        {
            var oneExamOnStation = new Dictionary<DatExams, Guid[]>();
            var stationExams = FindStationExams(stations.Select(x => x.StationID).ToArray(), ExamId.Select(x => x.ExamGlobalID).ToArray());

            foreach (var stationAppointmentDtoEntity in stations)
            {
                // A station with AbsoluteWorkerNeeded of 0 raises the zero-need message and is
                // skipped.
                if (stationAppointmentDtoEntity.AbsoluteWorkerNeeded == 0)
                {
                    InvokeMessage(ErrorMessageZeroNeed);
                    continue;
                }

                // A multi-exam need whose exam set differs from ExamId has its NotEnough set to 0
                // on the entity itself, so it adds nothing to the sums below.
                stationAppointmentDtoEntity.WorkerNeeded.Do(x =>
                {
                    if (x.ExamIds.Count > 1)
                    {
                        if (!ExamId.Select(z => z.ExamGlobalID).IsCollectionsEquals(x.ExamIds))
                        {
                            x.NotEnough = 0;
                        }
                    }
                });

                // Needs are grouped by their sorted exam ids joined into one key and their
                // NotEnough values are summed. For example, needs {2,1} with 3 and {1,2} with 1
                // form one group with 4.
                var examNeedWorker = stationAppointmentDtoEntity.WorkerNeeded.GroupBy(p => new { Exams = DatExams.FromIds(p.ExamIds).Select(z => z.ExamGlobalID).OrderBy(x => x).ListToString() }) // группируем по мультиэкзамену
                            .Select(g => new { Exam = g.FirstOrDefault().ExamIds, WorkerCount = g.Sum(x => x.NotEnough) });

                // Groups covering more exams are served first, before single-exam groups draw from
                // the same workers.
                foreach (var examWorkerCount in examNeedWorker.OrderByDescending(z => z.Exam.Count()))
                {
                    // Groups that share no exam with ExamId are ignored.
                    if (
                        examWorkerCount.Exam.Intersect(
                            ExamId.Select(x => x.ExamGlobalID))
                            .Any())
                    {
                        var need = isSetAllWorker
                                       ? Int32.MaxValue
                                       : examWorkerCount.WorkerCount;

                        var appointWorker =
                            PrepareWorker(need, workers,
                                          examWorkerCount.Exam)
                                .Where(
                                    x => IsStationAndWorkerCompatible(stationAppointmentDtoEntity.StationID, x)).ToArray();

                        oneExamOnStation.Clear();

                        // Having no worker only raises a message, and the empty arrays still go on
                        // to AppiontmentOnExam.
                        if (appointWorker.Length < 1)
                            InvokeMessage(ErrorMessage);

                        foreach (var exam in examWorkerCount.Exam)
                        {
                            var e = exam;
                            oneExamOnStation.Add(DatExams.Find(e), appointWorker.Select(x => x.StationWorkerID).ToArray());
                        }
                        // Exams of the day outside this group also receive the chosen workers,
                        // each limited to those without that exam's subject. For example, with the
                        // group on exam 1 and ExamId holding exams 1 and 2, exam 2 gets the chosen
                        // workers who lack its subject.
                        int[] excepted = ExamId.Select(x => x.ExamGlobalID).Except(examWorkerCount.Exam).ToArray();

                        foreach (var exam in excepted)
                        {
                            var e = exam;

                            var subjects = DatExams.Find(e).SubjectCode.SubjectCode;
                            var other = appointWorker.Where(y => !y.Subjects.Contains(subjects));

                            // An exam is left out of the map when no chosen worker qualifies, so
                            // no empty entry is added.
                            if (other.Any())
                            {
                                oneExamOnStation.Add(DatExams.Find(e), other.Select(x => x.StationWorkerID).ToArray());
                            }
                        }
                        AppiontmentOnExam(oneExamOnStation, stationAppointmentDtoEntity.StationID, stationExams.Where(x => x.X2 == stationAppointmentDtoEntity.StationID).ToArray());

                        // Workers chosen here are out of the choice of the groups and stations that
                        // follow (appointing them again would move them there), as in the oral path.
                        workers = workers.Except(appointWorker);
                        // The chosen workers are also removed from the public Workers list.
                        Workers =
                            Workers.Where(
                                x => !appointWorker.Select(z => z.StationWorkerID).Contains(x.StationWorkerID))
                                .ToList();
                    }
                }


            }
        }

        /// <summary>
        /// Находится ли станция и работник в совместимом состоянии
        /// </summary>
        /// <param name="workerEntity">работник</param>
        /// <param name="stationId">станция</param>
        /// <returns>True - если в совместимом состоянии</returns>
        protected bool IsStationAndWorkerCompatible(Guid stationId, WorkersAppointmentEntity workerEntity)
        {
            // Locks are checked only when the flag is set and the position is Observer, Expert or
            // OIVGEK, and any other case counts as compatible.
            if (ParticipantSchoolOutcomingNoWorkerJob && (PositionCode == WorkerPositionCode.Observer || PositionCode == WorkerPositionCode.Expert || PositionCode == WorkerPositionCode.OIVGEK))
            {
                return !StationWorkerLockerInfo.GetLocks(Date).IsLock(stationId, workerEntity.StationWorkerID);
            }

            return true;
        }

        /// <summary>
        /// Получить работников подходящих на все экзамены
        /// </summary>
        /// <param name="workers"></param>
        /// <param name="exams"></param>
        /// <returns></returns>
        protected IEnumerable<WorkersAppointmentEntity> GetGoodWorkers(IEnumerable<WorkersAppointmentEntity> workers, IEnumerable<DatExams> exams)
        {
            // The filter is lazy and calls the checker for each worker when the result is
            // enumerated.
            return workers.Where(worker => IsGoodWorkerForExam(worker, exams));
        }

        /// <summary>
        /// Проверяет подходит ли работник для назначения на все экзамены
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="exams"></param>
        /// <returns></returns>
        protected bool IsGoodWorkerForExam(WorkersAppointmentEntity worker, IEnumerable<DatExams> exams)
        {
            // All returns true for an empty exam list, so every worker passes when there are no
            // exams.
            return exams.All(exam => IsGoodWorkerForExam(worker, exam));
        }

        /// <summary>
        /// Проверяет подходит ли работник для назначения на указанный экзамен
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="exam"></param>
        /// <returns></returns>
        protected bool IsGoodWorkerForExam(WorkersAppointmentEntity worker, DatExams exam)
        {
            // The factory picks a checker from position, role, the worker's subjects and the exam,
            // and that checker's CanAppoint gives the answer.
            var checker = WorkerAppointmentCheckerFactory.GetChecker(PositionCode, RoleCode, worker.Subjects, exam);

            return checker.CanAppoint();
        }

        /// <summary>
        /// The same three positions are tested in IsStationAndWorkerCompatible.
        /// </summary>
        public static WorkerPositionCode[] WorkerPositionCodesNeededChechkForOy = new WorkerPositionCode[]
                                                                                                   {
                                                                                                       WorkerPositionCode.Observer,
                                                                                                       WorkerPositionCode.Expert,
                                                                                                       WorkerPositionCode.OIVGEK
                                                                                                   };

    }
}
