// Stand-in for LINQtoCSV (not served here): a small CSV writer and reader for classes whose
// properties carry [CsvColumn]. Written from the project's callers (CsvContext.Write / Read).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace LINQtoCSV
{
    /// <summary>Writes objects to a CSV file and reads them back.</summary>
    public class CsvContext
    {
        private class Column
        {
            public PropertyInfo Property;
            public string Name;
            public int FieldIndex;
            public bool CanBeNull;
            public string OutputFormat;
        }

        /// <summary>
        /// Numbers, dates and other formattable values are always written and parsed with the
        /// invariant culture in this stub, unlike LINQtoCSV, which takes the culture from the file
        /// description's FileCultureName, whose default is the current culture.
        /// </summary>
        private static readonly CultureInfo Culture = CultureInfo.InvariantCulture;

        public void Write<T>(IEnumerable<T> values, string fileName, CsvFileDescription fileDescription)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            using (var writer = new StreamWriter(stream, fileDescription.TextEncoding ?? Encoding.UTF8))
            {
                Write(values, writer, fileDescription);
            }
        }

        public void Write<T>(IEnumerable<T> values, TextWriter stream, CsvFileDescription fileDescription)
        {
            var columns = GetColumns(typeof(T), fileDescription);
            if (fileDescription.FirstLineHasColumnNames)
                WriteLine(stream, columns.Select(c => Quote(c.Name, fileDescription)), fileDescription);
            foreach (var value in values)
            {
                if (value == null) continue;
                WriteLine(stream, columns.Select(c => Quote(Format(c, c.Property.GetValue(value, null)), fileDescription)), fileDescription);
            }
        }

        public IEnumerable<T> Read<T>(string fileName, CsvFileDescription fileDescription) where T : class, new()
        {
            using (var reader = new StreamReader(fileName, fileDescription.TextEncoding ?? Encoding.UTF8, true))
            {
                foreach (var item in Read<T>(reader, fileDescription, fileName))
                    yield return item;
            }
        }

        public IEnumerable<T> Read<T>(StreamReader stream, CsvFileDescription fileDescription) where T : class, new()
        {
            return Read<T>(stream, fileDescription, "stream");
        }

        private IEnumerable<T> Read<T>(TextReader reader, CsvFileDescription fileDescription, string fileName) where T : class, new()
        {
            var columns = GetColumns(typeof(T), fileDescription);
            var errors = new List<Exception>();
            var lineNumber = 0;
            var first = true;
            List<string> fields;
            while ((fields = ReadRecord(reader, fileDescription.SeparatorChar, ref lineNumber)) != null)
            {
                if (first && fileDescription.SkipFirstLine)
                {
                    first = false;
                    continue;
                }
                if (!string.IsNullOrEmpty(fileDescription.CommentString) && fields.Count > 0 && fields[0].StartsWith(fileDescription.CommentString))
                    continue;
                if (fields.Count == 1 && fields[0].Length == 0)
                    continue;
                if (first && fileDescription.FirstLineHasColumnNames)
                {
                    first = false;
                    var byName = columns.ToDictionary(c => c.Name, StringComparer.OrdinalIgnoreCase);
                    var ordered = new List<Column>();
                    foreach (var name in fields)
                    {
                        Column column;
                        if (!byName.TryGetValue(name.Trim(), out column))
                        {
                            errors.Add(new FormatException(string.Format("Line {0}: no column named \"{1}\" in {2}", lineNumber, name, typeof(T).Name)));
                            column = null;
                        }
                        ordered.Add(column);
                    }
                    if (errors.Count > 0) break;
                    columns = ordered;
                    continue;
                }
                first = false;

                var item = new T();
                var ok = true;
                for (var i = 0; i < columns.Count; i++)
                {
                    var column = columns[i];
                    if (column == null) continue;
                    var text = i < fields.Count ? fields[i] : string.Empty;
                    try
                    {
                        if (text.Length == 0 && !column.CanBeNull)
                            throw new FormatException("empty value");
                        column.Property.SetValue(item, Parse(column, text), null);
                    }
                    catch (Exception e)
                    {
                        ok = false;
                        errors.Add(new FormatException(string.Format("Line {0}, field {1} ({2}): \"{3}\": {4}",
                            lineNumber, i + 1, column.Name, text, e.Message), e));
                    }
                }
                if (fields.Count > columns.Count)
                {
                    ok = false;
                    errors.Add(new FormatException(string.Format("Line {0}: {1} fields, {2} expected", lineNumber, fields.Count, columns.Count)));
                }
                if (ok) yield return item;
            }
            // Every bad field or line is gathered and thrown only after the last record in this
            // stub, unlike LINQtoCSV, which throws the AggregatedException early once the
            // description's MaximumNbrExceptions errors have been collected.
            if (errors.Count > 0)
                throw new AggregatedException(fileName, errors);
        }

        private static List<Column> GetColumns(Type type, CsvFileDescription description)
        {
            var columns = new List<Column>();
            var position = 0;
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                position++;
                if (property.GetIndexParameters().Length > 0) continue;
                var attribute = property.GetCustomAttributes(typeof(CsvColumnAttribute), true).FirstOrDefault() as CsvColumnAttribute;
                if (attribute == null && (description.EnforceCsvColumnAttribute || !property.CanWrite || !property.CanRead)) continue;
                columns.Add(new Column
                {
                    Property = property,
                    Name = attribute != null && !string.IsNullOrEmpty(attribute.Name) ? attribute.Name : property.Name,
                    FieldIndex = attribute != null ? attribute.FieldIndex : Int32.MaxValue,
                    CanBeNull = attribute == null || attribute.CanBeNull,
                    OutputFormat = attribute != null ? attribute.OutputFormat : null
                });
            }
            // A stable order: by FieldIndex, declaration order among equal indexes.
            return columns.Select((c, i) => new { c, i }).OrderBy(x => x.c.FieldIndex).ThenBy(x => x.i).Select(x => x.c).ToList();
        }

        private static string Format(Column column, object value)
        {
            if (value == null) return null;
            var formattable = value as IFormattable;
            if (formattable != null && !(value is Enum))
                return formattable.ToString(string.IsNullOrEmpty(column.OutputFormat) ? null : column.OutputFormat, Culture);
            return Convert.ToString(value, Culture);
        }

        private static object Parse(Column column, string text)
        {
            var type = column.Property.PropertyType;
            var underlying = Nullable.GetUnderlyingType(type);
            if (type == typeof(string)) return text;
            if (text.Length == 0)
            {
                if (underlying != null || !type.IsValueType) return null;
                return Activator.CreateInstance(type);
            }
            var target = underlying ?? type;
            if (target == typeof(Guid)) return new Guid(text.Trim());
            if (target == typeof(DateTime))
                return string.IsNullOrEmpty(column.OutputFormat)
                    ? DateTime.Parse(text, Culture)
                    : DateTime.ParseExact(text, column.OutputFormat, Culture);
            if (target == typeof(bool))
            {
                var t = text.Trim();
                if (t == "1") return true;
                if (t == "0") return false;
                return bool.Parse(t);
            }
            if (target.IsEnum) return Enum.Parse(target, text.Trim(), true);
            return Convert.ChangeType(text.Trim(), target, Culture);
        }

        private static void WriteLine(TextWriter writer, IEnumerable<string> fields, CsvFileDescription description)
        {
            writer.Write(string.Join(description.SeparatorChar.ToString(), fields.ToArray()));
            writer.Write("\r\n");
        }

        private static string Quote(string value, CsvFileDescription description)
        {
            if (value == null) return string.Empty;
            if (value.Length == 0) return description.DontQuteEmties ? string.Empty : "\"\"";
            if (value.IndexOf(description.SeparatorChar) >= 0 || value.IndexOf('"') >= 0 || value.IndexOf('\n') >= 0 || value.IndexOf('\r') >= 0
                || value[0] == ' ' || value[value.Length - 1] == ' ')
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            return value;
        }

        /// <summary>One record: fields split at the separator, quotes undone; a quoted field may span lines.</summary>
        private static List<string> ReadRecord(TextReader reader, char separator, ref int lineNumber)
        {
            var line = reader.ReadLine();
            if (line == null) return null;
            lineNumber++;
            var fields = new List<string>();
            var field = new StringBuilder();
            var quoted = false;
            var i = 0;
            while (true)
            {
                if (i >= line.Length)
                {
                    if (quoted)
                    {
                        var next = reader.ReadLine();
                        if (next == null) break;
                        lineNumber++;
                        field.Append("\r\n");
                        line = next;
                        i = 0;
                        continue;
                    }
                    break;
                }
                var ch = line[i];
                if (quoted)
                {
                    if (ch == '"')
                    {
                        if (i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i += 2; continue; }
                        quoted = false; i++; continue;
                    }
                    field.Append(ch); i++; continue;
                }
                if (ch == '"' && field.Length == 0) { quoted = true; i++; continue; }
                if (ch == separator) { fields.Add(field.ToString()); field.Length = 0; i++; continue; }
                field.Append(ch); i++;
            }
            fields.Add(field.ToString());
            return fields;
        }
    }
}
