/*
 * Holds one worker accreditation as edited in the worker forms, with nullable dates and government
 * id.
 */
using System;
using RBD.Client.Forms.Controls.WorkerControls;

namespace RBD.Client.Common.Entity
{
    public class WorkerAccreditationEntity : IWorkerAccreditationEntity
    {
        /// <summary>
        /// A shared, writable instance with default values (empty Id, null dates), so a change made
        /// through it is seen by every user of Empty.
        /// </summary>
        public static WorkerAccreditationEntity Empty = new WorkerAccreditationEntity();

        public Guid Id { get; set; }

        public Guid? GovernmentId { get; set; }

        public string AccreditationName { get; set; }

        public bool AccreditationAnother { get; set; }

        public bool IsFamily { get; set; }

        public string DocumentNumber { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }
    }
}
