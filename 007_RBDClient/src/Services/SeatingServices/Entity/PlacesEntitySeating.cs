/*
 * Seat in an auditory at a station, identified by place id, row and column, with its
 * LimitPotencial and organizer order. It provides value equality over all seven properties and a
 * matching hash, so instances can act as keys in sets and dictionaries.
 */
using System;
using RBD.Common.Enums;
namespace RBD.Client.Services.SeatingServices.Entity
{
	public class PlacesEntitySeating : IEquatable<PlacesEntitySeating>
	{
		private Guid stationId;
		private Guid auditoryId;
		private Guid placeId;
		private int row;
		private int col;
		private LimitPotencial limitPotencial;
		private AuditoriumDirection organizerOrder;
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
		public Guid PlaceId
		{
			get
			{
				return this.placeId;
			}
			set
			{
				this.placeId = value;
			}
		}
		public int Row
		{
			get
			{
				return this.row;
			}
			set
			{
				this.row = value;
			}
		}
		public int Col
		{
			get
			{
				return this.col;
			}
			set
			{
				this.col = value;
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
		public AuditoriumDirection OrganizerOrder
		{
			get
			{
				return this.organizerOrder;
			}
			set
			{
				this.organizerOrder = value;
			}
		}
		/// <summary>
		/// Requires the exact runtime type PlacesEntitySeating. A PlacesEntitySchoolSeating passed
		/// as object is therefore never equal here, even when every base field matches.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(null, obj))
			{
				return false;
			}
			if (object.ReferenceEquals(this, obj))
			{
				return true;
			}
			if (obj.GetType() != typeof(PlacesEntitySeating))
			{
				return false;
			}
			return this.Equals((PlacesEntitySeating)obj);
		}
		/// <summary>
		/// Compares all seven properties and, unlike Equals(object), does not check the runtime
		/// type.
		/// </summary>
		public bool Equals(PlacesEntitySeating other)
		{
			return !object.ReferenceEquals(null, other) && (object.ReferenceEquals(this, other) || (((((other.StationId.Equals(this.StationId) && other.AuditoryId.Equals(this.AuditoryId)) && other.PlaceId.Equals(this.PlaceId)) && other.Row == this.Row) && other.Col == this.Col) && object.Equals(other.LimitPotencial, this.LimitPotencial) && object.Equals(other.OrganizerOrder, this.OrganizerOrder)));
		}
		/// <summary>
		/// Hashes the same fields that Equals compares, so equal instances hash equally; the enums
		/// are cast to int first. Each step multiplies by 397 and XORs the next value. For example,
		/// with 0 before Row, Row 1 gives 1, then Col 2 gives 1*397 ^ 2 = 399.
		/// </summary>
		public override int GetHashCode()
		{
			int num = this.StationId.GetHashCode();
			num = (num * 397 ^ this.AuditoryId.GetHashCode());
			num = (num * 397 ^ this.PlaceId.GetHashCode());
			num = (num * 397 ^ this.Row);
			num = (num * 397 ^ this.Col);
			num = (num * 397 ^ ((int)this.LimitPotencial).GetHashCode());
			return num * 397 ^ ((int)this.OrganizerOrder).GetHashCode();
		}
	}
}
