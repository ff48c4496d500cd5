using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RBD.Common.Enums;

namespace TORNETOR.Client.Dto.Interfaces
{
  /// <summary>
  /// Обработчик исключения ветки зависимых объектов. The filter takes the import entity of the
  /// client (typed object here, so that a handler taking Func&lt;IImportEntity, bool&gt; fits).
  /// </summary>
  public delegate void ExcludeLeafsHandler(ExclusionType exclusion, String message, Boolean boobled, Boolean exclude, Func<Object, Boolean> query);

  /// <summary> Обработчик исключения самого объекта импорта </summary>
  public delegate void ExcludeEntityHandler(ExclusionType exclusion, String message, Boolean exclude, Func<Object, Boolean> query);

  /// <summary>
  /// Base of every exchange DTO: the record id, the import flags, the list of changed fields that
  /// CompareTo fills through CheckChanges, and the exclusion events that link a record to the
  /// records that depend on it.
  /// </summary>
  [Serializable]
  public abstract class DtoBase : IDto, IComparable
  {
    private readonly List<String> _changes = new List<String>();
    private readonly List<String> _errors = new List<String>();

    [XmlElement]
    public virtual Guid DtoID { get; set; }

    /// <summary> Id записи в БД, с которой сопоставлена запись импорта </summary>
    [XmlIgnore]
    public Guid IdInDb { get; set; }

    [XmlIgnore]
    public Boolean IsNew { get; set; }

    [XmlIgnore]
    [Description("Удалено")]
    public Boolean IsDeleted { get; set; }

    /// <summary> IsDeleted as the DTO queries read it: CAST(IsDeleted AS INTEGER) as IsDeletedProperty </summary>
    [XmlIgnore]
    public Int32 IsDeletedProperty
    {
      get { return IsDeleted ? 1 : 0; }
      set { IsDeleted = value != 0; }
    }

    /// <summary> Наименование источника, из которого получена запись </summary>
    [XmlIgnore]
    public String SourceTypeName { get; set; }

    /// <summary> Наименование типа данных (из атрибута Description класса) </summary>
    [XmlIgnore]
    public String DtoName
    {
      get
      {
        var attr = GetType().GetCustomAttributes(typeof(DescriptionAttribute), true).FirstOrDefault() as DescriptionAttribute;
        return attr != null ? attr.Description : GetType().Name;
      }
    }

    /// <summary> Группа импорта, к которой относится тип данных </summary>
    [XmlIgnore]
    public virtual ImportGroup ImportGroup
    {
      get { return ImportGroup.Commons; }
    }

    /// <summary> Ошибки формата, найденные при проверке записи </summary>
    [XmlIgnore]
    public List<String> Errors
    {
      get { return _errors; }
    }

    /// <summary> Наименования полей, отличие которых нашёл последний вызов CompareTo </summary>
    [XmlIgnore]
    public List<String> Changes
    {
      get { return _changes; }
    }

    /// <summary> Исключение зависимых записей (подписываются записи-потомки) </summary>
    public event ExcludeLeafsHandler OnExclude;

    /// <summary> Исключение самой записи (подписывается её запись импорта) </summary>
    public event ExcludeEntityHandler OnExcludeEntity;

    /// <summary>
    /// Excludes (or includes back) this record through its import entity, then passes the call on
    /// to the dependent records. boobled tells whether the dependants follow.
    /// </summary>
    public void ExcludeLeafs<TEntity>(ExclusionType exclusion, String message, Boolean boobled, Boolean exclude, Func<TEntity, Boolean> query)
      where TEntity : class
    {
      RaiseExclude(exclusion, message, boobled, exclude, query == null ? null : new Func<Object, Boolean>(x => query((TEntity)x)));
    }

    public void ExcludeLeafs(ExclusionType exclusion, String message, Boolean boobled, Boolean exclude)
    {
      RaiseExclude(exclusion, message, boobled, exclude, null);
    }

    private void RaiseExclude(ExclusionType exclusion, String message, Boolean boobled, Boolean exclude, Func<Object, Boolean> query)
    {
      var entityHandler = OnExcludeEntity;
      if (entityHandler != null)
        entityHandler(exclusion, message, exclude, query);

      var leafsHandler = OnExclude;
      if (boobled && leafsHandler != null)
        leafsHandler(exclusion, message, boobled, exclude, query);
    }

    /// <summary> Текст изменений для журнала импорта, например "Изменено: Код, Наименование" </summary>
    public String GetChanges()
    {
      return _changes.Count == 0 ? String.Empty : "Изменено: " + String.Join(", ", _changes.ToArray());
    }

    /// <summary> 0 when every compared field matches, 1 otherwise, -1 for null or another type </summary>
    public virtual Int32 CompareTo(Object obj)
    {
      return ReferenceEquals(this, obj) ? 0 : -1;
    }

    public virtual T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      throw new NotSupportedException(String.Format("Тип данных {0} не обрабатывается {1}", GetType().Name, visitor == null ? "null" : visitor.GetType().Name));
    }

    protected void ClearChanges()
    {
      _changes.Clear();
    }

    /// <summary> Records the field when equal is false; returns equal. </summary>
    protected Boolean CheckChanges(Boolean equal, String fieldName)
    {
      if (!equal && !_changes.Contains(fieldName))
        _changes.Add(fieldName);
      return equal;
    }

    /// <summary> Null and empty strings are the same; otherwise an ordinal comparison. </summary>
    protected static Boolean StringEquals(String a, String b)
    {
      if (String.IsNullOrEmpty(a))
        return String.IsNullOrEmpty(b);
      return String.Equals(a, b, StringComparison.Ordinal);
    }

    protected static Boolean NullableEquals<T>(T? a, T? b) where T : struct
    {
      return a.HasValue == b.HasValue && (!a.HasValue || a.Value.Equals(b.Value));
    }
  }
}
