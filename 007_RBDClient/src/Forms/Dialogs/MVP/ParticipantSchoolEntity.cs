/*
 * Data row for one school: id, code, name and the General and Choose flags.
 */
using System;

namespace RBD.Client.Forms.Dialogs.MVP
{
	public class ParticipantSchoolEntity
	{
		public Guid SchoolId { get; set; }
		public bool General { get; set; }
		public bool Choose { get; set; }
		public int SchoolCode { get; set; }
		public string SchoolName { get; set; }
	}
}
