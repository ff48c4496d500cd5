/*
 * Maps a row of rbd_CurrentRegionAddress that ties the current region to one address and one
 * address type, all three references required, plus an optional kind number. The one static finder
 * reads these rows by region code.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Адрес региона (связь региона с адресом и видом адреса)
    /// </summary>
    [Serializable]
    [ActiveRecord("rbd_CurrentRegionAddress", Lazy = true)]
    public class RbdCurrentRegionAddress : BaseGuidCreateDate<RbdCurrentRegionAddress>
    {
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "CurrentRegionAddressID", UnsavedValue = "00000000-0000-0000-0000-000000000000",
            Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        [BelongsTo("CurrentRegionID", NotNull = true)]
        public virtual RbdCurrentRegion CurrentRegion { get; set; }

        [BelongsTo("AddressID", NotNull = true)]
        public virtual RbdAddress Address { get; set; }

        [BelongsTo("AddressTypeID", NotNull = true)]
        public virtual RbdcAddressTypes AddressType { get; set; }

        /// <summary>
        /// The kind is nullable here, so a region address may carry no kind at all, unlike a school
        /// address.
        /// </summary>
        [Property]
        public virtual int? AddressKind { get; set; }

        /// <summary>
        /// Адреса региона с кодом regionCode
        /// </summary>
        public static RbdCurrentRegionAddress[] FindByRegionCode(int regionCode)
        {
            // One equality criterion on Region, run through a single FindAll, returns every row
            // whose Region equals regionCode. When no row matches, the result is an empty array.
            return FindAll(Restrictions.Eq("Region", regionCode));
        }
    }
}
