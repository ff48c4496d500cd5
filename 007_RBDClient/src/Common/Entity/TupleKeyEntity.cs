using System;
using RBD.Client.Domain.Base;
using RBD.Client.Common.Entity;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Левый составной ключ
    /// </summary>
    /// <typeparam name="T1">Основной ключ первого типа</typeparam>
    ///<typeparam name="T2">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    public class TupleKey<T1, T2> : BaseGuidKey<TupleKey<T1, T2>> where T1 : BaseGuidKey<T1>
    {
        /// <summary>
        /// Two-part key whose identity is the Id of its first part.
        /// </summary>
        private T1 x1Core;
        private T2 x2Core;
        private Guid idCore;

        public TupleKey(T1 t1, T2 t2)
        {
            X1 = t1;
            X2 = t2;
            // Id is copied from t1 once. A null t1 throws here, and reassigning X1 later leaves Id
            // unchanged.
            Id = t1.Id;
        }

        public T1 X1 { get => x1Core; set => x1Core = value; }
        public T2 X2 { get => x2Core; set => x2Core = value; }
        public override Guid Id { get => idCore; set => idCore = value; }
    }

    /// <summary>
    /// Левый составной ключ
    /// </summary>
    /// <typeparam name="T1">Основной ключ первого типа</typeparam>
    ///<typeparam name="T2">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    ///<typeparam name="T3">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    ///<typeparam name="T4">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    public class TupleKey<T1, T2, T3, T4> : BaseGuidKey<TupleKey<T1, T2, T3, T4>>, IEquatable<TupleKey<T1, T2, T3, T4>> where T1 : BaseGuidKey<T1>
    {
        /// <summary>
        /// Four-part key that, unlike the two-part one, defines value equality over all parts plus
        /// Id.
        /// </summary>
        private T1 x1Core;
        private T2 x2Core;
        private T3 x3Core;
        private T4 x4Core;
        private Guid idCore;

        public TupleKey(T1 t1, T2 t2, T3 t3, T4 t4)
        {
            X1 = t1;
            X2 = t2;
            X3 = t3;
            X4 = t4;
            Id = t1.Id;
        }

        public T1 X1 { get => x1Core; set => x1Core = value; }
        public T2 X2 { get => x2Core; set => x2Core = value; }
        public T3 X3 { get => x3Core; set => x3Core = value; }
        public T4 X4 { get => x4Core; set => x4Core = value; }
        public override Guid Id { get => idCore; set => idCore = value; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // The types must match exactly, so an instance of a derived type never equals this one
            // and Equals stays symmetric.
            if (obj.GetType() != typeof(TupleKey<T1, T2, T3, T4>))
                return false;
            return Equals((TupleKey<T1, T2, T3, T4>)obj);
        }

        public bool Equals(TupleKey<T1, T2, T3, T4> other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Id is compared too, so two keys with equal parts differ once one of them has its Id
            // reassigned through the setter.
            return Equals(other.X1, X1) && Equals(other.X2, X2) && Equals(other.X3, X3) && Equals(other.X4, X4) && other.Id.Equals(Id);
        }

        public override int GetHashCode()
        {
            // unchecked lets the 397 multiplications wrap on overflow instead of throwing when the
            // build checks arithmetic.
            unchecked
            {
                // Only X1 is null-guarded, so X2, X3 and X4 must be non-null when hashed. With
                // part hashes 1 and 2, the first step gives (1 * 397) ^ 2 = 399.
                int hashCode = X1 != null ? X1.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ X2.GetHashCode();
                hashCode = (hashCode * 397) ^ X3.GetHashCode();
                hashCode = (hashCode * 397) ^ X4.GetHashCode();
                hashCode = (hashCode * 397) ^ Id.GetHashCode();
                return hashCode;
            }
        }
    }

    /// <summary>
    /// Левый составной ключ
    /// </summary>
    /// <typeparam name="T1">Основной ключ первого типа</typeparam>
    ///<typeparam name="T2">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    ///<typeparam name="T3">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    ///<typeparam name="T4">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    ///<typeparam name="T5">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    public class TupleKey<T1, T2, T3, T4,T5> : BaseGuidKey<TupleKey<T1, T2, T3, T4,T5>> where T1 : BaseGuidKey<T1>
    {
        private T1 x1Core;
        private T2 x2Core;
        private T3 x3Core;
        private T4 x4Core;
        private T5 x5Core;
        private Guid idCore;

        public TupleKey(T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
        {
            X1 = t1;
            X2 = t2;
            X3 = t3;
            X4 = t4;
            X5 = t5;
            Id = t1.Id;
        }

        public T1 X1 { get => x1Core; set => x1Core = value; }
        public T2 X2 { get => x2Core; set => x2Core = value; }
        public T3 X3 { get => x3Core; set => x3Core = value; }
        public T4 X4 { get => x4Core; set => x4Core = value; }
        public T5 X5 { get => x5Core; set => x5Core = value; }
        public override Guid Id { get => idCore; set => idCore = value; }
    }

    /// <summary>
    /// Левый составной ключ
    /// </summary>
    /// <typeparam name="T1">Основной ключ первого типа</typeparam>
    ///<typeparam name="T2">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    ///<typeparam name="T3">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    ///<typeparam name="T4">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    ///<typeparam name="T5">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    ///<typeparam name="T6">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    ///<typeparam name="T7">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    ///<typeparam name="T8">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    ///<typeparam name="T9">Объект заменяющий тип T. Основной ключ нельзя указать вдруг его повторение внутри класса</typeparam>
    public class TupleKey<T1, T2, T3, T4, T5, T6, T7, T8, T9> : BaseGuidKey<TupleKey<T1, T2, T3, T4, T5, T6, T7, T8, T9>> where T1 : BaseGuidKey<T1>
    {
        private T1 x1Core;
        private T2 x2Core;
        private T3 x3Core;
        private T4 x4Core;
        private T5 x5Core;
        private T6 x6Core;
        private T7 x7Core;
        private T8 x8Core;
        private T9 x9Core;
        private Guid idCore;

        public TupleKey(T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6, T7 t7, T8 t8, T9 t9)
        {
            X1 = t1;
            X2 = t2;
            X3 = t3;
            X4 = t4;
            X5 = t5;
            X6 = t6;
            X7 = t7;
            X8 = t8;
            X9 = t9;
            Id = t1.Id;
        }

        public T1 X1 { get => x1Core; set => x1Core = value; }
        public T2 X2 { get => x2Core; set => x2Core = value; }
        public T3 X3 { get => x3Core; set => x3Core = value; }
        public T4 X4 { get => x4Core; set => x4Core = value; }
        public T5 X5 { get => x5Core; set => x5Core = value; }
        public T6 X6 { get => x6Core; set => x6Core = value; }
        public T7 X7 { get => x7Core; set => x7Core = value; }
        public T8 X8 { get => x8Core; set => x8Core = value; }
        public T9 X9 { get => x9Core; set => x9Core = value; }
        public override Guid Id { get => idCore; set => idCore = value; }
    }

    /// <summary>
    /// Inside this namespace the name Tuple resolves to this class rather than System.Tuple. The
    /// properties are settable, so an instance used as a dictionary or set key must not change
    /// afterwards, or its hash no longer matches its bucket.
    /// </summary>
    public class Tuple<T1, T2> : IEquatable<Tuple<T1, T2>>
    {
        private T1 x1Core;
        private T2 x2Core;

        public Tuple() {}
        public Tuple(T1 t1, T2 t2)
        {
            X1 = t1;
            X2 = t2;
        }

        public T1 X1 { get => x1Core; set => x1Core = value; }
        public T2 X2 { get => x2Core; set => x2Core = value; }
        // The same two parts under the names the import linkers use.
        public T1 First { get => X1; set => X1 = value; }
        public T2 Second { get => X2; set => X2 = value; }

        public override bool Equals(object obj)
        {
            return Equals(obj as Tuple<T1, T2>);
        }

        /// <summary>
        /// Compares X1 and X2 by value. EqualityComparer&lt;T&gt;.Default, and through it
        /// Dictionary and HashSet, picks this overload via IEquatable.
        /// </summary>
        public bool Equals(Tuple<T1, T2> other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return Equals(other.X1, X1) && Equals(other.X2, X2);
        }

        public override int GetHashCode()
        {
            // X1 must be non-null. A null X2 contributes the fixed 397, so with an X1 hash of 1
            // the result is 397 ^ 397 = 0.
            return
                (X1.GetHashCode() * 397) ^
                (X2 != null ? X2.GetHashCode() *397 : (397)) ;
        }
    }

    /// <summary>
    /// Three-part tuple layered on the two-part one; X1 and X2 live in the base.
    /// </summary>
    public class Tuple<T1, T2, T3> : Tuple<T1, T2>, IEquatable<Tuple<T1, T2, T3>>
    {
        private T3 x3Core;

        public Tuple() : base()
        { }
        public Tuple(T1 t1, T2 t2, T3 t3) : base(t1, t2)
        {
            X3 = t3;
        }

        public T3 X3 { get => x3Core; set => x3Core = value; }
        public T3 Third { get => X3; set => X3 = value; }

        public override bool Equals(object obj)
        {
            return Equals(obj as Tuple<T1, T2, T3>);
        }

        public bool Equals(Tuple<T1, T2, T3> other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // base.Equals binds to the typed Tuple<T1, T2> overload, so X1 and X2 are compared by
            // value here.
            return base.Equals(other) && Equals(other.X3, X3);

        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than ^, so this is (base * 397) ^ X3's hash, and X3
            // must be non-null.
            return base.GetHashCode() * 397 ^ X3.GetHashCode();
        }
    }

    /// <summary>
    /// Derives from the two-part tuple rather than the three-part one and declares its own X3, so a
    /// four-part tuple is never a Tuple&lt;T1, T2, T3&gt;.
    /// </summary>
    public class Tuple<T1, T2, T3, T4> : Tuple<T1, T2>, IEquatable<Tuple<T1, T2,T3,T4>>
    {
        private T3 x3Core;
        private T4 x4Core;
        public Tuple() : base()
        { }

        public Tuple(T1 t1, T2 t2, T3 t3, T4 t4) : base(t1, t2)
        {
            X3 = t3;
            X4 = t4;
        }

        public T3 X3 { get => x3Core; set => x3Core = value; }
        public T4 X4 { get => x4Core; set => x4Core = value; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // The as-cast yields null for any other tuple shape, and the typed overload treats
            // null as unequal.
            return Equals(obj as Tuple<T1, T2, T3, T4>);
        }

        public bool Equals(Tuple<T1, T2, T3, T4> other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Overload resolution picks the typed base Equals, so X1 and X2 are compared by value
            // before X3 and X4.
            return base.Equals(other) && Equals(other.X3, X3) && Equals(other.X4, X4);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                // X3 and X4 must be non-null. With a base hash of 1 and an X3 hash of 2, this step
                // gives 399.
                hashCode = (hashCode * 397) ^ X3.GetHashCode();
                hashCode = (hashCode * 397) ^ X4.GetHashCode();
                return hashCode;
            }
        }
    }

    public class Tuple<T1, T2, T3, T4,T5> : Tuple<T1, T2,T3,T4>, IEquatable<Tuple<T1, T2, T3, T4,T5>>
    {
        private T5 x5Core;

        public Tuple() : base()
        { }

        public Tuple(T1 t1, T2 t2, T3 t3, T4 t4, T5 t5) : base(t1, t2,t3,t4)
        {
            X5 = t5;
        }

        public T5 X5 { get => x5Core; set => x5Core = value; }

        public override bool Equals(object obj)
        {
            return Equals(obj as Tuple<T1, T2, T3, T4, T5>);
        }

        public bool Equals(Tuple<T1, T2, T3, T4, T5> other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Resolves to the four-part typed Equals, so X1 through X4 are checked before X5.
            return base.Equals(other) && Equals(other.X5, X5);
        }

        public override int GetHashCode()
        {
            // Evaluates as (base * 397) ^ X5's hash, so X5 must be non-null.
            return base.GetHashCode() * 397 ^ X5.GetHashCode();
            
        }
    }

    public class Tuple<T1, T2, T3, T4, T5, T6> : Tuple<T1, T2, T3, T4,T5>, IEquatable<Tuple<T1, T2, T3, T4, T5, T6>>
    {
        private T6 x6Core;

        public Tuple() : base() { }
        public Tuple(T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6) : base(t1, t2, t3, t4,t5)
        {
            X6 = t6;
        }

        public T6 X6 { get => x6Core; set => x6Core = value; }

        public override bool Equals(object obj)
        {
            return Equals(obj as Tuple<T1, T2, T3, T4, T5, T6>);
        }

        public bool Equals(Tuple<T1, T2, T3, T4, T5, T6> other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return base.Equals(other) && Equals(other.X6, X6);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return base.GetHashCode() * 397 ^ (X6 != null ? X6.GetHashCode() : 0);
            }
        }
    }
}
