// Stand-in for the old Iesi.Collections 1.x/3.x set types (Iesi.Collections.Generic.ISet<T>,
// HashedSet<T>, the non-generic HashedSet) that the entities and NHibernateSessionManager use;
// the served Iesi.Collections 4 holds none of them. Built on the BCL sets, so NHibernate 5 maps
// them as sets (see Framework/Internal/IesiSetType.cs).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Iesi.Collections.Generic
{
    /// <summary>The entities' set type: the BCL set under its old name.</summary>
    public interface ISet<T> : System.Collections.Generic.ISet<T>
    {
    }

    /// <summary>A hash set that is also an Iesi <see cref="ISet{T}"/>.</summary>
    [System.Serializable]
    public class HashedSet<T> : HashSet<T>, ISet<T>
    {
        public HashedSet()
        {
        }

        public HashedSet(IEnumerable<T> initialValues) : base(initialValues)
        {
        }

        protected HashedSet(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}

namespace Iesi.Collections
{
    /// <summary>Non-generic hash set, filled from any collection.</summary>
    [System.Serializable]
    public class HashedSet : HashSet<object>
    {
        public HashedSet()
        {
        }

        public HashedSet(ICollection initialValues) : base(initialValues.Cast<object>())
        {
        }

        protected HashedSet(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
