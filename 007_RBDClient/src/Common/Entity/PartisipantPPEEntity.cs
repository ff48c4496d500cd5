/*
 * Pairs one PPE appointment record with a list of participant appointment records. The constructor
 * stores both references as given, without null checks; the list is kept by reference, so later
 * changes to the caller's list are visible through Partisipants.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity
{
    public class PartisipantPPEEntity
    {
        private List<ParticipantAppointmentEntity> _partisipants;
        private PPEAppointmentEntity _PPE;

        public PartisipantPPEEntity(List<ParticipantAppointmentEntity> Partisipants, PPEAppointmentEntity PPE)
        {
            this.PPE = PPE;
            this.Partisipants = Partisipants;
        }

        public List<ParticipantAppointmentEntity> Partisipants 
        {
            get { return _partisipants; }
            set { _partisipants = value; }
        }
    
        public PPEAppointmentEntity PPE
        {
            get { return _PPE; }
            set { _PPE = value; }
        }
    }
}
