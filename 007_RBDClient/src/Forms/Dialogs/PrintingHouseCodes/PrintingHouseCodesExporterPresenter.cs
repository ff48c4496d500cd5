/*
 * Exports printing-house blank numbers to an XML file. ExportCodes asks the user for a target
 * path, expands every code range that the selected range service returns for the printing house
 * into formatted blank numbers, and serializes them through BlankCodes. ExportNumbers does the
 * same for one explicit range, using only the Opus generator and showing no dialog. Numbers are
 * generated lazily and put into an array before the file is opened, so a failure while generating
 * leaves any existing file at that path untouched.
 */
namespace RBD.Client.Forms.Dialogs.PrintingHouseCodes
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using RBD.Client.Common.Enums;
    using RBD.Client.Components;
    using RBD.Client.Domain;
    using RBD.Client.MVP;
    using RBD.Client.Services.BlankCodeGenerators;
    using RBD.Client.Services.CodeRanges;

    using DevExpress.XtraEditors;

    /// <summary>
    ///     The printing house codes exporter presenter.
    /// </summary>
    public class PrintingHouseCodesExporterPresenter : ServicesPresenter
    {
        #region Public Methods and Operators

        /// <summary>
        /// The export codes.
        /// </summary>
        public static void ExportCodes(CodeRangeType rangeType)
        {
            var saveFile = new SaveFileDialog
                {
                    DefaultExt = "xml",
                    FileName = string.Format("PrintingHouseCodes{0}.xml", rangeType == CodeRangeType.Gve ? "Gve" : "Opus")
                };

            DialogResult dialogResult = saveFile.ShowDialog();

            // Cancelling the save dialog ends the export without generating numbers or showing any
            // message.
            if (dialogResult != DialogResult.OK)
                return;

            try
            {
                // ToArray runs the lazy iterator here, inside the try, so errors from the range
                // service or the number generators are logged and shown to the user instead of
                // escaping.
                var numbers = GetPringHouseNumbers(rangeType).ToArray();
                SavePrintingHouseNumbersToFile(numbers, saveFile.FileName);
            }
            catch (System.Exception ex)
            {
                Logger.GetLogger().Error(ex);
                XtraMessageBox.Show(
                    string.Format("При выгрузке номеров произошла ошибка:\n{0}", ex.Message), "Ошибка", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            XtraMessageBox.Show("Файл успешно сохранен\nЗа макетами бланков необходимо обратиться в TELRIZA", "Экспорт номеров бланков");
        }

        private static void SavePrintingHouseNumbersToFile(string[] numbers, string filePath)
        {
            var xmlData = new BlankCodes();
            xmlData.Codes = numbers;

            var serializer = new XmlSerializer(typeof(BlankCodes));

            // FileMode.Create overwrites a file that already exists at the chosen path.
            using (var stream = new FileStream(filePath, FileMode.Create))
            {
                serializer.Serialize(stream, xmlData);
            }
        }

        private static IEnumerable<string> GetPringHouseNumbers(CodeRangeType rangeType)
        {
            var codeRangesService = rangeType == CodeRangeType.Gve ? GveCodeRangeService.Create() : CodeRangeServiceFactory.Create(Key);

            var ranges = codeRangesService.GetRangeForPrintingHouse();

            foreach (RbdCodeRanges item in ranges)
            {
                // Both bounds are inclusive: a range with StartCode 100 and EndCode 102 yields
                // three numbers, and a range whose start is greater than its end yields none.
                for(var code = item.StartCode; code <= item.EndCode; code++)
                {
                    yield return rangeType == CodeRangeType.Gve
                                    ? GveBlanksCodeGenerator.ConstructBlankNumber(code)
                                    : OpusBlankCodeGenerator.ConstructBlankNumber(code);
                }
            }
        }

        /// <summary>
        /// The export numbers.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <param name="startCode">
        /// The start code.
        /// </param>
        /// <param name="endCode">
        /// The end code.
        /// </param>
        public static void ExportNumbers(string fileName, long startCode, long endCode)
        {
            // Unlike ExportCodes, nothing here is caught or reported to the user, so exceptions
            // reach the caller; a startCode greater than endCode writes a file with an empty code
            // list.
            var codes = GetPringHouseNumbers(startCode, endCode).ToArray();
            SavePrintingHouseNumbersToFile(codes, fileName);
        }

        private static IEnumerable<string> GetPringHouseNumbers(long startCode, long endCode)
        {
            for (long code = startCode; code <= endCode;code++)
            {
                yield return  OpusBlankCodeGenerator.ConstructBlankNumber(code);
            }
        }

        #endregion
    }
}
