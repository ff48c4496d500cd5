/*
 * Turns each station's exams into PDF files. For every station and exam it builds a report from
 * the factory, fills its print settings from the view, renders it to image files, merges those
 * into a new PDF and deletes the images. Because results are yielded, nothing runs until the
 * caller enumerates, and the view is read at that time.
 */
using System.Collections.Generic;
using System.Linq;

using RBD.Client.Common.Entity.Reporting.StationsReport;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Services;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP.ReportCreators {
    public class Report1302Creator : IReportCreator {
        #region IReportCreator Members
        public IEnumerable<StationReportPdfFile> Execute(IStationsReport view, List<Common.Entity.Reporting.StationsReportItem> dataSource) {
            foreach (var item in dataSource) {
                foreach (var exam in item.Exams) {
                    var report = Ppe132ReportFactory.Create(item, exam);
                    report.PrintAgentName = view.PrintAgentFIO;
                    report.ExamForm = view.GetExamForm();
                    // The participant-auditoriums option is honoured only when the current station
                    // has seating, checked separately for each station.
                    // An empty data source never reaches this line.
                    report.ParticipantAuditoriumsOnly = item.SeatingExists
                        && view.Ppe132ParticipantAuditoriumsOnly;

                    var files = MachineReportGenerator.GenerateImage(report);
                    // An exam whose rendering gives no images yields no file, so there can be
                    // fewer results than exams.
                    if (files.Any()) {
                        var pdfFileName = PathHelper.NewPdfFileName();
                        PdfHelper.CreateFromManyImageFiles(files, pdfFileName);
                        // The images are deleted only after the PDF has been built from them.
                        FileService.DeleteFiles(files);
                        // The subject code links each PDF back to the exam it was made for.
                        yield return new StationReportPdfFile {
                            FileName = pdfFileName,
                            SubjectCode = exam.SubjectCode
                        };
                    }
                }
            }
        }
        #endregion
    }
}
