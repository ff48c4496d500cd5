/*
 * Maps system user accounts to the usr_Users table through Castle ActiveRecord and links them to
 * roles through the usr_UsersRoles join table. A user's effective permissions are built by merging
 * the access permissions of every assigned role. Static helpers query by login: one checks login,
 * password and active flag together, others look up or test existence by login alone. NullObject
 * supplies a shared placeholder instance of the UsersNull subclass.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using TORNETOR.Client.Common;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Пользователи Системы.
    /// </summary>
    [ActiveRecord("usr_Users", Lazy = true)]
    [Serializable]
    public class Users : BaseGuidKey<Users>, ICloneable
    {
        public Users()
        {
            // Starting with an empty list lets GetUserPermissions run on a new, unsaved user
            // without a null check; it then returns an empty permission set.
            this.Roles = new List<Roles>();
        }
        /// <summary>
        /// Идентификатор пользователя.
        /// Является первичным ключом.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "UserId", 
            UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }
        /// <summary>
        /// Логин пользователя.
        /// Является уникальным.
        /// Должен быть указан.
        /// </summary>
        [Property(Column = "Login", NotNull = true, Unique = true)]
        public virtual string Login { get; set; }

        /// <summary>
        /// Not mapped to a column and computed on each read. It compares the lower-cased login with
        /// two fixed names, so "Admin" matches and a null login yields false.
        /// </summary>
        public virtual bool IsAdmin
        {
            get { return this.Login != null && new List<string> {"admin", "useadmin"}.Contains(this.Login.ToLower()); }
        }

        /// <summary>
        /// Пароль пользователя.
        /// Должен быть указан.
        /// </summary>
        [Property(Column = "Pass", NotNull = true)]
        public virtual string Password { get; set; }
        /// <summary>
        /// Фамилия, имя, отчество.
        /// </summary>
        [Property(Column = "UserName")]
        public virtual string UserName { get; set; }
        /// <summary>
        /// Должность.
        /// </summary>
        [Property(Column = "JobTitle")]
        public virtual string JobTitle { get; set; }
        /// <summary>
        /// Телефон.
        /// </summary>
        [Property(Column = "Phone")]
        public virtual string Phone { get; set; }
        /// <summary>
        /// Адрес электронной почты.
        /// </summary>
        [Property(Column = "Email")]
        public virtual string Email { get; set; }
        /// <summary>
        /// Активность: пользователи с "деактивированными" записями
        /// не имеют права входить в Систему.
        /// </summary>
        [Property(Column = "IsActive")]
        public virtual bool Active { get; set; }
        [Property(Column = "TRUserId")]
        public virtual string TrUserId { get; set; }

        #region Implementation of ICloneable

        /// <summary>
        /// Shallow copy: the clone and the original share the same Roles list instance.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        #endregion

        /// <summary>
        /// Роли, назначенные данному Пользователю.
        /// </summary>
        [HasAndBelongsToMany(Table = "usr_UsersRoles", 
			ColumnKey = "UserId", 
            ColumnRef = "RoleId" 
        )]
        public virtual IList<Roles> Roles { get; set; }

        /// <summary>
        /// Begins with an empty SecureAccessPermissions and merges each role's AccessPermissions
        /// into it, so a user with no roles gets an empty set.
        /// </summary>
        public virtual SecureAccessPermissions GetUserPermissions()
        {
            var permissions = new SecureAccessPermissions();
            foreach(var role in Roles)
            {
                permissions.Merge(role.AccessPermissions);
            }
            return permissions;
        }

        public static Users TryLogin(string login, string password)
        {
            // All three restrictions must hold, so a correct login and password on an inactive
            // account do not match.
            return FindFirst(Restrictions.Eq("Login", login), 
                Restrictions.Eq("Password", password), Restrictions.Eq("Active", true));
        }
        /// <summary>
        /// Matches on login only, ignoring both password and the Active flag.
        /// </summary>
        public static Users TryLogin(string login)
        {
            return FindFirst(Restrictions.Eq("Login", login));
        }

        public static bool Exists(string login)
        {
            return Exists(Restrictions.Eq("Login", login));
        }

        public static bool Exists()
        {
            // An empty criteria array applies no filter, so this tests whether any user row exists
            // at all.
            return Exists(new ICriterion[0]);
        }

        #region Implementation of INull

        /// <summary>
        /// Возвращает пустой объект данного типа.
        /// </summary>
        public static UsersNull NullObject
        {
            get { return AsSingleton<UsersNull>(); }
        }

        #endregion
    }
}
