using System;

namespace TORNETOR.Client.Dto.Common
{
  /// <summary>
  /// Таблица БД, в которую загружаются (и из которой выгружаются) записи типа при пакетном
  /// обмене: the table, the name of its XML file (schema) and the root tag of that file.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
  public class BulkTableAttribute : Attribute
  {
    public BulkTableAttribute(String tableName, String schemaName)
    {
      TableName = tableName;
      SchemaName = schemaName;
    }

    public String TableName { get; private set; }

    public String SchemaName { get; private set; }

    /// <summary> Корневой тег XML-файла; по умолчанию ArrayOf + имя типа </summary>
    public String RootTagName { get; set; }

    /// <summary> Тип не выгружается в пакет ГИА </summary>
    public Boolean ExportExclude { get; set; }

    /// <summary> Таблица результатов (выгружается только при включённой консолидации) </summary>
    public Boolean IsResTable { get; set; }
  }

  /// <summary>
  /// Свойство, которое пишется в столбец bulk-таблицы; without a name the column is named after
  /// the property.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
  public class BulkColumnAttribute : Attribute
  {
    public BulkColumnAttribute()
    {
    }

    public BulkColumnAttribute(String columnName)
    {
      ColumnName = columnName;
    }

    public String ColumnName { get; private set; }
  }
}
