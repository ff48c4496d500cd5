using System;

namespace RBD.Client.Domain
{
    public partial class RbdParticipantsExamPlacesOnStation
    {
        /// <summary>
        /// When the place was given up and by whom (the operator's login), set before the place
        /// goes with its cancelled binding; rbd_ParticipantsExamPStation keeps no such columns, so
        /// they live on the loaded object only.
        /// </summary>
        public virtual DateTime? DeleteTime { get; set; }

        public virtual string DeleteOperator { get; set; }
    }
}
