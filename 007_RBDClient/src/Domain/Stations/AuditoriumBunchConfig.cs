/*
 * Reports the auditorium-bunch feature as active exactly when the table orl_AuditoriumBunch
 * exists.
 */
using RBD.Client.Domain;

namespace RBD.Client.Domain.Stations
{
    public static class AuditoriumBunchConfig
    {
        public static bool IsActive()
        {
            return SqlUtils.CheckExistTable("orl_AuditoriumBunch");
        }
    }
}
