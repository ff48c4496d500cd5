/*
 * Reflection helpers that read attributes and that save, restore and reset Windows Forms control
 * properties marked with DefaultValueControl. GetAttribute caches its lookups in a static
 * dictionary shared by all callers. The control helpers enumerate properties through
 * TypeDescriptor, skip properties without the marker attribute, and read or write values by
 * reflection on the control's runtime type. TemplateState captures property values as
 * SearchTemplateItem records keyed by runtime class name and property name. SetState writes such
 * records back, and when a property's own name has no record it can fall back to an alternative
 * name with a value converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Common.Entity;

namespace RBD
{
    public static class AttributeExtension
    {
        /// <summary>
        /// The key is the member plus the attribute type; entries are never removed, so they live
        /// as long as the process.
        /// </summary>
        private static readonly Dictionary<System.Tuple<MemberInfo, Type>, Attribute> cacheAttribute = new Dictionary<System.Tuple<MemberInfo, Type>, Attribute>();

        public static void Converter()
        {
        }

        public static bool HasAttribute<T>(this MemberInfo element)
            where T : Attribute
        {
            return !(element.GetAttribute<T>() == null);
        }

        public static T GetAttribute<T>(this MemberInfo element)
            where T : Attribute
        {
            var token = System.Tuple.Create(element, typeof (T));
            // A cached null comes back as null, so a member already known to lack the attribute is
            // not inspected again.
            if (cacheAttribute.ContainsKey(token))//элеметы типа прекомпилируются всего один раз только
                return cacheAttribute[token] as T;
            T result;
            try
            {
                // Inherited attributes are included; if the lookup throws, for example because
                // several matching attributes exist, null is returned and nothing is cached, so
                // the next call tries again.
                result = Attribute.GetCustomAttribute(element, typeof (T), true) as T;
                cacheAttribute.Add(token, result);
            }
            catch
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Оценить состояние контрола по умолчанию
        /// </summary>
        /// <param name="c">кантрол</param>
        /// <returns></returns>
        public static bool IsDefaultState(this Control c)
        {
            bool result = true;
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(c))
            {
                // Properties without the marker attribute do not affect the result.
                var attr = (DefaultValueControl) p.Attributes[typeof (DefaultValueControl)];
                if (attr == null) continue;
                var val = c.GetType().GetProperty(p.Name).GetValue(c, null);
                // A property whose value and default are both null counts as being in its default
                // state.
                if (val == null && attr.Value == null) continue;

                // If exactly one side is null, the else branch makes the result false; the loop
                // keeps running, but the result can no longer become true.
                if (val != null && attr.Value != null)
                {
                    // Arrays are compared by length only: an empty default array against a current
                    // three-item array gives 0 versus 3, so false, while two different three-item
                    // arrays count as equal.
                    if (val.GetType().IsArray && attr.Value.GetType().IsArray)
                        result &= (val as Array).Length == (attr.Value as Array).Length;
                    else
                        result &= attr.Value.Equals(val);
                }
                else
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Установка свойств по умочанию
        /// </summary>
        /// <param name="c">кантрол</param>
        public static void SetDefaultState(this Control c)
        {
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(c))
            {
                var attr = (DefaultValueControl) p.Attributes[typeof (DefaultValueControl)];
                if (attr == null) continue;
                // Each marked property is assigned its declared default, in the order
                // TypeDescriptor lists the properties.
                c.GetType().GetProperty(p.Name).SetValue(c, attr.Value, null);
            }
        }

        /// <summary>
        /// Получить свойство по умолчанию
        /// </summary>
        /// <typeparam name="T">тип атрибута</typeparam>
        /// <param name="c">компонент</param>
        /// <param name="fieldName">имя свойства компонента</param>
        /// <returns></returns>
        public static object GetDefaultState<T>(this Control c, string fieldName)
            where T : DefaultValueAttribute
        {
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(c))
            {
                // Only the property named fieldName is considered; a null result can mean no such
                // property, no attribute T on it, or a null default, and callers cannot tell these
                // cases apart.
                if (p.Name != fieldName) continue;
                var attr = (T) p.Attributes[typeof (T)];
                if (attr == null) continue;
                return attr.Value;
            }
            return null;
        }
        
        public static SearchTemplateItem[] TemplateState(this Control c)
        {
            List<SearchTemplateItem> list = new List<SearchTemplateItem>();
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(c))
            {
                var attr = (DefaultValueControl) p.Attributes[typeof (DefaultValueControl)];
                if (attr == null) continue;
                var val = c.GetType().GetProperty(p.Name).GetValue(c, null);
                // A property is recorded whenever its value or its default is non-null, even when
                // the current value equals the default.
                if (val == null && attr.Value == null) continue;
                // ClassName is the runtime type name without its namespace, and SetState later
                // matches records on this same name.
                SearchTemplateItem item = new SearchTemplateItem() { ClassName = c.GetType().Name, FieldName = p.Name, Value = val };
                list.Add(item);
            }
            return list.ToArray();
        }


        public static void SetState(this Control c, SearchTemplate val)
        {

            // Only records saved from a control with the same runtime type name apply.
            var items = val.Values.Where(x=>x.ClassName == c.GetType().Name).ToArray();

            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(c))
            {

                var attr = (DefaultValueControl)(property.Attributes[typeof(DefaultValueControl)]);
                if (attr == null) continue;
                //список значений для инициализации данного свойства
                var arr = items.Where(x => x.FieldName == property.Name).ToArray();
                object prop = null;
                // When no record carries the property's own name, records under the attribute's
                // AlternativeName are used instead, but only if a ValueConverterControl exists to
                // turn the stored value into one for this property, given the property's current
                // value.
                if (!arr.Any())
                {
                    arr = items.Where(x => x.FieldName == attr.AlternativeName).ToArray();
                    var propConverter =(ValueConverterControl) property.Attributes[typeof (ValueConverterControl)];
                    //если есть конвертер и в списке есть искомое значение
                    if (propConverter != null && arr.Any())
                        //то получаем конвертированное значение
                        prop = propConverter.Converter<object>(c.GetType().GetProperty(property.Name).GetValue(c, null), arr.First().Value);
                    else
                        arr = new SearchTemplateItem[0];
                }
                else
                    //иначе просто его получаем
                    prop = arr.First().Value;
                // arr was emptied when the fallback failed, so in that case the property keeps its
                // current value.
                if (arr.Any())
                {
                    // Whether one record or several match, the property receives prop, which was
                    // taken from the first matching record.
                    if (arr.Count() == 1)//если в списке одно значение
                        c.GetType().GetProperty(property.Name).SetValue(c, prop, null);//устанавливаем его
                    else//если в списке много значений, ищем среди них значение данного класса
                    if (arr.Any(x => x.ClassName == c.GetType().Name))
                    {
                        //то берём только оно
                        var res = arr.FirstOrDefault(x => x.ClassName == c.GetType().Name);
                        c.GetType().GetProperty(property.Name).SetValue(c, prop, null);
                    }
                    else
                        c.GetType().GetProperty(property.Name).SetValue(c, prop, null);//устанавливаем его
                }
                
            }
        }
    }
}
