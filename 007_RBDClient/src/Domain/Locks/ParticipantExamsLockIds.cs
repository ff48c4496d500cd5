/*
 * Lists the participant and exam pairs that are locked, reading rbd_Locks rows filtered by object
 * type and lock status into ParticipantExamIdentifier rows.
 */
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;



namespace RBD.Client.Domain.Locks
{
	public class ParticipantExamsLockIds : ReportBaseQuery<ParticipantExamIdentifier>
	{
		/// <summary>
		/// The defaults restrict the query to locked participants, and callers can change either
		/// filter before running it.
		/// </summary>
		public ParticipantExamsLockIds()
		{
			ObjectTypeCode = ObjectTypeCode.Participant;
			LockStatusCode = LockStatusType.Locked;
		}

		protected override string Query
		{
			get
			{
				// ObjectId is aliased so the column names line up with ParticipantExamIdentifier's
				// properties.
				return @"SELECT ObjectId AS ParticipantID, 
                            ExamGlobalId
                        FROM rbd_Locks 
                        WHERE ObjectTypeCode = :ObjectTypeCode
	                        AND LockStatusCode = :LockStatusCode";
			}
		}

		/// <summary>
		/// The names of these [Parameter] properties match the :ObjectTypeCode and :LockStatusCode
		/// placeholders in Query.
		/// </summary>
		[Parameter]
		public ObjectTypeCode ObjectTypeCode { get; set; }

		[Parameter]
		public LockStatusType LockStatusCode { get; set; }
	}
}
