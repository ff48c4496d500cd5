/*
 * Data holder for a group of participants in seating, keyed by station, exam, school and class
 * name, with their LimitPotencial, category and exam format code. It carries two separate counts,
 * ParticipantCount and ParticipantCount2, plus an AlreadySeat count. Nothing here relates them, so
 * any consistency between them is up to the code that fills them.
 */
using System;
using RBD.Common.Enums;
namespace RBD.Client.Services.SeatingServices.Entity
{
	public class ParticipantEntitySeating
	{
		private Guid stationId;
		private int examGlobalId;
		private Guid schoolId;
		/// <summary>
		/// Null until set. Unlike the Places classes, this class has no equality members, so two
		/// instances compare by reference.
		/// </summary>
		private string className;
		private LimitPotencial limitPotencial;
		private int participantCategory;
		private int examFormatCode;
		private int participantCount;
		private int participantCount2;
		private int alreadySeat;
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
		public Guid SchoolId
		{
			get
			{
				return this.schoolId;
			}
			set
			{
				this.schoolId = value;
			}
		}
		public string ClassName
		{
			get
			{
				return this.className;
			}
			set
			{
				this.className = value;
			}
		}
		public LimitPotencial LimitPotencial
		{
			get
			{
				return this.limitPotencial;
			}
			set
			{
				this.limitPotencial = value;
			}
		}
		public int ParticipantCategory
		{
			get
			{
				return this.participantCategory;
			}
			set
			{
				this.participantCategory = value;
			}
		}
		public int ExamFormatCode
		{
			get
			{
				return this.examFormatCode;
			}
			set
			{
				this.examFormatCode = value;
			}
		}
		public int ParticipantCount
		{
			get
			{
				return this.participantCount;
			}
			set
			{
				this.participantCount = value;
			}
		}
		public int ParticipantCount2
		{
			get
			{
				return this.participantCount2;
			}
			set
			{
				this.participantCount2 = value;
			}
		}
		public int AlreadySeat
		{
			get
			{
				return this.alreadySeat;
			}
			set
			{
				this.alreadySeat = value;
			}
		}
	}
}
