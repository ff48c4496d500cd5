/*
 * Manually appoints station workers to the selected exams at the first selected station. For each
 * exam, every worker goes through a checker built from the position, role, the worker's subjects
 * and the station's subject group. Workers who pass are collected per exam. For the Smen position,
 * rejected workers are listed as subject-profile clashes; for other positions they go to the error
 * manager. Messages are shown, and then AppiontmentOnExam runs with whoever passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.StationWorkers;
using RBD.Client.Domain.Stations;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.WorkersAppointmentExecutors
{
    class AppointmentManual : AppointmentMethod
    {
        private readonly WorkerAppointErrorManager _errorManager;

        public AppointmentManual(DateTime date, int[] subjects, WorkerPositionCode positionCode, GiaForm giaForm)
            : base(date, subjects, positionCode, giaForm)
        {
            _errorManager = new WorkerAppointErrorManager();
        }

        public override void Appointment()
        {
            // Clears the appointed and deleted results of any previous run before refilling them.
            StationWorkerOnExamAppointed.Clear();
            StationWorkerOnExamDeleted = new AppointmentMethodCancelLastAction.LastActionData[0];
            // Only the first selected station is used, and First() throws if none is selected.
            var station = SelectedStationEntities.First();
            var stationWorkerByExam = new Dictionary<DatExams, Guid[]>();

            var stationExams =
                FindStationExams(new[] {station.StationID}, ExamId.Select(x => x.ExamGlobalID).ToArray());

            // The distinct subject codes of the exams held at this station, given to each checker
            // as the station's subject group.
            var stationGrouped = stationExams.Select(x => x.X1.SubjectCode.SubjectCode).Distinct().ToList();

            var personInGroup = new List<string>();
            foreach (var exam in ExamId)
            {
                var whoCanAppointed = new List<Guid>();
                foreach (var workerEntity in Workers)
                {
                    var checker = WorkerAppointmentCheckerFactory.GetChecker(PositionCode, RoleCode,
                                                                             workerEntity.Subjects, exam, stationGrouped);
                    if (checker.CanAppoint())
                        whoCanAppointed.Add(workerEntity.StationWorkerID);
                    else
                    {
                        //работник имеет совпадения по профилю с экзаменом на который назначается
                        if (PositionCode == WorkerPositionCode.Smen)
                        {
                            // Names of the subjects shared by the worker and the station's exams,
                            // used to explain the clash.
                            var subjects = DatSubjects.FindAll(workerEntity.Subjects.Intersect(stationGrouped).ToArray())
                                                      .Select(x => x.SubjectName);
                            personInGroup.Add(String.Format("ППЭ№ {0} - {1} ({2})", station.StationCode, workerEntity.Fio, String.Join(", ", subjects.ToArray())));
                        }
                        else
                        {
                            _errorManager.Add(exam, workerEntity, checker.ErrorCode.GetDescription());
                        }
                    }

                }

                // Each exam in ExamId must be distinct, because Dictionary.Add throws on a
                // duplicate key.
                stationWorkerByExam.Add(exam, whoCanAppointed.ToArray());
            }

            if (_errorManager.HasError())
            {
                var message = _errorManager.GetMessage();
                InvokeMessage(message);
            }

            if (personInGroup.Any())
            {
                // Distinct is needed because a rejected worker produces the same line once for
                // each exam.
                var errorString = "Невозможно назначить работника, совпадает предметная специализация: \n" + string.Join("\n", personInGroup.Distinct().ToArray());
                InvokeMessage(errorString);
            }

            // Runs even after messages are shown, so workers that passed their checks are still
            // appointed.
            AppiontmentOnExam(stationWorkerByExam, station.StationID, stationExams);
        }
    }
}
