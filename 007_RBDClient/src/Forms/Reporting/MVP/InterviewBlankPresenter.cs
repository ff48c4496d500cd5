/*
 * Blank presenter for interviews. For each work code it produces only registration pages, drawn
 * from the interview blank template, and it returns empty lists for writing blanks and manual
 * writing blanks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Forms.Reporting.StationsReport.MVP;
using RBD.Client.Forms.Reporting.StationsReport.MVP.InterviewBlanks;
using RBD.Client.Services;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class InterviewBlankPresenter : OpusBlankPresenter
    {
        public InterviewBlankPresenter(Type form) : base(form)
        {
        }

        protected override IEnumerable<PrintPageContent> GetRegistrationBlanks(string workCode)
        {
            var blank = new InterviewBlank(new ReportItem(workCode));
            var bitmaps = blank.GenerateImages();
            // Each generated bitmap becomes one print page, so one interview blank gives one page.
            return bitmaps.Select(x => new PrintPageContent(x));
        }

        protected override IEnumerable<PrintPageContent> GetWritingBlanks(string workCode)
        {
            // An empty list rather than null lets the base presenter enumerate the result without
            // a check.
            return new List<PrintPageContent>();
        }

        protected override IEnumerable<PrintPageContent> GetManualWritingBlanks()
        {
            return new List<PrintPageContent>();
        }
    }
}
