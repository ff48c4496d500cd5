/*
 * Serializes a station's exam data into a PpeForm18 XML document. The report and exam items come
 * through the base constructor. Marshal reads them together with the observer names that callers
 * set after construction, and subclasses supply ReportNumber.
 */
using System;
using System.Xml;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    abstract class Ppe18ReportBase : StationMachineReport
    {
        protected abstract string ReportNumber { get; }

        protected Ppe18ReportBase(StationsReportItem reportItem, StationsReportExamsItem examItem)
            : base(reportItem, examItem)
        {
        }

        public bool PrintPublicObserverName { get; set; }
        public string PublicObserverFio { get; set; }
        public string PublicObserverFullFio { get; set; }
        public Guid PublicObserverId { get; set; }
        public int ExamForm { get; set; }

        public string DirectorShortName
        {
            get
            {
                return ExamItem.DirectorShortName;
            }
        }

        public override string Marshal()
        {
            var doc = new XmlDocument();

            // OuterXml includes this declaration in the returned string.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));

            var root = doc.CreateElement("PpeForm18");
            doc.AppendChild(root);

            var el = doc.CreateElement("RegionCode");
            // Codes are zero-padded to fixed widths: region 7 becomes "07", government code 5
            // becomes "005", station 12 becomes "0012" and subject 3 becomes "03".
            el.InnerText = ReportItem.RegionCode.ToString("00");
            root.AppendChild(el);

            el = doc.CreateElement("MouoCode");
            el.InnerText = ReportItem.GovernmentCode.ToString("000");
            root.AppendChild(el);

            el = doc.CreateElement("PpeCode");
            el.InnerText = ReportItem.StationCode.ToString("0000");
            root.AppendChild(el);

            el = doc.CreateElement("ExamCode");
            el.InnerText = ExamItem.SubjectCode.ToString("00");
            root.AppendChild(el);

            el = doc.CreateElement("ExamName");
            // Requires a subject name of at least three characters; "History" gives "HIS".
            el.InnerText = ExamItem.SubjectName.Substring(0, 3).ToUpper();
            root.AppendChild(el);

            el = doc.CreateElement("ExamDate");
            // ExamDate must match yyyy.MM.dd exactly or ParseExact throws; "2014.06.05" becomes
            // "050614".
            var exDate = DateTime.ParseExact(ExamItem.ExamDate, "yyyy.MM.dd", null);
            el.InnerText = exDate.ToString("ddMMyy");
            root.AppendChild(el);

            el = doc.CreateElement("AuthReprGek");
            // Left empty unless PrintAgentName is set and the report item has an agent.
            el.InnerText = PrintAgentName && ReportItem.Agent != null ? ReportItem.Agent.FIO : string.Empty;
            root.AppendChild(el);

            el = doc.CreateElement("RegistrationCode");
            el.InnerText = GenerateRegistrationCode(ExamItem.PlantingDate).ToString();
            root.AppendChild(el);

            el = doc.CreateElement("ObserverShort");
            el.InnerText = PublicObserverFio;
            root.AppendChild(el);

            el = doc.CreateElement("ObserverFull");
            el.InnerText = PublicObserverFullFio;
            root.AppendChild(el);

            return doc.OuterXml;
        }
    }
}
