/*
 * Maps rows of rbdc_BuildingTypes through Castle ActiveRecord, binding the base dictionary's Id,
 * Code and Name to this table's columns and adding a short name.
 */
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Dictionaries
{
    /// <summary>
    /// Запись в таблице, в которой содержится справочник типов построек в адресе
    /// </summary>
    [System.Serializable]
    [ActiveRecord("rbdc_BuildingTypes", Lazy = true, Cache = CacheEnum.ReadWrite)]
    [System.ComponentModel.Description("Тип здания")]
    public class RbdcBuildingTypes : RbdcBaseDictionary<RbdcBuildingTypes>
    {
        /// <summary>Тип постройке в адресе - нет</summary>
        public const int BuildingNoneCode = 5;

        /// <summary>
        /// Assigned key: Id must be set before saving, because the database generates none.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "BuildingTypeID")]
        public override int Id { get; set; }

        [Property("BuildingTypeCode", NotNull = true)]
        public override int Code { get; set; }

        [Property("BuildingTypeName", NotNull = true)]
        public override string Name { get; set; }

        /// <summary>
        /// Virtual so that the lazy-loading proxy can intercept access to it.
        /// </summary>
        [Property("BuildingTypeShName", NotNull = true)]
        public virtual string ShortName { get; set; }
    }
}
