#region

using System.ComponentModel;

#endregion

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    /// <summary>
    /// Тип сравянения для поисковых контролов
    /// </summary>
    public enum SearchEqualType
    {
        /// <summary>
        /// Descriptions are the operator symbols shown to the user.
        /// </summary>
        [Description("=")] Eq,

        [Description("≤")] LEq,

        [Description("≥")] GEq,

        [Description("<")] L,

        [Description(">")] G,
        
        /// <summary>
        /// Inequality is shown as "&lt;&gt;".
        /// </summary>
        [Description("<>")] NotEq
    }

    /// <summary>
    /// Тип поиска для контрола IParticipantSearchPersonalData
    /// </summary>
    public enum SearchPersonalType
    {
        /// <summary>
        /// Нестрогий поиск по ФИО и документу, на сервере поиск осуществляется по фонетическим вариантам из словаря
        /// </summary>
        [Description("Нестрогий поиск по ФИО и документу")] FlowSearch,

        /// <summary>
        /// Строгий поиск по ФИО и документу, на сервере поиск осуществляется по данным без фонетических вариантов
        /// </summary>
        [Description("Строгий поиск по ФИО и документу")] StrongSearch
    }
}
