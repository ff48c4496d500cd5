/*
 * Generic base for cached lookup tables. Every read goes through the container-resolved
 * CacheDictionary rather than a database query. Rows are then matched by PrimaryKey, projected to
 * code/name pairs, or compared by PrimaryKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.BL;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Extensions;
using Castle.ActiveRecord;

namespace RBD.Client.Domain.Base
{
    public abstract class RbdcDictionary<T> : ActiveRecordBase<T>, IRbdcDictionary, IEquatable<T>, ICloneable
        where T : ActiveRecordBase<T>, IRbdcDictionary
    {
        public abstract int CodeField { get; }

        public abstract string NameField { get; }

        public abstract int PrimaryKey { get; }

        [Property]
        [DictionaryDefaultOrder]
        public virtual int SortBy { get; set; }

        /// <summary>
        /// Passes a predicate that accepts every row, so the result holds the full cached set.
        /// </summary>
        public static List<INameEntity<int>> FindNameEntityAll()
        {
            return FindNameEntityAll(x => true);
        }

        public static List<INameEntity<int>> FindNameEntityAll(Func<T, bool> predicate)
        {
            // Rows are ordered by SortBy and then by NameField before the filter is applied. The
            // projection puts CodeField, not PrimaryKey, into the ID of each pair.
            return FindAll()
                .OrderBy(x => x.SortBy)
                .ThenBy(x => x.NameField)
                .Where(item => predicate(item))
                .Select(item => new NameEntity<int> { ID = item.CodeField, Name = item.NameField })
                .Cast<INameEntity<int>>()
                .ToList();
        }

        public static HashSet<T> FindAll()
        {
            return Cache.FindAll<T>();
        }

        /// <summary>
        /// The container is asked for the cache on every access; no reference is held in this
        /// class.
        /// </summary>
        public static CacheDictionary Cache
        {
            get { return WinsdorContainer.GetContainer.Resolve<CacheDictionary>(); }
        }

        /// <summary>
        /// Accepts any value whose text parses as an int: both 42 and "42" resolve to Find(42).
        /// Text such as "abc" throws, and a null id throws when ToString is called.
        /// </summary>
        public static T Find(object id)
        {
            int result;

            if (!Int32.TryParse(id.ToString(), out result))
                throw new NullReferenceException("ID Объекта должен быть типа INT32");

            return Find(result);
        }

        public static T Find(int id)
        {
            // A linear scan over the cached set that matches PrimaryKey. It returns null when no
            // row matches.
            return FindAll().FirstOrDefault(x => x.PrimaryKey == id);
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", CodeField, NameField);
        }

        #region Invariant System.Object class

        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Two distinct instances count as equal when their PrimaryKey values match, even if their
        /// other fields differ.
        /// </summary>
        public virtual bool Equals(T obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj.PrimaryKey == PrimaryKey;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;

            if (ReferenceEquals(this, obj)) return true;

            // A non-null object of another type gives false instead of throwing on the cast.
            if (obj is RbdcDictionary<T>) return Equals((T)obj);

            return false;
        }

        public override int GetHashCode()
        {
            return CodeField.GetHashCode();
        }

        #endregion
    }
}
