/*
 * Lazily produces one PDF for each exam, of every station, that renders to images. The factory
 * picks the layout class, and three view settings are copied onto the report before GenerateImage
 * runs. The images are then merged into a newly named PDF, deleted, and the file is yielded with
 * its subject code.
 */
using System.Collections.Generic;
using System.Linq;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Export.Pdf;

using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Common.Entity.Reporting.StationsReport;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.MVP;
using RBD.Client.Services;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP.ReportCreators {
  public class Report1303Creator : IReportCreator {
    public IEnumerable<StationReportPdfFile> Execute(IStationsReport view, List<StationsReportItem> dataSource) {
      foreach(var station in dataSource) {
        foreach(var examItem in station.Exams) {
          var ppe1303 = Ppe1303ReportFactory.Create(station, examItem);
          ppe1303.PrintAgentName = view.PrintAgentFIO;
          ppe1303.ParticipantAuditoriumsOnly = view.Ppe132ParticipantAuditoriumsOnly;
          ppe1303.ExamForm = view.GetExamForm();
          List<string> imageFiles = MachineReportGenerator.GenerateImage(ppe1303);
          // Unlike Report1204Creator there is no early stop, so every exam that yields images
          // gives its own file.
          if(imageFiles.Any()) {
            var pdfFileName = PathHelper.NewPdfFileName();
            PdfHelper.CreateFromManyImageFiles(imageFiles, pdfFileName);

            // The images are removed only after the PDF has been written from them.
            FileService.DeleteFiles(imageFiles);

            yield return new StationReportPdfFile { FileName = pdfFileName, SubjectCode = examItem.SubjectCode };
          }
        }
      }
    }
  }
}
