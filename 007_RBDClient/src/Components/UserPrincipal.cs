/*
 * Holds the signed-in user and that user's permission set. An Authorize overload or LocalAuthorize
 * sets User and Local. SetPermissions must run afterwards, because UserPermissions stays null
 * until then and AllowViewAccess reads it.
 */
using System;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Interfaces;
using TORNETOR.Client.Common;

namespace RBD.Client.Components
{
    /// <summary>
    /// Текущий пользователь и его права (IUserPrincipal). Сетевая версия входит по логину и паролю
    /// из usr_Users (или только по логину после авторизации ABBYY), локальная — локальным
    /// пользователем без учётных данных. Права — объединение прав ролей пользователя; у
    /// администратора и локального пользователя ограничений нет (тип объекта без записи в
    /// SecureAccessPermissions разрешён).
    /// </summary>
    public class UserPrincipal : IUserPrincipal
    {
        public Users User { get; private set; }

        public SecureAccessPermissions UserPermissions { get; private set; }

        public bool Local { get; private set; }

        public void SetPermissions()
        {
            // A local user, a missing user or an administrator gets an empty set instead of the
            // permissions of their roles.
            if (Local || User == null || User.IsAdmin)
            {
                UserPermissions = new SecureAccessPermissions();
                return;
            }
            UserPermissions = User.GetUserPermissions();
        }

        public bool Authorize(string username, string password, out string message)
        {
            // A null result means the login was refused, and User and Local keep their previous
            // values.
            var user = Users.TryLogin(username, password);
            if (user == null)
            {
                message = "Неверное имя пользователя или пароль, либо пользователь заблокирован";
                return false;
            }
            SetUser(user);
            message = string.Empty;
            return true;
        }

        public bool Authorize(string username, out string message)
        {
            // Looks the user up by login only. Unlike the password overload, this one reports a
            // blocked user separately through the Active check.
            var user = Users.TryLogin(username);
            if (user == null)
            {
                message = string.Format("Пользователь {0} не зарегистрирован в системе", username);
                return false;
            }
            if (!user.Active)
            {
                message = string.Format("Пользователь {0} заблокирован", username);
                return false;
            }
            SetUser(user);
            message = string.Empty;
            return true;
        }

        public bool HasUsers()
        {
            return Users.Exists();
        }

        public Users CreateNewAdminUser(string login, string password, string userName)
        {
            var user = new Users
                           {
                               Login = login,
                               Password = password,
                               UserName = userName,
                               Active = true
                           };
            // CreateAndFlush writes the new row at once. Only Active is set here; nothing in this
            // method marks the user as an administrator.
            user.CreateAndFlush();
            return user;
        }

        public void LocalAuthorize()
        {
            Local = true;
            // The local user is built from the operating-system account name and is not saved.
            // UserPermissions is not touched, so SetPermissions is still needed.
            User = new Users { Login = Environment.UserName, UserName = Environment.UserName, Active = true };
        }

        public bool AllowViewAccess(SecureObjectType objectType)
        {
            return UserPermissions.AllowAccess(objectType, Permissions.View);
        }

        private void SetUser(Users user)
        {
            // Clears a Local flag left by an earlier LocalAuthorize.
            Local = false;
            User = user;
        }
    }
}
