/*
 * Undoes the last worker-appointment action on exams. It unappoints the workers behind the records
 * that action created, then re-appoints the workers whose records it removed. The removed records
 * are kept as plain ids in LastActionData, produced by ToDto. After an undo, the stored state is
 * cleared, the callback gets false, and empty station relations are deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Castle.ActiveRecord;

using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Planning.MVP.WorkersAppointmentExecutors
{
    internal class AppointmentMethodCancelLastAction
    {
        /// <summary>
        /// Invoked with false once an undo finishes; when null, nothing is notified.
        /// </summary>
        protected System.Action<bool> AfterAppointedAction;

        /// <summary>
        /// Ids of RbdStationWorkerOnExam records created by the last action; undo loads them and
        /// unappoints their workers, then empties the set.
        /// </summary>
        protected readonly HashSet<Guid> StationWorkerOnExamAppointed = new HashSet<Guid>();

        /// <summary>
        /// Id-only snapshots of records the last action removed; keeping ids rather than entities
        /// lets them be used outside the session that loaded them.
        /// </summary>
        protected LastActionData[] StationWorkerOnExamDeleted = new LastActionData[0];

        protected class LastActionData
        {
            public Guid StationWorkerOnStationId { get; set; }
            public Guid Station { get; set; }
            public Guid StationWorker { get; set; }
            public int WorkerPositionOnStation { get; set; }
            public int WorkerPosition { get; set; }
            public Guid StationExam { get; set; }
        }

        /// <summary>
        /// Keeps the worker's position on the station and on the exam as separate codes.
        /// </summary>
        protected LastActionData[] ToDto(RbdStationWorkerOnExam[] entity)
        {
            return entity.Select(p => new LastActionData
            {
                StationWorkerOnStationId = p.StationWorkerOnStation.Id,
                Station = p.StationExam.Station.Id,
                StationWorker = p.StationWorker.Id,
                WorkerPositionOnStation = p.StationWorkerOnStation.WorkerPosition.SWorkerPositionID,
                WorkerPosition = p.WorkerPosition.SWorkerPositionID,
                StationExam = p.StationExam.Id
            }).ToArray();
        }

        public AppointmentMethodCancelLastAction()
        {
        }

        public void CancelAppiontment()
        {
            using (new TransactionScope())
            {
                using (new SessionScope())
                {
                    var guids = StationWorkerOnExamAppointed.ToArray();
                    var entitys = RbdStationWorkerOnExam.FindAll(guids).ToList();
                    // Returning here skips everything below: removed records are not restored,
                    // stored state is kept and the callback does not run.
                    if (!entitys.Any())
                        return;
                    var workers = entitys.Select(x => x.StationWorker).Distinct().ToList();
                    foreach (var worker in workers)
                    {
                        var workerRecord = entitys.First(x => x.StationWorker.Id == worker.Id);
                        var workerPosition = workerRecord.WorkerPosition;
                        // The position of this worker's first record decides whether the
                        // whole exam date or only the affected exams are unassigned.
                        var allExamsPosition = RbdcSWorkerPositions.WorkInAllExamsInDate(workerPosition);
                        if (allExamsPosition)
                        {
                            var date = workerRecord.StationExam.Exam.ExamDateNormalize;
                            // With no normalized exam date, nothing is unassigned for this worker.
                            if (date != null)
                            {
                                worker.Unappoint(date.Value);
                            }
                        }
                        else
                        {
                            // Two records on exam X and one on Y give the ids [X, Y].
                            var ids = entitys.Where(x => x.StationWorker.Id == worker.Id).Select(x => x.StationExam.Exam.ExamGlobalID).Distinct().ToArray();
                            worker.Unappoint(ids);
                        }
                    }
                }
                // Runs after the session scope closes, still inside the transaction scope.
                foreach (var item in StationWorkerOnExamDeleted)
                {
                    // Workers that no longer exist are skipped, but the exam is looked up with
                    // Find, not TryFind.
                    var worker = RbdStationWorkers.TryFind(item.StationWorker);
                    if (worker != null)
                    {
                        var exam = RbdStationsExams.Find(item.StationExam);
                        var wPos = item.WorkerPosition;
                        // Only WorkerPosition is used here; WorkerPositionOnStation is not read.
                        worker.AppointOnExam(exam, (RBD.Common.Enums.WorkerPositionCode)wPos);
                    }
                }
                // After clearing, a second call finds no records and returns early.
                StationWorkerOnExamAppointed.Clear();
                StationWorkerOnExamDeleted = new LastActionData[] { };
                if (AfterAppointedAction != null)
                {
                    AfterAppointedAction(false);
                }
                RbdStationWorkerOnStation.DeleteExamEmptyRelations();
            }
        }
    }
}
