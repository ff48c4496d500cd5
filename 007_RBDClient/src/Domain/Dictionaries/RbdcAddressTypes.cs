using Castle.ActiveRecord;
using RBD.Client.Common.Enums;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Dictionaries
{
    /// <summary>
    /// Запись в таблице, в которой содержится справочник «Типы адресов»
    /// </summary>
    [System.Serializable]
    [ActiveRecord("rbdc_AddressTypes", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcAddressTypes : RbdcBaseDictionary<RbdcAddressTypes>
    {
        /// <summary>
        /// Ids are assigned by the caller, which lets enum values line up with stored ids.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "AddressTypeID")]
        public override int Id { get; set; }

        [Property("AddressTypeCode", NotNull = true)]
        public override int Code { get; set; }

        [Property("AddressTypeName", NotNull = true)]
        public override string Name { get; set; }

        /// <summary>
        /// Получение сущности по типу адреса
        /// </summary>
        /// <param name="addressType"></param>
        public static RbdcAddressTypes Find(AddressTypeCode addressType)
        {
            // The enum value is used directly as the primary key, so each AddressTypeCode member
            // must equal the id of its row; an enum value with no matching row is left to the base
            // Find.
            return Find((int) addressType);
        }
    }
}
