/*
 * Saves a role's permission list as XML bytes and reads it back, and can also read the older
 * BinaryFormatter layout. Both readers wrap the list in SecureAccessPermissions and turn any
 * exception into null, so callers check for null instead of catching. The nested binder limits
 * what the binary reader may create to the permission set, the permission list, PermissionEntity,
 * arrays of these, and enums.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace TORNETOR.Client.Common
{
    /// <summary>
    /// Хранение прав роли (usr_Roles.AccessPermissions): XML со списком PermissionEntity; прежний
    /// двоичный формат только читается. Нечитаемые данные дают null.
    /// </summary>
    internal static class SecureHelper
    {
        /// <summary>
        /// Built once and shared by XmlSerialize and XmlDeserialize, so both directions use the
        /// same List&lt;PermissionEntity&gt; layout.
        /// </summary>
        private static readonly XmlSerializer PermissionMapSerializer = new XmlSerializer(typeof(List<PermissionEntity>));

        public static byte[] XmlSerialize(List<PermissionEntity> permissionMap)
        {
            using (var stream = new MemoryStream())
            {
                PermissionMapSerializer.Serialize(stream, permissionMap);
                // ToArray copies the written bytes before the using block disposes the stream.
                return stream.ToArray();
            }
        }

        public static SecureAccessPermissions XmlDeserialize(byte[] data)
        {
            try
            {
                using (var stream = new MemoryStream(data))
                {
                    // A root element of a different type makes Deserialize throw, and the catch
                    // below returns null.
                    return new SecureAccessPermissions((List<PermissionEntity>)PermissionMapSerializer.Deserialize(stream));
                }
            }
            catch (Exception)
            {
                // Also reached when data is null, because the MemoryStream constructor throws on a
                // null array.
                return null;
            }
        }

        /// <summary>
        /// Прежний формат: права, сериализованные BinaryFormatter (сам набор или список PermissionEntity).
        /// </summary>
        public static SecureAccessPermissions BinaryDeserialize(byte[] data)
        {
            try
            {
                using (var stream = new MemoryStream(data))
                {
                    // The binder is set before Deserialize, so every type name in the stream
                    // passes through BindToType first.
                    var value = new BinaryFormatter { Binder = new PermissionBinder() }.Deserialize(stream);
                    var permissionMap = value as List<PermissionEntity>;
                    // Accepts both older shapes. A bare list is wrapped, otherwise the object is
                    // cast to SecureAccessPermissions, and any other root gives null through the
                    // as cast.
                    return permissionMap != null ? new SecureAccessPermissions(permissionMap) : value as SecureAccessPermissions;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Допускает при десериализации только типы прав: набор, список и элементы PermissionEntity, перечисления
        /// </summary>
        private sealed class PermissionBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError set to true, an unknown type throws here, and
                // BinaryDeserialize turns that into null.
                Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), true);
                // Arrays are checked by their element type, so PermissionEntity[] passes but
                // object[] does not.
                Type item = type.IsArray ? type.GetElementType() : type;
                // Only the closed List<PermissionEntity> matches, not other generic lists, while
                // any enum type is allowed.
                if (item != typeof(SecureAccessPermissions) && item != typeof(List<PermissionEntity>) && item != typeof(PermissionEntity) && !item.IsEnum)
                {
                    throw new SerializationException("Недопустимый тип: " + typeName);
                }
                return type;
            }
        }
    }
}
