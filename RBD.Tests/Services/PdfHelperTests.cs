using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using iTextSharp.text.pdf;
using NUnit.Framework;
using RBD.Client.Services;

namespace RBD.Tests.Services
{
    [TestFixture]
    public class PdfHelperTests
    {
        private string _dir;

        [SetUp]
        public void SetUp()
        {
            _dir = Path.Combine(Path.GetTempPath(), "rbd-pdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(_dir, true);
        }

        private string Png(string name, int width, int height)
        {
            var path = Path.Combine(_dir, name);
            using (var bitmap = new Bitmap(width, height))
            {
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        private static bool IsLandscape(PdfReader reader, int page)
        {
            var size = reader.GetPageSizeWithRotation(page);
            return size.Width > size.Height;
        }

        // Scanned images go one a page, in their order: a wide image on a landscape A4 page, a tall one on a portrait page;
        // joined with a one-page file, the pages follow the order of the files.
        [Test]
        public void ImagesToPdf_OnePageEach_OrientedByTheImage_AndJoinedInOrder()
        {
            var wide = Png("wide.png", 40, 20);
            var tall = Png("tall.png", 20, 40);
            var many = Path.Combine(_dir, "many.pdf");
            var single = Path.Combine(_dir, "single.pdf");
            var joined = Path.Combine(_dir, "joined.pdf");

            PdfHelper.CreateFromManyImageFiles(new[] { wide, tall }, many);
            PdfHelper.CreateFromImageFile(wide, single);
            PdfHelper.ConcatenatePdfs(new[] { many, single }, joined);

            var reader = new PdfReader(joined);
            try
            {
                Assert.That(reader.NumberOfPages, Is.EqualTo(3));
                Assert.That(IsLandscape(reader, 1), Is.True);
                Assert.That(IsLandscape(reader, 2), Is.False);
                Assert.That(IsLandscape(reader, 3), Is.True);
            }
            finally
            {
                reader.Close();
            }
        }

        // A missing picture among the bitmaps still takes its page, so page numbers keep matching the list.
        [Test]
        public void BitmapsToPdf_MissingBitmapKeepsItsPage()
        {
            var pdf = Path.Combine(_dir, "bitmaps.pdf");
            using (var wide = new Bitmap(40, 20))
            {
                PdfHelper.CreateFromBitmap(pdf, new Bitmap[] { wide, null });
            }

            var reader = new PdfReader(pdf);
            try
            {
                Assert.That(reader.NumberOfPages, Is.EqualTo(2));
            }
            finally
            {
                reader.Close();
            }
        }

        // Each bitmap's page takes the bitmap's own orientation: a tall picture then a wide one give a portrait page, then a landscape one.
        [Test]
        public void BitmapsToPdf_EachPageOrientedByItsBitmap()
        {
            var pdf = Path.Combine(_dir, "mixed.pdf");
            using (var tall = new Bitmap(20, 40))
            using (var wide = new Bitmap(40, 20))
            {
                PdfHelper.CreateFromBitmap(pdf, new[] { tall, wide });
            }

            var reader = new PdfReader(pdf);
            try
            {
                Assert.That(new[] { IsLandscape(reader, 1), IsLandscape(reader, 2) }, Is.EqualTo(new[] { false, true }));
            }
            finally
            {
                reader.Close();
            }
        }
    }
}
