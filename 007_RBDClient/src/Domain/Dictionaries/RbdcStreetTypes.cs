/*
 * Maps rows of rbdc_StreetTypes through Castle ActiveRecord into a lazily loaded, read-write
 * cached dictionary entity that adds a short name to the base Id, Code and Name.
 */
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Dictionaries
{
    /// <summary>
    /// Запись в таблице, в которой содержится справочник «Типы улиц адреса»
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.Description("Тип улицы")]
    [ActiveRecord("rbdc_StreetTypes", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcStreetTypes : RbdcBaseDictionary<RbdcStreetTypes>
    {
        /// <summary>Тип улицы - нет</summary>
        public const int StreetNoneCode = 28;

        [PrimaryKey(PrimaryKeyType.Assigned, "StreetTypeID")]
        public override int Id { get; set; }

        [Property("StreetTypeCode", NotNull = true)]
        public override int Code { get; set; }

        /// <summary>
        /// Name and ShortName are separate non-null columns, so both must be filled before saving.
        /// </summary>
        [Property("StreetTypeName", NotNull = true)]
        public override string Name { get; set; }

        [Property("StreetTypeShName", NotNull = true)]
        public virtual string ShortName { get; set; }
    }
}
