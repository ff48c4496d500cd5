/*
 * Attaches workers to the exam stations they are linked to and records the appointments.
 * Appointment groups workers by each attached station and walks the stations one by one. GEK
 * members go to the written or verbal auditorium routines. Other positions go through
 * PrepareWorker, which returns station-to-worker lists that the private Appointment overload
 * expands per exam. Workers left in Workers at the end raise ErrorMessageSchool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.StationWorkers;
using RBD.Common.Enums;
using TELBETEC;

namespace RBD.Client.Forms.Controls.Planning.MVP.WorkersAppointmentExecutors
{
    /// <summary>
    /// Appointment strategy for workers with a fixed station attachment; SetParameters must supply
    /// an IWorkerAppointAttach before Appointment runs for any position other than organizer, or
    /// reading AppointTypeParameter throws a NullReferenceException.
    /// </summary>
    internal class AppointmentAttach : AppointmentMethod
    {
        /// <summary>
        /// Опции назначения
        /// </summary>
        private IWorkerAppointAttach AppointTypeParameter;

        public AppointmentAttach(DateTime date, int[] subjects, WorkerPositionCode positionCode, GiaForm giaForm)
            : base(date, subjects, positionCode, giaForm)
        {
        }

        /// <summary>
        /// Начать назначение
        /// 1. подготовка распределения по станциям
        /// 2. распределение
        /// </summary>
        public override void Appointment()
        {
            // Results of an earlier run are discarded so the appointed and deleted records
            // describe only this run.
            StationWorkerOnExamAppointed.Clear();
            
            StationWorkerOnExamDeleted = new AppointmentMethodCancelLastAction.LastActionData[0];

            var stationAttach = new HashSet<Guid>();
            // The HashSet merges the attachment lists of all workers, so a station linked to
            // several workers is visited once.
            Workers.Do(x => stationAttach.UnionWith(x.AttachOnStationId));
            foreach (var schoolItem in stationAttach.Distinct())
            {
                var station = SelectedStationEntities.Where(x => x.StationID == schoolItem);
                // Candidates are shuffled, so when only one worker is taken for a station the
                // choice varies between runs.
                var workers = Workers.Where(x => x.AttachOnStationId.Any(y => y == schoolItem)).Shuffle();
                if (!workers.Any()) continue;
                if (PositionCode == WorkerPositionCode.Organizer)
                {
                    // Organizers are placed only at stations that still report a non-zero
                    // AbsoluteWorkerNeeded.
                    station = station.Where(x => x.AbsoluteWorkerNeeded != 0);

                    if (!station.Any())
                    {
                        InvokeMessage(SingleManagerMessage);
                        continue;
                    }
                }

                var workersId = new HashSet<Guid>();
                //Назначение членов ГЭК
                if (PositionCode == WorkerPositionCode.GekMember)
                {
                    if (GiaForm == GiaForm.Written)
                    {
                        // The GEK branch does not remove workers from Workers, unlike the branch
                        // below.
                        AppointOrganizerInAuditorium(station, workers, AppointTypeParameter.IsSetAllWorker);
                    }
                    else
                    {
                        VerbalAppointOrganizerInAuditorium(station, workers, AppointTypeParameter.IsSetAllWorker);
                    }
                }
                else //Назначение остальных ответственных лиц
                {
                   

                    var distribute = PrepareWorker(workers, station);
                    distribute.Do(x => workersId.UnionWith(x.Value));
                    // Assigned workers leave Workers, so a worker attached to several stations is
                    // used for only one of them, and only unassigned workers reach the final count
                    // check.
                    Workers = Workers.Where(x => !workersId.Contains(x.StationWorkerID)).ToList();
                    if (distribute.Count == 0)  continue;
                    //собираем предметы и экзамены для которых назначено распределение
                    var stationExam = FindStationExams(distribute.Select(x => x.Key).ToArray(), ExamId.Select(x => x.ExamGlobalID).ToArray());
                    Appointment(distribute, stationExam);
                }
            }

            //Случай, когда назначены не все получилось
            if (Workers.Count > 0)
            {
                InvokeMessage(ErrorMessageSchool);
            }
        }

        private void Appointment(Dictionary<Guid, Guid[]> station, IEnumerable<RBD.Client.Common.Entity.Tuple<DatExams, Guid, RbdStationsExams>> stationExam)
        {
            // The dictionary is cleared and refilled for each station, so at each call it holds
            // only that station's workers.
            var dc = new Dictionary<DatExams, Guid[]>();
            foreach (var s in station)
            {
                dc.Clear();
                // Every exam in ExamId maps to the same worker list. For example, two exams and
                // station S with workers [w1, w2] give {exam1: [w1, w2], exam2: [w1, w2]}.
                ExamId.Do(x => dc.Add(x, s.Value.ToArray()));
                // Only the exam rows whose X2 equals this station id are passed on.
                AppiontmentOnExam(dc, s.Key, stationExam.Where(x => x.X2 == s.Key).ToArray());
            }
        }

        private Dictionary<Guid, Guid[]> PrepareWorker(IEnumerable<WorkersAppointmentEntity> workers, IEnumerable<StationAppointmentDtoEntity> stations)
        {
            var result = new Dictionary<Guid, Guid[]>();
            foreach (var entity in stations)
            {
                // Only workers that IsStationAndWorkerCompatible accepts for this station are
                // considered.
                var w = workers.Where(x => IsStationAndWorkerCompatible(entity.StationID, x)).ToArray();
                if (PositionCode == WorkerPositionCode.Expert)
                {
                    // For experts, the subject codes of exams with test type code 4 are gathered
                    // once per station and given to the checker together with the worker's
                    // subjects.
                    var subjectId = ExamId.Where(x => x.TestTypeCode == 4)
                                          .Select(x => x.SubjectCode.SubjectCode)
                                          .Distinct()
                                          .ToList();
                    var newWorkersList = new List<WorkersAppointmentEntity>();
                    foreach (var workersAppointmentEntity in w)
                    {
                        var workerChecker = WorkerAppointmentCheckerFactory.GetChecker(PositionCode,
                                                                                       RoleCode,
                                                                                       workersAppointmentEntity
                                                                                           .Subjects,
                                                                                       ExamId.FirstOrDefault(),
                                                                                       subjectId);
                        // Only experts that the position checker accepts stay in the candidate
                        // list.
                        if (workerChecker.CanAppoint())
                        {
                            newWorkersList.Add(workersAppointmentEntity);
                        }
                    }

                    w = newWorkersList.ToArray();
                }
                else if (w.Length == 0) InvokeMessage(ErrorMessage);

                // Organizers, and any run without IsSetAllWorker, keep at most one candidate. For
                // example, three compatible workers become only the first of them.
                if (PositionCode == WorkerPositionCode.Organizer || !AppointTypeParameter.IsSetAllWorker)
                {
                    w = w.Take(1).ToArray();
                }

                if (w.Length == 0) continue;
                // If a station id repeats, the first non-empty list kept for it wins.
                if (!result.ContainsKey(entity.StationID))
                {
                    result.Add(entity.StationID, w.Select(x => x.StationWorkerID).ToArray());
                }
            }
            return result;
        }

        /// <summary>
        /// Установить параметры обработки
        /// </summary>
        /// <param name="appointTypeParameter">Параметры обработки</param>
        /// <returns>Этот же класс</returns>
        public override AppointmentMethod SetParameters(IWorkerAppointType appointTypeParameter)
        {
            // The cast throws InvalidCastException when the parameters are not
            // IWorkerAppointAttach. Returning this lets the call chain straight into Appointment.
            AppointTypeParameter = (IWorkerAppointAttach)appointTypeParameter;
            return this;
        }
    }
}
