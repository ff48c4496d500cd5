/*
 * Plain data holder pairing a Guid identifier with three display strings and an array of integer
 * subject codes.
 */
#region

using System;

#endregion

namespace RBD.Client.Forms.Dialogs.ExpertsDictionaryDialog
{
	public class ExpertGridItem
	{
		public Guid ExpertId { get; set; }

		public String FullName { get; set; }

		public String DocumentName { get; set; }

		public String SubjectName { get; set; }

		public int[] SubjectCodes { get; set; }
	}
}
