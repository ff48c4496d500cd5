// Stand-in for Aspose.Cells (paid, not used): the members the client calls, handing on to NPOI.
using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    /// <summary>
    /// Stand-in: no licence is needed by the workbook library underneath, so the file name is only kept.
    /// </summary>
    public class License
    {
        public string FileName { get; private set; }

        public void SetLicense(string licenseName)
        {
            FileName = licenseName;
        }
    }

    public enum PageOrientationType
    {
        Portrait,
        Landscape
    }

    /// <summary>A workbook (.xls or .xlsx), read and written through NPOI.</summary>
    public class Workbook
    {
        internal IWorkbook Book { get; private set; }

        /// <summary>A new .xls workbook with one empty sheet.</summary>
        public Workbook()
        {
            Book = new HSSFWorkbook();
            Book.CreateSheet("Sheet1");
        }

        public Workbook(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                Book = Read(stream);
        }

        public Workbook(Stream stream)
        {
            Book = Read(stream);
        }

        private static IWorkbook Read(Stream stream)
        {
            // Read the whole file first: NPOI keeps no handle and the caller may save over the same path.
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            return WorkbookFactory.Create(copy);
        }

        public WorksheetCollection Worksheets
        {
            get { return new WorksheetCollection(this); }
        }

        /// <summary>Appends copies of the other workbook's sheets (cell values and cell formats) after this one's.</summary>
        public void Combine(Workbook other)
        {
            for (int i = 0; i < other.Book.NumberOfSheets; i++)
            {
                ISheet source = other.Book.GetSheetAt(i);
                ISheet target = Book.CreateSheet(UniqueSheetName(source.SheetName));
                SheetCopier.Copy(source, target);
            }
        }

        private string UniqueSheetName(string name)
        {
            string result = name;
            for (int n = 1; Book.GetSheet(result) != null; n++)
                result = string.Format("{0} ({1})", name, n);
            return result;
        }

        /// <summary>Writes the workbook; a name ending in .xlsx gets an .xlsx file, any other an .xls file.</summary>
        public void Save(string fileName)
        {
            bool wantXlsx = fileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase);
            IWorkbook book = Book;
            if (wantXlsx != (book is XSSFWorkbook))
            {
                book = wantXlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
                for (int i = 0; i < Book.NumberOfSheets; i++)
                    SheetCopier.Copy(Book.GetSheetAt(i), book.CreateSheet(Book.GetSheetName(i)));
            }
            var buffer = new MemoryStream();
            book.Write(buffer, true);
            File.WriteAllBytes(fileName, buffer.ToArray());
        }
    }

    public class WorksheetCollection
    {
        private readonly Workbook _workbook;

        internal WorksheetCollection(Workbook workbook)
        {
            _workbook = workbook;
        }

        public int Count
        {
            get { return _workbook.Book.NumberOfSheets; }
        }

        public Worksheet this[int index]
        {
            get { return new Worksheet(_workbook.Book.GetSheetAt(index)); }
        }

        public void Clear()
        {
            while (_workbook.Book.NumberOfSheets > 0)
                _workbook.Book.RemoveSheetAt(0);
        }
    }

    public class Worksheet
    {
        internal ISheet Sheet { get; private set; }

        internal Worksheet(ISheet sheet)
        {
            Sheet = sheet;
        }

        public Cells Cells
        {
            get { return new Cells(Sheet); }
        }

        public PageSetup PageSetup
        {
            get { return new PageSetup(Sheet); }
        }
    }

    public class PageSetup
    {
        private readonly ISheet _sheet;

        internal PageSetup(ISheet sheet)
        {
            _sheet = sheet;
        }

        public PageOrientationType Orientation
        {
            get { return _sheet.PrintSetup.Landscape ? PageOrientationType.Landscape : PageOrientationType.Portrait; }
            set { _sheet.PrintSetup.Landscape = value == PageOrientationType.Landscape; }
        }
    }

    public class Cells
    {
        private readonly ISheet _sheet;

        internal Cells(ISheet sheet)
        {
            _sheet = sheet;
        }

        public Cell this[int row, int column]
        {
            get { return new Cell(_sheet, row, column); }
        }

        public RowCollection Rows
        {
            get { return new RowCollection(_sheet); }
        }

        /// <summary>Removes a column: the cells right of it move one column to the left.</summary>
        public void DeleteColumn(int column)
        {
            for (int r = _sheet.FirstRowNum; r <= _sheet.LastRowNum; r++)
            {
                IRow row = _sheet.GetRow(r);
                if (row == null || row.LastCellNum <= column)
                    continue;
                int last = row.LastCellNum - 1;
                for (int c = column; c < last; c++)
                {
                    ICell next = row.GetCell(c + 1);
                    ICell current = row.GetCell(c);
                    if (next == null)
                    {
                        if (current != null) row.RemoveCell(current);
                        continue;
                    }
                    SheetCopier.CopyCell(next, current ?? row.CreateCell(c), null);
                }
                ICell end = row.GetCell(last);
                if (end != null) row.RemoveCell(end);
            }
        }
    }

    public class RowCollection
    {
        private readonly ISheet _sheet;

        internal RowCollection(ISheet sheet)
        {
            _sheet = sheet;
        }

        /// <summary>The number of rows that hold anything.</summary>
        public int Count
        {
            get { return _sheet.PhysicalNumberOfRows; }
        }
    }

    public class Cell
    {
        private static readonly DataFormatter Formatter = new DataFormatter();
        private readonly ISheet _sheet;
        private readonly int _row;
        private readonly int _column;

        internal Cell(ISheet sheet, int row, int column)
        {
            _sheet = sheet;
            _row = row;
            _column = column;
        }

        /// <summary>The text the cell shows; an empty cell gives "".</summary>
        public string StringValue
        {
            get
            {
                IRow row = _sheet.GetRow(_row);
                ICell cell = row == null ? null : row.GetCell(_column);
                if (cell == null)
                    return string.Empty;
                if (cell.CellType == CellType.Formula)
                {
                    var evaluator = _sheet.Workbook.GetCreationHelper().CreateFormulaEvaluator();
                    return Formatter.FormatCellValue(cell, evaluator);
                }
                return Formatter.FormatCellValue(cell);
            }
        }
    }

    internal static class SheetCopier
    {
        public static void Copy(ISheet source, ISheet target)
        {
            var styles = new System.Collections.Generic.Dictionary<string, ICellStyle>();
            target.PrintSetup.Landscape = source.PrintSetup.Landscape;
            for (int r = source.FirstRowNum; r <= source.LastRowNum; r++)
            {
                IRow row = source.GetRow(r);
                if (row == null) continue;
                IRow newRow = target.CreateRow(r);
                newRow.Height = row.Height;
                for (int c = Math.Max((int)row.FirstCellNum, 0); c < row.LastCellNum; c++)
                {
                    ICell cell = row.GetCell(c);
                    if (cell != null)
                        CopyCell(cell, newRow.CreateCell(c), ReferenceEquals(source.Workbook, target.Workbook) ? null : styles);
                }
            }
            for (int i = 0; i < source.NumMergedRegions; i++)
                target.AddMergedRegion(source.GetMergedRegion(i));
        }

        /// <summary>Copies value and style; into another workbook (styles given) only the number format,
        /// alignment and wrapping go, one new style for each such combination.</summary>
        public static void CopyCell(ICell from, ICell to, System.Collections.Generic.Dictionary<string, ICellStyle> styles)
        {
            switch (from.CellType)
            {
                case CellType.Numeric:
                    to.SetCellValue(from.NumericCellValue);
                    break;
                case CellType.Boolean:
                    to.SetCellValue(from.BooleanCellValue);
                    break;
                case CellType.Formula:
                    to.SetCellFormula(from.CellFormula);
                    break;
                case CellType.Blank:
                    to.SetBlank();
                    break;
                case CellType.Error:
                    to.SetCellErrorValue(from.ErrorCellValue);
                    break;
                default:
                    to.SetCellValue(from.StringCellValue);
                    break;
            }
            if (styles == null)
            {
                to.CellStyle = from.CellStyle;
                return;
            }
            string format = from.CellStyle.GetDataFormatString() ?? "General";
            string key = format + "|" + from.CellStyle.Alignment + "|" + from.CellStyle.WrapText;
            ICellStyle style;
            if (!styles.TryGetValue(key, out style))
            {
                style = to.Sheet.Workbook.CreateCellStyle();
                style.DataFormat = to.Sheet.Workbook.CreateDataFormat().GetFormat(format);
                style.Alignment = from.CellStyle.Alignment;
                style.WrapText = from.CellStyle.WrapText;
                styles.Add(key, style);
            }
            to.CellStyle = style;
        }
    }
}
