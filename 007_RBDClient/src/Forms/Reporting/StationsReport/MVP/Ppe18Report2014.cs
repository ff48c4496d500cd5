/*
 * Fills form PPE-18, a two-page public observation report, for one observer. Generate loads the
 * blank for each page and asks PrepareTexts for that page's texts. The texts are drawn onto the
 * blank with RbdImageHelper, a page QR code is added, and the page is saved as a temporary TIFF.
 * Both pages share the header with the region, MSU, station and subject codes and the exam date.
 * Page 1 adds only the observer's full name, and page 2 carries the signature block with the
 * registration and personal numbers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Services;
using RBD.Resources;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    /// <summary>
    /// Форма ППЭ-18 (акт общественного наблюдения) на одного общественного наблюдателя: две страницы
    /// бланка (ЕГЭ, ГВЭ-11 или ГИА-9) с кодами региона, МСУ, ППЭ, предмета, датой экзамена,
    /// наблюдателем, членом ГЭК, регистрационным и личным номерами и QR-кодом страницы, как в
    /// XML-описании формы (Marshal).
    /// </summary>
    class Ppe18Report2014 : Ppe18ReportBase
    {
        /// <summary>
        /// Sets both the loop bound in Generate and the page total encoded in each QR code.
        /// </summary>
        private const int PageCount = 2;

        public Ppe18Report2014(StationsReportItem reportItem, StationsReportExamsItem examItem)
            : base(reportItem, examItem)
        {
        }

        protected override string ReportNumber
        {
            get { return "18"; }
        }

        /// <summary>
        /// Бланк страницы: ГВЭ (форма экзамена 2), ГИА-9 или ЕГЭ
        /// </summary>
        private string ResourceName(int pageNumber)
        {
            // The GVE-11 check comes first, so exam form 2 gets "_gve11" even when the GIA-9
            // module is on. For example, page 2 of a GVE exam loads "_18_blank_2_gve11", and page
            // 1 with neither case loads "_18_blank_1".
            var suffix = ExamForm == 2 ? "_gve11" : Modules.IsUltimateGia9 ? "_gia" : string.Empty;
            return string.Format("_18_blank_{0}{1}", pageNumber, suffix);
        }

        /// <summary>
        /// Returns the temporary file paths in page order, one per page. Each page gets its own
        /// blank image, which is disposed once its file is saved.
        /// </summary>
        protected override List<string> Generate()
        {
            var files = new List<string>();
            for (var pageNumber = 1; pageNumber <= PageCount; pageNumber++)
            {
                using (var image = RbdImageHelper.RbdImageHelperFromByte(ResourceWrapper.GetTiffMashForm(ResourceName(pageNumber))))
                {
                    image.AddText(PrepareTexts(pageNumber));
                    // ReportNumber "18" is padded to "018" for the QR code. The code also carries
                    // the page number and the total of 2, so page 1 encodes 1 of 2.
                    var qrCode = QrCodeHelper.GetCode(ReportNumber.PadLeft(3, '0'), ExamForm, pageNumber, PageCount, ReportItem, ExamItem, 0, 0);
                    using (var qrImage = QrCodeHelper.GetImage(qrCode))
                    {
                        image.AddImage(new ReportImage(qrImage, new PointF(2050, 95), new Size(177, 177)));
                    }
                    var fileName = NewTempTiffFileName();
                    image.Save(fileName, ImageFormat.Tiff);
                    files.Add(fileName);
                }
            }
            return files;
        }

        private List<ReportText> PrepareTexts(int pageNumber)
        {
            // The header is the same on both pages. SubjectName needs at least three characters,
            // or Substring throws ArgumentOutOfRangeException.
            var texts = new List<ReportText>
                            {
                                new ReportText(ReportItem.RegionCode.ToString("00"), 16, new PointF(96, 176), new Size(165, 95)),
                                new ReportText(ReportItem.GovernmentCode.ToString("000"), 16, new PointF(285, 176), new Size(233, 95)),
                                new ReportText(ReportItem.StationCode.ToString("0000"), 16, new PointF(538, 176), new Size(232, 95)),
                                new ReportText(ExamItem.SubjectCode.ToString("00"), 16, new PointF(820, 176), new Size(165, 95)),
                                new ReportText(ExamItem.SubjectName.Substring(0, 3).ToUpper(), 16, new PointF(1010, 176), new Size(249, 95))
                            };
            // ExamDate must match "yyyy.MM.dd" exactly, or ParseExact throws FormatException. The
            // parsed date is split into separate day, month and four-digit year cells.
            var examDate = DateTime.ParseExact(ExamItem.ExamDate, "yyyy.MM.dd", null);
            texts.Add(new ReportText(examDate.ToString("dd"), 16, new PointF(1300, 176), new Size(148, 95)));
            texts.Add(new ReportText(examDate.ToString("MM"), 16, new PointF(1480, 176), new Size(149, 95)));
            texts.Add(new ReportText(examDate.ToString("yyyy"), 16, new PointF(1660, 176), new Size(232, 95)));

            // The first page takes only the full name, and the second page takes the short name in
            // the signature row.
            if (pageNumber == 1)
            {
                if (PrintPublicObserverName)
                {
                    texts.Add(new ReportText(PublicObserverFullFio, 16, new PointF(96, 420), new Size(1800, 95)));
                }
            }
            else
            {
                if (PrintPublicObserverName)
                {
                    texts.Add(new ReportText(PublicObserverFio, 16, new PointF(96, 3100), new Size(700, 95)));
                }
                // With no agent, or with agent names switched off, the GEK member cell stays
                // blank.
                if (PrintAgentName && ReportItem.Agent != null)
                {
                    texts.Add(new ReportText(ReportItem.Agent.FIO, 16, new PointF(900, 3100), new Size(700, 95)));
                }
                texts.Add(new ReportText(DirectorShortName, 16, new PointF(1700, 3100), new Size(680, 95)));
                // The registration code is derived from the planting date by the base class.
                texts.Add(new ReportText(GenerateRegistrationCode(ExamItem.PlantingDate).ToString(), 16, new PointF(1575, 3319), new Size(612, 95)));
                texts.Add(new ReportText(PersonalNumber, 16, new PointF(986, 3319), new Size(500, 95)));
            }
            return texts;
        }
    }
}
