/*
 * Certificate statuses with explicit values 1 to 6, each with a Russian display description; no
 * member is 0, so a default-initialized value matches none of them.
 */
using System.ComponentModel;

namespace RBD.Client.Forms.Controls
{
    public enum CertificateStatus
    {
        [Description("Загружен")]
        Loaded = 1,
        [Description("Получен РЦОИ")]
        Arrival = 2,
        [Description("Привязан")]
        Attached = 3,
        [Description("Распечатана ведомость")]
        ListPrinted = 4,
        [Description("Выдан")]
        Issued = 5,
        [Description("Утерян/Скомпрометирован/Сломан")]
        IsBad = 6
    }
}
