/*
 * Builds the registration blank image. It loads the blank TIFF from resources, draws the secret
 * code and the blank work code onto it, and returns it as a one-element bitmap list.
 */
using System.Collections.Generic;
using System.Drawing;
using RBD.Resources;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    class RegistrationOpusBlank : BlankBase
    {
        public RegistrationOpusBlank(ReportItem opusReportItem)
            : base(opusReportItem)
        {
        }
        
        public List<Bitmap> GenerateImages()
        {
            string blankName = "OpusBlankRegistartion";
            string blankPath = "..\\..\\..\\TORNETOR.Resources\\Blanks\\" + blankName + ".tif";
            var image = ResourceWrapper.GetTiffInDyte(blankName);
            var imageList = new List<Bitmap>();
            using (var Helper = RbdImageHelper.RbdImageHelperFromByte(image))
            {
                var texts = PrepareTexts();
                Helper.AddText(texts);
                imageList.Add(Helper.Bitmap);
            }
            return imageList;
        }

        /// <summary>
        /// Fixed layout on the blank: SecreCode is drawn vertically at (105, 2960) in a 325 by 50
        /// block. ReportItem.BlankWorkCode is drawn at (1737, 603) in a 639 by 120 block.
        /// </summary>
        private IEnumerable<ReportText> PrepareTexts()
        {
            return new List<ReportText>()
            {
                new ReportText(SecreCode, 5,
                    new PointF(105, 2960), 
                    blockSize: new Size(325, 50))
                {Direction = Direction.Vertical},
                new ReportText(ReportItem.BlankWorkCode, 19,
                    new PointF(1737, 603),
                    blockSize: new Size(639, 120)),
            };
        }
    }
}
