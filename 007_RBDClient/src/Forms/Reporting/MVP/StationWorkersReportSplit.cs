using System.ComponentModel;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Разбиение отчетов по работникам и экспертам (СБ-02, СБ-12): шаблон получает значение
    /// параметром "__split"; при разбиении по ОО экспорт раскладывает файлы ОО по папкам МСУ.
    /// </summary>
    public enum StationWorkersReportSplit
    {
        [Description("Без разбиения")]
        None = 0,

        [Description("Группировка: МСУ третьим уровнем")]
        ThirdGroupMsu = 1,

        [Description("МСУ, ОО: файл на каждую ОО в папке МСУ")]
        MsuMoyoOy_ByOyFiles = 2
    }
}
