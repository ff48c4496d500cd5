/*
 * Plain data holder tying a worker to a station, an auditory and an exam. The three Guids and the
 * int id are stored as set, with no checks, and default to Guid.Empty and 0.
 */
using System;
namespace RBD.Client.Services.SeatingServices.Entity
{
	public class AuditorySeatEntityDto
	{
		private Guid stationId;
		private Guid auditoryId;
		private int examGlobalId;
		private Guid workerId;
		public Guid StationId
		{
			get
			{
				return this.stationId;
			}
			set
			{
				this.stationId = value;
			}
		}
		public Guid AuditoryId
		{
			get
			{
				return this.auditoryId;
			}
			set
			{
				this.auditoryId = value;
			}
		}
		public int ExamGlobalId
		{
			get
			{
				return this.examGlobalId;
			}
			set
			{
				this.examGlobalId = value;
			}
		}
		public Guid WorkerId
		{
			get
			{
				return this.workerId;
			}
			set
			{
				this.workerId = value;
			}
		}
	}
}
