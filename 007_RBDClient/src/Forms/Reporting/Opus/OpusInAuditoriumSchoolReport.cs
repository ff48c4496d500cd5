/*
 * Supplies the rows for the in-auditorium essay report by passing the exam, government id and
 * school id array unchanged to TotalCheckSchoolReport.GetExam and returning its array.
 */
using RBD.Client.Common.Entity.Reporting.Opus;

namespace RBD.Client.Forms.Reporting.Opus
{
    internal class OpusInAuditoriumSchoolReport
    {
        /// <summary>
        /// Представляет текущий ключ
        /// </summary>
        private static TORNETOR.Client.Dto.Interfaces.IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>(); } }

        public static ExamSchoolReportItem[] GetItems(int? exam, System.Guid? governmentId, System.Guid[] sSchoolId)
        {

            var items = TotalCheckSchoolReport.GetExam(exam, governmentId, sSchoolId);
            return items;
        }

    }
}
