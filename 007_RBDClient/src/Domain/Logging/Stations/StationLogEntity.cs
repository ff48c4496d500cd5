/*
 * Holds one row of a station's change history: the station's own fields plus names looked up from
 * related tables (area, school, government, processing centre, time zone) and the inherited log
 * fields. Description attributes give each shown property its Russian caption.
 */
using System.ComponentModel;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Logging.Stations
{
    public class StationLogEntity : BaseLogEntity
    {
        [Description("АТЕ")]
        public string AreaName { get; set; }
        [Description("Код ППЭ")]
        public int StationCode { get; set; }
        [Description("Наименование ППЭ")]
        public string StationName { get; set; }
        [Description("Адрес ППЭ")]
        public string StationAddress { get; set; }
        [Description("ОО")]
        public string SchoolName { get; set; }
        [Description("МСУ")]
        public string GovernmentName { get; set; }
        /// <summary>
        /// Filled from the sVolume column of the query.
        /// </summary>
        [Description("Вместимость")]
        public int SVolume { get; set; }
        [Description("Телефоны ППЭ")]
        public string Phones { get; set; }
        [Description("Адреса электронной почты")]
        public string Mails { get; set; }
        [Description("ППОИ")]
        public string PCenterName { get; set; }
        /// <summary>
        /// Filled from the IsTOM column.
        /// </summary>
        [Description("Расположен в ТОМ")]
        public bool IsTom { get; set; }
        [Description("Признак удаления")]
        public DeleteType DeleteType { get; set; }
        [Description("Количество аудиторий ППЭ")]
        public int AuditoriumsCount { get; set; }
        [Description("Online видеонаблюдение")]
        public bool VideoControl { get; set; }
        /// <summary>
        /// Kept as the enum flag value, not split into separate booleans.
        /// </summary>
        [Description("Признаки ППЭ")]
        public StationFlags StationFlags { get; set; }
        [Description("Часовой пояс ППЭ")]
        public string TimeZoneName { get; set; }
    }
}
