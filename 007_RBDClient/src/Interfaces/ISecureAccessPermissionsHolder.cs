/*
 * Holds fixed SecureAccessPermissions sets for several roles and derives effective permissions
 * from a key code, either alone or combined with a user's permissions.
 */
using System.Collections.Generic;
using TORNETOR.Client.Common;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Enums;

namespace RBD.Client.Interfaces
{
    public interface ISecureAccessPermissionsHolder
    {
        SecureAccessPermissions AvailablePermissions { get; }
        SecureAccessPermissions AdminPermissions { get; }
        SecureAccessPermissions VALNORENPermissions { get; }
        SecureAccessPermissions MOYOPermissions { get; }
        SecureAccessPermissions OYPermissions { get; }
        SecureAccessPermissions MinimalPermissions { get; }

        IEnumerable<ObjectPermissionsEntity> GetPermissionEntries();
        string GetObjectTypeDescription(SecureObjectType type);
        /// <summary>
        /// Combines the user's own permissions with an IKeyCode into one SecureAccessPermissions
        /// value; GetKeyPermissions gives only the key's part.
        /// </summary>
        SecureAccessPermissions GetUserAndKeyPermissions(SecureAccessPermissions userPermissions, IKeyCode Key);
        SecureAccessPermissions GetKeyPermissions(IKeyCode key);
    }
}
