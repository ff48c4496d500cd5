/*
 * Holds an editable address as flat IDs and strings, copied from an RbdAddress's typed parts or
 * made with preset type IDs; FullName and ToString both give the text from ToAddressString.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs.Addresses.Utils;

namespace RBD.Client.Forms.Dialogs.Addresses {
	public class AddressEntity : IRbdAddress, ICloneable {
		/// <summary>
		/// Empty is one shared instance, so setting a property on it changes it for every user.
		/// </summary>
		public static AddressEntity Empty = new AddressEntity();

		public AddressEntity() {
		}

		public AddressEntity(RbdAddress address) {
			this.ZipCode = address.ZipCode;
			this.LocalityTypeID = address.LocalityType.Id;
			this.LocalityName = address.LocalityName;
			this.StreetTypeID = address.StreetType.Id;
			this.StreetName = address.StreetName;
			this.BuildingTypeID = address.BuildingType.Id;
			this.BuildingNumber = address.BuildingNumber;
			this.TownshipId = address.Township.TownshipID;
		}

		public Guid	Id	{ get; set; }
		public int? LocalityTypeID { get; set; }
		public int? StreetTypeID { get; set; }
		public int? BuildingTypeID { get; set; }
		public int? TownshipId { get; set; }
		public string ZipCode { get; set; }
		public string LocalityName { get; set; }
		public string StreetName { get; set; }
		public string BuildingNumber { get; set; }
		public bool IsGeneral { get; set; }

		public string FullName {
			get { return this.ToAddressString(); }
		}

		public override string ToString() {
			return this.FullName;
		}


		/// <summary>
		/// MemberwiseClone copies each property; as all are value types, nullable ints or strings,
		/// the copy can be edited without touching the source.
		/// </summary>
		public object Clone() {
			return this.MemberwiseClone();
		}

	    public static AddressEntity Create() {
	        return new AddressEntity { LocalityTypeID = 1, StreetTypeID = 16, BuildingTypeID = 1 };
	    }
	}
}
