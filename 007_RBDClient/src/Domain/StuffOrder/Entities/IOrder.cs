namespace RBD.Client.Domain.StuffOrder.Entities
{
    /// <summary>
    /// Order status is settable, so callers move an order between OrderStatusCode values.
    /// </summary>
    public interface IOrder
    {
        bool IsNew { get; }

        /// <summary>
        /// Код статуса заявки
        /// </summary>
        OrderStatusCode OrderStatusCode { get; set; }
    }
}
