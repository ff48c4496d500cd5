/*
 * Maps the rbd_ParticipantClasses table, where each row links one participant to one school class.
 * Both links are required and the class link does not cascade. Rows are loaded by participant id,
 * and equality combines the base comparison, the Id and both linked entities.
 */
using System;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    [Serializable]
    [ActiveRecord("rbd_ParticipantClasses", Lazy = true)]
    public class RbdParticipantClasses : BaseGuidCreateDate<RbdParticipantClasses>, IEquatable<RbdParticipantClasses>
    {
        [PrimaryKey(PrimaryKeyType.GuidComb, "ParticipantClassID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        [BelongsTo("ParticipantID", NotNull = true)]
        public virtual RbdParticipants Participant { get; set; }

        [BelongsTo("SchoolClassID", NotNull = true, Cascade = CascadeEnum.None)]
        public virtual RbdSchoolClasses SchoolClass { get; set; }

        /// <summary>
        /// Checks null and reference identity first. The four null checks then reject any pair
        /// where only one side has a class or only one side has a participant. The remaining
        /// branches compare only the links that both sides have.
        /// </summary>
        public virtual bool Equals(RbdParticipantClasses other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            // With all four links present, both objects must pass base equality, have equal Ids,
            // and have equal classes and participants.
            if (other.SchoolClass != null && SchoolClass != null && other.Participant != null && Participant != null)
            {
                return base.Equals(other) && other.Id.Equals(Id) && Equals(other.SchoolClass, SchoolClass) &&
                       Equals(other.Participant, Participant);
            }

            if (other.SchoolClass != null && SchoolClass == null)
            {
                return false;
            }

            if (other.SchoolClass == null && SchoolClass != null)
            {
                return false;
            }

            if (other.Participant != null && Participant == null)
            {
                return false;
            }

            if (other.Participant == null && Participant != null)
            {
                return false;
            }

            if (other.SchoolClass == null && SchoolClass == null && other.Participant != null && Participant != null)
                return base.Equals(other) && other.Id.Equals(Id) && Equals(other.Participant, Participant);

            if (other.SchoolClass != null && SchoolClass != null && other.Participant == null && Participant == null)
                return base.Equals(other) && other.Id.Equals(Id) && Equals(other.SchoolClass, SchoolClass);

            // Reached only when neither side has a class or a participant. It returns true without
            // comparing Id or base equality.
            return true;
        }

        /// <summary>
        /// Runs a single criteria query on the participant's key. It returns an empty array when no
        /// rows match.
        /// </summary>
        public static RbdParticipantClasses[] FindAllByParticipant(Guid participant)
        {
            return FindAll(Restrictions.Eq("Participant.Id", participant));
        }
    }
}
