/*
 * Lazily turns every exam of every station into a PDF as the sequence is enumerated. For each exam
 * a Ppe1204Report is rendered to image files, the images are merged into a newly named PDF and
 * then deleted, and the PDF is yielded with the exam's subject code.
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
  public class Report1204Creator : IReportCreator {
    public IEnumerable<StationReportPdfFile> Execute(IStationsReport view, List<StationsReportItem> dataSource) {
      foreach(var station in dataSource) {
        foreach(var examItem in station.Exams) {
          var ppe1204 = new Ppe1204Report(station, examItem);
          ppe1204.PrintAgentName = view.PrintAgentFIO;
          List<string> imageFiles = MachineReportGenerator.GenerateImage(ppe1204);
          // An exam that renders no images produces no file and is skipped.
          if(imageFiles.Any()) {
            var pdfFileName = PathHelper.NewPdfFileName();
            PdfHelper.CreateFromManyImageFiles(imageFiles, pdfFileName);

            FileService.DeleteFiles(imageFiles);

            yield return new StationReportPdfFile { FileName = pdfFileName, SubjectCode = examItem.SubjectCode };

            // When SortBySubject is false, yield break ends the whole enumeration, so at most one
            // PDF is produced across all stations.
            if(!view.SortBySubject) {
              yield break;
            }
          }
        }
      }
    }
  }
}
