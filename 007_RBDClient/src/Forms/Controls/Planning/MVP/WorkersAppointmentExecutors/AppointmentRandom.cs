/*
 * Randomly spreads station workers over the selected stations and exams of one date. Appointment
 * clears earlier results and shuffles the worker pool so that workers with no station come before
 * those already placed. It then picks a route by position: positions that work every exam of the
 * date use all of that day's exams, organizers go to per-auditorium placement for the written or
 * verbal form, and other positions use the chosen exams. PrepareWorker gives each station its
 * quota from the shared pool and removes each picked worker, then AppiontmentOnExam stores the
 * picks per exam. SetParameters must run before Appointment, because selection reads the settings
 * it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Helpers;
using RBD.Common.Enums;
using System.Windows.Forms;
using TELBETEC;

namespace RBD.Client.Forms.Controls.Planning.MVP.WorkersAppointmentExecutors
{
    internal class AppointmentRandom : AppointmentMethod
    {
        #region Fields

        /// <summary>
        /// Random settings set by SetParameters; only IsSelfMoyo is read here, to limit picks to
        /// the station's own GovernmentID.
        /// </summary>
        private IWorkerAppointRandomize AppointTypeParameter;

        #endregion

        #region Constructors
        public AppointmentRandom(DateTime date, int[] subjects, WorkerPositionCode positionCode, GiaForm giaForm)
            : base(date, subjects, positionCode, giaForm)
        {
        }
        #endregion

        #region Public methods

        public override void Appointment()
        {
            // очищаем массив с назначенными уже работниками
            StationWorkerOnExamAppointed.Clear();

            // Starts this run with an empty list of deleted appointments.
            StationWorkerOnExamDeleted = new AppointmentMethodCancelLastAction.LastActionData[] { };

            // копируем общий список назначаемых работников в новый массив для промежуточных итераций
            var workers = new HashSet<WorkersAppointmentEntity>();

            // назначаем в начале тех кто не имеет назначения, затем тех кто работает хоть на одном экзамене
            workers.UnionWith(Workers.Where(x => x.StationCodeOnExamArray.Count == 0).Shuffle());
            // Each worker matches exactly one of the two filters, so every worker is added once;
            // shuffling inside each group randomises who is taken first when PrepareWorker fills a
            // station's quota.
            workers.UnionWith(Workers.Where(x => x.StationCodeOnExamArray.Count > 0).Shuffle());

            // Maps each exam to the worker ids of the station being processed; it is cleared and
            // refilled on each pass of the loops below.
            var examsStations = new Dictionary<DatExams, Guid[]>();

            var examsStationsil = new RBD.Client.Common.Entity.Tuple<DatExams, Guid, RbdStationsExams>[] { };

            // подготавливаем массив для назначенных работников
            var workersAppoint = new Dictionary<Guid, Guid[]>();
            if (WorkerPositionHelper.WorkInAllExamsInDate(PositionCode))
            {
                var exams = DatExams.Find(Date);

                workersAppoint = PrepareWorker(null, workers);

                // No station got any worker, so there is nothing to assign.
                if (workersAppoint.Count == 0) return;

                // Loads the station-exam records for all staffed stations in one call; each
                // station then gets only the tuples whose X2 equals its ID.
                examsStationsil = FindStationExams(workersAppoint.Select(x => x.Key).ToArray(), exams.Select(x => x.ExamGlobalID)
                    .ToArray());

                foreach (var s in workersAppoint)
                {
                    examsStations.Clear();

                    // Every exam of the date gets the same worker ids, and ToArray gives each exam
                    // its own copy of the array.
                    exams.Do(x => examsStations.Add(x, s.Value.ToArray()));

                    AppiontmentOnExam(examsStations, s.Key, examsStationsil.Where(x => x.X2 == s.Key)
                        .ToArray());
                }
            }
            else
            {
                if (PositionCode == WorkerPositionCode.Organizer)
                {
                    // Written and verbal forms use different auditorium placement; the same pool
                    // and the false flag go to both.
                    if (GiaForm == GiaForm.Written)
                    {
                        AppointOrganizerInAuditorium(SelectedStationEntities, workers, false);
                    }
                    else
                    {
                        VerbalAppointOrganizerInAuditorium(SelectedStationEntities, workers, false);
                    }
                }
                else
                {
                    // подготавливаем список подходящих для назначения работников
                    workersAppoint = PrepareWorker(null, workers);

                    if (workersAppoint.Count == 0) return;

                    // Same steps as the all-exams branch, but limited to the exams in ExamId.
                    examsStationsil = FindStationExams(workersAppoint.Select(x => x.Key).ToArray(),
                        ExamId.Select(x => x.ExamGlobalID).ToArray());

                    foreach (var s in workersAppoint)
                    {
                        examsStations.Clear();

                        ExamId.Do(x => examsStations.Add(x, s.Value.ToArray()));

                        AppiontmentOnExam(examsStations, s.Key, examsStationsil.Where(x => x.X2 == s.Key)
                            .ToArray());
                    }
                }
            }
        }


        #endregion

        #region Private methods

        /// <summary>
        /// Gives each selected station up to its needed worker count from the shared pool and
        /// returns station ID mapped to the picked worker IDs. When SubjectCode is set, workers
        /// listed for that subject are skipped. The pool is changed in place. Example: station A
        /// needs 3 and 5 compatible workers remain, so the first 3 in pool order go to A and the
        /// next station draws from the other 2. A station with no candidate only raises a message
        /// and gets no entry.
        /// </summary>
        private Dictionary<Guid, Guid[]> PrepareWorker(int? SubjectCode, HashSet<WorkersAppointmentEntity> workers)
        {
            var workersAppoints = new Dictionary<Guid, Guid[]>();

            // набираем нужное количество работников, удовлетворяющих требованиям
            foreach (var entity in SelectedStationEntities)
            {
                // выбираем всех доступных для назначения работников

                WorkersAppointmentEntity[] workersAppoint = null;
                if (SubjectCode.HasValue)
                {
                    workersAppoint = workers.Where(y => !y.Subjects.Contains(SubjectCode.Value))
                        .ToArray();
                }
                else
                {
                    workersAppoint = workers.ToArray();
                }
                // выбираем тех кто прошел тест для назначения на данный пункт
                workersAppoint = workersAppoint.Where(x => IsStationAndWorkerCompatible(entity.StationID, x))
                    .ToArray();

                // Only a message; the loop goes on, and the empty selection reaches the continue
                // below.
                if (workersAppoint.Length == 0) InvokeMessage(ErrorMessage);

                // если ветка для назначение работников только в своём МОЯО, то уменьшаем выборку
                if (AppointTypeParameter.IsSelfMoyo)
                {
                    // The government filter runs before Take, so the quota counts only workers
                    // from the station's own GovernmentID.
                    workersAppoint =
                        workersAppoint.Where(x => x.GovernmentID == entity.GovernmentID)
                            .Take(
                                entity.GetWorkerNeedInt(GiaForm, PositionCode))
                            .ToArray();

                    if (workersAppoint.Length == 0) InvokeMessage(ErrorMessageMoyo);
                }
                else
                {
                    // выбираем из них тех кто нам нужен для данного количества работников
                    workersAppoint = workersAppoint
                        .Take(entity.GetWorkerNeedInt(GiaForm, PositionCode))
                        .ToArray();
                }

                // если мы ничего не можем назначить, то идем далее
                if (workersAppoint.Length == 0)
                {
                    continue;
                }

                // Removing the picks from the pool stops a later station from taking the same
                // workers.
                workers.RemoveWhere(x => workersAppoint.Contains(x));
                // If a station ID comes up twice, its first entry stays, yet the workers picked on
                // the later pass are still removed from the pool.
                if (!workersAppoints.ContainsKey(entity.StationID))
                    workersAppoints.Add(entity.StationID, workersAppoint.Select(x => x.StationWorkerID).ToArray());
            }
            return workersAppoints;
        }

        /// <summary>
        /// All-or-nothing selection for one station. It filters by fitness for the given exams
        /// through GetGoodWorkers, by station compatibility and, in self-MOYO mode, by the given
        /// GovernmentID. It returns exactly workerCount workers, or an empty array after a message.
        /// Example: workerCount is 4 and only 3 pass, so the result is empty rather than 3 workers.
        /// Unlike the other overload, it leaves the passed pool unchanged.
        /// </summary>
        private IEnumerable<WorkersAppointmentEntity> PrepareWorker(int workerCount, Guid GovernmentID, IEnumerable<WorkersAppointmentEntity> workers, List<int> exam, StationAppointmentDtoEntity station)
        {
            // подготавливаем массив для назначенных работников
            WorkersAppointmentEntity[] workersAppoint = null;

            workersAppoint = workers.ToArray();

            var exams = DatExams.FromIds(exam);

            workersAppoint = GetGoodWorkers(workersAppoint, exams).ToArray();

            workersAppoint =
                    workersAppoint.Where(x => IsStationAndWorkerCompatible(station.StationID, x))
                    .ToArray();

            // если ветка для назначение работников только в своём МОЯО, то уменьшаем выборку
            if (AppointTypeParameter.IsSelfMoyo)
            {
                workersAppoint =
                    workersAppoint
                        .Where(x => x.GovernmentID == GovernmentID)
                        .Take(workerCount)
                        .ToArray();

                // In self-MOYO mode a shortfall reports ErrorMessageMoyo and returns here, so the
                // general check below never handles it.
                if (workersAppoint.Length < workerCount)
                {
                    InvokeMessage(ErrorMessageMoyo);
                    return new WorkersAppointmentEntity[] { };
                }
            }
            else
            {
                // выбираем из них тех кто нам нужен для данного количества работников
                workersAppoint = workersAppoint
                    .Take(workerCount)
                    .ToArray();
            }

            if (workersAppoint.Length < workerCount)
            {
                InvokeMessage(ErrorMessage);
                return new WorkersAppointmentEntity[] { };
            }
            return workersAppoint.ToArray();
        }

        #endregion

        #region Override methods

        public override AppointmentMethod SetParameters(IWorkerAppointType appointTypeParameter)
        {
            // Direct cast, so any other IWorkerAppointType implementation throws
            // InvalidCastException; returning this lets the call be chained.
            AppointTypeParameter = (IWorkerAppointRandomize)appointTypeParameter;
            return this;
        }

        #endregion
    }
}
