/*
 * Helper methods for auditorium bunches; here, a shortened group name for display.
 */
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Extensions;
using log4net;
using RBD.Client.Domain.Stations.Extensions;
using RBD.Client.Domain.Private.Queryes.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumBunches
{
    /// <summary>
    /// Вспомогательные методы для работы с объединениями аудиторий.
    /// </summary>
    public static class AuditoriumBunchBaseExtensions
    {
        public static string GetShortGroupName(this AuditoriumBunchBase bunch)
        {
            // Names over 20 characters keep their first 20 plus "...", so 25 characters become 23;
            // a name of exactly 20 is returned whole, and a null GroupName throws.
            if (bunch.GroupName.Length > 20)
            {
                return string.Format("{0}...", bunch.GroupName.Substring(0, 20));
            }
            else
            {
                return bunch.GroupName;
            }
        }
    }
}
