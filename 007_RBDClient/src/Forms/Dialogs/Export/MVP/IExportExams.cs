/*
 * View contract for picking exams to export: bind ExportExamsEntity rows, prepare columns for the
 * receiving tree type, then read the selected and unselected ids.
 */
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using RBD.Common.Enums;
using System.Collections.Generic;

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    public interface IExportExams : IView
    {
        List<int> SelectedExams { get; }
        List<int> UnselectedExams { get; }
        void BindExportExams(List<ExportExamsEntity> source);

        void PrepareColumns(MainTreeType reciever);
    }
}
