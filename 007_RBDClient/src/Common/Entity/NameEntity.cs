/*
 * Holds an identifier, a display name and two free-form payload objects, and treats two instances
 * with the same four values as equal. The generic class compares those fields, hashes the same
 * fields, and sends == and != through object.Equals, which deals with null operands before the
 * instance Equals runs. The Guid-keyed subclass adds a shared Empty instance. It also replaces the
 * exact-type check of Equals(object) with an as-cast, so classes derived from it still compare by
 * these four fields.
 */
using System;

namespace RBD.Client.Common.Entity
{
    public class NameEntity<T> : INameEntity<T>, IEquatable<NameEntity<T>>
    {
        public NameEntity()
        {
        }

        public NameEntity(T ID, string Name)
        {
            this.ID = ID;
            this.Name = Name;
        }

        #region IEquatable<NameEntity> Members

        /// <summary>
        /// Each field goes through static object.Equals, so two nulls match, and Data and Data2
        /// compare by whatever Equals the stored objects define.
        /// </summary>
        public bool Equals(NameEntity<T> obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return
                Equals(obj.ID, ID)
                && Equals(obj.Name, Name)
                && Equals(obj.Data, Data)
                && Equals(obj.Data2, Data2);
        }

        #endregion

        #region INameEntity<T> Members

        public T ID { get; set; }

        public string Name { get; set; }

        public object Data { get; set; }

        public object Data2 { get; set; }

        #endregion

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Only the exact runtime type NameEntity<T> passes this check, so an instance of any
            // derived class is never equal through this overload.
            if (obj.GetType() != typeof(NameEntity<T>)) return false;
            return Equals((NameEntity<T>)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            unchecked
            {
                // Worked example: if ID hashes to 1 and the other three fields are null, the
                // result goes 1, 397, 157609, 62570773. Because of unchecked, larger products wrap
                // instead of throwing.
                int result = ID.GetHashCode();
                result = (result * 397) ^ (Name != null ? Name.GetHashCode() : 0);
                result = (result * 397) ^ (Data != null ? Data.GetHashCode() : 0);
                result = (result * 397) ^ (Data2 != null ? Data2.GetHashCode() : 0);
                return result;
            }
        }


        public static bool operator ==(NameEntity<T> left, NameEntity<T> right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(NameEntity<T> left, NameEntity<T> right)
        {
            return !Equals(left, right);
        }

        public override string ToString()
        {
            // Returns null when Name has not been set.
            return Name;
        }
    }

    public class NameEntity : NameEntity<Guid>, IEquatable<NameEntity>
    {
        /// <summary>
        /// One shared instance with an empty Guid ID and a null Name, so every reader of Empty sees
        /// the same object.
        /// </summary>
        public static NameEntity Empty = new NameEntity();

        public NameEntity()
        {

        }
        public bool Equals(NameEntity obj)
        {
            return base.Equals((NameEntity<Guid>) obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(NameEntity left, NameEntity right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(NameEntity left, NameEntity right)
        {
            return !Equals(left, right);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The as-cast accepts NameEntity and any class derived from it, then compares only the
            // four inherited fields.
            return Equals(obj as NameEntity);
        }
    }
}
