// Stand-in part of Castle ActiveRecord: lets NHibernate 5 load and save the entities'
// Iesi.Collections.Generic.ISet<T> properties (its own set wrapper implements only the BCL ISet<T>).
using System.Collections;
using System.Collections.Generic;
using NHibernate.Collection;
using NHibernate.Collection.Generic;
using NHibernate.Engine;
using NHibernate.Persister.Collection;
using NHibernate.UserTypes;

namespace Castle.ActiveRecord.Framework.Internal
{
    /// <summary>NHibernate's persistent set, also an Iesi set.</summary>
    public class PersistentIesiSet<T> : PersistentGenericSet<T>, Iesi.Collections.Generic.ISet<T>
    {
        public PersistentIesiSet()
        {
        }

        public PersistentIesiSet(ISessionImplementor session) : base(session)
        {
        }

        public PersistentIesiSet(ISessionImplementor session, ISet<T> original) : base(session, original)
        {
        }
    }

    /// <summary>The collection type named by the mappings of Iesi set properties.</summary>
    public class IesiSetType<T> : IUserCollectionType
    {
        public IPersistentCollection Instantiate(ISessionImplementor session, ICollectionPersister persister)
        {
            return new PersistentIesiSet<T>(session);
        }

        public IPersistentCollection Wrap(ISessionImplementor session, object collection)
        {
            return new PersistentIesiSet<T>(session, (ISet<T>)collection);
        }

        public IEnumerable GetElements(object collection)
        {
            return (IEnumerable)collection;
        }

        public bool Contains(object collection, object entity)
        {
            return ((ICollection<T>)collection).Contains((T)entity);
        }

        public object IndexOf(object collection, object entity)
        {
            int index = 0;
            foreach (T element in (IEnumerable<T>)collection)
            {
                if (Equals(element, entity))
                    return index;
                index++;
            }
            return null;
        }

        public object ReplaceElements(object original, object target, ICollectionPersister persister, object owner, IDictionary copyCache, ISessionImplementor session)
        {
            var result = (ICollection<T>)target;
            result.Clear();
            foreach (T element in (IEnumerable<T>)original)
                result.Add(element);
            return result;
        }

        /// <summary>
        /// NHibernate passes anticipatedSize as a sizing hint; this stub ignores it and always
        /// returns an empty HashedSet of default size.
        /// </summary>
        public object Instantiate(int anticipatedSize)
        {
            return new Iesi.Collections.Generic.HashedSet<T>();
        }
    }
}
