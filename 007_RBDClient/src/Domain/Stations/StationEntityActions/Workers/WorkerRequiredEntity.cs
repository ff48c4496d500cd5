/*
 * Describes one staffing slot that a selector chain must fill: the position needed, plus, for
 * organizers, the role and the auditorium served. Selectors read Position, Role and Auditorium to
 * pick a worker, and the chosen worker is stored in Worker. The slot counts as open while no
 * worker is set.
 */
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.StationEntityActions.Workers
{
    #region WorkerRequiredEntity

    public class WorkerRequiredEntity
    {
        private WorkerPositionCode position;
        /// <summary>
        /// Nullable: it stays null unless the slot is built through Organizer, so a role comparison
        /// against it only matches workers whose role is also null.
        /// </summary>
        private WorkerRoleCode? role;
        private StationAuditoriumEntity auditorium;
        private WorkerEntitySeating workerSeating;

        public WorkerRequiredEntity(WorkerPositionCode position)
        {
            Position = position;
        }
        #region Свойства

        public WorkerPositionCode Position
        {
            get { return position; }
            private set { position = value; }
        }

        public WorkerRoleCode? Role
        {
            get { return role; }
            private set { role = value; }
        }

        public StationAuditoriumEntity Auditorium
        {
            get { return auditorium; }
            private set { auditorium = value; }
        }

        /// <summary>
        /// The only publicly writable member; assigning a worker here is what closes the slot.
        /// </summary>
        public WorkerEntitySeating Worker
        {
            get { return workerSeating; }
            set { workerSeating = value; }
        }

        public bool IsRequired
        {
            // True until a worker is assigned; setting Worker back to null reopens the slot.
            get { return Worker == null; }
        }
        #endregion
        
        #region Factory methods

        /// <summary>
        /// The only way to set Role and Auditorium, because their setters are private.
        /// </summary>
        public static WorkerRequiredEntity Organizer(WorkerRoleCode role,
                                                          StationAuditoriumEntity auditorium)
        {
            return new WorkerRequiredEntity(WorkerPositionCode.Organizer)
                       {
                           Role = role,
                           Auditorium = auditorium
                       };
        }

        #endregion
    }

    #endregion
}
