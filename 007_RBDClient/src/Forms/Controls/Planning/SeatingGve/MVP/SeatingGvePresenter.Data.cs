/*
 * Builds the rows of the GVE seating grid from the exam filter and the filter options of the view.
 * One query loads the stations of the selected exams within the chosen governments and areas. A
 * second query loads the per-exam records of just those stations. A lookup turns exam ids into
 * subject names. Each station, in station-code order, becomes one entity whose subjects and report
 * date come from its own exam records.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Stations;

namespace RBD.Client.Forms.Controls.Planning.SeatingGve.MVP
{
    public partial class SeatingGvePresenter
    {
        /// <summary>
        /// ППЭ выбранных экзаменов с распределенными участниками: предметы ППЭ, число участников и
        /// организаторов в аудитории, загруженные файлы и дата формирования отчетов ГВЭ.
        /// Дата есть только когда отчеты сформированы по всем выбранным экзаменам ППЭ (берется последняя);
        /// «только незавершенные» оставляет ППЭ без нее.
        /// </summary>
        private IEnumerable<SeatingGveAppointmentEntity> GetData()
        {
            var examIds = View.ExamFilter.Exams;
            var stations = new StationAppointmentsGveQuery(examIds, View.FilterParams, View.ExamFilter.Governments, View.ExamFilter.Areas).Execute();
            // Limited to the station ids found above, so exam records of stations outside the
            // filter are not loaded.
            var stationExams = new StationAppointmentsGveExamsQuery(stations.Select(x => x.StationId).ToArray(), examIds).Execute();
            // Exam ids missing from this lookup are skipped when subject names are joined below.
            var subjects = DatExams.FromIds(examIds).ToDictionary(x => x.ExamGlobalID, x => x.SubjectCode.SubjectName);

            var result = new List<SeatingGveAppointmentEntity>();
            foreach (var station in stations.OrderBy(x => x.StationCode))
            {
                // A station can have no exam records here, and then it gets empty subjects and no
                // report date.
                var exams = stationExams.Where(x => x.StationId == station.StationId).ToList();
                var item = new SeatingGveAppointmentEntity
                {
                    StationId = station.StationId,
                    StationCode = station.StationCode,
                    StationName = station.StationName,
                    SubjectNames = string.Join(", ", exams.Select(x => x.ExamGlobalId).Distinct()
                        .Where(subjects.ContainsKey).Select(x => subjects[x]).ToArray()),
                    Distributed = station.DistributedCount,
                    OrganizatorsCount = station.OrganizatorsCount,
                    LoadedFilesCount = station.LoadedFilesCount,
                    GveReportsGenerateDate = exams.Count != 0 && exams.All(x => x.GveReportGenerateDate.HasValue)
                        ? exams.Max(x => x.GveReportGenerateDate)
                        : null
                };
                // The filter is checked after the date is computed, because the rule depends on
                // that date.
                if (View.FilterParams.ShowOnlyNotFinished && item.GveReportsGenerateDate.HasValue)
                    continue;
                result.Add(item);
            }
            return result;
        }
    }
}
