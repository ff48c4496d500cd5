/*
 * Holds one wave order as read for display. It carries stored pack counts, the pack totals of the
 * wave's other orders, and participant counts. Its getters build text from the status, the order
 * type and the creation date. They also compute pack amounts each time they are read, so no
 * derived value is stored. WaveOrderDetailEntity adds only a deletion kind.
 */
namespace RBD.Client.Domain.StuffOrder.Entities
{
    using System;
    using RBD.Client.Domain.Base;
    using RBD.Common.Extensions;
    using RBD.Client.Domain.StuffOrder.Extensions;
    using RBD.Common.Enums;

    public class WaveOrderEntity : IGuidKey, IOrder
    {
        public Guid Id { get; set; }

        public int WaveCode { get; set; }

        public string WaveName { get; set; }

        public bool IsNull { get; private set; }

        /// <summary>
        /// An order counts as new while Id is Guid.Empty, so an entity created with the default
        /// constructor is new.
        /// </summary>
        public bool IsNew
        {
            get { return this.Id.Equals(Guid.Empty); }
        }

        public string RegionName { get; set; }

        public DateTime CreateDate { get; set; }

        public string QueryCreateDate
        {
            get { return this.CreateDate.ToShortDate() + " " + this.CreateDate.ToShortTimeString(); }
        }

        public int SecurePacks { get; set; }

        public int SecurePacks1 { get; set; }

        public int ReturnPacks { get; set; }

        /// <summary>
        /// Each return pack counts as 200, so 3 packs give 600.
        /// </summary>
        public int ReturnPacks200
        {
            get { return this.ReturnPacks * 200; }
        }

        public int QueryCode { get; set; }

        public OrderStatusCode OrderStatusCode { get; set; }

        public string OrderStatusName
        {
            get { return OrderStatusCode.GetDescription(); }
        }

        public OrderTypeCode OrderTypeCode { get; set; }

        public string OrderTypeName
        {
            get { return this.OrderTypeCode.GetDescription(); }
        }

        public int ParticipantRegistrationCount { get; set; }

        public int ParticipantAppointmentCount { get; set; }

        /// <summary>
        /// Joins the three pack counts with dashes, so counts 3, 1 and 2 give "3-1-2". Two orders
        /// with equal counts give equal strings.
        /// </summary>
        public string GetHashString()
        {
            return string.Format("{0}-{1}-{2}", SecurePacks, SecurePacks1, ReturnPacks);
        }

        public int TotalReturnPacks { get; set; }

        public int TotalSecurePacks { get; set; }

        public int TotalSecurePacks1 { get; set; }

        /// <summary>
        /// Adds this order's own return packs to the other orders' total before scaling.
        /// TotalReturnPacks 5 and ReturnPacks 3 give (5 + 3) * 200 = 1600.
        /// </summary>
        public int TotalReturnPacks200
        {
            get { return (this.TotalReturnPacks + this.ReturnPacks) * 200; }
        }

        public Guid ConsigneeAdressId { get; set; }

        public string ConsigneeFullAdress { get; set; }

        public string Comment { get; set; }
    }

    public class WaveOrderDetailEntity : WaveOrderEntity
    {
        public DeleteType DeleteType { get; set; }
    }
}
