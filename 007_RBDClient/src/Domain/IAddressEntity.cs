using RBD.Client.Domain.Dictionaries;

namespace RBD.Client.Domain {
   /// <summary>
   /// Links an entity to an address of a given type.
   /// </summary>
   public interface IAddressEntity {
        /// <summary>
        /// Тип адреса
        /// </summary>
        RbdcAddressTypes AddressType { get; set; }

        /// <summary>
        /// Адрес
        /// </summary>
        RbdAddress Address { get; set; }
	}
}
