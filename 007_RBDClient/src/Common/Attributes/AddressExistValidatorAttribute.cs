/*
 * Checks that a collection property contains an address of one required type. The two concrete
 * classes only pass a fixed AddressTypeCode to the abstract base, which stores it and scans the
 * collection in Validate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;

namespace RBD.Client.Common.Attributes
{
    public class LawAddressExistValidator : AddressExistValidator
    {
        public LawAddressExistValidator() : base(AddressTypeCode.LawAddress) { }
    }

    public class FactAddressExistValidator : AddressExistValidator
    {
        public FactAddressExistValidator() : base(AddressTypeCode.FactAddress) { }
    }

    /// <summary>
    /// Валидация набора Адресов
    /// </summary>
    public abstract class AddressExistValidator : CustomPropertyValidator 
    {
        private readonly AddressTypeCode _addressType;

        protected AddressExistValidator(AddressTypeCode addressType)
        {
            _addressType = addressType;
        }

        /// <summary>
        /// Returns null at the first IAddressEntity whose AddressType.Code equals the stored enum
        /// value cast to int, and skips elements of any other type. A null value, a non-collection,
        /// an empty collection or no match all yield the 'not filled' message naming the address
        /// type.
        /// </summary>
        public override string Validate(object value)
        {
            if (value is ICollection)
            {
                foreach (object o in (value as ICollection))
                {
                    IAddressEntity address = o as IAddressEntity;
                    if (address != null)
                    {
                        if (address.AddressType.Code == (int)_addressType)
                            return null;
                    }
                }
            }
            return String.Format("Не заполнен '{0}'", _addressType.GetDescription());
        }
    }
}
