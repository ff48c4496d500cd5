/*
 * Counts how many entries of a role sequence match a given role, or all entries when no role is
 * given.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public static class WorkerExtensions
    {
        public static int GetWorkerDeficitByRole(this IEnumerable<WorkerRoleCode> roles, WorkerRoleCode? role)
        {
            return role.HasValue ? roles.Count(x => x == (WorkerRoleCode)role) : roles.Count();
        }
    }
}
