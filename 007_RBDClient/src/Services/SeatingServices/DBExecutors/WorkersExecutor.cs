/*
 * Loads worker rows through WorkerEntityQuery and folds them into one seating entity per station
 * worker, with a set of subject codes and per-station exam appointments. GetWorkerAppointments
 * handles the second level of grouping. The resulting list is passed through Shuffle before being
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Services.SeatingServices.Entity.Dto;
using RBD.Client.Services.SeatingServices.Queries;
using RBD.Common.Enums;
using TELBETEC;

namespace RBD.Client.Services.SeatingServices.DBExecutors
{
    static class WorkersExecutor
    {
        public static List<WorkerEntitySeating> GetWorkerEntity(ParametersSeating parameters)
        {
            var query = new WorkerEntityQuery(parameters);
            var result = query.Execute();

            return result.GroupBy(x => x.StationWorkerId).Select(items =>
            {
                // Position, role and WorkInSchool come from the group's first row only; a null
                // RoleCode becomes -1, which Enum.IsDefined rejects unless WorkerRoleCode defines
                // -1, so it yields a null role, as does any undefined code.
                var stationWorkerEntity = new WorkerEntitySeating
                {
                    StationWorkerId = items.Key,
                    SubjectCodeProfile = new HashSet<int>(items.Select(x => x.SubjectCode)),
                    WorkInSchool = items.FirstOrDefault().Return(r => r.WorkInSchool,Guid.Empty),
                    Position = items.First().PositionCode,
                    WorkerRole = Enum.IsDefined(typeof(WorkerRoleCode), items.First().RoleCode ?? -1)
                        ? (WorkerRoleCode?)items.First().RoleCode
                        : null,
                    StationExams = new HashSet<WorkerAppoinEntitySeating>(GetWorkerAppointments(items.Key, items))
                };


                return stationWorkerEntity;
            }).Shuffle().ToList();
        }

        private static IEnumerable<WorkerAppoinEntitySeating> GetWorkerAppointments(Guid workerId, IEnumerable<WorkerEntitySeatingDto> dtos)
        {
            // Rows (S1,E5), (S1,E7) and (S2,E5) give station S1 with exams {5,7} and S2 with {5};
            // repeated exam ids collapse in the set.
            return dtos.GroupBy(x => x.StationId).Select(items => new WorkerAppoinEntitySeating(workerId)
            {
                StationId = items.Key,
                ExamGlobalIds = new HashSet<int>(items.Where(x => x.StationId == items.Key).Select(x => x.ExamGlobalId))
            });
        }
    }
}
