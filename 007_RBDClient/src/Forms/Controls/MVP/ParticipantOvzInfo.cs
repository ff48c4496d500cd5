/*
 * Holds the participant values of IParticipantOvzInfo as plain get/set properties with no checks.
 * There are two groups of four: a flag, a number, an issue date and a finishing date for Pmpk, and
 * the same four for Invalidnost. Both dates are nullable, so either can be absent whatever the
 * flag says.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
	/// <summary>
	/// No property depends on another, so a true flag with a null number or null dates is accepted
	/// as is.
	/// </summary>
	public class ParticipantOvzInfo : IParticipantOvzInfo
	{
		private bool mPmpk;
		private string mPmpkNumber;
		private DateTime? mPmpkIssueDate;
		private DateTime? mPmpkFinishingDate;
		private bool mInvalidnost;
		private string mInvalidnostNumber;
		private DateTime? mInvalidnostIssueDate;
		private DateTime? mInvalidnostFinishingDate;

		public bool Pmpk
		{
			get { return mPmpk; }
			set { mPmpk = value;}
		}
		public String PmpkNumber
		{
			get { return mPmpkNumber; }
			set { mPmpkNumber = value;}
		}
		public DateTime? PmpkIssueDate
		{
			get { return mPmpkIssueDate; }
			set { mPmpkIssueDate = value;}
		}
		public DateTime? PmpkFinishingDate
		{
			get { return mPmpkFinishingDate; }
			set { mPmpkFinishingDate = value;}
		}
		public bool Invalidnost
		{
			get { return mInvalidnost; }
			set { mInvalidnost = value;}
		}
		public String InvalidnostNumber
		{
			get { return mInvalidnostNumber; }
			set { mInvalidnostNumber = value;}
		}
		public DateTime? InvalidnostIssueDate
		{
			get { return mInvalidnostIssueDate; }
			set { mInvalidnostIssueDate = value;}
		}
		public DateTime? InvalidnostFinishingDate
		{
			get { return mInvalidnostFinishingDate; }
			set { mInvalidnostFinishingDate = value;}
		}
	}
}
