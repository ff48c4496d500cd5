/*
 * Maps rows of rbdc_LocalityTypes through Castle ActiveRecord, with the same column layout as the
 * building and street type dictionaries: Id, Code, Name and a short name.
 */
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Dictionaries
{
    /// <summary>
    /// Запись в таблице, в которой содержится справочник «Типы населенных пунктов»
    /// </summary>
    [System.Serializable]
    [ActiveRecord("rbdc_LocalityTypes", Lazy = true, Cache = CacheEnum.ReadWrite)]
    [System.ComponentModel.Description("Тип населенного пункта")]
    public class RbdcLocalityTypes : RbdcBaseDictionary<RbdcLocalityTypes>
    {
        [PrimaryKey(PrimaryKeyType.Assigned, "LocalityTypeID")]
        public override int Id { get; set; }

        /// <summary>
        /// Code is a mapped column separate from the Id key, and both must be non-null.
        /// </summary>
        [Property("LocalityTypeCode", NotNull = true)]
        public override int Code { get; set; }

        [Property("LocalityTypeName", NotNull = true)]
        public override string Name { get; set; }

        [Property("LocalityTypeShName", NotNull = true)]
        public virtual string ShortName { get; set; }
    }
}
