using System.Collections.Generic;
using System.Drawing;
using RBD.Resources;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    /// <summary>
    /// Бланк регистрации ГВЭ: код проверки региона (вертикально у нижнего левого края) и код работы
    /// на шаблоне бланка, как бланк регистрации сочинения.
    /// </summary>
    class RegistrationGveBlank : BlankBase
    {
        public RegistrationGveBlank(ReportItem reportItem)
            : base(reportItem)
        {
        }

        public List<Bitmap> GenerateImages()
        {
            var images = new List<Bitmap>();
            using (var helper = RbdImageHelper.RbdImageHelperFromByte(ResourceWrapper.GetTiffInDyte("GveBlankRegistartion")))
            {
                helper.AddText(new List<ReportText>
                                   {
                                       new ReportText(SecreCodeRegion, SecretFontSize, new PointF(105, 2960), new Size(325, 50)) { Direction = Direction.Vertical },
                                       new ReportText(ReportItem.BlankWorkCode, FontSize, new PointF(1737, 603), new Size(639, 120))
                                   });
                images.Add(helper.Bitmap);
            }
            return images;
        }
    }
}
