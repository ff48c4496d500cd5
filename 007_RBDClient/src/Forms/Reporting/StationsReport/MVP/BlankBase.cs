/*
 * Renders exam blank images by printing text onto TIFF templates stored as resources. BlankBase
 * holds the report item and the shared helpers: a temporary TIFF path, an application-data folder
 * per version, XML output of the blank work code, and code strings built from the resolved
 * IKeyCode and the current time. The auto opus blank prints SecreCode and the work code at fixed
 * positions on its template. The manual blank returns its template with no text and uses an empty
 * report item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Components.Version;
using RBD.Client.Interfaces;
using RBD.Common;
using RBD.Resources;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    abstract class BlankBase
    {
        protected const int FontSize = 19;
        protected const int SecretFontSize = 5;
        protected ReportItem ReportItem;

        protected BlankBase(ReportItem reportItem)
        {
            ReportItem = reportItem;
        }

        /// <summary>
        /// A GUID keeps each temporary name unique, and the name is appended straight after
        /// StationReportPath with no separator added.
        /// </summary>
        protected string NewTempTiffFileName()
        {
            return string.Format("{0}{1}.tiff", FolderService.StationReportPath, Guid.NewGuid());
        }

        /// <summary>
        /// The service is resolved from the container on every access rather than stored.
        /// </summary>
        static IFolderService FolderService {
            get { return WinsdorContainer.GetContainer.Resolve<IFolderService>(); }
        }

        protected DirectoryInfo GetAppDataFolder()
        {
            // The folder sits under the user's ApplicationData and is named from a fixed prefix
            // and the application version; it is created if missing, so each version gets its own
            // folder.
            var dataFolder = new DirectoryInfo(String.Format("{0}/{1}/", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                             string.Format("{0}_{1}", "TORNETOR", VersionHelper.ApplicationVersion())));
            if (!dataFolder.Exists)
            {
                dataFolder.Create();
            }
            return dataFolder;
        }

        /// <summary>
        /// Returns an XML string with a UTF-8 declaration and a PPEBlankForm root that holds a
        /// single BlankWorkCode element.
        /// </summary>
        public string Marshal()
        {
            XmlDocument doc = new XmlDocument();

            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            var node = doc.CreateElement("PPEBlankForm");
            doc.AppendChild(node);

            var node1 = doc.CreateElement("BlankWorkCode");
            node1.InnerText = ReportItem.BlankWorkCode;
            node.AppendChild(node1);
            return doc.OuterXml;
        }

        protected string SecreCode
        {
            // The format is region.government.school/time, with "000" and "000000" used when the
            // key is not at MOYO or school level; for example, a MOYO-level key in region 77 with
            // government code 5 gives "77.5.000000/" followed by the current local time as text.
            get {return string.Format("{0}.{1}.{2}/{3}", Key.RegionCode, (Key.IsMoyo || Key.IsSchool) ? Key.MOYO.GovernmentCode.ToString() : "000", Key.IsSchool ? Key.OY.SchoolCode.ToString() : "000000", DateTime.Now.ToLocalTime());}
        }

        protected string SecreCodeRegion
        {
            get { return string.Format("{0}/{1}",Key.RegionCode, DateTime.Now.ToLocalTime()); }
        }

        /// <summary>
        /// Resolved from the container on every access, so the codes always reflect the key that is
        /// currently registered.
        /// </summary>
        protected static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
    }

    class OneSideWritingOpusBlank : BlankBase
    {

        public OneSideWritingOpusBlank(ReportItem opusReportItem)
            : base(opusReportItem)
        {
        }

        public List<Bitmap> GenerateImages()
        {
            const string resourceName = "OpusBlankWritingOneSidedPrintingAuto";
            byte[] img = ResourceWrapper.GetTiffInDyte(resourceName);
            var images = new List<Bitmap>();
            // The helper is built from the template bytes, and its bitmap is added to the list
            // before the using block disposes the helper.
            using (var ReportHelper = RbdImageHelper.RbdImageHelperFromByte(img))
            {
                var texts = PrepareTexts();

                ReportHelper.AddText(texts);
                images.Add(ReportHelper.Bitmap);
            }
            return images;
        }

        private IEnumerable<ReportText> PrepareTexts()
        {
            // Two texts are placed in fixed pixel boxes: SecreCode in the small font and the work
            // code in the large font.
            return new List<ReportText>
                       {
                           new ReportText(SecreCode, SecretFontSize,
                                            new PointF(205, 3370), new Size(365, 50)),
                           
                           new ReportText(ReportItem.BlankWorkCode, FontSize,
                                            new PointF(1620, 562), new Size(638, 101))
                       }
                ;
        }
    }


    class ManualOneSideWritingOpusBlank : BlankBase
    {

        /// <summary>
        /// An empty report item is enough here because this blank prints no text.
        /// </summary>
        public ManualOneSideWritingOpusBlank()
            : base(new ReportItem(""))
        {
        }

        public List<Bitmap> GenerateImages()
        {
            const string resourceName = "OpusBlankWritingOneSidedPrintingManual";
            byte[] img = ResourceWrapper.GetTiffInDyte(resourceName);
            var images = new List<Bitmap>();
            using (var ReportHelper = RbdImageHelper.RbdImageHelperFromByte(img))
            {
                images.Add(ReportHelper.Bitmap);
            }
            return images;
        }
    }

}
