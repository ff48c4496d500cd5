using System.Xml.Serialization;
using System.ComponentModel;

namespace TELBETEC.Common.Enums
{
    /// <summary>
    /// Способ выдачи (Есть печать, Нет печати)
    /// </summary>
    public enum PrintEvvetia
    {
        /// <summary>
        /// XML stores "0"/"1"; renaming members keeps saved files readable, changing these strings
        /// breaks loading.
        /// </summary>
        [XmlEnum("0")]
        [Description("Есть печать")]

        YesPrint = 0,
        [XmlEnum("1")]
        [Description("Нет печати")]
        NoPrint = 1,
    }
}
