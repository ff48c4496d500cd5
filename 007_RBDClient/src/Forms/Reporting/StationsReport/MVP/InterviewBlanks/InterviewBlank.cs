/*
 * Renders an interview blank. It loads a TIFF template from resources, prints the secret code
 * vertically near the left edge, and prints the first seven characters of the work code into
 * separate cells. It returns the single resulting bitmap in a list.
 */
using System.Collections.Generic;
using System.Drawing;
using RBD.Resources;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP.InterviewBlanks
{
    class InterviewBlank : BlankBase
    {
        public InterviewBlank(ReportItem opusReportItem)
            : base(opusReportItem) { }

        public List<Bitmap> GenerateImages()
        {
            string resourceName = "InterviewBlank";

            byte[] tif = ResourceWrapper.GetTiffInDyte(resourceName);
            var bitmaps = new List<Bitmap>();
            using (RbdImageHelper imageHelper = RbdImageHelper.RbdImageHelperFromByte(tif))
            {
                // The texts are drawn onto the template before its bitmap is taken, so the
                // returned image already carries them.
                IEnumerable<ReportText> texts = PrepareTexts();
                imageHelper.AddText(texts);
                bitmaps.Add(imageHelper.Bitmap);
            }
            return bitmaps;
        }

        private IEnumerable<ReportText> PrepareTexts()
        {
            var texts = new List<ReportText>();
            // The secret code is drawn at size 5, rotated vertically, in a 325×50 box near the
            // bottom-left at x=50.
            texts.Add(new ReportText(SecreCode, 5, new PointF(50, 2960), new Size(325, 50)) { Direction = Direction.Vertical });
            // Each character fills its own 60×78 cell, with cells 71 units apart from x=1866:
            // 1866, 1937, 2008 up to 2292. The work code needs at least seven characters or
            // indexing throws, and characters after the seventh are not printed.
            texts.Add(new ReportText(this.ReportItem.BlankWorkCode[0].ToString(), 19, new PointF(1866, 372), new Size(60,78)));
            texts.Add(new ReportText(this.ReportItem.BlankWorkCode[1].ToString(), 19, new PointF(1937, 372), new Size(60,78)));
            texts.Add(new ReportText(this.ReportItem.BlankWorkCode[2].ToString(), 19, new PointF(2008, 372), new Size(60,78)));
            texts.Add(new ReportText(this.ReportItem.BlankWorkCode[3].ToString(), 19, new PointF(2079, 372), new Size(60, 78)));
            texts.Add(new ReportText(this.ReportItem.BlankWorkCode[4].ToString(), 19, new PointF(2150, 372), new Size(60, 78)));
            texts.Add(new ReportText(this.ReportItem.BlankWorkCode[5].ToString(), 19, new PointF(2221, 372), new Size(60, 78)));
            texts.Add(new ReportText(this.ReportItem.BlankWorkCode[6].ToString(), 19, new PointF(2292, 372), new Size(60, 78)));
            return texts;
        }
    }
}
