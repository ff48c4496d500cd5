using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using TORNETOR.Client.Common;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Роли отвечают за выполняемые задачи, роль определяет все возможные действия, которые может выполнять 
    /// пользователь с этой ролью.
    /// </summary>
    [ActiveRecord("usr_Roles", Lazy = true)]
    [Serializable]
    public class Roles : BaseGuidKey<Roles>, ICloneable
    {
        /// <summary>
        /// Идентификатор роли.
        /// Является первичным ключом.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "RoleId", 
            UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// Наименование роли.
        /// </summary>
        [Property(Column = "Name")]
        public virtual string Name { get; set; }

        /// <summary>
        /// Права доступа.
        /// </summary>
        [Property(Column = "AccessPermissions", 
            ColumnType = "TORNETOR.Client.Common.SecureAccessPermissions, RBD.Client")]
        public virtual SecureAccessPermissions AccessPermissions { get; set; }

        #region Implementation of ICloneable

        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        #endregion

        /// <summary>
        /// Пользователи, которым назначена данная роль.
        /// </summary>
        [HasAndBelongsToMany(Table = "usr_UsersRoles", 
			ColumnKey = "RoleId", 
            ColumnRef = "UserId",
            Lazy = true
        )]
        public virtual IList<Users> Users { get; set; }

        public static Roles[] FindAll(Guid[] rolesSelected)
        {
            return FindAll(Restrictions.In("Id", rolesSelected));
        } 
        public static Roles FindByName(string roleName)
        {
            return FindFirst(Restrictions.Eq("Name", roleName));
        } 

        #region Implementation of INull

        /// <summary>
        /// Возвращает пустой объект данного типа.
        /// </summary>
        public static RolesNull NullObject
        {
            get { return AsSingleton<RolesNull>(); }
        }

        #endregion
    }
}
