/*
 * Assigns station workers to auditoriums by role, and records an error message and a deficit entry
 * when no free worker fits. SeatWorkers resets state through Prepare and copies the station's
 * workers into a pool. It then drops workers already seated in auditoriums outside the selection
 * and walks the selected auditoriums, most exams first, taking one pooled worker per required
 * role. Separately, GetMissingWorkerPositions checks the station's full worker list for three
 * positions that must be filled. ErrorMessages and GetWorkerDeficit reflect only the latest
 * SeatWorkers run, or the constructor's empty state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common;
using RBD.Client.Domain.Stations.AuditoriumEntityActions;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.Extensions;
using RBD.Client.Domain.Stations.StationEntityActions.Workers;
using RBD.Client.Services;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;
using System.Collections;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments {
    public class WorkerManager : IDisposable {
        // работники которых надо назначить в первую очередь
        private readonly List<WorkerPositionCode> _requiredWorkerPositions = new List<WorkerPositionCode> { 
            WorkerPositionCode.GekMember, 
            WorkerPositionCode.Main, 
            WorkerPositionCode.Communicator 
        };
        /// <summary>
        /// pool of free workers; GetWorker removes each worker it hands out, so one worker is
        /// seated at most once per run
        /// </summary>
        List<WorkerEntitySeating> _workers;
        IStationDateContext _context;
        /// <summary>
        /// one entry per failed assignment, duplicates kept, so a role missing in two auditoriums
        /// appears twice
        /// </summary>
        List<WorkerRoleCode> _workerDeficit;

        public WorkerManager(IStationDateContext context) {
            _context = context;
            Prepare();
        }

        /// <summary>
        /// rebuilds the pool and clears messages and deficit, so results of an earlier run never
        /// carry over
        /// </summary>
        void Prepare() {
            _workers = new List<WorkerEntitySeating>(Station.Workers);
            _workerDeficit = new List<WorkerRoleCode>();
            ErrorMessages = new MessageList();
        }

        public MessageList ErrorMessages { get; private set; }

        RBD.Client.Domain.Queryes.Entities.StationEntity Station { get { return _context.Station; } }

        public bool CheckAppointMandatoryWorkers() {
            
            // true only when every one of the three required positions has at least one worker
            return GetMissingWorkerPositions().Count() == 0;
        }

        public IEnumerable<WorkerPositionCode> GetMissingWorkerPositions() {
            foreach (var position in _requiredWorkerPositions) {
                if(!IsWorkerAppoint(position))
                    yield return position;
            }
        }

        /// <summary>
        /// reads Station.Workers rather than the pool, so workers already taken still count as
        /// appointed
        /// </summary>
        bool IsWorkerAppoint(WorkerPositionCode position) {            
            return Station.Workers.Any(x => x.Position == position);
        }

        /// <summary>
        /// only Worker-position candidates with the exact role; for the four exam roles they are
        /// further narrowed by GetWorkersSpectialization against the auditorium's distinct exam
        /// ids, the first survivor wins, and an empty result throws
        /// </summary>
        WorkerEntitySeating GetWorker(WorkerRoleCode role, StationAuditoriumEntity auditorium) {
            var workers = _workers
                .Where(x=>x.Position == WorkerPositionCode.Worker)
                .Where(x => x.WorkerRole == role).ToArray();

            Log(String.Format("Найдено {0} работников в должности {1}", workers.Count(), role.GetDescription()));

            if (role == WorkerRoleCode.Theme || role == WorkerRoleCode.Maths || role == WorkerRoleCode.Member || role == WorkerRoleCode.GekMembers)
            {
                var filterWorkers = auditorium.AppointmentExamGlobalIds.Distinct().ToArray();
                var gekWorkerfilter = workers.GetWorkersSpectialization(filterWorkers);
                workers = new List<WorkerEntitySeating>(gekWorkerfilter).ToArray();

                Log(String.Format("Из них {0} подходят по специализации и назначены на все экзамены аудитории", workers.Count()));
            }
            var worker = workers.FirstOrDefault();
            if (worker == null) {
                throw new ApplicationException(String.Format("Нет свободных работников с ролью {0}", role.GetDescription()));
            }
            _workers.Remove(worker);
            return worker;
        }

        void SetWorkerInAuditorium(StationAuditoriumEntity auditorium, WorkerRoleCode role) {
            Log(String.Format("Поиск работника в аудиторию {0} в должности {1}", auditorium.AuditoriumCode, role.GetDescription()));
            try {
                var worker = GetWorker(role, auditorium);
                Log(String.Format("Назначаем работника {2} в аудиторию {0} в должности {1}", auditorium.AuditoriumCode, role.GetDescription(), worker.StationWorkerId));
                auditorium.WorkersInAuditorium.Add(worker);
            } catch (Exception) {
                ErrorMessages.Add("Аудитория {0}: нет работника в должности {1}",
                                  new object[] { auditorium.AuditoriumCode, role.GetDescription() });
                _workerDeficit.Add(role);
            }
        }

        /// <summary>
        /// discards every message
        /// </summary>
        void Log(string msg) {
        }   
            

        public void SeatWorkers() {            
            SeatWorkers(Station.Auditoriums.Select(x => x.AuditoriumId));
        }

        public void SeatWorkers(IEnumerable<Guid> auditorimsWhereSeatedIds) {
            Prepare();
            Log("--- Назначение работников ---");
            // only auditoriums with some appointment and whose id was passed in
            var auditoriums = Station.Auditoriums.Where(x => x.IsAppointmentAny).Where(x => auditorimsWhereSeatedIds.Contains(x.AuditoriumId));
            if (Modules.IsUltimateGia9) {
                auditoriums = auditoriums.Where(x => x.Collect(new AppointOnLingvoAuditoriumCollector()));
            }
            // evaluated once so the Contains check below and the loop see the same fixed set
            var seating = auditoriums.ToList();
            auditoriums = seating;
            // workers seated in unselected auditoriums stay there: if auditorium A is not reseated
            // and holds worker W, W is removed from the pool and cannot go to B
            var keptWorkerIds = Station.Auditoriums.Where(x => !seating.Contains(x) && x.WorkersInAuditorium != null)
                .SelectMany(x => x.WorkersInAuditorium).Select(x => x.StationWorkerId).ToList();
            _workers.RemoveAll(x => keptWorkerIds.Contains(x.StationWorkerId));
            // an auditorium with 3 exams picks from the pool before one with 1
            foreach (var auditorium in auditoriums.OrderByDescending(x => x.AppointmentExamGlobalIds.Count())) {
                auditorium.WorkersInAuditorium.Clear();
                var roles = auditorium.GetRequiredRoles().ToArray();
                foreach (var role in roles) 
                    SetWorkerInAuditorium(auditorium, role);
            }
        }

        /// <summary>
        /// counts GekMember-position workers left in the pool, which excludes workers kept in
        /// unselected auditoriums
        /// </summary>
        public int GetAuthorizedGekCount() {
            return _workers.Count(x => x.Position == WorkerPositionCode.GekMember);
        }

        public IEnumerable<WorkerRoleCode> GetWorkerDeficit() {
            return _workerDeficit;
        }

        #region Implementation of IDisposable

        /// <summary>
        /// only drops the context; later calls that read Station then fail
        /// </summary>
        public void Dispose() {
            _context = null;
        }

        #endregion
    }
}
