/*
 * GVE-specific behaviour plugged into the BlankPresenter hooks. The constructor subscribes to the
 * view's participant selector event. The handler for that event turns the current exam, subject
 * and wave selection into exam IDs and passes them to a new dialog presenter. The overrides supply
 * the GVE code range and counts, registration pages, and writing pages that start with one empty
 * left page and repeat per requested set. They also supply manual writing pages and a duplex check
 * that asks the user before printing without confirmed duplex support.
 */
using System;
using System.Linq;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class GveBlankPresenter : BlankPresenter
    {
        /// <summary>
        /// Test type code that the subject and wave filters below require, so only exams with this
        /// code are offered.
        /// </summary>
        private const int GveTestTypeCode = 5;

        public GveBlankPresenter(Type form)
            : base(form)
        {
            View.ShowParticipantCalculateSelector += ViewOnShowParticipantCalculateSelector;
        }

        /// <summary>
        /// Picks exam IDs in order of precedence: a selected exam wins, otherwise subject plus wave
        /// filter all exams, otherwise wave alone does. With a subject but no wave, or with nothing
        /// selected, the array stays { 0 }. Either filter can produce an empty array.
        /// </summary>
        private void ViewOnShowParticipantCalculateSelector()
        {
            int[] examIds = new[] { 0 };
            if (View.SelectedExam != null)
            {
                examIds = new[] { View.SelectedExam.Value };

            }
            else
            {
                if (View.SelectedSubject != null && View.SelectedWave != null)
                {
                    var exams = DatExams.FindAll();
                    examIds = exams.Where(x => x.TestTypeCode == GveTestTypeCode
                                               && x.SubjectCode.SubjectCode == View.SelectedSubject.Value 
                                               && x.WaveCode == View.SelectedWave.Value)
                        .Select(x => x.ExamGlobalID)
                        .ToArray();
                }
                else
                {
                    if (View.SelectedWave != null)
                    {
                        var exams = DatExams.FindAll();
                        examIds = exams.Where(x => x.TestTypeCode == GveTestTypeCode && x.WaveCode == View.SelectedWave.Value)
                        .Select(x => x.ExamGlobalID)
                        .ToArray();
                    }
                }
            }

            View.ParticipantCalculatePresenter = 
                new Dialogs.MVP.StationWithAppointmentParticipantDictionaryDialogPresenter(typeof (Dialogs.SchoolDictionaryDialog), examIds);
        }

        protected override void SetCodeRangeInfo()
        {
            // CodeRange must be assigned first, because the two view assignments below read from
            // it.
            CodeRange = Services.CodeRanges.GveCodeRangeService.Create();
            View.RemainingCodes = CodeRange.GetRemainingCodes();
            View.UsedCodes = CodeRange.GetUsedCodesCount();
        }

        protected override System.Collections.Generic.IEnumerable<Services.PrintPageContent> 
            GetRegistrationBlanks(string workCode)
        {
            var report = new StationsReport.MVP.RegistrationGveBlank(new StationsReport.MVP.ReportItem(workCode));
            var images = report.GenerateImages();
            return images.Select(x => new Services.PrintPageContent(x));
        }

        protected override System.Collections.Generic.IEnumerable<Services.PrintPageContent> 
            GetWritingBlanks(string workCode)
        {
            var blanks = new System.Collections.Generic.List<Services.PrintPageContent>();
            // вставляем пустую страницу для левого бланка на развороте
            blanks.Add(Services.PrintPageContent.Empty); 
            // ToList builds the page objects once, and each loop pass appends those same
            // instances. For example, two images and a SetedWritingBlankCount of 3 give 1 + 6 = 7
            // pages, while a count of 0 leaves only the empty page.
            var report = new StationsReport.MVP.TwoSideWritingGveBlank(new StationsReport.MVP.ReportItem(workCode));
            var images = report.GenerateImages()
                .Select(x => new Services.PrintPageContent(x))
                .ToList();
            for (var i = 0; i < View.SetedWritingBlankCount; i++)
                blanks.AddRange(images);
            return blanks;
        }

        protected override System.Collections.Generic.IEnumerable<Services.PrintPageContent> GetManualWritingBlanks()
        {
            var report = new StationsReport.MVP.ManualTwoSideWritingGveBlank();
            var manualBlank = report.GenerateImages().Select(x => new Services.PrintPageContent(x)).ToList();
            return manualBlank;
        }

        protected override bool CanPrint()
        {
            // Returns true without prompting when the driver reports duplex support. Otherwise the
            // user is asked whether to continue two-sided printing, and only Yes lets printing go
            // on.
            if (this.Dialog.PrinterSettings.CanDuplex)
                return true;
            var mb =
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    CurrentView,
                    "Была выбрана двусторонняя печать бланков.\nДрайвер принтера не подтвердил возможность двусторонней печати.\nПродолжить двустороннюю печать?",
                    "Внимание",
                    System.Windows.Forms.MessageBoxButtons.YesNo);
            return mb == System.Windows.Forms.DialogResult.Yes;
        }
    }
}
