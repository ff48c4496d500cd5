/*
 * Produces printable pages for opus blanks: a registration blank and writing blanks for a given
 * work code, plus manual writing blanks without a code. Each blank class renders images, and every
 * image is wrapped in a PrintPageContent. The view's DuplexPrint flag chooses between the
 * two-sided and one-sided layouts. SetCodeRangeInfo fills the view's remaining and used code
 * counts from a code range service created for the current key.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.StationsReport.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting.ReportQueries;
using RBD.Client.Services;
using RBD.Client.Services.CodeRanges;

namespace RBD.Client.Forms.Reporting.MVP
{
/// <summary>
/// Бланки опуса.
/// </summary>
    public class OpusBlankPresenter : BlankPresenter
    {
    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name="form">Вызывающая форма.</param>
        public OpusBlankPresenter(System.Type form) : base(form)
        {
        }

    /// <summary>
    /// Устанавливает значения сервиса диапазонов кодов.
    /// </summary>
        protected override void SetCodeRangeInfo()
        {
            CodeRange = CodeRangeServiceFactory.Create(ServicesPresenter.Key);
            View.RemainingCodes = CodeRange.GetRemainingCodes();
            View.UsedCodes = CodeRange.GetUsedCodesCount();
        }

    /// <summary> 
    /// Получает страницы печати для бланка регистрации.
    /// </summary>
    /// <param name="workCode">Код работы.</param>
    /// <returns>Страницы печати.</returns>
        protected override IEnumerable<PrintPageContent> GetRegistrationBlanks(string workCode)
        {
            // The registration blank receives a report item that holds only the work code.
            var blank = new RegistrationOpusBlank(
                new ReportItem(workCode) 
                { 
                }
                );
            var result = blank.GenerateImages();
            return result.Select(x => new PrintPageContent(x));
        }

    /// <summary>
    /// Получает страницы печати для бланка ответов.
    /// </summary>
    /// <param name="workCode">Код работы.</param>
    /// <returns>Страницы печати.</returns>
        protected override IEnumerable<PrintPageContent> GetWritingBlanks(string workCode)
        {
            var result = new List<PrintPageContent>();
            List<PrintPageContent> writingBlanks;
            if (View.DuplexPrint)
            {
                // In duplex mode a single empty page is placed once at the front, not before each
                // copy.
                result.Add(PrintPageContent.Empty);
                var blank = new TwoSideWritingOpusBlank(
                    new ReportItem(workCode));
                writingBlanks = blank.GenerateImages().Select(x => new PrintPageContent(x)).ToList();
            }
            else
            {
                var blank = new OneSideWritingOpusBlank(
                    new ReportItem(workCode));
                writingBlanks = blank.GenerateImages().Select(x => new PrintPageContent(x)).ToList();
            }

            // The same page objects are appended SetedWritingBlankCount times. For example, duplex
            // with two generated images and a count of 3 gives 1 + 6 = 7 pages. A count of 0 or
            // less leaves only the leading empty page in duplex, or nothing otherwise.
            for (int i = 0; i < View.SetedWritingBlankCount; i++) result.AddRange(writingBlanks);
            
            return result;
        }

    /// <summary>
    /// Получает страницы печати для бланка ручной .
    /// </summary>
    /// <returns>Страницы печати.</returns>
        protected override IEnumerable<PrintPageContent> GetManualWritingBlanks()
        {
            // Manual blanks carry no work code and are returned once, without the copy count or a
            // leading empty page.
            if (View.DuplexPrint)
            {
                var blank = new ManualTwoSideWritingOpusBlank();
                return blank.GenerateImages().Select(x => new PrintPageContent(x)).ToList();
            }
            
            var blankOneSide = new ManualOneSideWritingOpusBlank();
            return blankOneSide.GenerateImages().Select(x => new PrintPageContent(x)).ToList();

        }
    }
}
