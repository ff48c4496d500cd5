using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    /// <summary>
    /// Форма ППЭ-13-02 (и ее варианты): на каждой странице бланка до десяти аудиторий экзамена
    /// (только аудитории с участниками и их число, если ParticipantAuditoriumsOnly), коды региона,
    /// МСУ, ППЭ, предмета, дата, руководитель ППЭ, члены ГЭК, регистрационный и личный номера,
    /// номер страницы и QR-код страницы; продолжение перечеркивает поля, которые не повторяются.
    /// </summary>
    internal class Ppe132Report : Ppe132ReportBase
    {
        /// <summary>
        /// Аудиторий на странице бланка (строка 10 — итог)
        /// </summary>
        protected const int AudiencesOnPage = 10;

        public Ppe132Report(StationsReportItem reportItem, StationsReportExamsItem examItem)
            : base(reportItem, examItem)
        {
        }

        protected override string ReportNumber
        {
            get { return "1302"; }
        }

        protected override string ResourceName
        {
            get { return "_13_02_blank"; }
        }

        /// <summary>
        /// Высота строки аудитории на бланке
        /// </summary>
        protected virtual float AudienceRowHeight
        {
            get { return 106.4f; }
        }

        /// <summary>
        /// Вид мероприятия в QR-коде (по умолчанию — форма экзамена отчета)
        /// </summary>
        protected virtual int QrExamForm
        {
            get { return ExamForm; }
        }

        /// <summary>
        /// Попадает ли аудитория на бланк (на 13-02 — все аудитории)
        /// </summary>
        protected virtual bool AuditoriumsFilter(SRAuditoriumsItem auditorium)
        {
            return true;
        }

        protected override List<string> Generate()
        {
            var source = (ParticipantAuditoriumsOnly ? ExamItem.AvgAuditoriums : ExamItem.ExamAuditoriums) ?? new List<SRAuditoriumsItem>();
            // Same order as in Marshal: codes compared as numbers ("12" after "9")
            var auditoriums = source.Where(AuditoriumsFilter)
                                    .OrderBy(x => x.AuditoriumCode != null ? x.AuditoriumCode.PadLeft(5, '0') : "0")
                                    .ToList();
            // A form without auditoriums is still printed: one page with empty rows
            var totalPages = Math.Max(1, (auditoriums.Count + AudiencesOnPage - 1) / AudiencesOnPage);
            var files = new List<string>();
            for (var pageNumber = 1; pageNumber <= totalPages; pageNumber++)
            {
                var pageItems = auditoriums.Skip((pageNumber - 1) * AudiencesOnPage).Take(AudiencesOnPage).ToList();
                using (var image = LoadImage())
                {
                    var texts = PrepareTexts(pageItems, pageNumber, totalPages).ToList();
                    if (pageNumber == 1)
                    {
                        PrintXxxOnFirstPage(texts);
                    }
                    image.AddText(texts);
                    var qrCode = QrCodeHelper.GetCode(ReportNumber, QrExamForm, pageNumber, totalPages, ReportItem, ExamItem, 0, 0);
                    using (var qrImage = QrCodeHelper.GetImage(qrCode))
                    {
                        image.AddImage(new ReportImage(qrImage, new PointF(2953, 95), new Size(177, 177)));
                    }
                    var fileName = NewTempTiffFileName();
                    image.Save(fileName, ImageFormat.Tiff);
                    files.Add(fileName);
                }
            }
            return files;
        }

        /// <summary>
        /// Тексты страницы бланка 13-02
        /// </summary>
        public virtual IList<ReportText> PrepareTexts(IList<SRAuditoriumsItem> audienceItems, int pageNumber, int totalPages)
        {
            var texts = new List<ReportText>();
            texts.Add(new ReportText(ReportItem.RegionCode.ToString("00"), 16, new PointF(246, 95), new Size(225, 70)));
            texts.Add(new ReportText(ReportItem.GovernmentCode.ToString("000"), 16, new PointF(515, 95), new Size(225, 70)));
            texts.Add(new ReportText(ReportItem.StationCode.ToString("0000"), 16, new PointF(784, 95), new Size(225, 70)));
            texts.Add(new ReportText(ExamItem.SubjectCode.ToString("00"), 16, new PointF(1233, 95), new Size(225, 70)));
            texts.Add(new ReportText(ExamItem.SubjectName.Substring(0, 3).ToUpper(), 16, new PointF(1489, 95), new Size(249, 70)));

            var examDate = DateTime.ParseExact(ExamItem.ExamDate, "yyyy.MM.dd", null);
            texts.Add(new ReportText(examDate.ToString("dd"), 16, new PointF(1964, 95), new Size(140, 70)));
            texts.Add(new ReportText(examDate.ToString("MM"), 16, new PointF(2204, 95), new Size(140, 70)));
            texts.Add(new ReportText(examDate.ToString("yyyy"), 16, new PointF(2445, 95), new Size(234, 70)));

            texts.Add(new ReportText(ExamItem.DirectorShortName, 16, new PointF(955, 1980), new PointF(1567, 2071)));
            if (PrintAgentName)
            {
                texts.Add(new ReportText(ExamItem.AuthorizedGekFirst.FIO, 16, new PointF(955, 2130), new PointF(1567, 2225)));
                texts.Add(new ReportText(ExamItem.AuthorizedGekSecond.FIO, 16, new PointF(955, 2282), new PointF(1567, 2378)));
            }
            texts.Add(new ReportText(GenerateRegistrationCode(ExamItem.PlantingDate).ToString(), 16, new PointF(1753, 2282), new PointF(2365, 2378)));

            foreach (var audience in audienceItems)
            {
                var top = 802 + AudienceRowHeight * audienceItems.IndexOf(audience);
                texts.Add(new ReportText(audience.AuditoriumCode.PadLeft(4, '0'), 15, new PointF(95, top), new Size(525, Convert.ToInt32(AudienceRowHeight))));
                if (ParticipantAuditoriumsOnly)
                {
                    PrintCount(texts, audience.PlantingPeoples, top);
                }
            }
            if (ParticipantAuditoriumsOnly)
            {
                PrintCount(texts, audienceItems.Sum(x => x.PlantingPeoples), 802 + AudienceRowHeight * AudiencesOnPage);
            }

            texts.Add(new ReportText(pageNumber.ToString(), 16, new PointF(2953, 2283), new PointF(3089, 2377)));
            texts.Add(new ReportText(totalPages.ToString(), 16, new PointF(3176, 2283), new PointF(3312, 2377)));
            if (pageNumber > 1)
            {
                PrintXXX(texts);
            }
            texts.Add(new ReportText(PersonalNumber, 16, new PointF(2410, 2282), new PointF(2865, 2378)));
            return texts;
        }

        /// <summary>
        /// Число участников по клеткам сотен, десятков и единиц строки
        /// </summary>
        private void PrintCount(List<ReportText> texts, long count, float top)
        {
            var y = top + AudienceRowHeight / 2 + 3;
            texts.Add(ReportText.Center((count / 100 % 10).ToString(), 15, new PointF(1912, y)));
            texts.Add(ReportText.Center((count / 10 % 10).ToString(), 15, new PointF(1972, y)));
            texts.Add(ReportText.Center((count % 10).ToString(), 15, new PointF(2032, y)));
        }

        /// <summary>
        /// Перечеркивает на страницах продолжения поля, которые заполняются только на первой
        /// </summary>
        protected virtual void PrintXXX(List<ReportText> texts)
        {
            texts.Add(ReportText.Center("X X X", 15, new PointF(428, 491)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(1561, 491)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(2237, 491)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(3333, 491)));
        }

        /// <summary>
        /// Поля, перечеркнутые уже на первой странице (у бланка 13-02 таких нет)
        /// </summary>
        protected virtual void PrintXxxOnFirstPage(List<ReportText> texts)
        {
        }
    }
}
