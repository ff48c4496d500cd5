namespace RBD.Client.Domain.StuffOrder.Extensions
{
    public static class OrderStatusCodeExtensions
    {
        /// <summary>Позволяет проверить можно ли редактировать заказ. </summary>
        /// <param name="orderStatus">Статус заказа. </param>
        /// <returns>true если ДА. </returns>
        public static bool CanEdit(this OrderStatusCode orderStatus)
        {
            // Only New and WaitingForConfirmation orders allow editing; every other status is
            // read-only.
            return orderStatus == OrderStatusCode.New || orderStatus == OrderStatusCode.WaitingForConfirmation;
        }
    }
}
