/*
 * Order statuses with explicit numeric values and Russian Description texts for display.
 */
using System.ComponentModel;

namespace RBD.Client.Domain.StuffOrder
{
    [Description("Статус заявки")]
    public enum OrderStatusCode
    {
        [Description("Заявка создана")]
        New = 10,
        /// <summary>
        /// Первичная обработка заявки в РИВЦ
        /// </summary>
        [Description("Заявка на обработке")]
        OnApproval = 20,
        [Description("Заявка принята")]
        Closed = 100,
        [Description("Заявка отклонена")]
        Rejected = 101,
        /// <summary>
        /// Declared after Closed and Rejected, yet its value of 30 and Processing's 40 fall between
        /// OnApproval and Closed.
        /// </summary>
        [Description("Ожидание подтверждения заявки")]
        WaitingForConfirmation = 30,
        [Description("Подтверждение заявки на обработке ")]
        Processing = 40,
    }
}
