using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Enums;
using RBD.Client.Interfaces;
using TORNETOR.Client.Common;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Components
{
    /// <summary>
    /// Наборы прав для ролей. Защищаемые объекты — все значения SecureObjectType (кроме Undefined);
    /// права, которые объект допускает, — объединение AvailablePermissions его атрибутов SecureAccess
    /// и просмотр (View), без которого в настройке роли не остаётся ни одного права (его проверяет и
    /// дерево разделов у объектов без атрибута).
    /// </summary>
    internal class SecureAccessPermissionsHolder : ISecureAccessPermissionsHolder
    {
        private readonly ISecureObjectHelper secureObjectHelper;

        public SecureAccessPermissionsHolder(ISecureObjectHelper secureObjectHelper)
        {
            this.secureObjectHelper = secureObjectHelper;
        }

        private IEnumerable<SecureObjectType> SecureObjectTypes
        {
            get
            {
                return Enum.GetValues(typeof(SecureObjectType)).Cast<SecureObjectType>()
                    .Where(x => x != SecureObjectType.Undefined);
            }
        }

        private Permissions GetAvailablePermissions(SecureObjectType type)
        {
            return secureObjectHelper.SecureAccessAttributes
                .Where(x => x.ObjectType == type)
                .Aggregate(Permissions.View, (permissions, x) => permissions | x.AvailablePermissions);
        }

        /// <summary>
        /// Все права, которые допускает каждый объект.
        /// </summary>
        public SecureAccessPermissions AvailablePermissions
        {
            get
            {
                var permissions = new SecureAccessPermissions();
                foreach (var type in SecureObjectTypes)
                    permissions.set(type, GetAvailablePermissions(type));
                return permissions;
            }
        }

        /// <summary>
        /// Администратору доступно всё, что допускают объекты.
        /// </summary>
        public SecureAccessPermissions AdminPermissions
        {
            get { return AvailablePermissions; }
        }

        /// <summary>
        /// Ключ РЦОИ проходит все проверки объектов (PermissionChecker), ему доступно всё.
        /// </summary>
        public SecureAccessPermissions VALNORENPermissions
        {
            get { return AvailablePermissions; }
        }

        // Наборы ключей МСУ и ОО код клиента отдельно не задаёт: их ограничения проверяет PermissionChecker по
        // принадлежности объекта, поэтому набор ключа, как и у РЦОИ, полный.
        public SecureAccessPermissions MOYOPermissions
        {
            get { return AvailablePermissions; }
        }

        public SecureAccessPermissions OYPermissions
        {
            get { return AvailablePermissions; }
        }

        /// <summary>
        /// Каждый объект без прав: новая роль начинается с пустых флажков.
        /// </summary>
        public SecureAccessPermissions MinimalPermissions
        {
            get
            {
                var permissions = new SecureAccessPermissions();
                foreach (var type in SecureObjectTypes)
                    permissions.set(type, Permissions.None);
                return permissions;
            }
        }

        /// <summary>
        /// Строки настройки прав роли: по одной на защищаемый объект, с его наименованием и
        /// допустимыми правами.
        /// </summary>
        public IEnumerable<ObjectPermissionsEntity> GetPermissionEntries()
        {
            return SecureObjectTypes
                .Select(type => new ObjectPermissionsEntity(type, GetObjectTypeDescription(type), GetAvailablePermissions(type)))
                .ToList();
        }

        public string GetObjectTypeDescription(SecureObjectType type)
        {
            return type.GetDescription();
        }

        public SecureAccessPermissions GetUserAndKeyPermissions(SecureAccessPermissions userPermissions, IKeyCode Key)
        {
            return userPermissions.Clone().Intersect(GetKeyPermissions(Key));
        }

        public SecureAccessPermissions GetKeyPermissions(IKeyCode key)
        {
            if (key.IsValnoren) return VALNORENPermissions;
            return key.IsMoyo ? MOYOPermissions : OYPermissions;
        }
    }
}
