// Stand-in for LINQtoCSV (not served here): the file description the project passes to
// CsvContext. Written from the project's callers.
using System.Text;

namespace LINQtoCSV
{
    /// <summary>How a CSV file is laid out.</summary>
    public class CsvFileDescription
    {
        public CsvFileDescription()
        {
            SeparatorChar = ',';
            FirstLineHasColumnNames = true;
            TextEncoding = Encoding.UTF8;
        }

        public char SeparatorChar { get; set; }

        /// <summary>The first line holds the column names (written, and used to map columns when read).</summary>
        public bool FirstLineHasColumnNames { get; set; }

        /// <summary>Only properties with [CsvColumn] are columns; otherwise every public read/write property is.</summary>
        public bool EnforceCsvColumnAttribute { get; set; }

        /// <summary>Empty strings are written bare instead of as "".</summary>
        public bool DontQuteEmties { get; set; }

        public Encoding TextEncoding { get; set; }

        /// <summary>Lines starting with this text are skipped when reading.</summary>
        public string CommentString { get; set; }

        /// <summary>The first line of the file is skipped when reading (before any header).</summary>
        public bool SkipFirstLine { get; set; }
    }
}
