using System;

namespace RBD.Client.Domain.Participants
{
    /// <summary>
    /// Row returned by ParticipantRegistrationGveChangeCheck.
    /// </summary>
    public class ParticipantRegistrationGveChangeEntity
    {
        /// <summary>
        /// Id ППЭ
        /// </summary>
        public Guid? StationId { get; set; }
        /// <summary>
        /// Распределен или нет
        /// </summary>
        public Boolean IsDistributed
        {
            get
            {
                // A participant counts as distributed exactly when a station was found.
                return (StationId.HasValue ? true : false);
            }
        }

        /// <summary>
        /// Число мест
        /// </summary>
        public Int32 PlaceCount { get; set; }

        /// <summary>
        /// Число распределений
        /// </summary>
        public Int32 DistributedCount { get; set; }

        /// <summary>
        /// Число свободных мест
        /// </summary>
        public Int32 EmptyPlaces
        {
            get
            {
                // Free seats are capacity minus taken seats. It can go negative: 10 seats with 12
                // distributed gives -2.
                return PlaceCount - DistributedCount;
            }
        }
    }
}
