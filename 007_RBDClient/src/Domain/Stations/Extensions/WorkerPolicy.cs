/*
 * Decides what a worker setup requires: GetRequiredRoles lists the roles an auditorium appointment
 * type needs, and two int extension methods decide whether a worker position must supply a phone
 * or an email. Both methods check the Modules flag first and then the distribution setting from
 * the container-resolved config.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain.Stations.Extensions
{
    public static class WorkerPolicy
    {
        /// <summary>
        /// Each listed type yields its role twice, so Voice gives two SeatVolunteer entries; any
        /// other type yields an empty sequence. As an iterator, it runs only when enumerated.
        /// </summary>
        public static IEnumerable<WorkerRoleCode> GetRequiredRoles(AuditoriumAppointType appointType)
        {
            switch (appointType)
            {
                case AuditoriumAppointType.Voice:
                    yield return WorkerRoleCode.SeatVolunteer;
                    yield return WorkerRoleCode.SeatVolunteer;
                    break;
                case AuditoriumAppointType.Preparation:
                    yield return WorkerRoleCode.SeatOrganizator;
                    yield return WorkerRoleCode.SeatOrganizator;
                    break;
                case AuditoriumAppointType.Written:
                    yield return WorkerRoleCode.BadPlaceOrganizator;
                    yield return WorkerRoleCode.BadPlaceOrganizator;
                    break;
            }
        }

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        private static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        public static bool IsPhoneRequired(this int workerPosition)
        {
            // The IsRennefenGia9 module check runs before the config check, so it overrides
            // IsDistribGia9.
            if (Modules.IsRennefenGia9) return true;

            // Once the module flag is off, this setting drops the phone requirement for every
            // position.
            if (ConfigService.IsDistribGia9) return false;

            // Only positions 1, 5 and 7 need a phone; 6 and any unlisted position end at false.
            switch (workerPosition)
            {
                case 1:
                case 5:
                case 7:
                    return true;
                case 6:
                    return false;
            }
            return false;
        }

        public static bool IsMailsRequired(this int workerPosition)
        {
            // Under IsRennefenGia9 every position except 8 needs an email.
            if (Modules.IsRennefenGia9)
            {
                switch (workerPosition)
                {
                    case 8:
                        return false;
                    default:
                        return true;
                }
            }

            if (ConfigService.IsDistribGia9) return false;

            // Positions 1–3 and 5–7 need an email; 4, 8 and any other value return false.
            switch (workerPosition)
            {
                case 1:
                case 2:
                case 3:
                case 5:
                case 6:
                case 7:
                    return true;
            }
            return false;
        }
    }
}
