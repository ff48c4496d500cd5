/*
 * Distributes workers of one position to the exams in ExamId by reusing, as a template, the
 * stations where those workers sat for a chosen base exam (subject plus exam wave). Appointment
 * finds the base exam, GetBaseWorkerStation maps each still-available worker to that station, and
 * PrepareWorker groups and filters the workers per station. Auditors and controllers are prepared
 * once per exam subject and collected per station; other positions are prepared once. Every
 * station then goes to AppiontmentOnExam, placed workers leave the Workers pool, and a summary
 * message follows. SetParameters must run before Appointment, because it supplies
 * AppointTypeParameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.Domain.StationWorkers;
using RBD.Common;
using RBD.Common.Enums;
using NHibernate.Transform;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.Planning.MVP.WorkersAppointmentExecutors
{
    internal class AppointmentTemplate : AppointmentMethod
    {
        /// <summary>
        /// Set only by SetParameters; Appointment reads it without a null check.
        /// </summary>
        private IWorkerAppointTemplate AppointTypeParameter;


        public AppointmentTemplate(DateTime date, int[] subjects, WorkerPositionCode positionCode, GiaForm giaForm)
            : base(date, subjects, positionCode, giaForm)
        { }

        public override void Appointment()
        {
            if (AppointTypeParameter.SelectedSubject == null)
            {
                InvokeMessage("Не выбран предмет для распределения.");
                return;
            }

            // All exams are loaded and filtered in memory; the first one matching both the
            // selected subject code and the selected wave date becomes the base exam.
            var baseExam =
                DatExams.FindAll().FirstOrDefault(
                    x =>
                        x.SubjectCode.SubjectCode == AppointTypeParameter.SelectedSubject.Value &&
                        x.ExamDate == AppointTypeParameter.SelectedExamWave);

            if (baseExam == null)
            {
                InvokeMessage("Экзамен не найден.");
                return;
            }

            // Both placement lists inherited from the base class are emptied before this run
            // places anyone.
            StationWorkerOnExamAppointed.Clear();
            StationWorkerOnExamDeleted = new AppointmentMethodCancelLastAction.LastActionData[0];

            // Maps worker id to station id, so each worker appears under at most one station.
            var workerStation = GetBaseWorkerStation(baseExam);
            var station = new Dictionary<Guid, Guid[]>();
            var workerId =  new HashSet<Guid>();

            if (PositionCode == WorkerPositionCode.Auditor ||
                        PositionCode == WorkerPositionCode.Controller )
            {

                // Each station's workers per exam, placed in one call per station after the loop,
                // because each call first unassigns its workers from the whole date.
                var stationExamsWorkers = new Dictionary<Guid, Dictionary<DatExams, Guid[]>>();
                foreach (var exam in ExamId)
                {
                    // station is reassigned on every pass, so after the loop it holds only the
                    // result for the last exam in ExamId.
                    station = PrepareWorker(exam.SubjectCode.SubjectCode, workerStation);

                    // Nothing was kept for this subject at any station; PrepareWorker has already
                    // shown its own messages.
                    if (station.Count == 0)
                    {
                        continue;
                    }

                    foreach (var s in station)
                    {
                        if (!stationExamsWorkers.ContainsKey(s.Key))
                            stationExamsWorkers.Add(s.Key, new Dictionary<DatExams, Guid[]>());
                        // Stations are keyed first and exams second, so each station gets one
                        // AppiontmentOnExam call covering all of its exams.
                        stationExamsWorkers[s.Key][exam] = s.Value.ToArray();
                    }


                    // Collects workers from every exam, not just the last, so all of them are
                    // removed from the pool below.
                    station.Do(x =>workerId.UnionWith(x.Value));
                }

                // Station-exam rows are fetched once for all stations and exams; each station then
                // receives only the rows whose X2 equals its id.
                var stationExam = FindStationExams(stationExamsWorkers.Keys.ToArray(),
                    ExamId.Select(x => x.ExamGlobalID).ToArray());

                foreach (var s in stationExamsWorkers)
                {
                    AppiontmentOnExam(s.Value, s.Key, stationExam.Where(x => x.X2 == s.Key).ToArray());
                }

                // Removes placed workers from the pool so a later run in the same session cannot
                // offer them again.
                Workers = Workers.Where(x => !workerId.Contains(x.StationWorkerID)).ToList(); //Del used worker



            }
            else 
            {
                // A null subject skips both subject filters in PrepareWorker, leaving only the
                // compatibility check and the expert limit.
                station = PrepareWorker(null, workerStation);
                
                if (station.Count == 0)
                {
                    // Returns before the final summary, unlike the auditor and controller branch,
                    // which only skips empty exams.
                    InvokeMessage(NoStationMessage);
                    return;
                }

                var stationExam = FindStationExams(station.Select(x => x.Key).ToArray(),
                    ExamId.Select(x => x.ExamGlobalID).ToArray());
                Appointment(station, stationExam);

                station.Do(x => workerId.UnionWith(x.Value));

                Workers = Workers.Where(x => !workerId.Contains(x.StationWorkerID)).ToList(); //Del used worker
            }

            // For auditors and controllers this checks the last exam's result. Example: with exams
            // A then B, if B kept no workers the zero message is shown even though A's placements
            // were made.
            if (station.Count == 0)
            {
                InvokeMessage(FinalTemplateZeroMessage);
                return;
            }

            // Arguments are the position description, the total workers counted across stations in
            // station, and the number of stations.
            InvokeMessage(String.Format(FinalTemplateMessage,
                    PositionCode.GetDescription(),
                    station.Sum(x => x.Value.Length),
                    station.Count));

        }

        private void Appointment(Dictionary<Guid, Guid[]> station, IEnumerable<RBD.Client.Common.Entity.Tuple<DatExams, Guid, RbdStationsExams>> stationExam)
        {
            // Every station is treated the same way: all of its workers are offered to every exam
            // in ExamId.
            using (var workerStationEnumerator = station.GetEnumerator())
            {
                var items = new Dictionary<DatExams, Guid[]>();
                while (workerStationEnumerator.MoveNext())
                {
                    items.Clear();
                    // The items dictionary is reused across stations; each exam gets its own copy
                    // of the station's worker array.
                    ExamId.Do(x => items.Add(x, workerStationEnumerator.Current.Value.ToArray()));
                    AppiontmentOnExam(items, workerStationEnumerator.Current.Key, stationExam.Where(x => x.X2 == workerStationEnumerator.Current.Key).ToArray());
                }
            }
        }
        /// <summary>
        /// Станциии назначения всех участников экзамена
        /// </summary>
        private Dictionary<Guid, Guid> GetBaseWorkerStation(DatExams baseExam)
        {
            // Returns worker and station pairs from the base exam's placements, limited to
            // undeleted stations that are among the selected ones.
            var baseWorkerStation =
                new SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, Guid>>(typeof(RbdStationWorkers),
                    QueryLanguage.Sql,

                    @"SELECT swe.StationWorkerId as X1, s.StationID as X2
	                    from
			                    rbd_StationWorkerOnExam swe
		                    JOIN rbd_StationsExams se ON se.StationsExamsID = swe.StationsExamsID
                            JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                            JOIN dat_Subjects sbj ON sbj.SubjectCode = e.SubjectCode
                            JOIN rbd_Stations s ON s.StationID = swe.StationId
	                    WHERE e.ExamGlobalID = :ExamGlobalID and s.DeleteType = 0
				                AND sbj.SubjectCode = :SubjectCode AND s.StationID IN (:StationID)");

            baseWorkerStation.SetResultTransformer(Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<Guid, Guid>)));
            baseWorkerStation.SetParameter("ExamGlobalID", baseExam.ExamGlobalID);
            baseWorkerStation.SetParameter("SubjectCode", baseExam.SubjectCode.SubjectCode);
            baseWorkerStation.SetParameterList("StationID", SelectedStationEntities.Select(x => x.StationID).ToArray());

            // Keeps only workers still in the pool. ToDictionary throws if the query returns the
            // same worker twice.
            return baseWorkerStation.Execute().Where(x => Workers.Any(z => z.StationWorkerID == x.X1)).ToDictionary(x => x.X1, y => y.X2);
        }

        /// <summary>
        /// Подготавливает список станций и назначаемых сотрудников
        /// </summary>
        private Dictionary<Guid, Guid[]> PrepareWorker(int? SubjectCode, Dictionary<Guid, Guid> workerStation)
        {
            var station = new Dictionary<Guid, Guid[]>();

            foreach (var _station in workerStation.Values.Distinct())
            {
                // Workers whose base-exam station is the current one.
                var allWorkerOnStation = workerStation.Where(x => x.Value == _station).Select(x => x.Key);

                var worker = Workers.Where(x => allWorkerOnStation.Any(z => z == x.StationWorkerID));


                if (PositionCode == WorkerPositionCode.Auditor && SubjectCode != null)
                {
                    // Auditors whose Subjects list contains the exam subject are dropped. If none
                    // remain, a message names the subject and the station is skipped.
                    worker = worker.Where(x => !x.Subjects.Contains(SubjectCode.Value)).ToArray();


                    if (worker.Count() == 0)
                    {
                        var test = DatSubjects.Find(SubjectCode.Value);
                        InvokeMessage(String.Format(ErrorMessageSubject, 
                            PositionCode.GetDescription(), 
                            test.SubjectCodeName));
                        continue;
                    }
                }
                else if (PositionCode == WorkerPositionCode.Controller && SubjectCode != null)
                {
                    // Subjects of exams in ExamId whose TestTypeCode is 4, passed to each
                    // controller's checker.
                    var classSubjects = ExamId.Where(x=>x.TestTypeCode == 4).Select(x=>x.SubjectCode.SubjectCode).Distinct().ToList();

                    var _worker = new List<WorkersAppointmentEntity>();
                    worker = worker.Where(x => !x.Subjects.Contains(SubjectCode.Value)).ToArray();

                    foreach (var _w in worker)
                    {
                        // Every checker receives the first exam in ExamId, whatever subject is
                        // being prepared.
                        var checker = WorkerAppointmentCheckerFactory.GetChecker(PositionCode, RoleCode, _w.Subjects,
                            ExamId.FirstOrDefault(),
                            classSubjects);

                        if (checker.CanAppoint())
                        {
                            _worker.Add(_w);
                        }
                    }

                    worker = _worker.ToArray();
                }

                var concreteWorker = worker.ToArray();

                concreteWorker = concreteWorker.Where(x => IsStationAndWorkerCompatible(_station, x)).ToArray();
                // Reported before the expert limit, so this message covers only subject and
                // compatibility filtering.
                if (concreteWorker.Length == 0) InvokeMessage(ErrorMessage);

                if (PositionCode == WorkerPositionCode.Expert)
                {
                    var station1 = SelectedStationEntities.First(x => x.StationID == _station);
                    // Experts are capped at the station's AbsoluteWorkerNeeded in pool order. For
                    // example, with 5 compatible experts and a need of 3, the first 3 are kept.
                    concreteWorker = concreteWorker.Take(station1.AbsoluteWorkerNeeded).ToArray();
                }

                // Stations left with no workers are omitted from the result, so callers read an
                // empty dictionary as nothing to place.
                if (concreteWorker.Length == 0) continue;

                if (!station.ContainsKey(_station))
                {
                    station.Add(_station, concreteWorker.Select(x => x.StationWorkerID).ToArray());
                }
            }
            return station;
        }




        public override AppointmentMethod SetParameters(IWorkerAppointType appointTypeParameter)
        {
            // Throws InvalidCastException for any parameter object that is not an
            // IWorkerAppointTemplate; returns this so calls can be chained.
            AppointTypeParameter = (IWorkerAppointTemplate)appointTypeParameter;
            return this;
        }
    }
}
