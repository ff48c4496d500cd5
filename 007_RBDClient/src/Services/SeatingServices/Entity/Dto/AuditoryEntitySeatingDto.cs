/*
 * Mutable data holder describing one auditory for seating. It holds its station and its own id,
 * code, LimitPotencial, volume and place count. It also holds int counters and flags for appointed
 * workers, the exam format and temporary seating state. Setters store values unchecked, so any
 * int, including a negative one, passes through.
 */
using System;
using RBD.Common.Enums;
namespace RBD.Client.Services.SeatingServices.Entity.Dto
{
	public class AuditoryEntitySeatingDto
	{
		private Guid stationId;
		private Guid auditoryId;
		/// <summary>
		/// Null until set.
		/// </summary>
		private string auditoryCode;
		private LimitPotencial limitPotencial;
		private int volume;
		/// <summary>
		/// Nullable, so an unknown place count (null) stays distinct from zero places.
		/// </summary>
		private int? placeCount;
		/// <summary>
		/// Callers reach these through the exact property names tmp_ExamGlobalId,
		/// tmp_AuditoryAppointed and tmp_AlreadySeat, which differ from the backing field names.
		/// </summary>
		private int tmpExamGlobalId;
		private int tmpAuditoryAppointed;
		/// <summary>
		/// The Is... members and LaborantsAppointed are int rather than bool, so they can carry any
		/// count; this class does not limit them to 0 or 1.
		/// </summary>
		private int isWorkerGekAppointed;
		private int isWorkerTechSpecAppointed;
		private int laborantsAppointed;
		private int isWorkerManagerAppointed;
		private int tmpAlreadySeat;
		private int isLabInt;
		private int examFormatCode;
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
		public string AuditoryCode
		{
			get
			{
				return this.auditoryCode;
			}
			set
			{
				this.auditoryCode = value;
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
		public int Volume
		{
			get
			{
				return this.volume;
			}
			set
			{
				this.volume = value;
			}
		}
		public int? PlaceCount
		{
			get
			{
				return this.placeCount;
			}
			set
			{
				this.placeCount = value;
			}
		}
		public int tmp_ExamGlobalId
		{
			get
			{
				return this.tmpExamGlobalId;
			}
			set
			{
				this.tmpExamGlobalId = value;
			}
		}
		public int tmp_AuditoryAppointed
		{
			get
			{
				return this.tmpAuditoryAppointed;
			}
			set
			{
				this.tmpAuditoryAppointed = value;
			}
		}
		public int IsWorkerGekAppointed
		{
			get
			{
				return this.isWorkerGekAppointed;
			}
			set
			{
				this.isWorkerGekAppointed = value;
			}
		}
		public int IsWorkerTechSpecAppointed
		{
			get
			{
				return this.isWorkerTechSpecAppointed;
			}
			set
			{
				this.isWorkerTechSpecAppointed = value;
			}
		}
		public int LaborantsAppointed
		{
			get
			{
				return this.laborantsAppointed;
			}
			set
			{
				this.laborantsAppointed = value;
			}
		}
		public int IsWorkerManagerAppointed
		{
			get
			{
				return this.isWorkerManagerAppointed;
			}
			set
			{
				this.isWorkerManagerAppointed = value;
			}
		}
		public int tmp_AlreadySeat
		{
			get
			{
				return this.tmpAlreadySeat;
			}
			set
			{
				this.tmpAlreadySeat = value;
			}
		}
		public int IsLabInt
		{
			get
			{
				return this.isLabInt;
			}
			set
			{
				this.isLabInt = value;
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
	}
}
