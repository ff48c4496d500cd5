/*
 * Serializes an object field by field through reflection and restores it the same way. Both
 * directions walk from the runtime type up through each base type, stopping before System.Object.
 * Each field not marked NonSerialized is stored under the key formed by the declaring type's short
 * name, "+", and the field name. Before that walk, an NHibernate proxy is swapped for its
 * implementation, and the stored type names are set to that class, so deserialization builds the
 * entity's own class.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using NHibernate.Proxy;

namespace TORNETOR.Client.Common.SerializerSurrogate
{
    public class NonSerializableSurrogate : ISerializationSurrogate
    {
        /// <summary>
        /// DeclaredOnly limits each step to one class's own fields, so inherited private fields are
        /// picked up at their own level of the recursion.
        /// </summary>
        private const BindingFlags Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        #region ISerializationSurrogate

        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            SerializeFields(obj, obj.GetType(), info);
        }

        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            DeserializeFields(obj, obj.GetType(), info);
            // Fills and returns the same instance the formatter supplied.
            return obj;
        }

        #endregion

        #region Private Funcs

        private static void SerializeFields(object obj, Type type, SerializationInfo info)
        {
            if (type == typeof(object)) return;

            if (obj is INHibernateProxy)
            {
                // After unwrapping, type follows the implementation's hierarchy instead of the
                // proxy's.
                obj = ((INHibernateProxy)obj).HibernateLazyInitializer.GetImplementation();
                type = obj.GetType();
                info.AssemblyName = obj.GetType().Assembly.FullName;
                info.FullTypeName = obj.GetType().FullName;
            }

            var fieldInfos = type.GetFields(Flags);
            foreach (var fieldInfo in fieldInfos)
            {
                if (fieldInfo.IsNotSerialized) continue;

                // Keying by the declaring type keeps same-named fields apart, e.g. Entity+_id in a
                // base class and Order+_id in a subclass.
                var name = type.Name + "+" + fieldInfo.Name;
                info.AddValue(name, fieldInfo.GetValue(obj));
            }

            SerializeFields(obj, type.BaseType, info);
        }

        private static void DeserializeFields(object obj, Type type, SerializationInfo info)
        {
            if (type == typeof(object)) return;

            var fieldInfos = type.GetFields(Flags);
            foreach (var fieldInfo in fieldInfos)
            {
                if (fieldInfo.IsNotSerialized) continue;

                var name = type.Name + "+" + fieldInfo.Name;
                try
                {
                    // GetValue throws SerializationException for a missing key; the empty catch
                    // then leaves that field at its current value.
                    var value = info.GetValue(name, fieldInfo.FieldType);
                    fieldInfo.SetValue(obj, value);
                }
                catch (SerializationException)
                {
                }
            }

            DeserializeFields(obj, type.BaseType, info);
        }

        #endregion
    }
}
