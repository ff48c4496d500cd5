/*
 * Serializable pair of a secured object type and a role's permission mask on it; SecureHelper
 * stores lists of these as XML.
 */
using System;
using RBD.Client.Common.Enums;

namespace TORNETOR.Client.Common
{
    /// <summary>
    /// Права на один защищаемый объект
    /// </summary>
    [Serializable]
    public class PermissionEntity
    {
        /// <summary>
        /// Required by XmlSerializer, which needs a public parameterless constructor.
        /// </summary>
        public PermissionEntity()
        {
        }

        /// <summary>
        /// Starts with no rights (Permissions.None).
        /// </summary>
        public PermissionEntity(SecureObjectType objectType)
            : this(objectType, Permissions.None)
        {
        }

        public PermissionEntity(SecureObjectType objectType, Permissions permissions)
        {
            ObjectType = objectType;
            Permissions = permissions;
        }

        public SecureObjectType ObjectType { get; set; }

        public Permissions Permissions { get; set; }
    }
}
