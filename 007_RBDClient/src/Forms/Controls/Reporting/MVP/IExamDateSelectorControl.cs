/*
 * Exam date selector that exposes the chosen date as a string, the Gia value and an optional
 * subject code. It can show or hide a Gia choice inside an owner UserControl.
 */
#region

using RBD.Common.Enums;

#endregion

namespace RBD.Client.Forms.Controls.Reporting.MVP
{
    public interface IExamDateSelectorControl
    {
        string SelectedExamDate { get; }

        Gia SelectedGia { get; }

        /// <summary>
        /// Отобразить выбор ГИА
        /// </summary>
        /// <param name="show">Признак отображения выбора</param>
        void ShowGiaSelector(bool show, System.Windows.Forms.UserControl owner);

        int? SelectedSubjectCode { get; }
    }
}
