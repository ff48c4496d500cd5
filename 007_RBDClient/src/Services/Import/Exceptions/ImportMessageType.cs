namespace RBD.Client.Services.Import.Exceptions
{
    /// <summary>
    /// Only CriticalError blocks import, while Info and DangerousError let it go on.
    /// </summary>
    public enum ImportMessageType
    {
        Info = 0,               // информационное cообщение. Не препятствует импорту. Как правило - результат преобразования данных
        DangerousError,         // потенциально опасная ошибка. Не препятствует импорту, вносит существенные разночтения в данные из разных источников
        CriticalError           // критическая опибка. Препятствует импорту.
    }
}
