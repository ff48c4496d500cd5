using System.Collections.Generic;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.VoiceAuditoriumSelectors
{
    /// <summary>
    /// Поиск подходящей отдельный аудитория или группы аудиторий для назначения на экзамен
    /// </summary>
    public interface IAuditoriumBunchSelectors
    {
        /// <summary>
        /// Поиск подходящей аудитории или группы аудиторий для назначения на экзамен
        /// </summary>
        AuditoriumBunchBase FindBunch(IEnumerable<AuditoriumBunchBase> bunches, int examGlobalId);
    }
}
