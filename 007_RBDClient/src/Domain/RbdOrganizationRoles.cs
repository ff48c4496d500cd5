using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Resources;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Роли организаторов вне аудитории
    /// </summary>
    [ActiveRecord("rbd_OrganizationRoles", Lazy = true)]
    public class RbdOrganizationRoles : BaseGuidKey<RbdOrganizationRoles>, ICloneable
    {
        #region Переопределённые поля
        
        /// <summary>
        /// Идентификатор
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "OrgRoleID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// Код роли организаторов вне аудитории
        /// </summary>
        [Description("Код роли организаторов вне аудитории")]
        [Property(NotNull = true), RangeValidator(0,99)]
        public virtual int OrgRoleCode { get; set; }

        /// <summary>
        /// Наименование роли организаторов вне аудитории
        /// </summary>
        [Description("Наименование роли организаторов вне аудитории")]
        [NullValidator, Property(NotNull = true), SizeValidator(1, 255), NameValidator, NotOnlyDigitValidator]
        public virtual string OrgRoleName { get; set; }

        #endregion

        #region Переопределённые методы

        /// <summary>
        /// The copy is shallow, so references, including the Id, are shared with the original; a
        /// clone saved as-is refers to the same row.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        #endregion

        #region Методы доступа к данным

        /// <summary>
        /// Проверка объекта на существования по идентификатору
        /// </summary>
        /// <param name="id">Идентификатор объекта</param>
        /// <returns>Да/нет</returns>
        public static bool ExistById(Guid id)
        {
            // Exists is given the mapped property name "Id", not the column name OrgRoleID.
            return Exists(Restrictions.Eq("Id", id));
        }

        /// <summary>
        /// Проверка объекта на существования по коду
        /// </summary>
        /// <param name="code">Код</param>
        /// <returns>Да/нет</returns>
        public static bool ExistsByCode(int code, int regionId)
        {
            // The code is only checked for being taken within the given region, so the same code
            // may occur in another region.
            return Exists(Restrictions.Eq("OrgRoleCode", code),
                          Restrictions.Eq("Region", regionId));
        }

        /// <summary>
        /// Проверка объекта на существования по наименованию
        /// </summary>
        /// <param name="name">Имя объекта</param>
        /// <returns>Да/нет</returns>
        public static bool ExistsByName(string name, int regionId)
        {
            // The name comparison is an exact equality, so case or spacing differences count as
            // different names.
            return Exists(Restrictions.Eq("OrgRoleName", name),
                          Restrictions.Eq("Region", regionId));
        }

        /// <summary>
        /// Список всех ролей организаторов вне аудитории (name entity)
        /// </summary>
        public static List<INameEntity<Guid>> FindNameEntityAll()
        {
            // Every role is loaded from all regions; only the id and name are carried over into
            // the result.
            return FindAll()
                .Select(item => new NameEntity<Guid> { ID = item.Id, Name = item.OrgRoleName })
                .Cast<INameEntity<Guid>>()
                .ToList();
        }

        #endregion

        #region Методы доступа к данным (NullObject)

        /// <summary>
        /// The same instance is handed out on every access, so changes made to it are seen by all
        /// callers.
        /// </summary>
        public static RbdOrganizationRolesNull NullObject
        {
            get { return AsSingleton<RbdOrganizationRolesNull>(); }
        }

        #endregion
    }

    /// <summary>
    /// The marker interface lets callers tell the null object apart from a real role without
    /// comparing against null.
    /// </summary>
    public class RbdOrganizationRolesNull : RbdOrganizationRoles, INull { }
}
