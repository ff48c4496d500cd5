/*
 * Extends AuditoryEntitySeatingDto with four int counts: ParticipantsSeat, StationWorker,
 * PrintEvvetiaTechnology and ScanInPpeTechnology. Like its base, it only stores values; nothing
 * here computes or checks them, and each starts at 0 until set.
 */
using RBD.Client.Services.SeatingServices.Entity;
namespace RBD.Client.Services.SeatingServices.Entity.Dto
{
	public class AuditoryEntityAlreadySeatingDto : AuditoryEntitySeatingDto
	{
		private int participantsSeat;
		private int stationWorker;
		private int printEvvetiaTechnology;
		private int scanInPpeTechnology;
		public int ParticipantsSeat
		{
			get
			{
				return this.participantsSeat;
			}
			set
			{
				this.participantsSeat = value;
			}
		}
		public int StationWorker
		{
			get
			{
				return this.stationWorker;
			}
			set
			{
				this.stationWorker = value;
			}
		}
		public int PrintEvvetiaTechnology
		{
			get
			{
				return this.printEvvetiaTechnology;
			}
			set
			{
				this.printEvvetiaTechnology = value;
			}
		}
		public int ScanInPpeTechnology
		{
			get
			{
				return this.scanInPpeTechnology;
			}
			set
			{
				this.scanInPpeTechnology = value;
			}
		}
	}
}
