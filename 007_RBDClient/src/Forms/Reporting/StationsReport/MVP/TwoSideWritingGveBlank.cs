using System.Collections.Generic;
using System.Drawing;
using RBD.Resources;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    /// <summary>
    /// Бланк записи ГВЭ для двусторонней печати: лицевая сторона с кодом проверки региона и кодом
    /// работы, как у односторонней, и оборотная сторона бланка (как TwoSideWritingOpusBlank).
    /// </summary>
    class TwoSideWritingGveBlank : BlankBase
    {
        public TwoSideWritingGveBlank(ReportItem reportItem)
            : base(reportItem)
        {
        }

        public List<Bitmap> GenerateImages()
        {
            var images = new List<Bitmap>();
            using (var front = RbdImageHelper.RbdImageHelperFromByte(ResourceWrapper.GetTiffInDyte("GveBlankWritingTwoSidedPrintingAuto")))
            {
                front.AddText(new List<ReportText>
                                  {
                                      new ReportText(SecreCodeRegion, SecretFontSize, new PointF(150, 3400), new Size(365, 50)),
                                      new ReportText(ReportItem.BlankWorkCode, FontSize, new PointF(1620, 562), new Size(638, 101))
                                  });
                images.Add(front.Bitmap);
            }
            using (var back = RbdImageHelper.RbdImageHelperFromByte(ResourceWrapper.GetTiffInDyte("GveBlankWritingTwoSidedPrintingAutoBack")))
            {
                images.Add(back.Bitmap);
            }
            return images;
        }
    }

    /// <summary>
    /// Бланк записи ГВЭ для ручного заполнения, двусторонняя печать: лицевая и оборотная стороны без
    /// надпечатки.
    /// </summary>
    class ManualTwoSideWritingGveBlank : BlankBase
    {
        public ManualTwoSideWritingGveBlank()
            : base(new ReportItem(""))
        {
        }

        public List<Bitmap> GenerateImages()
        {
            var images = new List<Bitmap>();
            foreach (var resourceName in new[] { "GveBlankWritingTwoSidedPrintingManual", "GveBlankWritingTwoSidedPrintingManualBack" })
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
