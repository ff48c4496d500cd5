/*
 * Builds an additional distribution of workers for a date and a set of subjects. It first collects
 * the matching exams and the station-exam records for the selected stations. Then, for each
 * selected station, it maps every exam to the IDs of workers whose per-exam station codes include
 * that station. It passes that map, with the station's own station-exam records, to
 * AppiontmentOnExam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.WorkersAppointmentExecutors
{
    /// <summary>
    /// Формирование дополнительного распределения.
    /// </summary>
    internal class AppointmentAdditional : AppointmentMethod
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="date">Дата экзамена.</param>
        /// <param name="subjects">Предметы.</param>
        /// <param name="positionCode">Роль.</param>
        /// <param name="giaForm">Форма ГИА.</param>
        public AppointmentAdditional(DateTime date, int[] subjects, WorkerPositionCode positionCode, GiaForm giaForm)
            : base(date, subjects, positionCode, giaForm)
        {
        }

        /// <summary>
        /// Распределение.
        /// </summary>
        public override void Appointment()
        {
            var workers = new HashSet<WorkersAppointmentEntity>(Workers);
            // Keeps only exams on Date whose subject code is in Subjects; if none match, each
            // station gets an empty map.
            var exams = DatExams.Find(Date).Where(x => Subjects.Contains(x.SubjectCode.SubjectCode)).ToArray();
            var stationExams = FindStationExams(
                SelectedStationEntities.Select(x => x.StationID).ToArray(),
                exams.Select(x => x.ExamGlobalID).ToArray());
            var examWorker = new Dictionary<DatExams, Guid[]>();

            foreach (var station in SelectedStationEntities)
            {
                // One dictionary is reused for all stations, so it is cleared before refilling;
                // Add throws if exams holds the same exam twice.
                examWorker.Clear();
                foreach (var exam in exams)
                {
                    // Null station codes are dropped before the check. The filter depends only on
                    // the station, so every exam of a station gets the same worker IDs.
                    examWorker.Add(
                        exam,
                        workers
                            .Where(x => x.StationCodeOnExamArray.Where(c => c.HasValue).Select(c => c.Value).ToArray()
                                            .Contains(station.StationCode))
                            .Select(x => x.StationWorkerID)
                            .ToArray());
                }

                // Only station-exam records whose X2 equals this station's ID are passed on.
                AppiontmentOnExam(
                    examWorker,
                    station.StationID,
                    stationExams.Where(x => x.X2 == station.StationID).ToArray());
            }
        }
    }
}
