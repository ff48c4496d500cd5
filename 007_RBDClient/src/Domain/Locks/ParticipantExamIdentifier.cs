/*
 * Identifies one participant's exam as a pair of participant Guid and global exam id, with value
 * equality so the pairs that the lock query returns can be compared or used as hash keys.
 */
using System;



namespace RBD.Client.Domain.Locks
{
	public class ParticipantExamIdentifier :IEquatable<ParticipantExamIdentifier>
	{
		public Guid ParticipantId { get; set; }
		public int ExamGlobalId { get; set; }

		public ParticipantExamIdentifier() { }

		public ParticipantExamIdentifier(Guid participantId, int examGlobalId)
		{
			ParticipantId = participantId;
			ExamGlobalId = examGlobalId;
		}

		#region IEquatable members

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// The exact type check means an instance of a subclass never equals a plain
			// ParticipantExamIdentifier, even with the same values.
			if (obj.GetType() != typeof (ParticipantExamIdentifier)) return false;
			return Equals((ParticipantExamIdentifier)obj);
		}

		public bool Equals(ParticipantExamIdentifier other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			return Equals(other.ParticipantId, ParticipantId) && other.ExamGlobalId == ExamGlobalId;
		}

		public override int GetHashCode()
		{
			var result = ParticipantId.GetHashCode();
			// Both properties are settable, so changing one after the object is stored in a hash
			// set or dictionary changes this hash and the entry can no longer be found.
			result = (result*397) ^ ExamGlobalId.GetHashCode();

			return result;
		}

		#endregion
	}
}
