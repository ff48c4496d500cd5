// Stand-in part of Castle ActiveRecord: the rows of a query transformed with
// Transformers.AliasToBean(typeof(T)) fill T by column alias, as NHibernate's transformer does,
// but also when the database spells the alias in other case (Firebird: upper case) or gives a
// number of another width (Firebird's COUNT is a BIGINT where SQL Server's is an INT). A property
// that hides an inherited one of the same name is the one set, as in NHibernate's transformer.
using System;
using System.Collections;
using System.Reflection;
using Castle.ActiveRecord.Framework;
using NHibernate.Transform;

namespace Castle.ActiveRecord.Queries
{
    [Serializable]
    internal class BeanTransformer : IResultTransformer
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase;
        private readonly Type beanType;

        public BeanTransformer(Type beanType)
        {
            this.beanType = beanType;
        }

        public object TransformTuple(object[] tuple, string[] aliases)
        {
            object bean = Activator.CreateInstance(beanType, true);
            for (int i = 0; i < aliases.Length; i++)
            {
                string alias = aliases[i];
                if (alias == null)
                    continue;
                // A property that hides an inherited one of the same name (new): the most derived is set.
                PropertyInfo property = null;
                for (Type type = beanType; property == null && type != null; type = type.BaseType)
                    property = type.GetProperty(alias, Members | BindingFlags.DeclaredOnly);
                if (property != null && property.CanWrite)
                {
                    property.SetValue(bean, HqlBasedQuery.ConvertTo(tuple[i], property.PropertyType), null);
                    continue;
                }
                FieldInfo field = beanType.GetField(alias, Members);
                if (field == null)
                    throw new ActiveRecordException("Could not find a setter for property '" + alias + "' in class '" + beanType.FullName + "'");
                field.SetValue(bean, HqlBasedQuery.ConvertTo(tuple[i], field.FieldType));
            }
            return bean;
        }

        public IList TransformList(IList collection)
        {
            return collection;
        }
    }
}
