using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.StationWorkers;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Прикрепление работника к ППЭ и назначения на экзамены, как их меняет планирование
    /// (назначение работников ППЭ, ручное назначение, назначение членов ГЭК).
    /// </summary>
    public partial class RbdStationWorkers
    {
        /// <summary>
        /// Связь работника с ППЭ: уже существующая возвращается как есть, иначе создается связь
        /// вида workerType в должности position (записывается сразу).
        /// </summary>
        public virtual RbdStationWorkerOnStation AttachToStation(RbdStations station, WorkerPositionCode position, WorkerType workerType)
        {
            var workerOnStation = StationWorkerOnStation.FirstOrDefault(x => x.Station.Id == station.Id);
            if (workerOnStation != null)
                return workerOnStation;

            workerOnStation = new RbdStationWorkerOnStation
            {
                Id = Guid.NewGuid(),
                WorkerPosition = RbdcSWorkerPositions.Find(position),
                WorkerType = workerType,
                StationWorker = this,
                Station = station
            };
            workerOnStation.CreateAndFlush();
            StationWorkerOnStation.Add(workerOnStation);
            return workerOnStation;
        }

        /// <summary>
        /// Снять работника со всех экзаменов даты (во всех ППЭ)
        /// </summary>
        public virtual void Unappoint(DateTime examDate)
        {
            Unappoint(DatExams.Find(examDate).Select(x => x.ExamGlobalID).ToArray());
        }

        /// <summary>
        /// Снять работника с экзаменов examGlobalIds (во всех ППЭ); связь с ППЭ остается.
        /// </summary>
        public virtual void Unappoint(params int[] examGlobalIds)
        {
            if (examGlobalIds.Length == 0) return;
            var criteria = DetachedCriteria.For<RbdStationWorkerOnExam>()
                .Add(Restrictions.Eq("StationWorker.Id", Id))
                .CreateAlias("StationExam", "se")
                .CreateAlias("se.Exam", "e")
                .Add(Restrictions.In("e.ExamGlobalID", examGlobalIds));
            foreach (var workerOnExam in RbdStationWorkerOnExam.FindAll(criteria))
            {
                workerOnExam.Delete();
            }
        }

        /// <summary>
        /// Открепить работника от ППЭ: связь удаляется вместе с назначениями на экзамены по ней.
        /// </summary>
        public virtual void DetachFromStation(Guid stationId)
        {
            foreach (var workerOnStation in StationWorkerOnStation.Where(x => x.Station.Id == stationId).ToList())
            {
                foreach (var workerOnExam in RbdStationWorkerOnExam.FindBySWS(new[] { workerOnStation.Id }))
                {
                    workerOnExam.Delete();
                }
                StationWorkerOnStation.Remove(workerOnStation);
                workerOnStation.Delete();
            }
        }

        /// <summary>
        /// Работники, прикрепленные к ППЭ
        /// </summary>
        public static List<PPEWorkerEntity> FindEntityOnStation(Guid stationId)
        {
            return new WorkerEntityOnStationQuery { StationId = stationId }.Execute().ToList();
        }

        /// <summary>
        /// Работники, назначенные в ППЭ на экзамен
        /// </summary>
        public static PPEWorkerEntity[] FindEntityOnStationAppointedOnExam(DatExams exam, Guid stationId)
        {
            return FindEntityOnStationAppointedOnExam(new[] { exam }, stationId);
        }

        /// <summary>
        /// Работники, назначенные в ППЭ на экзамены (по строке на назначение)
        /// </summary>
        public static PPEWorkerEntity[] FindEntityOnStationAppointedOnExam(IEnumerable<DatExams> exams, Guid stationId)
        {
            var examIds = exams.Where(x => x != null).Select(x => x.ExamGlobalID).ToArray();
            if (examIds.Length == 0) return new PPEWorkerEntity[0];
            return new WorkerEntityOnStationExamsQuery { StationId = stationId, ExamGlobalIds = examIds }.Execute();
        }
    }
}
