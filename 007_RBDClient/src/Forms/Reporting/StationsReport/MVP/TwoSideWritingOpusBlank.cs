/*
 * Builds the essay writing form for duplex printing as a list of bitmaps. The front side is
 * overprinted with the check code and the work code, and the back side is the plain template. A
 * second class gives both sides of the manual-fill form with no overprint. Each bitmap is taken
 * through RbdImageHelper.Bitmap, so it survives the helper's disposal and belongs to the caller.
 */
using System.Collections.Generic;
using System.Drawing;
using RBD.Resources;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    /// <summary>
    /// Бланк записи сочинения (изложения) для двусторонней печати: лицевая сторона с кодом проверки
    /// и кодом работы, как у односторонней, и оборотная сторона бланка.
    /// </summary>
    class TwoSideWritingOpusBlank : BlankBase
    {
        public TwoSideWritingOpusBlank(ReportItem opusReportItem)
            : base(opusReportItem)
        {
        }

        public List<Bitmap> GenerateImages()
        {
            var images = new List<Bitmap>();
            // Both texts use block sizes, so RbdImageHelper shrinks each font until the text fits.
            using (var front = RbdImageHelper.RbdImageHelperFromByte(ResourceWrapper.GetTiffInDyte("OpusBlankWritingTwoSidedPrintingAuto")))
            {
                front.AddText(new List<ReportText>
                                  {
                                      new ReportText(SecreCode, SecretFontSize, new PointF(205, 3370), new Size(365, 50)),
                                      new ReportText(ReportItem.BlankWorkCode, FontSize, new PointF(1620, 562), new Size(638, 101))
                                  });
                // Reading Bitmap marks it as taken, so disposing the helper at the end of using
                // keeps it alive for the returned list.
                images.Add(front.Bitmap);
            }
            // The back side is added unchanged, after the front, to keep the duplex order.
            using (var back = RbdImageHelper.RbdImageHelperFromByte(ResourceWrapper.GetTiffInDyte("OpusBlankWritingTwoSidedPrintingAutoBack")))
            {
                images.Add(back.Bitmap);
            }
            return images;
        }
    }

    /// <summary>
    /// Бланк записи для ручного заполнения, двусторонняя печать: лицевая и оборотная стороны без
    /// надпечатки.
    /// </summary>
    class ManualTwoSideWritingOpusBlank : BlankBase
    {
        /// <summary>
        /// An empty report item is passed because nothing from it is printed.
        /// </summary>
        public ManualTwoSideWritingOpusBlank()
            : base(new ReportItem(""))
        {
        }

        public List<Bitmap> GenerateImages()
        {
            var images = new List<Bitmap>();
            // Front comes before back, and the list keeps this order.
            foreach (var resourceName in new[] { "OpusBlankWritingTwoSidedPrintingManual", "OpusBlankWritingTwoSidedPrintingManualBack" })
            {
                using (var helper = RbdImageHelper.RbdImageHelperFromByte(ResourceWrapper.GetTiffInDyte(resourceName)))
                {
                    images.Add(helper.Bitmap);
                }
            }
            return images;
        }
    }
}
