using System;

namespace RBD.Client.Common
{
    /// <summary>
    /// Размещение участников ППЭ по аудиториям
    /// </summary>
    public class PPEAuditorySeating : SeatingLimitBase
    {
        /// <summary>
        /// Аудитория
        /// </summary>
        public Guid AuditoryID { get; set; }
        
        /// <summary>
        /// Код аудитории
        /// </summary>
        public string AuditoryCode { get; set; }
        
        
        /// <summary>
        /// Фактическое кол-во участников ППЭ, распределенных в аудиторию
        /// </summary>
        public long PlaceCount { get; set; }
       
        /// <summary>
        /// Сортировка аудиторий
        /// </summary>
        public int SortOrder { get; set; }

        /// <summary>
        /// Meaning not shown in this class; it is not part of equality or hashing.
        /// </summary>
        public int AuditoryAppointed { get; set; }
    }
}
