using System.Security.Principal;
using TORNETOR.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;

namespace RBD.Client.Interfaces
{
    /// <summary>
    /// The current user's identity and the rights worked out for them.
    /// </summary>
    public interface IUserPrincipal
    {
        Users User { get; }

        /// <summary>
        /// Gets the permissions of the current user in the system.
        /// </summary>
        SecureAccessPermissions UserPermissions { get; }

        /// <summary>
        /// Gets a value that controls if the user is a local user or a remote user.
        /// </summary>
        bool Local { get; }

        /// <summary>
        /// Установливает права на основе имеющихся пользователей.
        /// </summary>
        void SetPermissions();

        /// <summary>
        /// Authorize the current user against the user credentials store.
        /// </summary>
        /// <param name="username">The user name.</param>
        /// <param name="password">The password to use to authorize against.</param>
        /// <param name="message">A message to send to the user if the authorization fails.</param>
        /// <returns>true if they are authorized, false if otherwise.</returns>
        bool Authorize( string username, string password, out string message );

        /// <summary>
        /// Overload with no password.
        /// </summary>
        bool Authorize(string username, out string message);

        /// <summary>
        /// Gets a value whether the user data store has any registered users.
        /// </summary>
        /// <remarks>A value of true could occur if the Users table is empty.</remarks>
        bool HasUsers();

        /// <summary>
        /// Used to create an administrator, for example when HasUsers returns false.
        /// </summary>
        Users CreateNewAdminUser( string login, string password, string userName );

        /// <summary>
        /// Authorizes the local user without credentials.
        /// </summary>
        void LocalAuthorize();

        /// <summary>
        /// Вычисляет права доступа к некоторому типу объекта СБОРA (проверяет роли пользователя, если
        /// обсервер локальный - права доступа для оператора, иначе - администратора СБОРА)
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns></returns>
        bool AllowViewAccess( SecureObjectType objectType );
    }
}
