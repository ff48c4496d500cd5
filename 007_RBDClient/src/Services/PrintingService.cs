using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System;

namespace RBD.Client.Services
{
    public class PrintingService
    {
        private readonly Queue<PrintPageContent> _images;
        private readonly PrintDocument _printDocument;
        private readonly bool _withScale;

        /// <summary>
        /// Инициализирует новый экземпляр класса с заданным именем,
        /// набором печатных страниц, настройками и режимом печати.
        /// </summary>
        /// <param name="docName">Имя, под которым будет зарегистрирован документ в очереди печати</param>
        /// <param name="images">Страницы для печати</param>
        /// <param name="prSettings">Настройки печати</param>
        /// <param name="duplex">Режим печати (одно- или двухсторонняя)</param>
        /// <param name="withScale">Флаг, указывающий, следует ли производить масштабирование документа при печати</param>
        public PrintingService(string docName, IEnumerable<PrintPageContent> images, PrinterSettings prSettings, Duplex duplex, bool withScale)
        {
            _withScale = withScale;
            // The pages are copied into a queue that the print handler empties, so one instance
            // prints its pages once.
            _images = new Queue<PrintPageContent>(images);
            _printDocument = new PrintDocument { DocumentName = docName, PrinterSettings = prSettings };
            if (!_withScale)
            {
                // Zero margins with OriginAtMargins put page point (0, 0) at the paper edge, which
                // unscaled 1:1 drawing relies on.
                _printDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                _printDocument.OriginAtMargins = true;
            }
            // Set after PrinterSettings is assigned, so it changes the settings object that was
            // passed in.
            _printDocument.PrinterSettings.Duplex = duplex;
            _printDocument.PrintPage += PrintOnePage;
        }

        /// <summary>
        /// Выполняет печать
        /// </summary>
        public void PrintImagesWithoutRectangle()
        {
            _printDocument.Print();
        }

        /// <summary>
        /// Обрабатывает событие, отправляет очередную страницу в очередь печати.
        /// </summary>
        /// <param name="sender">Отправитель события</param>
        /// <param name="e">Аргументы события, содержат информацию о том, как будет выведена страница (например, момент, что страницы для печати закончились и следующих нет)</param>
        private void PrintOnePage(object sender, PrintPageEventArgs e)
        {
            // Dequeue throws if the queue is empty, so printing with no pages at all fails on the
            // first page.
            var content = _images.Dequeue();

            // An empty page still uses a sheet; only the drawing is skipped.
            if (!content.IsEmpty)
            {
                if (_withScale)
                {
                    ProcessImageScale(e.Graphics, content.Image, e.PageSettings.PrintableArea);
                }
                else
                {
                    ProcessImageNoScale(e.Graphics, content.Image);
                }
            }
            // Tells the print system whether this handler will be called again for another page.
            e.HasMorePages = _images.Any();
        }

        private void ProcessImageNoScale(Graphics graphics, Bitmap image)//печать 1 к 1
        {
            graphics.DrawImage(image, new Point(0, 0));
        }
        private void ProcessImageScale(Graphics graphics, Bitmap image, RectangleF printableArea)//попытка масштабирования
        {
            // PrintableArea is in hundredths of an inch, so dividing by it over 100 gives dots per
            // inch. A 2480-pixel image on 800 gives 310 dpi.
            var width = image.Width / (printableArea.Width / 100);
            var height = image.Height / (printableArea.Height / 100);

            // Taking the larger DPI keeps both sides inside the area while keeping proportions.
            var maximum = Math.Max(width, height);

            // This changes the resolution of the caller's bitmap as well.
            image.SetResolution(maximum, maximum);

            graphics.DrawImage(image, new Point(0, 0));
        }
    }
}
