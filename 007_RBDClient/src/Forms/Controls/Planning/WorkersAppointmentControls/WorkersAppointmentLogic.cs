/*
 * Removes workers either from a station or from the exams of one date, asking the user through
 * DevExpress message boxes at each decision point. Both public methods first keep only the workers
 * whose government ID equals Key.MOYOId, unless Key.IsValnoren is set. If none remain they warn
 * and return the input list. Otherwise they change the ActiveRecord entities inside a
 * TransactionScope and reload the resulting worker list. Locker and Key are resolved from
 * WinsdorContainer on every access, so no state is held between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.Planning;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Forms.Controls.Planning.WorkersAppointmentControls
{
    public class WorkersAppointmentLogic
    {
        /// <summary>
        /// Each read creates a new instance; the class keeps no fields, so instances are
        /// interchangeable.
        /// </summary>
        public static WorkersAppointmentLogic Instance { get { return new WorkersAppointmentLogic(); } }
        #region Interface

        #region Unappoint Method

        /// <summary>
        /// Returns the input list when no own worker can be removed, null when the user cancels,
        /// and otherwise the station's workers reloaded after the changes.
        /// </summary>
        public List<PPEWorkerEntity> UnappointWorkers(IWin32Window owner, Guid stationId, List<PPEWorkerEntity> workers)
        {
            //Только МСУ
            var moyoWorkers = (Key.IsValnoren ? workers : workers.Where(x => x.SWGovernmentID == Key.MOYOId && x.SWGovernmentID != Guid.Empty));
            // Guid.Empty is excluded so that workers without a government do not match when MOYOId
            // is empty. Example: with MOYOId = A, workers with IDs {A, B, Empty} leave only the A
            // worker.
            if (moyoWorkers.Any() == false)
            {
                XtraMessageBox.Show(owner, @"Удаление невозможно! Среди выбранных работников нет работников Вашего МСУ.");
                return workers;
            }
            //Если есть ручная блокировка - не даем снять работника
            var fios_locked = new List<PPEWorkerEntity>();
            // The lock check covers every selected worker, including those of other governments,
            // and asks Locker once per worker.
            foreach (var w in workers)
                if (Locker.IsStationWorkerOnStationLocked(w.StationWorkerID, stationId).AsBool())
                    fios_locked.Add(w);
            if (fios_locked.Count > 0)
            {
                workers = workers.Where(c => !fios_locked.Contains(c)).ToList();
                moyoWorkers = moyoWorkers.Where(c => !fios_locked.Contains(c)).ToList();
                XtraMessageBox.Show(owner, @"Следующие работники заблокированы и не могут быть сняты с ППЭ: " +
                                                            string.Join("\n", fios_locked.Select(c => c.FIO).ToArray()), "Наличие блокировок");
                // If every own worker was locked, nothing is detached and the list without the
                // locked workers is returned.
                if (moyoWorkers.Any() == false)
                    return workers;
            }

            // Only without IsValnoren: if 5 workers are selected and 3 are own, the counts differ
            // and the user must confirm that only those 3 are removed.
            if (Key.IsValnoren == false)
            if (moyoWorkers.Count() != workers.Count)
            {
                if (XtraMessageBox.Show(owner, "Среди выбранных работников, присутсвуют работники из других МСУ, они не будут удалены.\nУдалить работников из Вашего МСУ?", "Подтвердите удаление", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    return null;
            }

            // Loads the station links of the remaining own workers, then every exam appointment
            // that refers to those links.
            var stationsWorkers = RbdStationWorkerOnStation.FindByStationAndWorker(stationId, moyoWorkers.Select(w => w.StationWorkerID).ToArray());
            var appointment = RbdStationWorkerOnExam.FindBySWS(stationsWorkers.Select(x => x.Id));
            if (appointment.Length > 0)
            {
                DialogResult result = XtraMessageBox.Show(owner, "Некоторые работники назначены на экзамены. Удалить назначение работников?\nВ случае отрицательного ответа они будут удалены только из общего списка и останутся назначенными на экзамены.",
                    string.Empty, MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Cancel)
                    return null;

                using (var tran = new TransactionScope())
                {
                    // Only station links that have at least one exam appointment; links without
                    // appointments are detached in every branch below.
                    var fio_swsIds = stationsWorkers.Where(x => appointment.FirstOrDefault(a => a.StationWorkerOnStation.Id == x.Id) != null);
                    // Yes: if IsWorkerOnAuditory reports any of the appointed workers, those links
                    // are kept as WorkerType.Appointed. Otherwise every appointment is undone and
                    // all links are detached.
                    if (result == DialogResult.Yes)
                    {
                        if (RbdStationWorkerOnStation.IsWorkerOnAuditory(fio_swsIds.Select(x => x.StationWorker.Id).ToArray()) > 0)
                        {
                            foreach (var stationWorker in fio_swsIds)
                            {
                                stationWorker.WorkerType = WorkerType.Appointed;
                                stationWorker.Save();
                            }
                            stationsWorkers.Where(x => !fio_swsIds.Contains(x)).ToList().ForEach(x => x.StationWorker.DetachFromStation(stationId));
                        }
                        else
                        {
                            // Pairs each appointment's worker with its exam's global ID, so
                            // Unappoint runs once per appointment.
                            var rrr = appointment.Select(item => new RBD.Client.Common.Entity.Tuple<RbdStationWorkers, int> { X1 = item.StationWorker, X2 = item.StationExam.Exam.ExamGlobalID }).ToList();
                            rrr.ForEach(x => x.X1.Unappoint(x.X2));
                            stationsWorkers.ToList().ForEach(x => x.StationWorker.DetachFromStation(stationId));
                        }
                    }
                    else
                    {
                        // No: appointed workers stay on their exams. Their station link is only
                        // marked Appointed, and workers without appointments are detached.
                        foreach (var stationWorker in fio_swsIds)
                        {
                            stationWorker.WorkerType = WorkerType.Appointed;
                            stationWorker.Save();
                        }
                        stationsWorkers.Where(x => !fio_swsIds.Contains(x)).ToList().ForEach(x => x.StationWorker.DetachFromStation(stationId));
                    }
                }
            }
            else
                using (var tran = new TransactionScope())
                {
                    // With no exam appointments, every selected own worker is simply detached from
                    // the station.
                    stationsWorkers.ToList().ForEach(x => x.StationWorker.DetachFromStation(stationId));
                }
            // The result is read again from storage, so it reflects both detached and kept
            // workers.
            return RbdStationWorkers.FindEntityOnStation(stationId).ToList();
        }

        /// <summary>
        /// Undoes the appointments of the workers flagged Choose for all exams in entity.Key at the
        /// station entity.Value.
        /// </summary>
        public List<PPEWorkerEntity> UnappointWorkersOnExamCommon(IWin32Window owner, KeyValuePair<DatExams[], StationsEntity> entity, List<PPEWorkerEntity> workers)
        {
            var selectWorkers = workers.Where(x => x.Choose);
            var moyoWorkers = (Key.IsValnoren ? selectWorkers : selectWorkers.Where(x => x.SWGovernmentID == Key.MOYOId && x.SWGovernmentID != Guid.Empty));
            if (moyoWorkers.Any() == false)
            {
                XtraMessageBox.Show(owner, @"Удаление невозможно! Среди выбранных работников нет работников Вашего МСУ.");
                return workers;
            }


            if (Key.IsValnoren == false)
            if (moyoWorkers.Count() != selectWorkers.Count())
            {
                if (XtraMessageBox.Show(owner, "Среди выбранных работников, присутсвуют работники из других МСУ, они не будут удалены.\nУдалить работников из Вашего МСУ?", "Подтвердите удаление", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    return workers;
            }

            // Checks for existing appointments with the IDs of every worker in the list, together
            // with every exam global ID of the date. Any returned ID makes the user confirm.
            var stationsWorkerIds = workers.Select(x => x.StationWorkerID).ToArray();
            var examGlobalIds = entity.Key.Select(x => x.ExamGlobalID).ToArray();
            Guid[] fio_swsIds = RbdStationWorkerOnExam.WorkersAppointManyGiaForm(stationsWorkerIds, examGlobalIds, new Guid[] { }, null);
            if (fio_swsIds.Any())
            {
                // The date shown comes from the first exam, so entity.Key must contain at least
                // one exam here.
                string message =
                    string.Format(
                        "Для работников ППЭ будет отменено назначение на экзамены выбранной даты {0} в форме ЕГЭ и ГВЭ",
                        entity.Key.First().ExamDate.ToExamDateString());
                bool result = XtraMessageBox.Show(owner, message, "Подтверждение", MessageBoxButtons.YesNo) ==
                              DialogResult.Yes;
                if (result == false)
                    return workers;
            }

            // Distinct loads each own worker once even if it is listed twice. Each worker is then
            // unappointed from all exams of the date.
            var rbdStationsWorkers = RbdStationWorkers.FindAll(moyoWorkers.Select(x => x.StationWorkerID).Distinct().ToArray()).ToList();
            using (var tran = new TransactionScope())
            {
                rbdStationsWorkers.ForEach(x => x.Unappoint(examGlobalIds));
            }
            // Returns an empty list when the exams or the station are missing. Otherwise it
            // reloads the workers still appointed on those exams at this station.
            return (entity.Key == null || entity.Value == null) ? new List<PPEWorkerEntity>() : RbdStationWorkers.FindEntityOnStationAppointedOnExam(entity.Key, entity.Value.Id).ToList();
        #endregion
        }
        #region Utility

        /// <summary>
        /// Supplies the manual-lock check that UnappointWorkers uses to keep locked workers on the
        /// station.
        /// </summary>
        protected ILocker Locker
        {
            get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); }
        }

        #endregion

        /// <summary>
        /// Supplies IsValnoren and MOYOId, which decide which selected workers may be removed.
        /// </summary>
        protected IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
        #endregion
    }
}
