using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;

namespace RBD.Client.Forms.FormCommon
{
    /// <summary>
    /// ORDER BY of a paged list query: the fields added, in order, all in the grid's sort
    /// direction (SortFirst), and the same fields in the opposite direction (SortSecond), which the
    /// paged queries use to take a page from the end of the first TOP n rows.
    /// </summary>
    public class SqlSortObject
    {
        private readonly List<string> _fields = new List<string>();
        private readonly bool _descending;

        public SqlSortObject(ColumnSortOrder sortOrder)
        {
            _descending = sortOrder == ColumnSortOrder.Descending;
        }

        /// <summary>
        /// Adds fields to sort by, after those added before
        /// </summary>
        public void AddFieldName(params string[] fieldNames)
        {
            _fields.AddRange(fieldNames.Where(x => !string.IsNullOrEmpty(x)));
        }

        /// <summary>
        /// "f1 ASC, f2 ASC" in the grid's direction
        /// </summary>
        public string SortFirst
        {
            get { return Build(_descending); }
        }

        /// <summary>
        /// The same fields in the opposite direction
        /// </summary>
        public string SortSecond
        {
            get { return Build(!_descending); }
        }

        private string Build(bool descending)
        {
            var direction = descending ? " DESC" : " ASC";
            return string.Join(", ", _fields.Select(x => x + direction).ToArray());
        }

        public override string ToString()
        {
            return SortFirst;
        }
    }
}
