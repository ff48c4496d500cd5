/*
 * Turns one exam at one station into a form in two shapes: an XML document and a list of text
 * items placed over a scanned blank image. The abstract base holds the shared switches (IsTom,
 * ParticipantAuditoriumsOnly, ExamForm), loads the blank named by a subclass's ResourceName and
 * writes the XML. Ppe1303Report supplies the resource name, row height and auditorium filter. It
 * also lays out header fields, one row per auditorium, an optional participant total, page numbers
 * and signature names in image coordinates. Both outputs read the same ReportItem and ExamItem and
 * use the inherited GenerateRegistrationCode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Services;
using RBD.Resources;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    abstract class Ppe132ReportBase : StationMachineReport
    {
        /// <summary>
        /// Only subclasses set this; in Marshal it switches the XML root element name between its
        /// two forms.
        /// </summary>
        public bool IsTom { get; protected set; }

        /// <summary>
        /// When true, auditoriums come from AvgAuditoriums and participant counts are printed;
        /// otherwise ExamAuditoriums are used and count cells stay empty.
        /// </summary>
        public bool ParticipantAuditoriumsOnly { get; set; }

        public int ExamForm { get; set; } 

        protected Ppe132ReportBase(StationsReportItem reportItem, StationsReportExamsItem examItem)
            : base(reportItem, examItem)
        {
        }
        protected abstract string ReportNumber { get; }

        protected abstract string ResourceName { get; }

        /// <summary>
        /// Fetches the TIFF bytes for ResourceName and wraps them in an image helper; an empty or
        /// null ResourceName throws instead of returning a blank image.
        /// </summary>
        protected RbdImageHelper LoadImage()
        {
            if (!String.IsNullOrEmpty(ResourceName))
            {
                byte[] buffer = ResourceWrapper.GetTiffMashForm(ResourceName);                
                return RbdImageHelper.RbdImageHelperFromByte(buffer);
            }
            throw new ApplicationException("Не задан источник данных для бланка");
        }

        /// <summary>
        /// Builds the XML form as a string; element order follows the sequence of AppendChild calls
        /// below.
        /// </summary>
        public override string Marshal()
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.AppendChild(xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement root = xmldoc.CreateElement(IsTom ? "PpeForm1302Tom" : "PpeForm1302");
            
            xmldoc.AppendChild(root);
            
            XmlElement xmlRegionCode = xmldoc.CreateElement("RegionCode");
            // Numeric codes are zero-padded to fixed widths, e.g. region 7 becomes "07" and
            // station 12 becomes "0012".
            xmlRegionCode.InnerText = ReportItem.RegionCode.ToString("00");
            root.AppendChild(xmlRegionCode);

            var xmlGovernmentCode = xmldoc.CreateElement("MouoCode");
            xmlGovernmentCode.InnerText = ReportItem.GovernmentCode.ToString("000");
            root.AppendChild(xmlGovernmentCode);

            var xmlStationCode = xmldoc.CreateElement("PpeCode");
            xmlStationCode.InnerText = ReportItem.StationCode.ToString("0000");
            root.AppendChild(xmlStationCode);

            var xmlSubjectCode = xmldoc.CreateElement("ExamCode");
            xmlSubjectCode.InnerText = ExamItem.SubjectCode.ToString("00");
            root.AppendChild(xmlSubjectCode);

            var xmlSubjectName = xmldoc.CreateElement("ExamName");
            // Takes the first three letters in upper case; a subject name shorter than three
            // characters makes Substring throw.
            xmlSubjectName.InnerText = ExamItem.SubjectName.Substring(0, 3).ToUpper();
            root.AppendChild(xmlSubjectName);

            var xmlDateExam = xmldoc.CreateElement("ExamDate");
            // ExamDate must be exactly "yyyy.MM.dd" or ParseExact throws; "2021.05.24" is written
            // as "240521".
            DateTime examDate = DateTime.ParseExact(ExamItem.ExamDate, "yyyy.MM.dd", null);
            xmlDateExam.InnerText = examDate.ToString("ddMMyy");
            root.AppendChild(xmlDateExam);

            var xmlDirector = xmldoc.CreateElement("HeadPpe");
            xmlDirector.InnerText = ExamItem.DirectorShortName;
            root.AppendChild(xmlDirector);

            var xmlAuthorized = xmldoc.CreateElement("AuthReprGek");
            // The agent's name is written only when PrintAgentName is set and an agent exists;
            // otherwise the element is present but empty.
            xmlAuthorized.InnerText = PrintAgentName && ReportItem.Agent != null ? ReportItem.Agent.FIO : string.Empty;
            root.AppendChild(xmlAuthorized);

            var xmlRegistrationCode = xmldoc.CreateElement("RegistrationCode");
            xmlRegistrationCode.InnerText = GenerateRegistrationCode(ExamItem.PlantingDate).ToString();
            root.AppendChild(xmlRegistrationCode);

            var auditoriumsItem = ParticipantAuditoriumsOnly ? ExamItem.AvgAuditoriums : ExamItem.ExamAuditoriums;
            if (auditoriumsItem != null && auditoriumsItem.Count > 0)
            {
                var xmlAudiences = xmldoc.CreateElement("Audiences");
                root.AppendChild(xmlAudiences);

                // The sort key pads codes to five digits so numeric codes order by value, e.g. "7"
                // ("00007") sorts before "12" ("00012"), not after it as plain string order would
                // put it.
                foreach (var auditorium in auditoriumsItem.OrderBy(x => x.AuditoriumCode != null ? x.AuditoriumCode.PadLeft(5, '0') : "0"))
                {
                    var xmlAudience = xmldoc.CreateElement("audience");

                    var xmlAudienceCode = xmldoc.CreateElement("Room");
                    xmlAudienceCode.InnerText = auditorium.AuditoriumCode.PadLeft(4, '0');
                    xmlAudience.AppendChild(xmlAudienceCode);

                    var xmlAudienceCount = xmldoc.CreateElement("NumberParticipants");
                    // The count is padded to three digits, e.g. 5 becomes "005", and is written
                    // only in participant mode.
                    xmlAudienceCount.InnerText = ParticipantAuditoriumsOnly ? auditorium.PlantingPeoples.ToString("000") : string.Empty;
                    xmlAudience.AppendChild(xmlAudienceCount);

                    xmlAudiences.AppendChild(xmlAudience);
                }
            }
            else
            {
                // With no auditoriums, one empty audience row is still written, so Audiences
                // always holds at least one entry.
                var xmlAudiences = xmldoc.CreateElement("Audiences");
                root.AppendChild(xmlAudiences);

                var xmlAudience = xmldoc.CreateElement("audience");

                var xmlAudienceCode = xmldoc.CreateElement("Room");
                xmlAudienceCode.InnerText = string.Empty;
                xmlAudience.AppendChild(xmlAudienceCode);

                var xmlAudienceCount = xmldoc.CreateElement("NumberParticipants");
                xmlAudienceCount.InnerText = string.Empty;
                xmlAudience.AppendChild(xmlAudienceCount);

                xmlAudiences.AppendChild(xmlAudience);
            }

            
            var result = xmldoc.OuterXml;

            return result;
        }
    }

    internal class Ppe1303Report : Ppe132Report
    {
        public Ppe1303Report(StationsReportItem reportItem, StationsReportExamsItem examItem)
            : base(reportItem, examItem)
        {
        }

        protected override string ResourceName { 
            // The blank image depends on the Rennefen GIA-9 module setting.
            get { return Modules.IsRennefenGia9 ? "ppe_13_03_blank_selvotor" : "ppe_13_03_blank_oge"; } 
        }
        
        protected override string ReportNumber
        {
            get { return "1303"; }
        }

        /// <summary>
        /// Vertical spacing in image pixels between consecutive auditorium rows on the blank.
        /// </summary>
        protected override float AudienceRowHeight
        {
            get { return 106.4f; }
        }

        /// <summary>
        /// Accepts only auditoriums whose IsPreparation is zero.
        /// </summary>
        protected override bool AuditoriumsFilter(SRAuditoriumsItem auditorium)
        {
            return auditorium.IsPreparation == 0;
        }

        /// <summary>
        /// Returns every text item for one printed page; audienceItems are the auditoriums for this
        /// page, and pageNumber and totalPages fill the page counter cells.
        /// </summary>
        public override IList<ReportText> PrepareTexts(IList<SRAuditoriumsItem> audienceItems, int pageNumber, int totalPages)
        {
            List<ReportText> texts = new List<ReportText>();
            
            // регион
            string region = ReportItem.RegionCode.ToString("00");
            texts.Add(new ReportText(region, 16, new PointF(246, 95), new Size(225, 70)));

            // гос
            string government = ReportItem.GovernmentCode.ToString("000");
            texts.Add(new ReportText(government, 16, new PointF(515, 95), new Size(225, 70)));

            // ппэ
            string station = ReportItem.StationCode.ToString("0000");
            texts.Add(new ReportText(station, 16, new PointF(784, 95), new Size(225, 70)));

            // код предмета
            string subjectCode = ExamItem.SubjectCode.ToString("00");
            texts.Add(new ReportText(subjectCode, 16, new PointF(1233, 95), new Size(225, 70)));

            // название предмета
            string subjectName = ExamItem.SubjectName.Substring(0, 3).ToUpper();
            texts.Add(new ReportText(subjectName, 16, new PointF(1489, 95), new Size(249, 70)));

            // дата экзамена
            var examDate = DateTime.ParseExact(ExamItem.ExamDate, "yyyy.MM.dd", null);
            // Day, month and year go into three separate boxes, so the date is split rather than
            // written as one string.
            texts.Add(new ReportText(examDate.ToString("dd"), 16, new PointF(1964, 95), new Size(140, 70)));
            texts.Add(new ReportText(examDate.ToString("MM"), 16, new PointF(2204, 95), new Size(140, 70)));
            texts.Add(new ReportText(examDate.ToString("yyyy"), 16, new PointF(2445, 95), new Size(234, 70)));

            // фио директора
            string directorName = ExamItem.DirectorShortName;
            texts.Add(new ReportText(directorName, 16, new PointF(955, 1980), new PointF(1567, 2071)));

            // Both GEK member names are read only when PrintAgentName is set.
            if (PrintAgentName)
            {
                // первый член гэк
                string gekName = ExamItem.AuthorizedGekFirst.FIO;
                texts.Add(new ReportText(gekName, 16, new PointF(955, 2130), new PointF(1567, 2225)));

                // второй член гэк
                string gekName2 = ExamItem.AuthorizedGekSecond.FIO;
                texts.Add(new ReportText(gekName2, 16, new PointF(955, 2282), new PointF(1567, 2378)));
            }

            // регистрационный код
            string regCode = GenerateRegistrationCode(ExamItem.PlantingDate).ToString();
            texts.Add(new ReportText(regCode, 16, new PointF(1753, 2282), new PointF(2365, 2378)));
            
            foreach (var auditoriumsItem in audienceItems)
            {
                // Row top is 768 plus one row height per position in the list; the third item
                // (index 2) starts at 768 + 2 × 106.4 = 980.8.
                var y = 768 + AudienceRowHeight * audienceItems.IndexOf(auditoriumsItem);

                // The code is padded to four characters and each character gets its own cell 59
                // pixels apart, so "12" prints as 0, 0, 1, 2.
                var code = auditoriumsItem.AuditoriumCode.PadLeft(4, '0');

                for (var i = 0; i < 4; i++)
                {
                    // Text is centred half a row down plus 3 pixels; for index 2 that is 980.8 +
                    // 53.2 + 3 = 1037.
                    texts.Add(ReportText.Center(code[i].ToString(), 15, new PointF(212 + 59 * i, y + AudienceRowHeight / 2 + 3)));
                }

                if (ParticipantAuditoriumsOnly)
                {
                    // The count is split into hundreds, tens and units digits for three cells; 127
                    // prints as 1, 2, 7, and only the last three digits of larger values appear.
                    texts.Add(ReportText.Center((auditoriumsItem.PlantingPeoples / 100 % 10).ToString(), 15, new PointF(1833, y + AudienceRowHeight / 2 + 3)));
                    texts.Add(ReportText.Center((auditoriumsItem.PlantingPeoples / 10 % 10).ToString(), 15, new PointF(1892, y + AudienceRowHeight / 2 + 3)));
                    texts.Add(ReportText.Center((auditoriumsItem.PlantingPeoples % 10).ToString(), 15, new PointF(1951, y + AudienceRowHeight / 2 + 3)));
                }
            }

            if (ParticipantAuditoriumsOnly)
            {
                // The total covers only the auditoriums passed for this page, not the whole exam.
                var total = audienceItems.Sum(x => x.PlantingPeoples);               
                
                // The total row uses the slot after row indices 0 to 9, whatever the number of
                // rows actually printed.
                var y = 768 + AudienceRowHeight * 10;

                // Same digit split as the per-row counts; a total of 1234 prints as 2, 3, 4.
                texts.Add(ReportText.Center((total / 100 % 10).ToString(), 15, new PointF(1833, y + AudienceRowHeight / 2 + 3)));
                texts.Add(ReportText.Center((total / 10 % 10).ToString(), 15, new PointF(1892, y + AudienceRowHeight / 2 + 3)));
                texts.Add(ReportText.Center((total % 10).ToString(), 15, new PointF(1951, y + AudienceRowHeight / 2 + 3)));
            }

            // Номер страницы
            texts.Add(new ReportText(pageNumber.ToString(), 16, new PointF(2953, 2283), new PointF(3089, 2377)));

            // Всего страниц
            texts.Add(new ReportText(totalPages.ToString(), 16, new PointF(3176, 2283), new PointF(3312, 2377)));

            // On pages after the first, header areas are crossed out with "X X X" marks, added
            // before the personal number.
            if (pageNumber > 1)
            {
                PrintXXX(texts);
            }

            // личный номер
            texts.Add(new ReportText(PersonalNumber, 16, new PointF(2410, 2282), new PointF(2865, 2378)));

            return texts;
        }

        /// <summary>
        /// Puts three centred "X X X" marks at fixed points on the blank.
        /// </summary>
        protected override void PrintXXX(List<ReportText> texts)
        {
            texts.Add(ReportText.Center("X X X", 15, new PointF(548, 444)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(1274, 448)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(2328, 448)));
        }
    }
}
