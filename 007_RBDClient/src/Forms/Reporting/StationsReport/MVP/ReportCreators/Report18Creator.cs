/*
 * Builds one PDF for each public observer of each exam at each station. A Ppe18Report2014 is
 * rendered to page images, merged into a new PDF and the images deleted. Results are yielded
 * lazily and carry a null subject code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RBD.Client.Common.Entity.Reporting.StationsReport;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Services;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP.ReportCreators {
    public class Report18Creator : IReportCreator {
        #region IReportCreator Members
        public IEnumerable<StationReportPdfFile> Execute(IStationsReport view, List<Common.Entity.Reporting.StationsReportItem> dataSource) {
            foreach (var item in dataSource) {
                // Holds the observer documents already printed for this station. It is reset for
                // each station, so repeats are found only within one station's exams.
                var subjectObservers = new List<String>();
                foreach (var exam in item.Exams) {
                    foreach (var publicObserver in exam.PublicObservers) {
                        // This is true when the same document appeared earlier at this station.
                        // For example, an observer listed for two exams gets JournalOnly false on
                        // the first report and true on the second.
                        var journalOnly = subjectObservers.Contains(publicObserver.Document);
                        subjectObservers.Add(publicObserver.Document);

                        var report = new Ppe18Report2014(item, exam) {
                            PrintAgentName = view.PrintAgentFIO,
                            PrintPublicObserverName = true,
                            JournalOnly = journalOnly,
                            ExamForm = view.GetExamForm(),
                            PublicObserverFio = publicObserver.FIO,
                            PublicObserverFullFio = publicObserver.FullFIO,
                            PublicObserverId = publicObserver.StationWorkerId,
                        };

                        var files = MachineReportGenerator.GenerateImage(report);
                        // A report that renders no images yields no file.
                        if (files.Any()) {
                            var pdfFileName = PathHelper.NewPdfFileName();
                            PdfHelper.CreateFromManyImageFiles(files, pdfFileName);
                            FileService.DeleteFiles(files);
                            yield return new StationReportPdfFile { FileName = pdfFileName, SubjectCode = null };
                        }
                    }
                }
            }
        }
        #endregion
    }
}
