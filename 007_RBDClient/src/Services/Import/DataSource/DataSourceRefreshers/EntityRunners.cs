/*
 * Extension methods that take one import record and mark it, plus every record that depends on it
 * in the same ImportDataSource, as excluded from import with one shared message. Each child is
 * found by matching its reference field to the parent's DtoId. Calls nest from the top down: a
 * government reaches its stations and schools, a school reaches its participants and stations, and
 * a station reaches its auditoriums and their places. Nothing is returned; every change goes
 * through RefreshActions.MarkExcludedFromImport.
 */
namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    using System.Linq;
    using Common.Entities.ImportEntities;
    using TORNETOR.Client.Dto;

    /// <summary>
    /// Дочерние раннеры - дочерние элементы всех сущностей, пробегающиеся по зависимостям
    /// </summary>
    public static class EntityRunners
    {
        /// <summary>
        /// Дочерние раннеры для работника стенда
        /// </summary>
        /// <param name="sw">Работник стенда</param>
        /// <param name="source">Источник</param>
        /// <param name="message">Комментарий ошибки</param>
        public static void RunLeafs(this ImportStationWorkerEntity sw,ImportDataSource source, string message)
        {
            // The worker is marked first. Its subjects, accreditations and documents are then
            // found by a StationWorker value equal to the worker's DtoId.
            RefreshActions.MarkExcludedFromImport(sw, message);
            foreach (var entity in source.StationWorkersSubjects.Where(c => c.Item.StationWorker == sw.DtoId))
            {
                RefreshActions.MarkExcludedFromImport(entity, message);
            }
            foreach (var entity in source.StationWorkersAccreditations.Where(c => c.Item.StationWorker == sw.DtoId))
            {
                RefreshActions.MarkExcludedFromImport(entity, message);
            }
            foreach (var entity in source.StationWorkerDocuments.Where(c => c.Item.StationWorker == sw.DtoId))
            {
                RefreshActions.MarkExcludedFromImport(entity, message);
            }
        }

        /// <summary>
        /// Дочерние раннеры для стенда
        /// </summary>
        /// <param name="station">Стенд</param>
        /// <param name="source">Источник</param>
        /// <param name="message">Комментарий ошибки</param>
        public static void RunLeafs(this ImportStationEntity station, ImportDataSource source, string message)
        {
            // The station is marked before its children. The auditorium loop goes two levels down,
            // to auditoriums and then to their places.
            RefreshActions.MarkExcludedFromImport(station, message);
            foreach (var entity in source.Auditoriums.Where(c => c.Item.Station == station.DtoId))
            {
                RefreshActions.MarkExcludedFromImport(entity, message);
                // Places are linked to auditoriums by surrogate key, not by station id. Only
                // places of auditoriums that belong to this station are reached, and an auditorium
                // with no places just ends its pass.
                foreach (var place in source.Places.Where(c => c.Item.AuditoriumSurrogateKey.Equals(entity.Item.AuditoriumSurrogateKey)))
                {
                    RefreshActions.MarkExcludedFromImport(place, message);
                }
            }
        }

        /// <summary>
        /// Дочерние раннеры для участника
        /// </summary>
        /// <param name="p">Участник</param>
        /// <param name="source">Источник</param>
        /// <param name="message">Комментарий ошибки</param>
        public static void RunLeafs(this ImportParticipantEntity p, ImportDataSource source, string message)
        {
            // Five child collections keyed by Participant are swept here, and no runner is called
            // below them, so the cascade stops at this level.
            RefreshActions.MarkExcludedFromImport(p, message);
            foreach (var entity in source.ParticipantsExams.Where(c => c.Item.Participant == p.DtoId))
            {
                RefreshActions.MarkExcludedFromImport(entity, message);
            }
            foreach (var entity in source.ExamPassports.Where(c => c.Item.Participant == p.DtoId))
            {
                RefreshActions.MarkExcludedFromImport(entity, message);
            }
            foreach (var entity in source.SchoolParticipants.Where(c => c.Item.Participant == p.DtoId))
            {
                RefreshActions.MarkExcludedFromImport(entity, message);
            }
            foreach (var entity in source.ParticipantsProfilingSubjects.Where(c => c.Item.Participant == p.DtoId))
            {
                RefreshActions.MarkExcludedFromImport(entity, message);
            }
            foreach (var entity in source.ParticipantDocuments.Where(c => c.Item.Participant == p.DtoId))
            {
                RefreshActions.MarkExcludedFromImport(entity, message);
            }
        }

        /// <summary>
        /// Дочерние раннеры для школы
        /// </summary>
        /// <param name="school">Школа</param>
        /// <param name="source">Источник</param>
        /// <param name="message">Комментарий ошибки</param>
        public static void RunLeafs(this ImportSchoolEntity school, ImportDataSource source, string message)
        {
            RefreshActions.MarkExcludedFromImport(school, message);
            // A participant belongs to a school through SchoolRegistration. Calling the
            // participant runner here also excludes each participant's exams, passports, school
            // links, profiling subjects and documents.
            foreach (var p in source.Participants.Where(c => c.Item.SchoolRegistration == school.DtoId))
            {
                p.RunLeafs(source, message);
            }
            // A station's School is nullable. Stations without a school are filtered out before
            // the value is read, so only stations registered to this school cascade.
            foreach (var station in source.Stations.Where(c => c.Item.School != null && c.Item.School.Value == school.DtoId))
            {
                station.RunLeafs(source, message);
            }
        }

        /// <summary>
        /// Дочерние раннеры для ГИА
        /// </summary>
        /// <param name="g">ГИА</param>
        /// <param name="source">Источник</param>
        /// <param name="message">Комментарий ошибки</param>
        public static void RunLeafs(this ImportEntity<GovernmentsDto> g, ImportDataSource source, string message)
        {
            // The government is the widest entry point. Stations are matched directly first, then
            // schools, whose runner in turn reaches their participants and school-bound stations.
            RefreshActions.MarkExcludedFromImport(g, message);
            foreach (var station in source.Stations.Where(c => c.Item.Government == g.DtoId))
            {
                station.RunLeafs(source, message);
            }
            // A station that points to this government and also to one of its schools is reached
            // again through the school runner. It, its auditoriums and its places are then marked
            // a second time with the same message.
            foreach (var school in source.Schools.Where(c => c.Item.Government == g.DtoId))
            {
                school.RunLeafs(source, message);
            }
        }
    }
}
