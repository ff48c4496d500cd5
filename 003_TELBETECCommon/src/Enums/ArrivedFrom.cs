using System.ComponentModel;

namespace TELBETEC.Common.Enums
{
    /// <summary>
    /// Откуда прибыл
    /// </summary>
    public enum ArrivedFrom
    {
        /// <summary>
        /// ДНР
        /// </summary>
        [Description("ДНР")]
        Dnr = 1,

        /// <summary>
        /// ЛНР
        /// </summary>
        [Description("ЛНР")]
        Lnr = 2,

        /// <summary>
        /// Украина
        /// </summary>
        [Description("Украины")]
        Ukraine = 3,

        /// <summary>
        /// ОО согласно приказу Минпросвещения
        /// </summary>
        [Description("ОО согласно приказу Минпросвещения")]
        FromPrikaz = 4,

        /// <summary>
        /// ЗАПОРОЖСКАЯ
        /// </summary>
        [Description("Запорожской области")]
        Zaporozh = 5,
        /// <summary>
        /// Херсонская
        /// </summary>
        [Description("Херсонской области")]

        Herson = 6
    }
}
