using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    /// <summary>
    /// Заполнение машиночитаемого бланка: изображение бланка (TIFF из ресурсов), на которое выводятся
    /// тексты (ReportText) и изображения (ReportImage, например QR-код) в пикселях бланка.
    /// Размер шрифта задается в пунктах, поэтому при разрешении бланка 300 dpi шрифт 16 занимает
    /// около 67 пикселей. Bitmap, однажды отданный вызывающему, остается его и после Dispose.
    /// </summary>
    public class RbdImageHelper : IDisposable
    {
        private const string FontName = "Arial";
        private const float MinFontSize = 4f;

        private readonly Bitmap _bitmap;
        private readonly Graphics _graphics;
        private bool _bitmapTaken;

        private RbdImageHelper(Bitmap bitmap)
        {
            _bitmap = bitmap;
            _graphics = Graphics.FromImage(_bitmap);
            _graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            _graphics.SmoothingMode = SmoothingMode.AntiAlias;
            _graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        }

        /// <summary>
        /// Бланк из байтов изображения; копия сохраняет разрешение исходного изображения, если оно задано
        /// </summary>
        public static RbdImageHelper RbdImageHelperFromByte(byte[] buffer)
        {
            if (buffer == null) throw new ArgumentNullException("buffer");
            using (var stream = new MemoryStream(buffer))
            using (var image = Image.FromStream(stream))
            {
                var bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
                // GDI+ refuses a resolution of 0, which an image without one (the blank placeholders'
                // TIFF) reports: the copy then keeps its default.
                if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
                    bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.DrawImage(image, 0, 0, image.Width, image.Height);
                }
                return new RbdImageHelper(bitmap);
            }
        }

        /// <summary>
        /// Заполненный бланк
        /// </summary>
        public Bitmap Bitmap
        {
            get
            {
                _graphics.Flush();
                _bitmapTaken = true;
                return _bitmap;
            }
        }

        /// <summary>
        /// Выводит тексты: по центру точки (CenterLocation), по центру блока (BlockSize; шрифт
        /// уменьшается, пока текст не поместится в блок) или от точки; вертикальный текст идет снизу
        /// вверх, блок тогда задан в направлении текста.
        /// </summary>
        public void AddText(IEnumerable<ReportText> texts)
        {
            foreach (var text in texts)
            {
                if (string.IsNullOrEmpty(text.Text)) continue;
                DrawText(text);
            }
        }

        private void DrawText(ReportText text)
        {
            var state = _graphics.Save();
            try
            {
                var vertical = text.Direction == Direction.Vertical;
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    if (text.BlockSize.HasValue)
                    {
                        var block = text.BlockSize.Value;
                        if (vertical)
                        {
                            _graphics.TranslateTransform(text.Location.X, text.Location.Y + block.Width);
                            _graphics.RotateTransform(-90);
                        }
                        else
                        {
                            _graphics.TranslateTransform(text.Location.X, text.Location.Y);
                        }
                        using (var font = FitFont(text.Text, text.FontSize, block))
                        {
                            _graphics.DrawString(text.Text, font, Brushes.Black, new RectangleF(0, 0, block.Width, block.Height), format);
                        }
                        return;
                    }

                    _graphics.TranslateTransform(text.Location.X, text.Location.Y);
                    if (vertical) _graphics.RotateTransform(-90);
                    using (var font = new Font(FontName, text.FontSize, GraphicsUnit.Point))
                    {
                        if (text.CenterLocation)
                        {
                            _graphics.DrawString(text.Text, font, Brushes.Black, PointF.Empty, format);
                        }
                        else
                        {
                            _graphics.DrawString(text.Text, font, Brushes.Black, PointF.Empty);
                        }
                    }
                }
            }
            finally
            {
                _graphics.Restore(state);
            }
        }

        private Font FitFont(string text, float size, Size block)
        {
            var font = new Font(FontName, size, GraphicsUnit.Point);
            while (size > MinFontSize)
            {
                var measured = _graphics.MeasureString(text, font);
                if (measured.Width <= block.Width && measured.Height <= block.Height * 1.5f) break;
                font.Dispose();
                size -= 1f;
                font = new Font(FontName, size, GraphicsUnit.Point);
            }
            return font;
        }

        /// <summary>
        /// Выводит изображение в его блок
        /// </summary>
        public void AddImage(ReportImage image)
        {
            _graphics.DrawImage(image.Image, new RectangleF(image.Location, image.BlockSize));
        }

        /// <summary>
        /// Сохраняет бланк в файл (существующий файл перезаписывается)
        /// </summary>
        public void Save(string fileName, ImageFormat format)
        {
            _graphics.Flush();
            _bitmap.Save(fileName, format);
        }

        public void Dispose()
        {
            _graphics.Dispose();
            if (!_bitmapTaken) _bitmap.Dispose();
        }
    }
}
