/*
 * Maps a school's address: the school, the address and its type, all required, plus an integer
 * kind. IsGeneral reads that kind as the school's main address.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Адрес образовательной организации
    /// </summary>
    [Serializable]
    [ActiveRecord("rbd_SchoolAddress", Lazy = true)]
    public class RbdSchoolAddress : BaseGuidCreateDate<RbdSchoolAddress>
    {
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "SchoolAddressID", UnsavedValue = "00000000-0000-0000-0000-000000000000",
            Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        [BelongsTo("SchoolID", NotNull = true)]
        public virtual RbdSchools School { get; set; }

        [BelongsTo("AddressID", NotNull = true)]
        public virtual RbdAddress Address { get; set; }

        [BelongsTo("AddressTypeID", NotNull = true)]
        public virtual RbdcAddressTypes AddressType { get; set; }

        /// <summary>
        /// Вид адреса (SchoolAdressKind)
        /// </summary>
        [Property(NotNull = true)]
        public virtual int AddressKind { get; set; }

        /// <summary>
        /// Основной адрес организации
        /// </summary>
        public virtual bool IsGeneral
        {
            // Compares the stored integer with the Main member of SchoolAdressKind. Only that
            // exact number marks the main address, and any other kind counts as not main.
            get { return AddressKind == (int)SchoolAdressKind.Main; }
        }
    }
}
