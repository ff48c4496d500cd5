using RBD.Client.Domain.Base;

namespace RBD.Client.Common
{
    /// <summary>
    /// Count of participants for one station, exam, subject and limit combination.
    /// </summary>
    public class PPEPartisipantSeating : SeatingLimitBase
    {
        /// <summary>
        /// Колличество участников в распределении
        /// </summary>
        public long ParticipantCount { get; set; }
    }

    
}
