namespace RBD.Client.Domain.Stations.AuditoriumEntityActions
{
    using System.Linq;

    using RBD.Client.Domain.Extensions;
    using RBD.Client.Domain.Private.Queryes.Entities;
    using RBD.Client.Domain.Stations.Entities;

    /// <summary>
    /// Собирает строку дисциплин для письменного экзамена в аудитории
    /// </summary>
    public class WrittenExamAppointSubjectsAuditoriumCollector : IAuditoriumCollector<string>
    {
        /// <summary>
        /// Собирает строку дисциплин для письменного экзамена в аудитории
        /// </summary>
        /// <param name="auditorium">Аудитория с список экзаменов</param>
        /// <returns>Строка дисциплин для письменного экзамена</returns>
        public string Collect(StationAuditoriumEntity auditorium)
        {
            // A room with no booked exams yields null, not an empty string. Callers must handle
            // null.
            if (auditorium.AppointmentExamGlobalIds.Any())
            {
                // Language exams are left out. The names are ordered by subject code, so the text
                // is stable whatever the booking order.
                var subjectNames = DatExams.FindAll(auditorium.AppointmentExamGlobalIds.ToArray())
                    .Where(x => !x.IsLingvo())
                    .OrderBy(x => x.SubjectCode.SubjectCode)
                    .Select(x => x.SubjectCode.SubjectName)
                    .ToArray();
                // When every exam is a language exam, the result is an empty string rather than
                // null.
                return string.Join(", ", subjectNames);
            }

            return null;
        }
    }
}
