// Stand-in for Castle ActiveRecord's mapping attributes, with the named arguments the project
// passes. ActiveRecordStarter.Initialize turns them into NHibernate mappings
// (Framework/Internal/MappingBuilder.cs).
using System;

namespace Castle.ActiveRecord
{
    /// <summary>Key generators; GuidNGen makes a new Guid.</summary>
    public enum PrimaryKeyType
    {
        Identity,
        UuidHex,
        Guid,
        GuidComb,
        GuidNGen,
        Native,
        Assigned
    }

    public enum CacheEnum
    {
        Undefined,
        ReadOnly,
        ReadWrite
    }

    public enum CascadeEnum
    {
        None,
        All,
        SaveUpdate,
        Delete
    }

    public enum ManyRelationCascadeEnum
    {
        None,
        All,
        Delete,
        AllDeleteOrphan
    }

    /// <summary>When a referenced entity is loaded: OnInvoke through a lazy proxy, the others with its owner.</summary>
    public enum FetchWhen
    {
        OnLaunch,
        Immediate,
        OnLoad,
        OnInvoke
    }

    public enum FetchEnum
    {
        Unspecified,
        Join
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ActiveRecordAttribute : Attribute
    {
        public ActiveRecordAttribute()
        {
        }

        public ActiveRecordAttribute(string table)
        {
            Table = table;
        }

        public string Table { get; set; }
        public bool Lazy { get; set; }
        public CacheEnum Cache { get; set; }
        public bool DynamicInsert { get; set; }
        public bool DynamicUpdate { get; set; }
        public string Where { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PrimaryKeyAttribute : Attribute
    {
        private PrimaryKeyType generator = PrimaryKeyType.Native;

        public PrimaryKeyAttribute()
        {
        }

        public PrimaryKeyAttribute(PrimaryKeyType generator)
        {
            this.generator = generator;
        }

        public PrimaryKeyAttribute(string column)
        {
            Column = column;
        }

        public PrimaryKeyAttribute(PrimaryKeyType generator, string column)
        {
            this.generator = generator;
            Column = column;
        }

        public PrimaryKeyType Generator
        {
            get { return generator; }
            set { generator = value; }
        }

        public string Column { get; set; }
        public string UnsavedValue { get; set; }
        public string SequenceName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class PropertyAttribute : Attribute
    {
        private bool insert = true;
        private bool update = true;

        public PropertyAttribute()
        {
        }

        public PropertyAttribute(string column)
        {
            Column = column;
        }

        public string Column { get; set; }
        public string ColumnType { get; set; }
        public bool NotNull { get; set; }
        public bool Unique { get; set; }
        public int Length { get; set; }
        public string Formula { get; set; }

        public bool Insert
        {
            get { return insert; }
            set { insert = value; }
        }

        public bool Update
        {
            get { return update; }
            set { update = value; }
        }
    }

    /// <summary>Key part of a composite key class.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class KeyPropertyAttribute : PropertyAttribute
    {
    }

    /// <summary>The property holds the composite key of the entity.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CompositeKeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class BelongsToAttribute : Attribute
    {
        private bool insert = true;
        private bool update = true;

        public BelongsToAttribute()
        {
        }

        public BelongsToAttribute(string column)
        {
            Column = column;
        }

        public string Column { get; set; }
        public bool NotNull { get; set; }
        public string UniqueKey { get; set; }
        public CascadeEnum Cascade { get; set; }
        public FetchEnum Fetch { get; set; }

        /// <summary>Null when not given: NHibernate's own default then applies.</summary>
        internal FetchWhen? LazyValue { get; private set; }

        public FetchWhen Lazy
        {
            get { return LazyValue ?? FetchWhen.OnLaunch; }
            set { LazyValue = value; }
        }

        public bool Insert
        {
            get { return insert; }
            set { insert = value; }
        }

        public bool Update
        {
            get { return update; }
            set { update = value; }
        }
    }

    /// <summary>One-to-many collection (set for ISet&lt;T&gt;, bag for IList&lt;T&gt;).</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class HasManyAttribute : Attribute
    {
        public HasManyAttribute()
        {
        }

        public HasManyAttribute(Type mapType)
        {
            MapType = mapType;
        }

        public Type MapType { get; set; }
        public string Table { get; set; }
        public string ColumnKey { get; set; }
        public bool Lazy { get; set; }
        public bool Inverse { get; set; }
        public ManyRelationCascadeEnum Cascade { get; set; }
        public string Where { get; set; }
        public string OrderBy { get; set; }
        public CacheEnum Cache { get; set; }
    }

    /// <summary>Many-to-many collection through a link table.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class HasAndBelongsToManyAttribute : Attribute
    {
        public string Table { get; set; }
        public string ColumnKey { get; set; }
        public string ColumnRef { get; set; }
        public bool Lazy { get; set; }
    }

    /// <summary>The property's class is stored in the owner's row (NHibernate component).</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class NestedAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class OneToOneAttribute : Attribute
    {
    }
}
