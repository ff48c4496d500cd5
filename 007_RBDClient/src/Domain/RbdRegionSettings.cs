/*
 * Maps one region setting, a name paired with a value, and reads settings either by setting type
 * or all at once as DTOs.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Client.Extensions;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Настройка региона (имя — значение)
    /// </summary>
    [Serializable]
    [ActiveRecord("rbd_RegionSettings", Lazy = true)]
    public class RbdRegionSettings : BaseGuidCreateDate<RbdRegionSettings>
    {
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "RegionSettingID", Generator = PrimaryKeyType.Assigned, UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        [Property(NotNull = true)]
        public virtual string SettingName { get; set; }

        [Property]
        public virtual string SettingValue { get; set; }

        /// <summary>
        /// Значение настройки региона или null, если её нет
        /// </summary>
        public static string GetSetting(RegionSettingType settingType)
        {
            // The lookup compares SettingName with the enum member's name from ToString. Renaming
            // a member therefore changes which row is found. If several rows share the name,
            // FindFirst returns one of them.
            var setting = FindFirst(Restrictions.Eq("SettingName", settingType.ToString()));
            return setting == null ? null : setting.SettingValue;
        }

        public static IEnumerable<RegionSettingsDto> FindDtoAll()
        {
            // Loads every setting row and converts the whole set to DTOs.
            return FindAll().ToDto();
        }
    }
}
