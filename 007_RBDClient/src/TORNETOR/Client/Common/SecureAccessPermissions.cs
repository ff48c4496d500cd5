/*
 * Holds a list of permission flags per secured object type and combines them. The indexer finds
 * the entry for a type or adds one, and the OR, AND and set methods, Merge, Intersect and Clone
 * all work through it. AllowAccess checks a request against the list. The same class also serves
 * as the NHibernate user type for this value: it stores the list in one binary column written as
 * XML and reads it back by trying XML first, then binary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using NHibernate;
using NHibernate.Engine;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;
using RBD.Client.Common.Enums;

namespace TORNETOR.Client.Common
{
    [Serializable]
    public class SecureAccessPermissions : IUserType, IEnumerable<PermissionEntity>
    {
        public List<PermissionEntity> PermissionMap;

        public SecureAccessPermissions()
        {
           PermissionMap = new List<PermissionEntity>();
        }

        /// <summary>
        /// Keeps the given list itself, so later changes through this instance show up in the
        /// caller's list.
        /// </summary>
        public SecureAccessPermissions(List<PermissionEntity> permissionses)
        {
            PermissionMap = permissionses;
        }

        /// <summary>
        /// Builds a fresh instance and ORs every source entry into it, so the copy gets new entries
        /// through the indexer instead of sharing the source's entries.
        /// </summary>
        public SecureAccessPermissions Clone()
        {
            var clonePermissions = new SecureAccessPermissions();
            return clonePermissions.Merge(this);
        }

        /// <summary>
        /// Both getter and setter add an entry for a type that has none, so even reading a missing
        /// type grows PermissionMap; only the first matching entry is used.
        /// </summary>
        public Permissions this[SecureObjectType objectType]
        {
            get
            {
                PermissionEntity userRole = PermissionMap.Find(x => x.ObjectType == objectType);
                if (userRole == null)
                {
                    userRole = new PermissionEntity(objectType);
                    PermissionMap.Add(userRole);
                }
                return userRole.Permissions;
            }
            set
            {
                PermissionEntity userRole = PermissionMap.Find(x => x.ObjectType == objectType);
                if (userRole == null)
                {
                    userRole = new PermissionEntity(objectType);
                    PermissionMap.Add(userRole);
                }
                userRole.Permissions = value;
            }
        }

        /// <summary>
        /// ORs permissions into the type's flags, so flags A plus A|B gives A|B; the and methods
        /// below keep only flags present in both, so A|B and A gives A.
        /// </summary>
        public SecureAccessPermissions add(SecureObjectType objectType, Permissions permissions)
        {
            this[objectType] |= permissions;
            return this;
        }

        public SecureAccessPermissions and(SecureObjectType objectType, Permissions permissions)
        {
            this[objectType] &= permissions;
            return this;
        }

        public SecureAccessPermissions and(PermissionEntity permissionEntity)
        {
            this[permissionEntity.ObjectType] &= permissionEntity.Permissions;
            return this;
        }

        public SecureAccessPermissions set(SecureObjectType objectType, Permissions permissions)
        {
            this[objectType] = permissions;
            return this;
        }

        /// <summary>
        /// The same reference, including both null, counts as equal; a null on one side does not;
        /// otherwise Equals decides.
        /// </summary>
        public static bool operator ==(SecureAccessPermissions a, SecureAccessPermissions b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (((object)a == null) || ((object)b == null))
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(SecureAccessPermissions a, SecureAccessPermissions b)
        {
            return !(a == b);
        }

        public IEnumerator<PermissionEntity> GetEnumerator()
        {
            foreach (var role in PermissionMap)
            {
                yield return role;
            }
        }

        /// <summary>
        /// Equal when both lists have the same count and Except finds no entry of this list missing
        /// from the other, comparing entries by their own Equals; order does not matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;
            var p = obj as SecureAccessPermissions;
            if (p.PermissionMap.Count != PermissionMap.Count) return false;
            return !PermissionMap.Except(p.PermissionMap).Any();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Merge ORs and Intersect ANDs each entry of the argument into this instance, then returns
        /// this; types present only here are left as they are, even by Intersect.
        /// </summary>
        public SecureAccessPermissions Merge(SecureAccessPermissions accessPermissions)
        {
            foreach (PermissionEntity access in accessPermissions.PermissionMap)
            {
                add(access.ObjectType, access.Permissions);
            }
            return this;
        }

        public SecureAccessPermissions Intersect(SecureAccessPermissions accessPermissions)
        {
            foreach (PermissionEntity access in accessPermissions.PermissionMap)
            {
                and(access.ObjectType, access.Permissions);
            }
            return this;
        }

        /// <summary>
        /// A type with no entry allows everything; otherwise every requested bit has to be set, so
        /// an entry holding only A refuses a request for A|B.
        /// </summary>
        public bool AllowAccess(SecureObjectType type, Permissions permission)
        {
            if (!PermissionMap.Exists(x => x.ObjectType == type)) return true;
            return (PermissionMap.Find(x => x.ObjectType == type).Permissions & permission) == permission;
        }

        bool IUserType.Equals(object x, object y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            // A null on only one side means the values differ.
            if (x == null || y == null)
            {
                return false;
            }
            return x.Equals(y);
        }

        public int GetHashCode(object x)
        {
            return x.GetHashCode();
        }

        /// <summary>
        /// A null column gives null; otherwise the bytes are tried as XML, then as binary, and if
        /// both give null an empty instance is returned.
        /// </summary>
        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            SecureAccessPermissions value = null;
            var memoryStream = NHibernateUtil.Binary.NullSafeGet(rs, names[0], session) as byte[];
            if (memoryStream != null)
            {
                value = SecureHelper.XmlDeserialize(memoryStream) ?? SecureHelper.BinaryDeserialize(memoryStream) ??
                        new SecureAccessPermissions();
            }
            return value;
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            if (value == null)
            {
                NHibernateUtil.Binary.NullSafeSet(cmd, null, index, session);
            }
            else
            {
                // Only PermissionMap is written, always in the XML form.
                var memoryStream = SecureHelper.XmlSerialize(((SecureAccessPermissions)value).PermissionMap);
                NHibernateUtil.Binary.NullSafeSet(cmd, memoryStream, index, session);
            }
        }

        /// <summary>
        /// This method and Replace, Assemble and Disassemble return their argument unchanged, so no
        /// copy is made.
        /// </summary>
        public object DeepCopy(object value)
        {
            return value;
        }

        public object Replace(object original, object target, object owner)
        {
            return original;
        }

        public object Assemble(object cached, object owner)
        {
            return cached;
        }

        public object Disassemble(object value)
        {
            return value;
        }

        /// <summary>
        /// One binary column, matching the single column name that NullSafeGet reads.
        /// </summary>
        public SqlType[] SqlTypes
        {
            get { return new[] { NHibernateUtil.Binary.SqlType }; }
        }

        public Type ReturnedType
        {
            get { return typeof(SecureAccessPermissions); }
        }

        public bool IsMutable
        {
            get { return false; }
        }
    }
}
