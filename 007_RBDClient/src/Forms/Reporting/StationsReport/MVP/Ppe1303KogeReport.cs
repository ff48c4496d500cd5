/*
 * Builds the positioned text items printed onto one blank page for this exam form, reusing the
 * parent report's machinery and overriding the image resource name, the QR form flag, the text
 * layout and the cross-out marks. PrepareTexts reads header codes and dates from ReportItem and
 * ExamItem, then one row per auditorium, an optional participant total, page numbering and the
 * personal number. Pages after the first also get "X X X" marks from PrintXXX.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    internal class Ppe1303KogeReport : Ppe1303EgeReport
    {
        public Ppe1303KogeReport(StationsReportItem reportItem, StationsReportExamsItem examItem)
            : base(reportItem, examItem)
        { }

        protected override string ResourceName
        {
            get { return "ppe_13_03_blank_koge"; }
        }

        protected override int QrExamForm
        {
            // Признак бланков ККЭ
            get { return 3; }
        }

        /// <summary>
        /// Returns a fresh list on every call; audienceItems supplies the rows for this page only,
        /// while pageNumber and totalPages are printed as given.
        /// </summary>
        public override IList<ReportText> PrepareTexts(IList<SRAuditoriumsItem> audienceItems, int pageNumber, int totalPages)
        {
            var texts = new List<ReportText>();
            // Codes are zero-padded to fixed widths so they fill their boxes, e.g. region 7
            // becomes "07" and station 42 becomes "0042".
            var regionCodeString = ReportItem.RegionCode.ToString("00");
            texts.Add(new ReportText(regionCodeString, 16, new PointF(427, 83), new Size(233, 95)));

            var govCodeString = ReportItem.GovernmentCode.ToString("000");
            texts.Add(new ReportText(govCodeString, 16, new PointF(694, 83), new Size(233, 95)));

            var statCodeString = ReportItem.StationCode.ToString("0000");
            texts.Add(new ReportText(statCodeString, 16, new PointF(962, 83), new Size(232, 95)));

            var subCodeString = ExamItem.SubjectCode.ToString("00");
            texts.Add(new ReportText(subCodeString, 16, new PointF(1318, 82), new Size(233, 96)));

            // Takes the first three letters in upper case, so SubjectName must have at least three
            // characters or Substring throws.
            var subName = ExamItem.SubjectName.Substring(0, 3).ToUpper();
            texts.Add(new ReportText(subName, 16, new PointF(1573, 83), new Size(262, 96)));

            // ExamDate must match "yyyy.MM.dd" exactly or ParseExact throws; day, month and year
            // then go into separate boxes.
            var examDate = DateTime.ParseExact(ExamItem.ExamDate, "yyyy.MM.dd", null);
            texts.Add(new ReportText(examDate.ToString("dd"), 16, new PointF(1964, 95), new Size(140, 70)));
            texts.Add(new ReportText(examDate.ToString("MM"), 16, new PointF(2204, 95), new Size(140, 70)));
            texts.Add(new ReportText(examDate.ToString("yyyy"), 16, new PointF(2445, 95), new Size(234, 70)));

            var directorName = ExamItem.DirectorShortName;
            texts.Add(new ReportText(directorName, 16, new PointF(953, 1975), new Size(613, 96)));

            // The two authorised persons are taken from the exam this blank is for.
            if (PrintAgentName)
            {
                {
                    var agentText = ExamItem.AuthorizedGekFirst.FIO;
                    texts.Add(new ReportText(agentText, 16, new PointF(952, 2128), new Size(612, 96)));
                }

                {
                    var agentText = ExamItem.AuthorizedGekSecond.FIO;
                    texts.Add(new ReportText(agentText, 16, new PointF(952, 2280), new Size(612, 95)));
                }
            }

            var registrationCode = GenerateRegistrationCode(ExamItem.PlantingDate).ToString();
            texts.Add(new ReportText(registrationCode, 16, new PointF(1753, 2282), new PointF(2365, 2378)));

            foreach (var auditory in audienceItems)
            {
                // The row comes from the item's position in the list, so the third item sits at
                // 779 + 2 * AudienceRowHeight; IndexOf returns the first equal item, so equal
                // items share a row.
                var y = 779 + AudienceRowHeight * audienceItems.IndexOf(auditory);
                // Codes shorter than four characters are left-padded, e.g. "12" becomes "0012";
                // only the first four characters are printed, one per cell.
                var code = auditory.AuditoriumCode.PadLeft(4, '0');
                for (var i = 0; i < 4; i++)
                {
                    texts.Add(ReportText.Center(code[i].ToString(), 15, new PointF(153 + 59 * i, y + AudienceRowHeight / 2 + 3)));
                }

                if (ParticipantAuditoriumsOnly)
                {
                    // Splits the count into hundreds, tens and units cells, e.g. 125 prints 1, 2,
                    // 5; any thousands digit is dropped.
                    texts.Add(ReportText.Center(((auditory.PlantingPeoples / 100) % 10).ToString(), 15, new PointF(1529, y + AudienceRowHeight / 2 + 3)));
                    texts.Add(ReportText.Center(((auditory.PlantingPeoples / 10) % 10).ToString(), 15, new PointF(1588, y + AudienceRowHeight / 2 + 3)));
                    texts.Add(ReportText.Center(((auditory.PlantingPeoples / 1) % 10).ToString(), 15, new PointF(1647, y + AudienceRowHeight / 2 + 3)));
                }
            }

            var waveCode = DatExams.Find(ExamItem.ExamGlobalId).WaveCode;
            var networkDelivery = DatLockDates.NetworkDeliveryAllowDate(waveCode).HasValue;

            if (ParticipantAuditoriumsOnly)
            {
                var sum = audienceItems.Sum(x => x.PlantingPeoples);
                // The total goes on the row after ten row slots, below the auditorium rows.
                var y = 779 + AudienceRowHeight * 10;

                texts.Add(ReportText.Center(((sum / 100) % 10).ToString(), 15, new PointF(1529, y + AudienceRowHeight / 2 + 3)));
                texts.Add(ReportText.Center(((sum / 10) % 10).ToString(), 15, new PointF(1588, y + AudienceRowHeight / 2 + 3)));
                texts.Add(ReportText.Center(((sum / 1) % 10).ToString(), 15, new PointF(1647, y + AudienceRowHeight / 2 + 3)));
            }

            texts.Add(new ReportText(pageNumber.ToString(), 16, new PointF(2953, 2283), new PointF(3089, 2377)));
            texts.Add(new ReportText(totalPages.ToString(), 16, new PointF(3176, 2283), new PointF(3312, 2377)));
            // Only pages after the first get the cross-out marks.
            if (pageNumber > 1)
            {
                PrintXXX(texts);
            }

            texts.Add(new ReportText(PersonalNumber, 16, new PointF(2410, 2282), new PointF(2865, 2378)));

            return texts;
        }

        /// <summary>
        /// Draws three centred "X X X" marks at fixed points on the blank.
        /// </summary>
        protected override void PrintXXX(List<ReportText> texts)
        {
            texts.Add(ReportText.Center("X X X", 15, new PointF(496, 445)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(1604, 445)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(2894, 455)));
        }
    }
}
