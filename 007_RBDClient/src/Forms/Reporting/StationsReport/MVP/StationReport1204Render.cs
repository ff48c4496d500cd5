/*
 * Fills a scanned blank TIFF form with a station's region, government and station codes, the exam
 * date, a registration code and a six-digit personal number, stamps a QR code built from the same
 * values, and saves the result as a TIFF file. The abstract base stores the station and exam items
 * at construction and draws the personal number once. Its GenerateImages runs the subclass's
 * Generate unless JournalOnly is set, and in either case then passes itself to an observer
 * resolved from the container. Ppe1204Report builds the model from those items and a key-code
 * service, then hands it to the renderer along with a fresh temp file name.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using PerpetuumSoft.Reporting.DOM;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Interfaces;
using RBD.Client.Services.Reporting;
using System;
using RBD.Resources;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    /// <summary>
    /// Plain data carrier; Ppe1204Report.Generate sets every property before rendering.
    /// </summary>
    public class StationReport1204Model
    {
        public int RegionCode { get; set; }
        public int GovernmentCode { get; set; }
        public int StationCode { get; set; }
        public DateTime ExamDate { get; set; }
        public int RegistrationCode { get; set; }
        public string PersonalNumber { get; set; }
    }

    public class StationReport1204Render
    {
        private string _reportNumber = "1204";

        /// <summary>
        /// Resource key passed to ResourceWrapper.GetTiffMashForm to load the blank form image.
        /// </summary>
        private string ResourName { get { return "ppe_12_04_blank"; } }

        public void GeneratePage(StationReport1204Model model, string filename)
        {
            // The image helper is disposed when the using block ends, so drawing and saving must
            // both happen inside it.
            using (var draw = RbdImageHelper.RbdImageHelperFromByte(ResourceWrapper.GetTiffMashForm(ResourName)))
            {
                // Each ReportText is a string with a top-left point and a box size in form pixel
                // coordinates. Codes are zero-padded to fixed widths: region 7 becomes "07",
                // government 5 becomes "005" and station 42 becomes "0042". The registration code
                // is written without padding.
                var reportTexts = new List<ReportText>
                    {
                         new ReportText(model.RegionCode.ToString("00"),
                             new PointF(96, 176), new Size(165, 95)),
                         new ReportText(model.GovernmentCode.ToString("000"),
                             new PointF(285, 176), new Size(233, 95)),
                         new ReportText(model.StationCode.ToString("0000"),
                             new PointF(538, 176), new Size(232, 95)),

                        new ReportText(model.ExamDate.ToString("dd"), //Экзамен дата дд
                             new PointF(1675, 177), new Size(148, 94)),
                        new ReportText(model.ExamDate.ToString("MM"), //Экзамен дата мм
                             new PointF(1914, 177), new Size(149, 94)),
                        new ReportText(model.ExamDate.ToString("yyyy"), //Экзамен дата гг
                             new PointF(2154, 177), new Size(232, 94)),
                        new ReportText(model.RegistrationCode.ToString(), //Регистрационный номер
                             new PointF(1575, 3319), new Size(612, 95)),

                        //Личный номер
                        new ReportText(model.PersonalNumber, new PointF(986, 3319), new Size(500, 95))
                    };
                draw.AddText(reportTexts);


                // QR content combines the report number "1204", the exam date as formatted by
                // ToExamDateString, and the region and station codes; the remaining arguments are
                // passed as literals.
                var qrcode = QrCodeHelper.GetCode(_reportNumber, 0, 1, 1, 
                        model.ExamDate.ToExamDateString(), 0, model.RegionCode, model.StationCode, 0, 0);
                var image = QrCodeHelper.GetImage(qrcode);
                // The QR image is placed as a 177 by 177 square at (174, 338) on the form.
                var reportImg = new ReportImage(image, new PointF(174, 338), new Size(177, 177));
                draw.AddImage(reportImg);

                draw.Save(filename, ImageFormat.Tiff);
            }
        }
    }

    public abstract class StationMachineReport
    {
        /// <summary>
        /// PersonalNumber is drawn here once, so every Generate call on the same instance reuses
        /// the same number.
        /// </summary>
        protected StationMachineReport(StationsReportItem reportItem,
            StationsReportExamsItem examItem)
        {
            ReportItem = reportItem;
            ExamItem = examItem;
            PersonalNumber = GetRandomNumber();
        }
        /// <summary>
        /// Выводить ли имя ответившего
        /// </summary>
        public bool PrintAgentName { get; set; }
        /// <summary>
        /// Информация об станции для которой необходимо вывести информацию
        /// </summary>
        public StationsReportItem ReportItem { get; private set; }
        /// <summary>
        /// Информация об работе
        /// </summary>
        public StationsReportExamsItem ExamItem { get; private set; }
        /// <summary>
        /// Формировать только журнал регистрации явки
        /// </summary>
        public bool JournalOnly { get; set; }
        /// <summary>
        /// Генерация документов
        /// </summary>
        /// <returns>Имена сгенерированных формаляров</returns>
        public  List<string> GenerateImages()
        {
            // When JournalOnly is true, an empty list is returned, but the observer is still
            // notified.
            var ret = new List<string>();
            if (!JournalOnly)
            {
                ret = Generate();
            }
            // The observer runs after generation, so it sees the instance with its images already
            // produced.
            ReportObserver.GenerateReport(this);
            return ret;
        }

        protected abstract List<string> Generate();

        /// <summary>
        /// Resolved from the container again on every access, with no caching.
        /// </summary>
        private static IReportObserver ReportObserver
        {
            get { return WinsdorContainer.GetContainer.Resolve<IReportObserver>(); }
        }

        public abstract string Marshal();

        protected int GenerateRegistrationCode(DateTime date)
        {
            return RBD.Client.Services.SeatingServices.Seat.RegistrationCode(date);
        }

        private static IFolderService FolderService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IFolderService>(); }
        }

        /// <summary>
        /// A new GUID per call keeps temp names distinct. The folder path is joined to the name
        /// with no separator added.
        /// </summary>
        protected string NewTempTiffFileName()
        {
            return string.Format("{0}{1}.tiff", FolderService.StationReportPath, Guid.NewGuid());
        }

        protected string NewTempTiffFileName(string name)
        {
            return string.Format("{0}{1}.tiff", FolderService.StationReportPath, name);
        }

        protected string GetRandomNumber()
        {
            // The random value is padded to six digits, so 4321 becomes "004321".
            return Services.RandomGenerator.GetNext(999999).ToString("000000");
        }

        public string PersonalNumber { get; private set; }
    }

    /// <summary>
    /// Класс формирует бланк 1204 - де ППЭ
    /// </summary>
    class Ppe1204Report : StationMachineReport
    {
        /// <summary>
        /// Класс формирует бланк 1204 - де ППЭ
        /// </summary>
        /// <param name="reportItem">Информация об станции для которой необходимо вывести информацию</param>
        /// <param name="examItem">Информация об работе</param>
        public Ppe1204Report(StationsReportItem reportItem, StationsReportExamsItem examItem)
            : base(reportItem, examItem)
        { }

        protected override List<string> Generate()
        {
            // Each call writes to a new GUID-named file, so repeated calls do not overwrite
            // earlier output.
            var tempFilename = NewTempTiffFileName();

            var model = new StationReport1204Model
                            {
                                RegionCode = Key.RegionCode,
                                GovernmentCode = ReportItem.GovernmentCode,
                                StationCode = ReportItem.StationCode,
                                ExamDate = DateTime.Parse(ExamItem.ExamDate),
                                PersonalNumber = PersonalNumber,
                                RegistrationCode = GenerateRegistrationCode(this.ExamItem.PlantingDate)
                            };

            var gen = new StationReport1204Render();

            gen.GeneratePage(model, tempFilename);
            return new List<string> { tempFilename };
        }

        public override string Marshal()
        {
            // This report has no marshalled form, so any caller of Marshal gets a
            // NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Supplies the region code for the model; it is resolved from the container on each
        /// access.
        /// </summary>
        private static TORNETOR.Client.Dto.Interfaces.IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>(); } }
    }
}
