/*
 * Builds station entities for the given exams and stations by running a series of independent
 * queries, loading workers, and handing every result set to StationAuditoriumAppointmentHelper,
 * which assembles the entities in CreateEnities. Bunch data is queried only when the bunch
 * configuration is active. The two-argument overload keeps all distributed participants in the
 * counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Private.Queryes;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.StationsQueries;
using RBD.Client.Services.SeatingServices.DBExecutors;
using RBD.Client.Services.SeatingServices.Entity;

namespace RBD.Client.Domain.Stations
{
    public static class StationDataLoader
    {
        public static IEnumerable<StationEntity> GetStationAuditoriumsTrainingAppointments(int[] examIds, Guid[] stationIds, bool excludeWithoutGiaAllowed)
        {
            var stations = new StationsQueries.StationEntitiesQuery(examIds, stationIds).Execute();
            var auditoriums = new StationsQueries.StationAuditoriumsEntitiesQuery(examIds, stationIds).Execute();
            var appointments = new StationsQueries.AppointmentAuditoriumsEntitiesQuery(examIds, stationIds).Execute();
            var subjects = new StationsQueries.AuditoriumSubjectsEntitiesQuery(examIds, stationIds).Execute();
            // The flag reaches only the participant count query; no other query here is filtered
            // by it.
            var participantCounts = new StationsQueries.DistributedParticipantCountsEntitiesQuery(examIds,
                stationIds, excludeWithoutGiaAllowed).Execute();

            // Workers are looked up for the stations the first query actually returned, not the
            // requested ids, so ids with no matching station get no workers.
            var param = new ParametersSeating { ExamGlobalIds = examIds, Stations = stations.Select(x => x.StationId).ToArray() };
            var workers = WorkersExecutor.GetWorkerEntity(param);

            var helper = new StationAuditoriumAppointmentHelper
            {
                Stations = stations,
                Auditoriums = auditoriums,
                Appointments = appointments,
                Subjects = subjects,
                ParticipantCounts = participantCounts,
                Workers = workers.ToArray()
            };
            // Set after construction but still before CreateEnities reads the helper.
            helper.Participants = new StationsQueries.RegisteredParticipantsQuery(examIds, stationIds).Execute();
            if (AuditoriumBunchConfig.IsActive())
            {
                // When bunches are inactive, both bunch properties keep the helper's own initial
                // values.
                helper.Bunches = new StationsQueries.AuditoriumBunchesQuery(examIds, stationIds).Execute();
                helper.AuditoriumInBunch = new StationsQueries.AuditoriumInBunchQuery(examIds, stationIds).Execute();
            }

            return helper.CreateEnities();
        }

        public static IEnumerable<StationEntity> GetStationAuditoriumsTrainingAppointments(int[] examIds, Guid[] stationIds)
        {
            // Defaults to counting participants without the exclusion filter.
            return GetStationAuditoriumsTrainingAppointments(examIds, stationIds, false);
        }
    }
}
