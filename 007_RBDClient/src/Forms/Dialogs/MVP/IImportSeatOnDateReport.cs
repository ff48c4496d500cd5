/*
 * View contract for the import seating report; the presenter reads DontAskAgain afterwards.
 */
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IImportSeatOnDateReport : IView
    {
        ImportPlanningType ImportType { set; }
        ExamSubjectItem[] ExamSubject { set; }

        bool DontAskAgain { get; }
    }
}
