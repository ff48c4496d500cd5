/*
 * Carries one station Guid, set by the only constructor and changeable later through the public
 * setter. AuditoryLockedEntity derives from it to add an auditorium ID.
 */
using System;
using RBD.Client.Domain;

namespace RBD.Client.Services.Lockers
{
    #region ППЭ заблокированный по участнику

    /// <summary>
    /// ППЭ заблокированный по участнику
    /// </summary>
    public class StationLockedEntity
    {
        public Guid StationId { get; set; }

        public StationLockedEntity(Guid StationId)
        {
            this.StationId = StationId;
        }
    }

    #endregion
}
