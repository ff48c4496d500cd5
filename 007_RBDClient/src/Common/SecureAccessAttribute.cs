/*
 * Class-level attribute that records a secure object type, the permissions that type offers and
 * whether it can be restored; by default it offers no permissions and no restore.
 */
using System;
using RBD.Client.Common.Enums;

namespace RBD.Client.Common
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SecureAccessAttribute : Attribute
    {
        public SecureAccessAttribute()
        {
            AvailablePermissions = Permissions.None;
            CanRestore = false;
        }

        public SecureObjectType ObjectType { get; set; }
        public Permissions AvailablePermissions { get; set; }

        public bool CanRestore { get; set; }
    }
}
