// Stand-in for LINQtoCSV (not served here): the [CsvColumn] attribute, with the members the
// project sets. Written from the project's callers.
using System;

namespace LINQtoCSV
{
    /// <summary>Marks a property as a CSV column. Columns are written and read in FieldIndex order.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class CsvColumnAttribute : Attribute
    {
        public CsvColumnAttribute()
        {
            FieldIndex = Int32.MaxValue;
            CanBeNull = true;
        }

        /// <summary>Column name in the header line; the property name when not given.</summary>
        public string Name { get; set; }

        public int FieldIndex { get; set; }

        /// <summary>When false, an empty value in a read line is an error.</summary>
        public bool CanBeNull { get; set; }

        /// <summary>Format used when writing (and, for dates, when reading) the value.</summary>
        public string OutputFormat { get; set; }
    }
}
