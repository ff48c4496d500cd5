// Stand-in for PerpetuumSoft.Reporting.Export (report renderer's export filters), which can't be had
// here: a rendered report (title, parameters, data tables) is written as .xls (NPOI), .pdf
// (iTextSharp) or .rtf.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Export
{
    public abstract class ExportFilterFactory
    {
        /// <summary>For a save dialog: e.g. "Файл PDF|*.pdf".</summary>
        public abstract string FileFilter { get; }

        public abstract ExportFilter Create();
    }

    public abstract class ExportFilter
    {
        private static readonly List<ExportFilterFactory> Registered = new List<ExportFilterFactory>();

        /// <summary>Makes a format known to the preview window's "save" (registering one twice keeps one).</summary>
        public static void RegisterExportFilter(ExportFilterFactory factory)
        {
            lock (Registered)
            {
                if (!Registered.Contains(factory))
                    Registered.Add(factory);
            }
        }

        public static IList<ExportFilterFactory> RegisteredFilters
        {
            get
            {
                lock (Registered)
                    return Registered.ToList();
            }
        }

        /// <summary>Writes the document to the file. The stand-in has no export settings, so
        /// <paramref name="showSettingsDialog"/> asks for nothing.</summary>
        public void Export(Document document, string fileName, bool showSettingsDialog)
        {
            if (document == null) throw new ArgumentNullException("document");
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
            string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                Write(document, stream);
        }

        protected abstract void Write(Document document, Stream stream);
    }
}

namespace PerpetuumSoft.Reporting.Export.Excel
{
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;

    /// <summary>One sheet: the title, the parameters, then each table (its name, a header row, its rows).</summary>
    public class ExcelExportFilter : ExportFilter
    {
        /// <summary>
        /// The real filter carries the rendered pages' layout into the workbook. This stub writes
        /// only the plain listing on one sheet, and SetRow keeps within the .xls limits of 256
        /// columns per row and 32767 characters per cell by dropping extra columns and cutting long
        /// text.
        /// </summary>
        protected override void Write(Document document, Stream stream)
        {
            var book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Отчет");
            IFont boldFont = book.CreateFont();
            boldFont.IsBold = true;
            ICellStyle bold = book.CreateCellStyle();
            bold.SetFont(boldFont);
            int r = 0;
            SetRow(sheet, r++, bold, document.Title);
            foreach (var parameter in document.Parameters)
                SetRow(sheet, r++, null, parameter.Key, parameter.Value);
            foreach (DocumentTable table in document.Tables)
            {
                r++;
                SetRow(sheet, r++, bold, table.Name);
                if (table.Columns.Count > 0)
                    SetRow(sheet, r++, bold, table.Columns.ToArray());
                foreach (string[] row in table.Rows)
                    SetRow(sheet, r++, null, row);
            }
            book.Write(stream, true);
        }

        private static void SetRow(ISheet sheet, int index, ICellStyle style, params string[] values)
        {
            IRow row = sheet.CreateRow(index);
            for (int c = 0; c < values.Length && c < 256; c++)
            {
                ICell cell = row.CreateCell(c);
                string value = values[c] ?? string.Empty;
                cell.SetCellValue(value.Length > 32767 ? value.Substring(0, 32767) : value);
                if (style != null)
                    cell.CellStyle = style;
            }
        }
    }

    public class ExcelExportFilterFactory : ExportFilterFactory
    {
        public static readonly ExcelExportFilterFactory Factory = new ExcelExportFilterFactory();

        public override string FileFilter
        {
            get { return "Файл Excel|*.xls"; }
        }

        public override ExportFilter Create()
        {
            return new ExcelExportFilter();
        }
    }
}

namespace PerpetuumSoft.Reporting.Export.Pdf
{
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Document = PerpetuumSoft.Reporting.DOM.Document;

    /// <summary>Landscape A4 pages: the title, the parameters, then each table as a grid.</summary>
    public class PdfExportFilter : ExportFilter
    {
        private static readonly string[] FontFiles =
        {
            "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts", "arial.ttf")
        };

        /// <summary>
        /// The real filter draws the rendered pages. This stub writes the listing instead: it
        /// embeds the first font file in FontFiles that exists, and only if none exists does it
        /// fall back to the built-in Helvetica with CP1252 encoding.
        /// </summary>
        protected override void Write(Document document, Stream stream)
        {
            BaseFont baseFont = FontFiles.Where(File.Exists)
                .Select(f => BaseFont.CreateFont(f, BaseFont.IDENTITY_H, BaseFont.EMBEDDED))
                .FirstOrDefault() ?? BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            var titleFont = new Font(baseFont, 12, Font.BOLD);
            var textFont = new Font(baseFont, 8);
            var headFont = new Font(baseFont, 7, Font.BOLD);
            var cellFont = new Font(baseFont, 7);

            var pdf = new iTextSharp.text.Document(PageSize.A4.Rotate(), 20, 20, 20, 20);
            PdfWriter writer = PdfWriter.GetInstance(pdf, stream);
            writer.CloseStream = false;
            pdf.Open();
            pdf.Add(new Paragraph(document.Title ?? string.Empty, titleFont));
            foreach (var parameter in document.Parameters)
                pdf.Add(new Paragraph(parameter.Key + ": " + parameter.Value, textFont));
            foreach (DocumentTable table in document.Tables)
            {
                pdf.Add(new Paragraph(" ", textFont));
                pdf.Add(new Paragraph(table.Name + " (" + table.Rows.Count + ")", headFont));
                if (table.Columns.Count == 0)
                    continue;
                var grid = new PdfPTable(table.Columns.Count) { WidthPercentage = 100, HeaderRows = 1 };
                foreach (string column in table.Columns)
                    grid.AddCell(new Phrase(column, headFont));
                foreach (string[] row in table.Rows)
                    foreach (string cell in row)
                        grid.AddCell(new Phrase(cell ?? string.Empty, cellFont));
                pdf.Add(grid);
            }
            pdf.Close();
        }
    }

    public class PdfExportFilterFactory : ExportFilterFactory
    {
        public static readonly PdfExportFilterFactory Factory = new PdfExportFilterFactory();

        public override string FileFilter
        {
            get { return "Файл PDF|*.pdf"; }
        }

        public override ExportFilter Create()
        {
            return new PdfExportFilter();
        }
    }
}

namespace PerpetuumSoft.Reporting.Export.Rtf
{
    /// <summary>The report's text (see Document.ToText), one paragraph a line, columns split by tabs.</summary>
    public class RtfExportFilter : ExportFilter
    {
        protected override void Write(Document document, Stream stream)
        {
            var rtf = new StringBuilder();
            rtf.Append(@"{\rtf1\ansi\ansicpg1251\deff0{\fonttbl{\f0 Arial;}}\f0\fs18 ");
            string text = document.ToText().Replace("\r\n", "\n");
            foreach (char ch in text)
            {
                if (ch == '\n') rtf.Append("\\par\n");
                else if (ch == '\t') rtf.Append("\\tab ");
                else if (ch == '\\' || ch == '{' || ch == '}') rtf.Append('\\').Append(ch);
                else if (ch > 127) rtf.Append("\\u").Append((short)ch).Append('?');
                else rtf.Append(ch);
            }
            rtf.Append('}');
            byte[] bytes = Encoding.ASCII.GetBytes(rtf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    public class RtfExportFilterFactory : ExportFilterFactory
    {
        public static readonly RtfExportFilterFactory Factory = new RtfExportFilterFactory();

        public override string FileFilter
        {
            get { return "Файл RTF|*.rtf"; }
        }

        public override ExportFilter Create()
        {
            return new RtfExportFilter();
        }
    }
}
