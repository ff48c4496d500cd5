// Stand-in for PerpetuumSoft.Reporting.DOM (report renderer), which can't be had here: a rendered
// report is its title, its parameters and its data sources, each listed as a table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace PerpetuumSoft.Reporting.DOM
{
    /// <summary>
    /// A real rendered document holds pages of positioned objects. This stub holds only names,
    /// formatted parameter strings and text tables, so exports and ToText get a plain listing
    /// rather than the template's page layout.
    /// </summary>
    public class Document
    {
        public Document()
        {
            Parameters = new List<KeyValuePair<string, string>>();
            Tables = new List<DocumentTable>();
        }

        public string Name { get; set; }

        public string Title { get; set; }

        public IList<KeyValuePair<string, string>> Parameters { get; private set; }

        public IList<DocumentTable> Tables { get; private set; }

        /// <summary>The report as plain text: title, parameters, then each table with its columns.</summary>
        public string ToText()
        {
            var text = new StringBuilder();
            text.AppendLine(Title);
            if (!string.IsNullOrEmpty(Name) && Name != Title)
                text.AppendLine("Отчет: " + Name);
            text.AppendLine();
            if (Parameters.Count > 0)
            {
                text.AppendLine("Параметры:");
                foreach (var parameter in Parameters)
                    text.AppendLine("  " + parameter.Key + " = " + parameter.Value);
                text.AppendLine();
            }
            foreach (DocumentTable table in Tables)
            {
                string indent = new string(' ', table.Level * 4);
                text.AppendLine(indent + table.Name + " (" + table.Rows.Count + ")");
                if (table.Columns.Count > 0)
                    text.AppendLine(indent + string.Join("\t", table.Columns));
                foreach (string[] row in table.Rows)
                    text.AppendLine(indent + string.Join("\t", row));
                text.AppendLine();
            }
            return text.ToString();
        }

        public void SaveText(string fileName)
        {
            File.WriteAllText(fileName, ToText(), Encoding.UTF8);
        }
    }

    /// <summary>One data source (or a collection inside one of its rows), as columns and text cells.</summary>
    public class DocumentTable
    {
        public DocumentTable(string name, int level)
        {
            Name = name;
            Level = level;
            Columns = new List<string>();
            Rows = new List<string[]>();
        }

        public string Name { get; private set; }

        /// <summary>0 for a data source; 1, 2 for collections inside its rows.</summary>
        public int Level { get; private set; }

        public List<string> Columns { get; private set; }

        public List<string[]> Rows { get; private set; }
    }

    /// <summary>Turns the objects handed to a report into tables: a list gives one row per item and
    /// one column per public property; collections inside items (two levels deep) give tables of their own.</summary>
    public static class DataFlattener
    {
        private const int MaxLevel = 2;

        public static void AddTables(IList<DocumentTable> tables, string name, object value, int level)
        {
            if (value is DataSet)
            {
                foreach (DataTable dataTable in ((DataSet)value).Tables)
                    AddTables(tables, name + "." + dataTable.TableName, dataTable, level);
                return;
            }
            if (value is DataView)
                value = ((DataView)value).ToTable();
            if (value is DataTable)
            {
                var dataTable = (DataTable)value;
                var table = new DocumentTable(name, level);
                table.Columns.AddRange(dataTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                foreach (DataRow row in dataTable.Rows)
                    table.Rows.Add(row.ItemArray.Select(Format).ToArray());
                tables.Add(table);
                return;
            }
            var items = IsCollection(value) ? ((IEnumerable)value).Cast<object>().ToList() : new List<object> { value };
            var result = new DocumentTable(name, level);
            tables.Add(result);
            Type itemType = items.Where(i => i != null).Select(i => i.GetType()).FirstOrDefault();
            if (itemType == null)
                return;
            if (IsSimple(itemType))
            {
                result.Columns.Add("Значение");
                foreach (object item in items)
                    result.Rows.Add(new[] { Format(item) });
                return;
            }
            PropertyInfo[] properties = itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
            result.Columns.AddRange(properties.Select(p => p.Name));
            for (int i = 0; i < items.Count; i++)
            {
                object item = items[i];
                var cells = new string[properties.Length];
                for (int c = 0; c < properties.Length; c++)
                {
                    object cellValue = Read(properties[c], item);
                    if (IsCollection(cellValue) && level < MaxLevel)
                    {
                        var nested = ((IEnumerable)cellValue).Cast<object>().ToList();
                        cells[c] = "[" + nested.Count + "]";
                        AddTables(tables, string.Format("{0}[{1}].{2}", name, i, properties[c].Name), nested, level + 1);
                    }
                    else
                    {
                        cells[c] = Format(cellValue);
                    }
                }
                result.Rows.Add(cells);
            }
        }

        private static object Read(PropertyInfo property, object item)
        {
            if (item == null || !property.DeclaringType.IsInstanceOfType(item))
                return null;
            try
            {
                return property.GetValue(item, null);
            }
            catch (TargetInvocationException ex)
            {
                return "#" + ex.InnerException.GetType().Name;
            }
        }

        private static bool IsCollection(object value)
        {
            return value is IEnumerable && !(value is string) && !(value is byte[]);
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                   || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan)
                   || type == typeof(Guid);
        }

        /// <summary>A value as the report shows it: dates without a time part as dates only.</summary>
        public static string Format(object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            if (value is DateTime)
            {
                var date = (DateTime)value;
                return date.TimeOfDay == TimeSpan.Zero
                    ? date.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)
                    : date.ToString("dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture);
            }
            if (value is byte[])
                return "(" + ((byte[])value).Length + " байт)";
            if (value is Image)
                return string.Format("(изображение {0}x{1})", ((Image)value).Width, ((Image)value).Height);
            if (IsCollection(value))
                return "[" + ((IEnumerable)value).Cast<object>().Count() + "]";
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
