/*
 * Renders a registration blank. The flow matches the interview blank, but it uses a different TIFF
 * template. The work code is printed as one string in a single box, and the vertical secret code
 * sits at x=105.
 */
using System.Collections.Generic;
using System.Drawing;
using RBD.Resources;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP.OpusBlanks
{
    class RegistrationOpusBlank: BlankBase
    {
        public RegistrationOpusBlank(ReportItem opusReportItem) : base(opusReportItem)
        {
        }

        public List<Bitmap> GenerateImages()
        {
            string resourceName = "OpusBlankRegistartion";

            byte[] tif = ResourceWrapper.GetTiffInDyte(resourceName);
            var bitmaps = new List<Bitmap>();
            using (RbdImageHelper imageHelper = RbdImageHelper.RbdImageHelperFromByte(tif))
            {
                IEnumerable<ReportText> texts = PrepareTexts();
                imageHelper.AddText(texts);
                bitmaps.Add(imageHelper.Bitmap);
            }
            return bitmaps;
        }

        private IEnumerable<ReportText> PrepareTexts()
        {
            var texts = new List<ReportText>();
            texts.Add(new ReportText(SecreCode, 5, new PointF(105, 2960), new Size(325, 50)) { Direction = Direction.Vertical });
            // Unlike the interview blank, the whole work code goes into one 639×120 box at size
            // 19, so no length is required.
            texts.Add(new ReportText(this.ReportItem.BlankWorkCode, 19, new PointF(1737, 603), new Size(639, 120)));
            return texts;
        }
    }
}
