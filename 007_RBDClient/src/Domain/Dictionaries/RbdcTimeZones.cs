/*
 * Maps rows of rbdc_TimeZones through Castle ActiveRecord, adding a decimal column to the base Id,
 * Code and Name.
 */
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Dictionaries
{
    /// <summary>
    /// Запись в таблице, в которой содержится справочник «Часовые зоны»
    /// </summary>
    [System.Serializable]
    [ActiveRecord("rbdc_TimeZones", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcTimeZones : RbdcBaseDictionary<RbdcTimeZones>
    {
        [PrimaryKey(PrimaryKeyType.Assigned, "TimeZoneID")]
        public override int Id { get; set; }

        [Property("TimeZoneCode", NotNull = true)]
        public override int Code { get; set; }

        [Property("TimeZoneName", NotNull = true)]
        public override string Name { get; set; }

        /// <summary>
        /// Decimal stores fractional values exactly, and the property is virtual so that the lazily
        /// loaded proxy can intercept access to it.
        /// </summary>
        [Property("TimeZoneNum", NotNull = true)]
        public virtual decimal TimeZoneNum { get; set; }
    }
}
