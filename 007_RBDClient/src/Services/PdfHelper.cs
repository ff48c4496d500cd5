/*
 * Builds PDF files from image files, in-memory bitmaps or other PDFs with iTextSharp, and sends
 * PDFs to a printer. Each image becomes one page: the page is A4 landscape when the image is wider
 * than tall and A4 portrait otherwise, and the image is stretched from the origin to fill the
 * whole page. Concatenation copies every page of each input PDF in order. Printing goes either
 * through the shell's Print verb or through a print job, whose license is registered by the static
 * constructor before any member runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Printing;
using Foxit.PDF.Printing;
using System.Linq;
using RBD.Client.Properties;
using Rectangle = iTextSharp.text.Rectangle;

namespace RBD.Client.Services
{
    public static class PdfHelper
    {
        /// <summary>
        /// A4 portrait size, used for images that are square or taller than wide.
        /// </summary>
        private static readonly Rectangle PortraitPageSize;
        /// <summary>
        /// A4 rotated to landscape, used only for images strictly wider than tall.
        /// </summary>
        private static readonly Rectangle AlbumPageSize;

        /// <summary>
        /// Runs once before the first use of any member, so the license is in place before PrintPdf
        /// creates a print job.
        /// </summary>
        static PdfHelper()
        {
            PortraitPageSize = PageSize.A4;
            AlbumPageSize = PageSize.A4.Rotate();
            PrintJob.AddLicense(Properties.Resources.FoxitPdfPrintingLicense);
        }

        public static void CreateFromImageFile(string imageFileName, string pdfFileName)
        {
            using (Stream inputImageStream = new FileStream(imageFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (Stream outputPdfStream = new FileStream(pdfFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(inputImageStream);
                    // The comparison is strict, so a square image gets a portrait page; an 800x600
                    // image gets the 842x595 point landscape page.
                    Rectangle pageSize = image.Width > image.Height ? AlbumPageSize : PortraitPageSize;
                    var doc = new Document(pageSize);
                    PdfWriter writer = PdfWriter.GetInstance(doc, outputPdfStream);
                    doc.Open();
                    PdfContentByte content = writer.DirectContent;

                    image.SetAbsolutePosition(0, 0);
                    // Width and height are scaled separately, so the aspect ratio is not kept: a
                    // 600x900 image is squeezed to 595x842 points.
                    image.ScaleAbsolute(pageSize.Width, pageSize.Height);
                    content.AddImage(image);
                    doc.Close();
                }
            }
        }

        public static void CreateFromBitmap(string pdfFileName, IEnumerable<Bitmap> bitmaps)
        {
            using (Stream outputPdfStream = new FileStream(pdfFileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // Created with the default size; every page's size is set per image below before
                // that page is started.
                var doc = new Document();
                PdfWriter writer = PdfWriter.GetInstance(doc, outputPdfStream);
                doc.Open();
                
                foreach (var bitmap in bitmaps)
                {
                    // A fresh stream per bitmap; it stays empty and unused when the bitmap is
                    // null.
                    using (var strm = new MemoryStream())
                    {
					    if (bitmap != null)
					    {
						    // Высвобождать bitmap в данном случае НЕЛЬЗЯ. Это происходит в главной форме - при закрытии окна AppearedWindow
						    bitmap.Save(strm, ImageFormat.Bmp);
					    }
                        // A null bitmap still yields a page, built from a one-pixel image with
                        // three 8-bit components; being 1x1 it lands on a portrait page.
                        iTextSharp.text.Image image = bitmap != null ? iTextSharp.text.Image.GetInstance(strm.ToArray()) : iTextSharp.text.Image.GetInstance(1, 1, 3, 8, new byte[] { 255, 255, 255 });
                        Rectangle pageSize = image.Width > image.Height ? AlbumPageSize : PortraitPageSize;
                        // SetPageSize only affects the page begun by the following NewPage, so it
                        // must come first.
                        doc.SetPageSize(pageSize);
                        doc.NewPage();
                        image.SetAbsolutePosition(0, 0);
                        image.ScaleAbsolute(pageSize.Width, pageSize.Height);
                        writer.DirectContent.AddImage(image);
                    }
                }
                doc.Close();
            }
        }

        public static void CreateFromManyImageFiles(IEnumerable<String> imageFileName, string pdfFileNames)
        {
            using (Stream outputPdfStream = new FileStream(pdfFileNames, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                var doc = new Document();
                PdfWriter writer = PdfWriter.GetInstance(doc, outputPdfStream);
                doc.Open();
                PdfContentByte content = writer.DirectContent;
                // Pages follow the enumeration order of the file names.
                foreach (var fileName in imageFileName)
                {
                    using (Stream inputImageStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(inputImageStream);
                        Rectangle pageSize = image.Width > image.Height ? AlbumPageSize : PortraitPageSize;
                        doc.SetPageSize(pageSize);
                        doc.NewPage();
                        image.SetAbsolutePosition(0, 0);
                        image.ScaleAbsolute(pageSize.Width, pageSize.Height);
                        content.AddImage(image);
                    }
                }

                doc.Close();
            }

        }

        /// <summary>
        /// Склеивает несколько pdf в один
        /// </summary>
        /// <param name="fileNames">Файлы для склейки</param>
        /// <param name="outputFileName">выходной файл</param>
        public static void ConcatenatePdfs(string[] fileNames, string outputFileName)
        {
            //create document
            Document document = new Document();

            //create new pdf copy object
            // The output stream is closed here once the document is done: the served iTextSharp's copy does not close it.
            var output = new FileStream(outputFileName, FileMode.Create, FileAccess.Write, FileShare.None);
            PdfCopy copy = new PdfCopy(document, output);

            //open the document for concatenating
            document.Open();

            for (int fileIndex = 0; fileIndex < fileNames.Count(); fileIndex++)
            {
                // Each input is opened by path.
                PdfReader reader = new PdfReader(fileNames[fileIndex]);
                int pages = reader.NumberOfPages;

                // Note that my loops are zero-based
                for (int pg = 0; pg < pages; )
                {
                    // PdfReader numbers pages from 1, so the pre-increment imports pages 1 to
                    // pages; with three pages it imports 1, 2, 3 and stops when pg reaches 3.
                    copy.AddPage(copy.GetImportedPage(reader, ++pg)); //add the page to the end of the new PDF doc
                }
                // Releases the copy's data for this reader before the reader itself is closed.
                copy.FreeReader(reader);
                reader.Close();
            }

            // Closing the document finishes the PDF output, which must happen before the file
            // stream is released.
            document.Close(); //close the writer
            output.Dispose();
        }

        public static void PrintPdfByDefaultViewer(string fileName)
        {
            // Starts the program the shell associates with the file's type and asks it to print;
            // nothing waits for the process to finish.
            var proc = new Process
            {
                StartInfo =
                {
                    FileName = fileName,	
                    Verb = "Print"
                }
            };
            proc.Start();
        }

        public static void PrintPdf(string fileName, PrinterSettings settings)
        {
            // Only the printer name is taken from the settings; no other setting is passed to the
            // print job.
            string printerName = settings.PrinterName;
            var printJob = new PrintJob(printerName, fileName);
            printJob.Print();
        }
    }
}
