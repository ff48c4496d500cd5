/*
 * Order kinds Common and Additional, with explicit values 1 and 2 and display descriptions.
 */
using System.ComponentModel;

namespace RBD.Client.Domain.StuffOrder
{
    [Description("Тип заказа")]
    public enum OrderTypeCode
    {
        [Description("Основная заявка")]
        Common = 1,
        [Description("Дополнительная заявка")]
        Additional = 2
    }
}
