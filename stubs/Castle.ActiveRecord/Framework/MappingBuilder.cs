// Stand-in part of Castle ActiveRecord: writes NHibernate hbm.xml mappings from the entities'
// ActiveRecord attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Castle.ActiveRecord.Framework.Internal
{
    public class MappingBuilder
    {
        private static readonly XNamespace ns = "urn:nhibernate-mapping-2.2";
        private const BindingFlags DeclaredProperties = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly List<Type> types;
        private readonly bool withCache;

        public MappingBuilder(IEnumerable<Type> types, bool withCache)
        {
            this.types = types.Distinct().ToList();
            this.withCache = withCache;
        }

        /// <summary>Whether the type carries [ActiveRecord] itself.</summary>
        public static bool IsMapped(Type type)
        {
            return !type.IsAbstract && !type.ContainsGenericParameters && type.GetCustomAttributes(typeof(ActiveRecordAttribute), false).Length > 0;
        }

        /// <summary>One hbm.xml document a type.</summary>
        public IEnumerable<string> Build()
        {
            var duplicateNames = new HashSet<string>(types.GroupBy(t => t.Name).Where(g => g.Count() > 1).Select(g => g.Key));
            foreach (Type type in types)
            {
                var root = new XElement(ns + "hibernate-mapping",
                    new XAttribute("auto-import", duplicateNames.Contains(type.Name) ? "false" : "true"),
                    MapClass(type));
                yield return new XDocument(root).ToString();
            }
        }

        private XElement MapClass(Type type)
        {
            var ar = (ActiveRecordAttribute)type.GetCustomAttributes(typeof(ActiveRecordAttribute), false)[0];
            var element = new XElement(ns + "class",
                new XAttribute("name", TypeName(type)),
                new XAttribute("table", ar.Table ?? type.Name),
                new XAttribute("lazy", ar.Lazy ? "true" : "false"),
                new XAttribute("polymorphism", "explicit"));
            if (ar.DynamicInsert)
                element.Add(new XAttribute("dynamic-insert", "true"));
            if (ar.DynamicUpdate)
                element.Add(new XAttribute("dynamic-update", "true"));
            if (ar.Where != null)
                element.Add(new XAttribute("where", ar.Where));
            if (withCache && ar.Cache != CacheEnum.Undefined)
                element.Add(new XElement(ns + "cache", new XAttribute("usage", CacheUsage(ar.Cache))));

            var properties = MappedProperties(type);
            XElement id = properties.Select(p => MapId(p)).FirstOrDefault(e => e != null);
            if (id == null)
                throw new ActiveRecordException("The ActiveRecord type " + type.FullName + " has no [PrimaryKey] or [CompositeKey] property");
            element.Add(id);
            foreach (PropertyInfo property in properties)
            {
                foreach (XElement member in MapMember(property))
                    element.Add(member);
            }
            return element;
        }

        /// <summary>Properties with an ActiveRecord attribute, the most derived declaration of a name first.</summary>
        private static List<PropertyInfo> MappedProperties(Type type)
        {
            var seen = new HashSet<string>();
            var result = new List<PropertyInfo>();
            for (Type t = type; t != null && t != typeof(ActiveRecordBase) && t != typeof(object); t = t.BaseType)
            {
                foreach (PropertyInfo property in t.GetProperties(DeclaredProperties))
                {
                    if (seen.Contains(property.Name) || property.GetIndexParameters().Length > 0)
                        continue;
                    if (!Attribute.IsDefined(property, typeof(Attribute), true) || !property.GetCustomAttributes(true).Any(IsMappingAttribute))
                        continue;
                    seen.Add(property.Name);
                    result.Add(property);
                }
            }
            return result;
        }

        private static bool IsMappingAttribute(object attribute)
        {
            return attribute is PrimaryKeyAttribute || attribute is CompositeKeyAttribute || attribute is PropertyAttribute
                || attribute is BelongsToAttribute || attribute is HasManyAttribute || attribute is HasAndBelongsToManyAttribute
                || attribute is NestedAttribute || attribute is OneToOneAttribute;
        }

        private static T Attr<T>(PropertyInfo property) where T : Attribute
        {
            return (T)property.GetCustomAttributes(typeof(T), true).FirstOrDefault();
        }

        private static XElement MapId(PropertyInfo property)
        {
            var pk = Attr<PrimaryKeyAttribute>(property);
            if (pk != null)
            {
                var id = new XElement(ns + "id",
                    new XAttribute("name", property.Name),
                    new XAttribute("column", pk.Column ?? property.Name));
                if (pk.UnsavedValue != null)
                    id.Add(new XAttribute("unsaved-value", pk.UnsavedValue));
                var generator = new XElement(ns + "generator", new XAttribute("class", GeneratorName(pk.Generator, property.PropertyType)));
                if (pk.SequenceName != null)
                    generator.Add(new XElement(ns + "param", new XAttribute("name", "sequence"), pk.SequenceName));
                id.Add(generator);
                return id;
            }

            if (Attr<CompositeKeyAttribute>(property) != null)
            {
                var key = new XElement(ns + "composite-id",
                    new XAttribute("name", property.Name),
                    new XAttribute("class", TypeName(property.PropertyType)));
                foreach (PropertyInfo part in property.PropertyType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    var keyProperty = Attr<KeyPropertyAttribute>(part);
                    if (keyProperty != null)
                        key.Add(new XElement(ns + "key-property",
                            new XAttribute("name", part.Name),
                            new XAttribute("column", keyProperty.Column ?? part.Name)));
                }
                return key;
            }
            return null;
        }

        private IEnumerable<XElement> MapMember(PropertyInfo property)
        {
            var prop = Attr<PropertyAttribute>(property);
            if (prop != null && !(prop is KeyPropertyAttribute))
                yield return MapProperty(property, prop);

            var belongsTo = Attr<BelongsToAttribute>(property);
            if (belongsTo != null)
                yield return MapBelongsTo(property, belongsTo);

            var hasMany = Attr<HasManyAttribute>(property);
            if (hasMany != null)
                yield return MapHasMany(property, hasMany);

            var habtm = Attr<HasAndBelongsToManyAttribute>(property);
            if (habtm != null)
                yield return MapHasAndBelongsToMany(property, habtm);

            if (Attr<NestedAttribute>(property) != null)
                yield return MapNested(property);

            if (Attr<OneToOneAttribute>(property) != null)
                yield return new XElement(ns + "one-to-one",
                    new XAttribute("name", property.Name),
                    new XAttribute("class", TypeName(property.PropertyType)));
        }

        private static XElement MapProperty(PropertyInfo property, PropertyAttribute prop)
        {
            var element = new XElement(ns + "property", new XAttribute("name", property.Name));
            if (prop.Formula != null)
                element.Add(new XAttribute("formula", prop.Formula));
            else
                element.Add(new XAttribute("column", prop.Column ?? property.Name));
            if (prop.ColumnType != null)
                element.Add(new XAttribute("type", prop.ColumnType));
            if (prop.NotNull)
                element.Add(new XAttribute("not-null", "true"));
            if (prop.Unique)
                element.Add(new XAttribute("unique", "true"));
            if (prop.Length > 0)
                element.Add(new XAttribute("length", prop.Length));
            if (!prop.Insert || prop.Formula != null)
                element.Add(new XAttribute("insert", "false"));
            if (!prop.Update || prop.Formula != null)
                element.Add(new XAttribute("update", "false"));
            return element;
        }

        private static XElement MapBelongsTo(PropertyInfo property, BelongsToAttribute belongsTo)
        {
            var element = new XElement(ns + "many-to-one",
                new XAttribute("name", property.Name),
                new XAttribute("class", TypeName(property.PropertyType)),
                new XAttribute("column", belongsTo.Column ?? property.Name));
            if (belongsTo.NotNull)
                element.Add(new XAttribute("not-null", "true"));
            if (belongsTo.UniqueKey != null)
                element.Add(new XAttribute("unique-key", belongsTo.UniqueKey));
            if (belongsTo.Cascade != CascadeEnum.None)
                element.Add(new XAttribute("cascade", Cascade(belongsTo.Cascade)));
            if (belongsTo.Fetch == FetchEnum.Join)
                element.Add(new XAttribute("fetch", "join"));
            if (belongsTo.LazyValue.HasValue)
                element.Add(new XAttribute("lazy", belongsTo.LazyValue.Value == FetchWhen.OnInvoke ? "proxy" : "false"));
            if (!belongsTo.Insert)
                element.Add(new XAttribute("insert", "false"));
            if (!belongsTo.Update)
                element.Add(new XAttribute("update", "false"));
            return element;
        }

        private static XElement MapHasMany(PropertyInfo property, HasManyAttribute hasMany)
        {
            Type elementType = hasMany.MapType ?? ElementType(property.PropertyType);
            XElement collection = Collection(property, elementType, hasMany.Lazy, hasMany.Inverse, hasMany.Cascade, hasMany.Where, hasMany.OrderBy);
            collection.Add(new XElement(ns + "key", new XAttribute("column", hasMany.ColumnKey ?? property.DeclaringType.Name + "ID")));
            collection.Add(new XElement(ns + "one-to-many", new XAttribute("class", TypeName(elementType))));
            return collection;
        }

        private static XElement MapHasAndBelongsToMany(PropertyInfo property, HasAndBelongsToManyAttribute habtm)
        {
            Type elementType = ElementType(property.PropertyType);
            XElement collection = Collection(property, elementType, habtm.Lazy, false, ManyRelationCascadeEnum.None, null, null);
            collection.Add(new XAttribute("table", habtm.Table));
            collection.Add(new XElement(ns + "key", new XAttribute("column", habtm.ColumnKey)));
            collection.Add(new XElement(ns + "many-to-many",
                new XAttribute("class", TypeName(elementType)),
                new XAttribute("column", habtm.ColumnRef)));
            return collection;
        }

        /// <summary>
        /// A set for ISet&lt;T&gt; (an Iesi set through IesiSetType, so the property keeps its
        /// type when NHibernate fills it), a bag for the other collections.
        /// </summary>
        private static XElement Collection(PropertyInfo property, Type elementType, bool lazy, bool inverse, ManyRelationCascadeEnum cascade, string where, string orderBy)
        {
            Type propertyType = property.PropertyType;
            bool isIesiSet = propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(Iesi.Collections.Generic.ISet<>);
            bool isSet = isIesiSet || (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(ISet<>));

            var element = new XElement(ns + (isSet ? "set" : "bag"),
                new XAttribute("name", property.Name),
                new XAttribute("lazy", lazy ? "true" : "false"));
            if (isIesiSet)
                element.Add(new XAttribute("collection-type", typeof(IesiSetType<>).MakeGenericType(elementType).AssemblyQualifiedName));
            if (inverse)
                element.Add(new XAttribute("inverse", "true"));
            if (cascade != ManyRelationCascadeEnum.None)
                element.Add(new XAttribute("cascade", Cascade(cascade)));
            if (where != null)
                element.Add(new XAttribute("where", where));
            if (orderBy != null)
                element.Add(new XAttribute("order-by", orderBy));
            return element;
        }

        private static XElement MapNested(PropertyInfo property)
        {
            var component = new XElement(ns + "component",
                new XAttribute("name", property.Name),
                new XAttribute("class", TypeName(property.PropertyType)));
            foreach (PropertyInfo part in property.PropertyType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var prop = Attr<PropertyAttribute>(part);
                if (prop != null)
                    component.Add(MapProperty(part, prop));
                var belongsTo = Attr<BelongsToAttribute>(part);
                if (belongsTo != null)
                    component.Add(MapBelongsTo(part, belongsTo));
                if (Attr<NestedAttribute>(part) != null)
                    component.Add(MapNested(part));
            }
            return component;
        }

        private static Type ElementType(Type collectionType)
        {
            if (collectionType.IsGenericType)
                return collectionType.GetGenericArguments()[0];
            Type enumerable = collectionType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            if (enumerable != null)
                return enumerable.GetGenericArguments()[0];
            throw new ActiveRecordException("The element type of " + collectionType.FullName + " must be given to the collection attribute");
        }

        /// <summary>NHibernate's generator for a key kind; a Guid key never gets a database-side generator.</summary>
        private static string GeneratorName(PrimaryKeyType generator, Type keyType)
        {
            switch (generator)
            {
                case PrimaryKeyType.Assigned: return "assigned";
                // "native" is the identity column where the dialect has one (SQL Server) and a sequence elsewhere (Firebird: hibernate_sequence).
                case PrimaryKeyType.Identity: return "native";
                case PrimaryKeyType.UuidHex: return "uuid.hex";
                case PrimaryKeyType.Guid:
                case PrimaryKeyType.GuidNGen: return "guid";
                case PrimaryKeyType.GuidComb: return "guid.comb";
                default: return keyType == typeof(Guid) ? "guid.comb" : "native";
            }
        }

        private static string Cascade(CascadeEnum cascade)
        {
            switch (cascade)
            {
                case CascadeEnum.All: return "all";
                case CascadeEnum.SaveUpdate: return "save-update";
                case CascadeEnum.Delete: return "delete";
                default: return "none";
            }
        }

        private static string Cascade(ManyRelationCascadeEnum cascade)
        {
            switch (cascade)
            {
                case ManyRelationCascadeEnum.All: return "all";
                case ManyRelationCascadeEnum.Delete: return "delete";
                case ManyRelationCascadeEnum.AllDeleteOrphan: return "all-delete-orphan";
                default: return "none";
            }
        }

        private static string CacheUsage(CacheEnum cache)
        {
            return cache == CacheEnum.ReadOnly ? "read-only" : "read-write";
        }

        private static string TypeName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }
    }
}
