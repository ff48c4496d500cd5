using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Dictionaries;

namespace RBD.Client.Domain
    {
    /// <summary>
    /// Территории
    /// </summary>
    [System.Serializable]
    [ActiveRecord("rbd_Townships", Lazy = true)]
    public class RbdTownships : ActiveRecordBase<RbdTownships>, ICloneable, IEquatable<RbdTownships>
        {
        /// <summary>
        /// Код на федеральном уровне
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual int TownshipID { get; set; }

        /// <summary>
        /// Регион
        /// </summary>
        [BelongsTo("REGION")]
        public virtual RbdRegions REGION { get; set; }

        /// <summary>
        /// ОКАТО
        /// </summary>
        [Property]
        public virtual string OCATO { get; set; }

        /// <summary>
        /// Наименование территории
        /// </summary>
        [Property]
        public virtual string TownshipName { get; set; }

        /// <summary>
        /// Школы
        /// </summary>
        [HasMany(Table = "rbd_Schools",
            ColumnKey = "TownshipFK", Inverse = true, Lazy = true)]
        public virtual IList<RbdSchools> Schools { get; set; }

        /// <summary>
        /// Часовой пояс
        /// </summary>
        [BelongsTo("TimeZoneID")]
        public virtual RbdcTimeZones TimeZone { get; set; }

        /// <summary>
        /// Справочники
        /// </summary>
        public static CacheDictionary Cache
            {
            // Resolved from the container on every access; the CacheDictionary must be registered
            // before any lookup, otherwise the resolve throws.
            get { return WinsdorContainer.GetContainer.Resolve<CacheDictionary>(); }
            }

        /// <summary>
        /// Создает копию объекта.
        /// </summary>
        /// <returns> Новый объект-клон. </returns>
        public virtual object Clone()
            {
            // The copy is shallow: Schools, REGION and TimeZone are shared with the original.
            return MemberwiseClone();
            }

        /// <summary>
        /// Проверка экземпляра класса на эквивалентность.
        /// </summary>
        /// <param name="obj"> Объект, который необходимо сравнить с типом в БД. </param>
        /// <returns> Сравинение </returns>
        public virtual bool Equals(RbdTownships obj)
            {
            if (ReferenceEquals(null, obj))
                {
                return false;
                }

            if (ReferenceEquals(this, obj))
                {
                return true;
                }

            // Equality uses only TownshipID, so two instances with the same key are equal even
            // when their other fields differ.
            return obj.TownshipID == TownshipID;
            }

        /// <summary>
        /// Загружает все элементы в справочнике.
        /// </summary>
        /// <returns> Коллекция объектов справочника. </returns>
        public static HashSet<RbdTownships> FindAll()
            {
            // This reads from the in-memory cache, not the database, so rows added since the cache
            // was filled may be missing. It also hides the inherited FindAll.
            return Cache.FindAll<RbdTownships>();
            }

        /// <summary>
        /// Загружает все элементы в справочнике.
        /// </summary>
        /// <returns> Коллекция объектов справочника. </returns>
        public static List<INameEntity<int>> FindNameEntityAll()
            {
            // The list is sorted by name for display, for example rows named "B" and "A" come out
            // as A then B. IDs keep the TownshipID.
            return Cache.FindAll<RbdTownships>().Select(item => new NameEntity<int>
                                                                    {
                                                                        ID = item.TownshipID,
                                                                        Name = item.TownshipName
                                                                    }).Cast<INameEntity<int>>().OrderBy(p => p.Name).ToList();
            }

        #region [Overrides] Object

        /// <summary>
        /// Проверка экземпляра класса на эквивалентность.
        /// </summary>
        /// <param name="obj"> Объект, который необходимо сравнить с типом в БД. </param>
        /// <returns> Сравинение. </returns>
        public override bool Equals(object obj)
            {
            if (ReferenceEquals(null, obj))
                {
                return false;
                }

            if (ReferenceEquals(this, obj))
                {
                return true;
                }

            // The exact type is compared, so a lazy-loading proxy subclass is never equal to a
            // plain instance even when the key matches.
            if (obj.GetType() != typeof(RbdTownships))
                {
                return false;
                }

            return Equals((RbdTownships)obj);
            }

        /// <summary>
        /// Вычисляет хеш-код для первичного ключа.
        /// </summary>
        /// <returns> Хэш код. </returns>
        public override int GetHashCode()
            {
            // The hash is the key itself, consistent with Equals; changing TownshipID after adding
            // an instance to a HashSet will make it impossible to find there.
            return TownshipID;
            }

        #endregion
        }
    }
