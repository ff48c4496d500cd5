/*
 * Adds a selection flag to an address entity; Enabled is always true.
 */
using RBD.Client.Forms.Dialogs.Addresses;

namespace RBD.Client.Forms.StuffOrder.Detail {
	public class AddressSelectedEntity : AddressEntity {
		public bool Selected { get; set; }

		public bool Enabled {
			get { return true; }
		}
	}
}
