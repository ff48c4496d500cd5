/*
 * Re-forms the auditorium groups of one station for a set of exams, scoped to the date of the
 * first exam found.
 */
using System.Linq;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.StationEntityActions.Workers;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
    public class StationExamAppointDistributedPeopleAction : IStationAction
    {
        private readonly int[] _examGlobalIds;

        public StationExamAppointDistributedPeopleAction(int[] examGlobalIds)
        {
            _examGlobalIds = examGlobalIds;
        }

        public void Execute(StationEntity station)
        {
            // First throws if no exam matches the ids. Existing bunches are removed before new
            // groups are generated, so generation starts from a station with none.
            string examDate = DatExams.FindAll(_examGlobalIds).First().ExamDate;
            station.Execute(new RemoveAllBunchesStationAction(_examGlobalIds));
            station.Execute(new GenerateGroupsAndAppointAuditoriumsStationAction(examDate));
        }
    }
}
