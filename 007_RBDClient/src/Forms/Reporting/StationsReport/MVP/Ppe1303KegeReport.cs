/*
 * ППЭ-13-03 barcode report for KEGE. It reuses the EGE version unchanged except for three things:
 * the template resource, the QR exam-form number, and the positions of the "X X X" markers.
 */
using System.Collections.Generic;
using System.Drawing;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    /// <summary>
    /// ППЭ-13 с баркодами (КЕГЭ)
    /// </summary>
    class Ppe1303KegeReport: Ppe1303EgeReport
    {
        public Ppe1303KegeReport(StationsReportItem reportItem, StationsReportExamsItem examItem) : base(reportItem, examItem)
        {
        }

        protected override string ResourceName
        {
            // Chooses the KEGE template image instead of the one used by the base EGE report.
            get { return "ppe_13_03_blank_kege"; }
        }

        protected override int QrExamForm
        {
            // The base report uses this value as the exam-form number in the QR code.
            get { return 3; }
        }

        protected override void PrintXXX(List<ReportText> texts)
        {
            // Five centred markers at size 15 along y=432, at x = 520, 1166, 1825, 2560 and 3227.
            texts.Add(ReportText.Center("X X X", 15, new PointF(520, 432)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(1166, 432)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(1825, 432)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(2560, 432)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(3227, 432)));
        }

        protected override void PrintXxxOnFirstPage(List<ReportText> texts)
        {
            // The first page uses the same first four positions but leaves out the fifth one at
            // x=3227.
            texts.Add(ReportText.Center("X X X", 15, new PointF(520, 432)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(1166, 432)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(1825, 432)));
            texts.Add(ReportText.Center("X X X", 15, new PointF(2560, 432)));
        }
    }
}
