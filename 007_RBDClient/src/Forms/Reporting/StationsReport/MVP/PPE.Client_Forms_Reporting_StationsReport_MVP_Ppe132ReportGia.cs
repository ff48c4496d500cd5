/*
 * Builds the positioned text items for one page of a stations report form. It does this by
 * overriding the template choice, the text layout and the cross-out marks of its base report.
 * PrepareTexts fills in, in this order: the header codes and exam date, the officials' names, the
 * registration code and one row per auditorium. It then adds an optional participant total, the
 * page counters and the personal number, and on pages after the first it calls PrintXXX. All
 * coordinates are fixed positions on the chosen template image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Services;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    internal class Ppe132ReportGia : Ppe132Report
    {
        public Ppe132ReportGia(StationsReportItem reportItem, StationsReportExamsItem examItem)
            : base(reportItem, examItem)
        { }

        protected override string ResourceName
        {
            get
            {
                // The blank template switches on Modules.IsUltimateGia9, the same flag that turns
                // off the cross-out marks in PrintXXX.
                return Modules.IsUltimateGia9 ? "_13_02_blank_gia_selvotor" : "_13_02_blank_gia";
            }
        }

        public override IList<ReportText> PrepareTexts(IList<SRAuditoriumsItem> audienceItems, int pageNumber, int totalPages)
        {
            var texts = new List<ReportText>();
            // The format "00" pads to at least two digits without truncating, so 7 gives "07" and
            // 123 stays "123".
            var regionText = ReportItem.RegionCode.ToString("00");
            texts.Add(new ReportText(regionText, 16, new PointF(246, 95), new Size(225, 70)));

            var govSubCodeText = ReportItem.GovernmentCode.ToString("000");
            texts.Add(new ReportText(govSubCodeText, 16, new PointF(515, 95), new Size(225, 70)));

            var stationCodeText = ReportItem.StationCode.ToString("0000");
            texts.Add(new ReportText(stationCodeText, 16, new PointF(784, 95), new Size(225, 70)));

            var subjectCode = ExamItem.SubjectCode.ToString("00");
            texts.Add(new ReportText(subjectCode, 16, new PointF(1233, 95), new Size(225, 70)));

            // Substring(0, 3) needs a subject name of at least three characters; a shorter name
            // throws ArgumentOutOfRangeException.
            var subject = ExamItem.SubjectName.Substring(0, 3).ToUpper();
            texts.Add(new ReportText(subject, 16, new PointF(1489, 95), new Size(249, 70)));

            // The exam date string must match the dotted year-month-day pattern exactly or
            // ParseExact throws FormatException; the null provider means the current culture is
            // used.
            var examDate = System.DateTime.ParseExact(ExamItem.ExamDate, "yyyy.MM.dd", null);
            texts.Add(new ReportText(examDate.ToString("dd"), 16, new PointF(1964, 95), new Size(140, 70)));
            texts.Add(new ReportText(examDate.ToString("MM"), 16, new PointF(2204, 95), new Size(140, 70)));
            texts.Add(new ReportText(examDate.ToString("yyyy"), 16, new PointF(2445, 95), new Size(234, 70)));

            var directorName = ExamItem.DirectorShortName;
            texts.Add(new ReportText(directorName, 16, new PointF(955, 1980), new PointF(1567, 2071)));

            // Both officials come from the current exam item.
            if (PrintAgentName)
            {
                var gek1Name = ExamItem.AuthorizedGekFirst.FIO;
                texts.Add(new ReportText(gek1Name, 16, new PointF(955, 2130), new PointF(1567, 2225)));

                var gek2Name = ExamItem.AuthorizedGekSecond.FIO;
                texts.Add(new ReportText(gek2Name, 16, new PointF(955, 2282), new PointF(1567, 2378)));
            }
            var registrationCode = GenerateRegistrationCode(ExamItem.PlantingDate).ToString();
            texts.Add(new ReportText(registrationCode, 16, new PointF(1753, 2282), new PointF(2365, 2378)));

            foreach (var audience in audienceItems)
            {
                // Each row's top is 802 plus the row height times its list index, so index 2 sits
                // two rows below 802; IndexOf returns the first match, so a repeated item would
                // share a row.
                var rowApPosition = 802 + AudienceRowHeight * audienceItems.IndexOf(audience);

                var audCode = audience.AuditoriumCode.PadLeft(4, '0');
                texts.Add(new ReportText(audCode, 15, new PointF(95, rowApPosition), new Size(525, Convert.ToInt32(AudienceRowHeight))));

                if (ParticipantAuditoriumsOnly)
                {
                    // The participant count is split into hundreds, tens and units digits, each
                    // centred in a cell 60 units apart. For example, 127 prints 1, 2, 7, while
                    // 1234 prints 2, 3, 4 because the thousands digit is dropped.
                    texts.Add(ReportText.Center((audience.PlantingPeoples / 100 % 10).ToString(), 15,
                        new PointF(1912, rowApPosition + (AudienceRowHeight / 2) + 3)));
                    texts.Add(ReportText.Center((audience.PlantingPeoples / 10 % 10).ToString(), 15,
                        new PointF(1972, rowApPosition + (AudienceRowHeight / 2) + 3)));
                    texts.Add(ReportText.Center((audience.PlantingPeoples % 10).ToString(), 15,
                        new PointF(2032, rowApPosition + (AudienceRowHeight / 2) + 3)));
                }
            }

            if (ParticipantAuditoriumsOnly)
            {
                var plantingPeoples = audienceItems.Sum(x => x.PlantingPeoples);
                // The total always goes in row slot 10, however many auditoriums the page lists.
                var rowApPosition = 802 + AudienceRowHeight * 10;
                texts.Add(ReportText.Center((plantingPeoples / 100 % 10).ToString(), 15,
                    new PointF(1912, rowApPosition + (AudienceRowHeight / 2) + 3)));
                texts.Add(ReportText.Center((plantingPeoples / 10 % 10).ToString(), 15,
                    new PointF(1972, rowApPosition + (AudienceRowHeight / 2) + 3)));
                texts.Add(ReportText.Center((plantingPeoples % 10).ToString(), 15,
                    new PointF(2032, rowApPosition + (AudienceRowHeight / 2) + 3)));
            }

            texts.Add(new ReportText(pageNumber.ToString(), 16, new PointF(2953, 2283), new PointF(3089, 2377)));
            texts.Add(new ReportText(totalPages.ToString(), 16, new PointF(3176, 2283), new PointF(3312, 2377)));

            if (pageNumber > 1)
            {
                // The marks go into the same list before the personal number is appended.
                PrintXXX(texts);
            }

            texts.Add(new ReportText(PersonalNumber, 16, new PointF(2410, 2282), new PointF(2865, 2378)));
            return texts;
        }

        protected override void PrintXXX(List<ReportText> texts)
        {
            // The four "X X X" marks share height 491 and are drawn only on the template used when
            // IsUltimateGia9 is false.
            if (!Modules.IsUltimateGia9)
            {
                texts.Add(ReportText.Center("X X X", 15, new PointF(428, 491)));
                texts.Add(ReportText.Center("X X X", 15, new PointF(1561, 491)));
                texts.Add(ReportText.Center("X X X", 15, new PointF(2237, 491)));
                texts.Add(ReportText.Center("X X X", 15, new PointF(3333, 491)));
            }
        }
    }
}
