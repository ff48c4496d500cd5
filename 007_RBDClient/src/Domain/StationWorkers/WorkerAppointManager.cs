using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Helpers;
using RBD.Common.Enums;

namespace RBD.Client.Domain.StationWorkers
{
    /// <summary>
    /// Appoints one worker of one station to the station's exams, collecting every refusal in
    /// Messages instead of throwing, so one call can report several rejected exams.
    /// </summary>
    public class WorkerAppointManager
    {
        private readonly RbdStations _station;
        private readonly RbdStationWorkers _worker;

        public WorkerAppointManager(RbdStations station, RbdStationWorkers worker)
        {
            _station = station;
            _worker = worker;
            Messages = new RBD.Client.Common.MessageList();
        }

        public RBD.Client.Common.MessageList Messages { get; private set; }

        /// <summary>
        /// обходит экзамены ППЭ и возвращает возможные назначения в зависимости от позиции работника(может быть список).
        /// Например Иванов как пользователь(Все предметы) может работать в всех экзаменах в ППЕ
        /// как организатор - None(предметы не та специализация работника)
        /// как технический специалист - все предметы
        /// в итоге возвращается список с назначениями на экзамены. Как технич. специал или пользователь
        /// </summary>
        private IEnumerable<RbdStationsExams> GetStationExams(DatExams[] exams, WorkerPositionCode position)
        {
            // For positions that work every exam of a day, the chosen exams are widened to all
            // exams on that date; the first exam's date stands for all of them, so an empty array
            // throws here.
            if (WorkerPositionHelper.WorkInAllExamsInDate(position))
            {
                var date = exams.First().ExamDateNormalize; // экзамен выбран в диалоге, т.е выбраны одинаковые экзамены! Поэтому делаем вывод по первому 
                exams = DatExams.Find(date.Value).ToArray();
            }

            foreach (RbdStationsExams stationsExam in _station.StationExams)
            {
                // Only exams this station is assigned to are yielded; exams of the date that the
                // station does not hold are dropped silently.
                if (exams.Contains(stationsExam.Exam))
                {
                    yield return stationsExam;
                }
            }
        }

        /// <summary>
        /// Rebuilt from the worker's subjects on every read, so each validation sees the current
        /// specialties.
        /// </summary>
        private int[] WorkerSubjects
        {
            get
            {
                return _worker.StationWorkersSubjects.Select(x => x.Subject.SubjectCode).ToArray();
            }
        }


        private bool ExamValidate(DatExams exam, WorkerPositionCode position)
        {
            // проверка назначения на экзамен ОРГАНИЗАТОР, ТЕХ СПЕЦ, ПОЛЬЗОВАТЕЛЬ
            var checker = WorkerAppointmentCheckerFactory.GetChecker(position, null, this.WorkerSubjects, exam);

            if (!checker.CanAppoint())
            {
                // Placeholders are out of order on purpose: the exam goes in the quotes, the
                // checker's reason after "т.к.".
                Messages.Add(string.Format("{0} на экзамен '{2}', т.к. {1}", this._worker.Fio, checker.ErrorCode.GetDescription(), exam));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Перед основоной обработкой проверка на назначения
        /// </summary>
        private bool CommonValidate(DatExams[] exams, WorkerPositionCode position)
        {
            // проверка назначения руководителя не более 1 на ппэ
            if (position == WorkerPositionCode.Manager)
            {
                // The single-head rule is checked per station and date using the first exam only,
                // so all exams passed in must share one date; an existing head on any exam that
                // day blocks the new one.
                var sameHeadStationWorkerExists = RbdStationWorkerOnExam.FindAllByStationAndDate(this._station.Id, exams.First().ExamDate)
                                                                        .Where(x => x.WorkerPosition.SWorkerPositionID == (int)WorkerPositionCode.Manager);

                if (sameHeadStationWorkerExists.Any())
                {
                    var msg = "в ППЭ уже назначен руководитель";
                    Messages.Add(string.Format("{0} - {1}", this._worker.Fio, msg));

                    return false;
                }
            }

            // проверка работника на назначение по предметной специализации
            if (position == WorkerPositionCode.Technical)
            {
                // Only exams with test type 4 feed the subject conflict check; for the other types
                // the list is empty and specialties are not compared.
                var examsSubjects = exams.Where(x => x.TestTypeCode == 4).Select(x => x.SubjectCode.SubjectCode).Distinct().ToList(); //если ГИА9 и ГВЭ9, то не проверяем

                var appointChecker = WorkerAppointmentCheckerFactory.GetChecker(position, null, this.WorkerSubjects, exams.FirstOrDefault(), examsSubjects);

                if (!appointChecker.CanAppoint())
                {
                    // The message lists just the overlapping subjects, the intersection of the
                    // worker's specialties and the exam subjects.
                    var subjects = DatSubjects.FindAll(this.WorkerSubjects.Intersect(examsSubjects).ToArray()).Select(x => x.SubjectName);

                    Messages.Add(string.Format("Невозможно назначить работника, совпадает предметная специализация: ППЭ№ {0} - {1} ({2})", this._station.StationCode, this._worker.Fio, string.Join(", ", subjects.ToArray())));

                    return false;
                }
            }

            return true;
        }


        public void Appoint(DatExams[] exams, WorkerPositionCode position)
        {
            // Common checks run once for the whole set; if they fail nothing is appointed, while a
            // per-exam failure below skips only that exam.
            if (CommonValidate(exams, position))
            {
                foreach (RbdStationsExams stationsExam in GetStationExams(exams, position))
                {
                    if (ExamValidate(stationsExam.Exam, position) == false)
                    {
                        continue;
                    }

                    // Each appointment has its own transaction, so exams appointed before a later
                    // failure stay saved.
                    using (new Castle.ActiveRecord.TransactionScope())
                    {
                        this._worker.AppointOnExam(stationsExam, position);
                    }
                }
            }
        }
    }
}
