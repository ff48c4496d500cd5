using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Castle.ActiveRecord;

using TORNETOR.Client.Dto.Interfaces;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Proxy;

using RBD.Client.Interfaces;
using RBD.Client.Services;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain.Base
{
    /// <summary>
    /// Base for ActiveRecord entities keyed by a Guid; equality and hashing go by Id once the
    /// entity has one, and by reference while it is new.
    /// </summary>
    public abstract partial class BaseGuidKey<T> : ActiveRecordBase<T>, IGuidKey, IEquatable<BaseGuidKey<T>>
    {
        /// <summary>
        /// Keeps the hash a transient entity was first given, so it stays in the same hash bucket
        /// after Save assigns an Id.
        /// </summary>
        private int? _oldHashCode;
        /// <summary>
        /// Shared by every U passed to AsSingleton for the same T, so the first U created is the
        /// one later calls get back.
        /// </summary>
        private static object _instance;

        /// <summary>
        /// Primary Key of an Entity
        /// </summary>
        public abstract Guid Id { get; set; }
        [Property("REGION", NotNull = true)]
        public virtual int Region
        {
            // The stored region is always taken from the resolved key code; values loaded from the
            // database are dropped by the empty setter.
            get { return KeyCode.RegionCode; }

            // ReSharper disable ValueParameterNotUsed
            protected set { }
            // ReSharper restore ValueParameterNotUsed
        }

        /// <summary>
        /// Gets a value indicating whether this instance is new (i.e. not stored in the database yet)
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        public virtual bool IsNew
        {
            // The empty Guid marks an unsaved entity; Save, Create and CreateAndFlush assign a
            // fresh Guid in that case.
            get { return Id == Guid.Empty; }
        }

        /// <summary>
        /// код ключей
        /// </summary>
        protected static IKeyCode KeyCode
        {
            // Resolved from the container on every access, so no instance is cached here.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// конфигурация
        /// </summary>
        protected static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        /// <summary>
        /// сериализатор
        /// </summary>
        protected static ISerializer Serializer
        {
            get { return WinsdorContainer.GetContainer.Resolve<ISerializer>(); }
        }

        protected static IDateTimeService DateTimeService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); }
        }

        #region IEquatable

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public virtual bool Equals(BaseGuidKey<T> other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Proxy classes are unwrapped without loading them, so a lazy proxy and its real
            // entity of the same class can compare equal.
            var proxy1Tipe = NHibernateProxyHelper.GetClassWithoutInitializingProxy(other);
            var proxy2Tipe = NHibernateProxyHelper.GetClassWithoutInitializingProxy(this);
            if (proxy1Tipe != proxy2Tipe)
            {
                return false;
            }
            // Two unsaved entities both have the empty Guid, so only the same reference counts as
            // equal.
            if (IsNew && other.IsNew)
            {
                return ReferenceEquals(this, other);
            }
            return Id.Equals(other.Id);
        }

        #endregion

        /// <summary>
        /// Loads entities by Id in batches of 200 to keep each IN list short; an empty array
        /// returns without a query.
        /// </summary>
        public static T[] FindAll(Guid[] guidItems)
        {
            if (guidItems.Length == 0)
            {
                return new T[0];
            }

            var result = new List<T>();
            // A set, so duplicate ids inside one batch are sent once; duplicates across batches
            // still return the entity twice.
            var idsBatch = new HashSet<Guid>();
            var allCount = guidItems.Length;
            var index = 0;
            foreach (var id in guidItems)
            {
                index++;
                idsBatch.Add(id);

                // Flushes on every 200th id and on the last one; for 450 ids that is queries of
                // 200, 200 and 50.
                if (index % 200 == 0 || index == allCount)
                {
                    var batch = ActiveRecordBase<T>.FindAll(Restrictions.In(Projections.Id(), idsBatch.ToArray()));
                    result.AddRange(batch);
                    idsBatch.Clear();
                }
            }
            return result.ToArray();
        }

        public static bool Exists(params ICriterion[] criterion)
        {
            return ActiveRecordBase.Exists(typeof(T), criterion);
        }

        public static int Count(DetachedCriteria criteria)
        {
            return ActiveRecordBase<T>.Count(criteria);
        }
        public static int Count(params ICriterion[] criteria)
        {
            return ActiveRecordBase<T>.Count(criteria);
        }

        /// <summary>
        /// Сравнивает эту сущность с объектом
        /// </summary>
        /// <param name="obj">
        /// Объект, с которым сравнивается эта сущность
        /// </param>
        public override bool Equals(Object obj)
        {
            return Equals(obj as BaseGuidKey<T>);
        }

        public override int GetHashCode()
        {
            if (_oldHashCode.HasValue)
            {
                return _oldHashCode.Value;
            }

            // Transient entities take the reference hash, which is then cached for the object's
            // lifetime.
            var thisIsTransient = Equals(Id, Guid.Empty);

            if (thisIsTransient)
            {
                _oldHashCode = base.GetHashCode();
                return _oldHashCode.Value;
            }
            // Not cached, so a persisted entity hashes by Id every time.
            return Id.GetHashCode();
        }

        public static bool operator ==(BaseGuidKey<T> lhs, BaseGuidKey<T> rhs)
        {
            return Equals(lhs, rhs);
        }

        public static bool operator !=(BaseGuidKey<T> lhs, BaseGuidKey<T> rhs)
        {
            return !Equals(lhs, rhs);
        }

        /// <summary>
        /// Является ли явяется этот объект NULL
        /// </summary>
        public virtual bool IsNull
        {
            get { return this is INull; }
        }

        /// <summary>
        /// Обновляет или создает запись и сразу флешит сессию
        /// </summary>
        public virtual void CreateOrSaveAndFlush()
        {
            // Checks the database for the current Id; a new entity with the empty Guid is normally
            // not found and goes to CreateAndFlush.
            var guidCodeTable = Exists(Id);
            if (guidCodeTable)
            {
                SaveAndFlush();
            }
            else
            {
                CreateAndFlush();
            }
        }

        /// <summary>
        /// People records have their Document prepared before any write path below reaches the base
        /// class.
        /// </summary>
        private void PreSaveModifications()
        {
            if (this is IPeople)
            {
                var documnet = ((IPeople)this).Document;
                if (documnet != null)
                {
                    documnet.PreSaveModifications();
                }
            }
        }

        /// <summary>
        /// The Id is set before PreSaveModifications so the prepared state sees the final key.
        /// </summary>
        public override void Save()
        {
            var isNew = IsNew;
            if (isNew)
            {
                Id = Guid.NewGuid();
            }
            PreSaveModifications();
            // With the key just given, SaveOrUpdate would take a new record for a stored one and update it.
            if (isNew)
                base.Create();
            else
                base.Save();
        }

        public override void Update()
        {
            PreSaveModifications();
            base.Update();
        }

        public override void Create()
        {
            if (IsNew)
            {
                Id = Guid.NewGuid();
            }

            PreSaveModifications();
            base.Create();
        }
        public override void SaveAndFlush()
        {
            var isNew = IsNew;
            if (isNew)
            {
                Id = Guid.NewGuid();
            }
            PreSaveModifications();
            // As in Save: with the key just given, SaveOrUpdate would take the new record for a stored one.
            if (isNew)
                base.CreateAndFlush();
            else
                base.SaveAndFlush();
        }
        public override void UpdateAndFlush()
        {
            PreSaveModifications();
            base.UpdateAndFlush();
        }
        public override void CreateAndFlush()
        {
            if (IsNew)
            {
                Id = Guid.NewGuid();
            }
            PreSaveModifications();
            base.CreateAndFlush();
        }

        /// <summary>
        /// Reads only the Id column, without loading the entities.
        /// </summary>
        public static IEnumerable<Guid> GetAllIds()
        {
            var query = new Castle.ActiveRecord.Queries.ProjectionQuery<T, Guid>(
                Projections.ProjectionList().Add(Projections.Id()));
            return query.Execute();
        }

        /// <summary>
        /// Синглтон-метод чтения системных значений
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public static U AsSingleton<U>()
            where U : BaseGuidKey<T>, new()
        {
            // The lock from Synchronized covers this check and assignment; the as-cast returns
            // null if a different U was stored first.
            if (_instance == null) _instance = new U();
            return _instance as U;
        }
    }
}
