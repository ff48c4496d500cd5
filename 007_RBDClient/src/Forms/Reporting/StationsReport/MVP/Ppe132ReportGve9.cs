/*
 * Builds the positioned text fragments for one page of a station report, each with a font size and
 * either a point plus size or two corner points, for the form whose resource name this class
 * returns. PrepareTexts fills in the header codes, subject and exam date, and the signatories. It
 * then adds one row per auditorium, with participant counts split into digit cells, followed by a
 * total row, the page numbers and PersonalNumber. Pages after the first also get "X X X" marks
 * from PrintXXX. ReportItem, ExamItem, the flags, AudienceRowHeight, PersonalNumber and
 * GenerateRegistrationCode are inherited.
 */
using System.Drawing;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    class Ppe132ReportGve9 : Ppe132Report
    {
        public Ppe132ReportGve9(StationsReportItem reportItem, StationsReportExamsItem examItem) : base(reportItem, examItem)
        {
        }

        protected override string ResourceName
        {
            get { return "_13_02_blank_gve9"; }
        }

        public override System.Collections.Generic.IList<ReportText> PrepareTexts(System.Collections.Generic.IList<SRAuditoriumsItem> audienceItems, int pageNumber, int totalPages)
        {
            System.Collections.Generic.List<ReportText> texts = new System.Collections.Generic.List<ReportText>();
            // RegionCode
            string region = ReportItem.RegionCode.ToString("00");
            // Format "00" pads to at least two digits, so region 7 prints as "07".
            texts.Add(new ReportText(region, 16, new PointF(246, 95), new Size(225, 70)));
            // Код ОО
            string government = ReportItem.GovernmentCode.ToString("000");
            texts.Add(new ReportText(government, 16, new PointF(515, 95), new Size(225, 70)));
            // Station code is padded to four digits, so 12 prints as "0012".
            string station = ReportItem.StationCode.ToString("0000");
            texts.Add(new ReportText(station, 16, new PointF(784, 95), new Size(225, 70)));
            // Код предмета
            string subject = ExamItem.SubjectCode.ToString("00");
            texts.Add(new ReportText(subject, 16, new PointF(1233, 95), new Size(225, 70)));
            // Uses the first three characters of the subject short name in upper case; Substring
            // throws ArgumentOutOfRangeException if the name is shorter than three characters.
            string subjectShortName = RBD.Client.Domain.DatSubjects.Find(ExamItem.SubjectCode).SubjectShortName.Substring(0, 3).ToUpper();
            texts.Add(new ReportText(subjectShortName, 16, new PointF(1489, 95), new Size(249, 70)));
            // Дата экзамена
            var date = System.DateTime.ParseExact(ExamItem.ExamDate, "yyyy.MM.dd", null);
            // ExamDate must match "yyyy.MM.dd" exactly or ParseExact throws FormatException; the
            // parts are printed into separate day, month and year boxes.
            texts.Add(new ReportText(date.ToString("dd"), 16, new PointF(1964, 95), new Size(140, 70))); //день
            texts.Add(new ReportText(date.ToString("MM"), 16, new PointF(2204, 95), new Size(140, 70)));//месяц
            texts.Add(new ReportText(date.ToString("yyyy"), 16, new PointF(2445, 95), new Size(234, 70)));//год
            // Руководитель ОО
            string director = ExamItem.DirectorShortName;
            // From here, boxes are given by top-left and bottom-right corners instead of a size.
            texts.Add(new ReportText(director, 16, new PointF(955, 1980), new PointF(1567, 2071)));
            // Both GEK member names are printed only when PrintAgentName is set.
            if (PrintAgentName)
            {
                var firstGekAgent = ExamItem.AuthorizedGekFirst;
                string agent = firstGekAgent.FIO;
                texts.Add(new ReportText(agent, 16, new PointF(955, 2130), new PointF(1567, 2225)));
                // Второй член ГЭК
                var secondGekAgent = ExamItem.AuthorizedGekSecond;
                string agent2 = secondGekAgent.FIO;
                texts.Add(new ReportText(agent2, 16, new PointF(955, 2282), new PointF(1567, 2378)));
            }
            string registrationCode = GenerateRegistrationCode(ExamItem.PlantingDate).ToString();
            texts.Add(new ReportText(registrationCode, 16, new PointF(1753, 2282), new PointF(2365, 2378)));

            foreach (SRAuditoriumsItem auditoriumsItem in audienceItems)
            {
                // Row offset comes from IndexOf, which finds the first match, so duplicate entries
                // land on the same row; with index 2, top is 802 + 2 * AudienceRowHeight.
                float top = 802 + AudienceRowHeight * audienceItems.IndexOf(auditoriumsItem);
                // Codes shorter than four characters are left-padded with zeros; longer ones are
                // kept as is.
                string audience = auditoriumsItem.AuditoriumCode.PadLeft(4, '0');
                texts.Add(new ReportText(audience, 15, new PointF(95, top), new Size(525, System.Convert.ToInt32(AudienceRowHeight))));

                if (ParticipantAuditoriumsOnly)
                {
                    // Digits are centred vertically in the row, 3 units below its middle.
                    var localtop = top + AudienceRowHeight / 2 + 3;
                    // The count is split into hundreds, tens and units cells 60 apart: 157 gives
                    // 1, 5, 7, and 1157 also prints 1, 5, 7 because the thousands digit is
                    // dropped.
                    texts.Add(ReportText.Center((auditoriumsItem.PlantingPeoples / 100 % 10).ToString(), 15, new PointF(1900 + 12, localtop)));
                    texts.Add(ReportText.Center((auditoriumsItem.PlantingPeoples / 10 % 10).ToString(), 15, new PointF(1960 + 12, localtop)));
                    texts.Add(ReportText.Center((auditoriumsItem.PlantingPeoples % 10).ToString(), 15, new PointF(2020 + 12, localtop)));
                }
            }

            if (ParticipantAuditoriumsOnly)
            {
                // An empty list sums to 0 and prints 0 0 0.
                var sum = audienceItems.Sum(x => x.PlantingPeoples);
                // The total row is always at index 10, whatever the number of items on the page.
                float top = 802 + AudienceRowHeight * 10;
                texts.Add(ReportText.Center((sum / 100 % 10).ToString(), 15, new PointF(1900 + 12, top + AudienceRowHeight / 2 + 3)));
                texts.Add(ReportText.Center((sum / 10 % 10).ToString(), 15, new PointF(1960 + 12, top + AudienceRowHeight / 2 + 3)));
                texts.Add(ReportText.Center((sum % 10).ToString(), 15, new PointF(2020 + 12, top + AudienceRowHeight / 2 + 3)));
            }

            //page number
            
            texts.Add(new ReportText(pageNumber.ToString(), 16, new PointF(2953, 2283), new PointF(3089, 2377)));
            texts.Add(new ReportText(totalPages.ToString(), 16, new PointF(3176, 2283), new PointF(3312, 2377)));

            // Only pages after the first get the "X X X" marks.
            if (pageNumber > 1)
            {
                PrintXXX(texts);
            }
            // PersonalNumber is added last, after any marks.
            texts.Add(new ReportText(PersonalNumber, 16, new PointF(2410, 2282), new PointF(2865, 2378)));
            return texts;
        }

        protected override void PrintXXX(System.Collections.Generic.List<ReportText> texts)
        {
            // Three centred marks on the same line, at different horizontal positions.
            texts.Add(ReportText.Center("X X X", 15, new PointF(428, 492)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(1715, 492)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(3333, 492)));
        }
    }
}
