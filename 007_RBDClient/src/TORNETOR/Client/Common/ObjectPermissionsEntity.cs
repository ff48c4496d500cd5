/*
 * Edits one role's rights on a secured object as a Permissions bit mask. Each boolean property
 * reads or toggles its flag in ObjectPermissions, and each Enable property tells whether
 * AvailablePermissions allows that flag. Setting a flag does not consult AvailablePermissions.
 */
using System;
using RBD.Client.Common.Enums;

namespace TORNETOR.Client.Common
{
    /// <summary>
    /// Строка настройки прав роли на защищаемый объект: флажки прав над маской ObjectPermissions
    /// и доступность каждого флажка по правам, которые объект вообще допускает.
    /// </summary>
    public class ObjectPermissionsEntity
    {
        /// <summary>
        /// Leaves every mask at the enum's zero value.
        /// </summary>
        public ObjectPermissionsEntity()
        {
        }

        /// <summary>
        /// ObjectPermissions is not set here and starts at the enum's zero value.
        /// </summary>
        public ObjectPermissionsEntity(SecureObjectType objectType, string objectName, Permissions availablePermissions)
        {
            ObjectType = objectType;
            ObjectName = objectName;
            AvailablePermissions = availablePermissions;
        }

        public SecureObjectType ObjectType { get; set; }

        /// <summary>
        /// Наименование объекта
        /// </summary>
        public string ObjectName { get; set; }

        /// <summary>
        /// Права, которые объект допускает
        /// </summary>
        public Permissions AvailablePermissions { get; set; }

        /// <summary>
        /// Права роли на объект
        /// </summary>
        public Permissions ObjectPermissions { get; set; }

        /// <summary>
        /// The getter is true only when all bits of Permissions.View are in ObjectPermissions; the
        /// setter adds or removes those bits.
        /// </summary>
        public bool View
        {
            get { return Has(Permissions.View); }
            set { Set(Permissions.View, value); }
        }

        public bool UpdateExceptCode
        {
            get { return Has(Permissions.UpdateExceptCode); }
            set { Set(Permissions.UpdateExceptCode, value); }
        }

        public bool Update
        {
            get { return Has(Permissions.Update); }
            set { Set(Permissions.Update, value); }
        }

        public bool Create
        {
            get { return Has(Permissions.Create); }
            set { Set(Permissions.Create, value); }
        }

        public bool Delete
        {
            get { return Has(Permissions.Delete); }
            set { Set(Permissions.Delete, value); }
        }

        /// <summary>
        /// Read-only: reports whether the object allows View, regardless of whether the role has
        /// it.
        /// </summary>
        public bool EnableView
        {
            get { return Allows(Permissions.View); }
        }

        public bool EnableUpdateExceptCode
        {
            get { return Allows(Permissions.UpdateExceptCode); }
        }

        public bool EnableUpdate
        {
            get { return Allows(Permissions.Update); }
        }

        public bool EnableCreate
        {
            get { return Allows(Permissions.Create); }
        }

        public bool EnableDelete
        {
            get { return Allows(Permissions.Delete); }
        }

        /// <summary>
        /// Every bit of a multi-bit permission must be present; a zero-valued permission would
        /// always test true.
        /// </summary>
        private bool Has(Permissions permission)
        {
            return (ObjectPermissions & permission) == permission;
        }

        private bool Allows(Permissions permission)
        {
            return (AvailablePermissions & permission) == permission;
        }

        private void Set(Permissions permission, bool value)
        {
            // ORs the bits in or clears them with AND NOT, leaving other flags untouched. For
            // example, a mask of View|Update with Update cleared gives View.
            ObjectPermissions = value ? ObjectPermissions | permission : ObjectPermissions & ~permission;
        }
    }
}
