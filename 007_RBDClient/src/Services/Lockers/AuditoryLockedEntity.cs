/*
 * Adds an auditorium Guid to the station Guid from StationLockedEntity. The constructor forwards
 * the station ID to the base and stores the auditorium ID.
 */
using System;

namespace RBD.Client.Services.Lockers
{
    /// <summary>
    /// Блокировка аудиторий при работе экзаменующегося.
    /// </summary>
    public class AuditoryLockedEntity: StationLockedEntity
    {
        public Guid AuditoryId { get; set; }

        public AuditoryLockedEntity(Guid StationId, Guid AuditoryId)
            : base(StationId)
        {
            this.AuditoryId = AuditoryId;
        }
    }
}
