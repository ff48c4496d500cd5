/*
 * Data holder for one station worker in seating. It holds the station, exam and subject, the
 * worker id, a school Guid in WorkInSchool, the position, the role and the auditorium. Values are
 * stored as set, without checks.
 */
using System;
using RBD.Common.Enums;
namespace RBD.Client.Services.SeatingServices.Entity.Dto
{
	public class WorkerEntitySeatingDto
	{
		private Guid stationId;
		private int examGlobalId;
		private int subjectCode;
		private Guid stationWorkerId;
		private Guid workInSchool;
		private WorkerPositionCode positionCode;
		/// <summary>
		/// Nullable, so a worker can have no role code, which differs from code 0.
		/// </summary>
		private int? roleCode;
		/// <summary>
		/// Guid.Empty until set; the class has no other way to mark an unassigned auditorium.
		/// </summary>
		private Guid auditoriumId;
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
		public int SubjectCode
		{
			get
			{
				return this.subjectCode;
			}
			set
			{
				this.subjectCode = value;
			}
		}
		public Guid StationWorkerId
		{
			get
			{
				return this.stationWorkerId;
			}
			set
			{
				this.stationWorkerId = value;
			}
		}
		public Guid WorkInSchool
		{
			get
			{
				return this.workInSchool;
			}
			set
			{
				this.workInSchool = value;
			}
		}
		public WorkerPositionCode PositionCode
		{
			get
			{
				return this.positionCode;
			}
			set
			{
				this.positionCode = value;
			}
		}
		public int? RoleCode
		{
			get
			{
				return this.roleCode;
			}
			set
			{
				this.roleCode = value;
			}
		}
		public Guid AuditoriumId
		{
			get
			{
				return this.auditoriumId;
			}
			set
			{
				this.auditoriumId = value;
			}
		}
	}
}
