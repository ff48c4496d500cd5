using System.Configuration;
using System;
using System.Reflection;

namespace RBD.Client.Common
{
    /// <summary>
    /// Simple wrapper collection for ConfigurationElementCollection;
    /// </summary>
    /// <typeparam name="T">Collection item;</typeparam>
    public class ConfigurationElementCollection<T> : ConfigurationElementCollection
        where T : ConfigurationElement
    {
        /// <summary>
        /// Getter/Setter by index;
        /// </summary>
        /// <param name="index">Index;</param>
        /// <returns></returns>
        public new T this[int index]
        {
            get
            {
                return (T)BaseGet(index);
            }
            set
            {
                // Setting a value replaces any existing element at that index, so the setter never
                // adds a second element at the same slot.
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// Getter by key;
        /// </summary>
        /// <param name="name">Key;</param>
        /// <returns></returns>
        public new T this[string name]
        {
            get
            {
                return (T)BaseGet(name);
            }
            // Do not create setter;
        }

        /// <summary>
        /// Creates new config element - item;
        /// </summary>
        /// <returns></returns>
        protected override ConfigurationElement CreateNewElement()
        {
            // Needs a public parameterless constructor on T. Without one, GetConstructor returns
            // null and this line throws a NullReferenceException.
            return typeof(T).GetConstructor(new Type[0]).Invoke(new object[0]) as ConfigurationElement;
        }

        /// <summary>
        /// Retrives item key;
        /// </summary>
        /// <param name="element">Element;</param>
        /// <returns></returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // The key is the first property whose ConfigurationProperty attribute has IsKey set.
            // If no property has it, the key is null.
            var properties = typeof(T).GetProperties();
            PropertyInfo keyProperty = null;
            foreach (var property in properties)
            {
                if (property.IsDefined(typeof(ConfigurationPropertyAttribute), true))
                {
                    // The second argument, true, also finds attributes on inherited properties.
                    var attribute = property.GetCustomAttributes(typeof(ConfigurationPropertyAttribute), true)[0] as ConfigurationPropertyAttribute;
                    if (attribute != null && attribute.IsKey)
                    {
                        keyProperty = property;
                        break;
                    }
                }
            }

            object propertyValue = null;
            if (keyProperty != null)
            {
                propertyValue = keyProperty.GetValue(element, null);
            }

            return propertyValue;
        }

        /// <summary>
        /// Retrives index of an item;
        /// </summary>
        /// <param name="element">elemnt</param>
        /// <returns></returns>
        public int IndexOf(T element)
        {
            return BaseIndexOf(element);
        }

        /// <summary>
        /// Adds new item to collection;
        /// </summary>
        /// <param name="element">New item;</param>
        public void Add(T element)
        {
            BaseAdd(element);
        }

        /// <summary>
        /// Adds new item to collection;
        /// </summary>
        /// <param name="element">New item;</param>
        protected override void BaseAdd(ConfigurationElement element)
        {
            // The second argument, true, makes a duplicate key throw instead of being silently
            // replaced.
            BaseAdd(element, true);
        }

        /// <summary>
        /// Removes item at an index;
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }

        /// <summary>
        /// Removes item by name (primary key);
        /// </summary>
        /// <param name="name">Key;</param>
        public void SafeRemove(string name)
        {
            // A missing name does nothing, whereas BaseRemove would be called with a key that does
            // not exist.
            var element = BaseGet(name);
            if (element != null) BaseRemove(GetElementKey(element));
        }

        /// <summary>
        /// Clears collection;
        /// </summary>
        public void Clear()
        {
            BaseClear();
        }
    }

    /// <summary>
    /// Represnets for UserElementCollection;
    /// </summary>
    internal class UserElement : ConfigurationElement
    {
        /// <summary>
        /// The configuration system needs this parameterless constructor, through CreateNewElement,
        /// when it reads elements.
        /// </summary>
        public UserElement()
        {
        }

        public UserElement(string name)
        {
            Login = name;
        }

        /// <summary>
        /// Key (login)
        /// </summary>
        [ConfigurationProperty("Login", IsRequired = true, IsKey = true)]
        public string Login
        {
            get { return (string)this["Login"]; }
            set { this["Login"] = value; }
        }
    }

    /// <summary>
    /// Represents for UsersConfigSection contains set of users;
    /// </summary>
    [ConfigurationCollection(typeof(UserElement), CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal sealed class UserElementCollection : ConfigurationElementCollection<UserElement>
    {
    }

    /// <summary>
    /// Configuration section that holds the list of user logins. The Users collection is required
    /// and is the default collection, so its elements can appear directly inside the section.
    /// </summary>
    public sealed class UsersConfigSection : ConfigurationSection
    {
        /// <summary>
        /// user collection
        /// </summary>
        [ConfigurationProperty("Users", IsDefaultCollection = true, IsRequired = true)]
        internal UserElementCollection Users
        {
            get { return (UserElementCollection)this["Users"]; }
        }
    }
}
