
/*
 * Carries one auditorium record (station, auditorium, audit dates, deletion mark and source type)
 * as plain strings for a UI list built on ChooseEntity. Each property reads and writes its own
 * backing field with no conversion or checks, so values appear exactly as assigned.
 */
namespace RBD.Client.Services.Import.Common.Entities.UIEntities
{
	public class AuditoriumViewEntity : ChooseEntity
	{
		/// <summary>
		/// Fields stay null until set; nothing here fills in defaults.
		/// </summary>
		private string _deleted;
		private string _government;
		private string _stationCode;
		private string _stationName;
		private string _auditoriumCode;
		private string _auditoriumName;
		private string _createDate;
		private string _updateDate;
		private string _sourceTypeName;

		public string Deleted
		{
			get { return _deleted; }
			set { _deleted = value; }
		}

		public string Government
		{
			get { return _government; }
			set { _government = value; }
		}

		public string StationCode
		{
			get { return _stationCode; }
			set { _stationCode = value; }
		}

		public string StationName
		{
			get { return _stationName; }
			set { _stationName = value; }
		}

		public string AuditoriumCode
		{
			get { return _auditoriumCode; }
			set { _auditoriumCode = value; }
		}

		public string AuditoriumName
		{
			get { return _auditoriumName; }
			set { _auditoriumName = value; }
		}

		/// <summary>
		/// Dates are kept as text, so their format is whatever the code filling this entity
		/// supplied.
		/// </summary>
		public string CreateDate
		{
			get { return _createDate; }
			set { _createDate = value; }
		}

		public string UpdateDate
		{
			get { return _updateDate; }
			set { _updateDate = value; }
		}

		public string SourceTypeName
		{
			get { return _sourceTypeName; }
			set { _sourceTypeName = value; }
		}
	}
}
