using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.BL;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using Criterion = NHibernate.Criterion;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbdc_Regions", Lazy = true)]
    [Serializable]
    public class RbdRegions : ActiveRecordBase<RbdRegions>, ICloneable
    {
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual int REGION { get; set; }

        [Property]
        public virtual string RegionName { get; set; }

        public static CacheDictionary Cache
        {
            get { return WinsdorContainer.GetContainer.Resolve<CacheDictionary>(); }
        }

        #region ICloneable Members

        /// <summary>
        /// Создает копию объекта
        /// </summary>
        /// <returns> копия объекта</returns>
        public virtual object Clone()
        {
            // Shallow copy: reference members are shared with the source object.
            return MemberwiseClone();
        }

        #endregion

        /// <summary>
        /// Two regions are equal only when both id and name match, yet the hash uses the id alone,
        /// so equal objects always share a hash.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            var other = obj as RbdRegions;
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            return REGION == other.REGION && RegionName == other.RegionName;
        }

        public override int GetHashCode()
        {
            return REGION;
        }

        #region Static Methods

        /// <summary>
        /// Найти первую область по ID области
        /// </summary>
        /// <param name="regionId">ID области</param>
        public static RbdRegions FindFirst(int? regionId)
        {
            // Queries the database through ActiveRecord instead of the cache; a null regionId is
            // passed into the criterion unchanged.
            return FindFirst(Criterion.Restrictions.Eq("REGION", regionId));
        }

        /// <summary>
        /// Возвращает список всех областей
        /// </summary>
        /// <returns>список всех областей</returns>
        public static HashSet<RbdRegions> FindAll()
        {
            return Cache.FindAll<RbdRegions>();
        }

        /// <summary>
        /// Возвращает объект RbdRegions по региону
        /// </summary>
        /// <param name="regionId">регион</param>
        /// <returns>Объект RbdRegions</returns>
        public static RbdRegions Find(int regionId)
        {
            // First throws when no cached region has this id; unlike FindFirst, the lookup never
            // goes to the database.
            return Cache.FindAll<RbdRegions>().First(x => x.REGION == regionId);
        }

        /// <summary>
        /// Возвращает List всех областей как <see cref="INameEntity"/> 
        /// </summary>
        /// <returns>List всех областей как <see cref="INameEntity"/> </returns>
        public static List<INameEntity<int>> FindNameEntityAll()
        {
            // Names are sorted with the default string comparer; regions with the same name keep
            // no defined order among themselves.
            var result = FindAll()
                .OrderBy(x => x.RegionName)
                .Select(item => new NameEntity<int> {ID = item.REGION, Name = item.RegionName})
                .Cast<INameEntity<int>>().ToList();
            return result;
        }

        #endregion
    }
}
