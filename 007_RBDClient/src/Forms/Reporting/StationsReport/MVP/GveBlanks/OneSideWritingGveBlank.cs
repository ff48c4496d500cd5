/*
 * Produces the one-sided GVE writing blank as bitmaps built from embedded TIFF templates. The auto
 * variant loads its template and overlays two texts, the region secret code and the blank's work
 * code, at fixed positions. The manual variant uses a different template with an empty report item
 * and returns it without overlays. Both return a list holding a single image.
 */
using System.Collections.Generic;
using System.Drawing;
using RBD.Resources;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP.GveBlanks
{
    internal class OneSideWritingGveBlank : BlankBase
    {
        public OneSideWritingGveBlank(ReportItem opusReportItem) : base(opusReportItem)
        {

        }

        public List<Bitmap> GenerateImages()
        {
            var images = new List<Bitmap>();
            var resourceName = "GveBlankWritingOneSidedPrintingAuto";
            var bytes = ResourceWrapper.GetTiffInDyte(resourceName);

            using (RbdImageHelper imageHelper = RbdImageHelper.RbdImageHelperFromByte(bytes))
            {
                var texts = PrepareTexts();
                // Texts are drawn onto the helper's bitmap before it is added, so the returned
                // image already carries them.
                imageHelper.AddText(texts);
                images.Add(imageHelper.Bitmap);
            }
            return images;
        }

        private IEnumerable<ReportText> PrepareTexts()
        {
            var texts = new List<ReportText>();
            texts.Add(new ReportText(SecreCodeRegion, 5, new PointF(150, 3400), new Size(365, 50)));
            texts.Add(new ReportText(ReportItem.BlankWorkCode, 19, new PointF(1620, 562), new Size(638, 101)));
            return texts;
        }
    }

    internal class ManualOneSideWritingGveBlank : BlankBase
    {
        /// <summary>
        /// No report data applies here, so an empty ReportItem satisfies the base constructor.
        /// </summary>
        public ManualOneSideWritingGveBlank() : base(new ReportItem(""))
        {

        }

        public List<Bitmap> GenerateImages()
        {
            var images = new List<Bitmap>();
            var resourceName = "GveBlankWritingOneSidedPrintingManual";
            var bytes = ResourceWrapper.GetTiffInDyte(resourceName);

            using (RbdImageHelper imageHelper = RbdImageHelper.RbdImageHelperFromByte(bytes))
            {
                images.Add(imageHelper.Bitmap);
            }
            return images;
        }
    }
}
