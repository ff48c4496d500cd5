/*
 * Message kinds numbered 0 to 4. Info and Dialog carry identical Description text, so only their
 * values tell them apart.
 */
using System.ComponentModel;


namespace RBD.Client.Services.Import.Common.Enums
{
    public enum MessageType
    {
        [Description("Сообщение")]
        Info = 0,
        [Description("Предупреждение")]
        Warning = 1,
        [Description("Ошибка")]
        Error = 2,
        [Description("Системное")]
        System = 3,
        [Description("Сообщение")]
        Dialog = 4
    }
}
