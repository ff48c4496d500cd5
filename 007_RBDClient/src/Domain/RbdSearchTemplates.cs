/*
 * Stores saved search templates as ActiveRecord rows, with each template object kept in a byte
 * column in BinaryFormatter form. The generic abstract base holds the shared columns and converts
 * between that column and a SearchTemplate object on demand. It also limits which types may be
 * rebuilt when the bytes are read back. The Participant subclass maps the table with a row filter
 * and fixes the form type. Reading Template deserializes once and caches the result, while setting
 * Template serializes at once.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using RBD.Client.Common.Entity;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
	/// <summary>
    /// Шаблоны поиска
    /// </summary>
    public abstract class RbdSearchTemplates<T> : ActiveRecordBase<T> where T : class
    {
	    /// <summary>
	    /// Cached object form of TemplateValue, filled on the first read of Template and replaced
	    /// whenever Template is set. Assigning TemplateValue directly does not reset it, so a
	    /// Template read earlier keeps returning the old object.
	    /// </summary>
	    private SearchTemplate _template;
	    private Users _updateUserId;

	    /// <summary>
        /// Тип формы, к которому относится шаблон
        /// </summary>
	    public abstract MainTreeType MainTreeType { get; protected set; }

        /// <summary>
        /// Тип шаблона поиска
        /// </summary>
	    [Property]
        public virtual SearchTemplateType SearchTemplateType { get; set; }

        /// <summary>
        /// Код шаблона поиска
        /// </summary>
        [Property]
	    public virtual string SearchTemplateCode { get; set; }

        /// <summary>
        /// Имя шаблона поиска
        /// </summary>
        [Property(NotNull = true)]
        public virtual string SearchTemplateName { get; set; }

	    /// <summary>
        /// Дата последнего изменения шаблона поиска
        /// </summary>
        [Property(NotNull = true)]
        public virtual System.DateTime UpdateDate { get; set; }

        /// <summary>
        /// Пользователь, сделавший последнее изменение для шаблона поиска
        /// </summary>
        [BelongsTo("UpdateUserId", NotNull = false)]
	    public virtual Users UpdateUserId
		    {
		        get 
		        {
		            return _updateUserId;
	            }

		        set 
		        {
		            // A user whose Id is Guid.Empty is stored as null, so the UpdateUserId
		            // reference is left empty for it; any other user is kept as given.
		            if (value == null || value.Id == System.Guid.Empty)
                    {
                        _updateUserId = null;
                    }
                    else
                        _updateUserId = value;
                }
            }

	   

        /// <summary>
        /// Сериализованный шаблон поиска
        /// </summary>
        [Property("Template", NotNull = true)]
        public virtual byte[] TemplateValue { get; set; }

        /// <summary>
        /// Шаблон поиска в виде объекта
        /// </summary>
        public virtual SearchTemplate Template
        {
            get
            {
                // Deserialized only once per instance. A row with a null TemplateValue throws
                // here, because MemoryStream does not accept a null buffer.
                if (_template == null)
                {
                    _template = Deserialize(TemplateValue);
                }
                return _template;
            }
            set
            {
                _template = value;
                // Serialized immediately, so the persisted column and the cached object match
                // after every assignment.
                TemplateValue = Serialize(value);
            }
        }

        /// <summary>
        /// The named Generator argument overrides the key type given first, so the key is assigned
        /// and code must set Id before saving.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, "SearchTemplateId", Generator = PrimaryKeyType.Assigned,
    UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public virtual System.Guid Id { get; set; }

        private static byte[] Serialize(SearchTemplate template)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter f = new BinaryFormatter();
                f.Serialize(ms, template);
                return ms.ToArray();
            }
        }

        private static SearchTemplate Deserialize(byte[] template)
        {
            SearchTemplate res = null;
            using (MemoryStream ms = new MemoryStream(template))
            {
                BinaryFormatter f = new BinaryFormatter();
                // The binder is consulted for each type named in the stream, so an unlisted type
                // stops deserialization with a SerializationException.
                f.Binder = new TemplateBinder();
                res = (SearchTemplate)f.Deserialize(ms);
            }
            return res;
        }

        /// <summary>
        /// Допускает при десериализации только типы шаблона: сам шаблон, его элементы и значения полей поиска
        /// (строки, числа, даты, перечисления и массивы из них)
        /// </summary>
        private sealed class TemplateBinder : SerializationBinder
        {
            public override System.Type BindToType(string assemblyName, string typeName)
            {
                // With the second argument true, GetType throws when the assembly-qualified name
                // cannot be resolved instead of returning null.
                System.Type type = System.Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), true);
                // Arrays are judged by their element type, so int[] and string[] pass. A jagged
                // array fails because its element is itself an array, and generic collections such
                // as List<string> fail as well.
                System.Type item = type.IsArray ? type.GetElementType() : type;
                if (item != typeof(SearchTemplate) && item != typeof(SearchTemplateItem) && !item.IsEnum && !item.IsPrimitive &&
                    item != typeof(string) && item != typeof(decimal) && item != typeof(System.DateTime))
                {
                    throw new SerializationException("Недопустимый тип: " + typeName);
                }
                return type;
            }
        }

        public static T[] GetAllRunOnStartup()
        {
            // Matches on the SearchTemplateType column. For a mapped subclass the mapping's Where
            // filter also applies, so only that form type's templates come back.
            return ActiveRecordBase<T>.FindAll(Restrictions.Eq("SearchTemplateType", SearchTemplateType.RunOnStartup));
        }
    }

    /// <summary>
    /// The Where filter limits every query through this class to one form type. The overridden
    /// MainTreeType writes Participant on save, and its empty setter drops the value loaded from
    /// the column.
    /// </summary>
    [ActiveRecord("rbd_SearchTemplates", Where = "MainTreeType=7", Lazy = true)]
    public class RbdSearchTemplatesParticipant : RbdSearchTemplates<RbdSearchTemplatesParticipant>
    {
        /// <summary>
        /// Тип формы, к которому относится шаблон
        /// </summary>
        [Property(NotNull = true)]
        public override MainTreeType MainTreeType { get { return MainTreeType.Participant; } protected set { } }

    }
}
