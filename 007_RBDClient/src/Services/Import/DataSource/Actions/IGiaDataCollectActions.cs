/*
 * Eighteen parameterless void steps. Sheets, marks and final marks each come as separate C and D
 * calls, so running one variant does not run the other.
 */
using RBD.Client.Helpers;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public interface IGiaDataCollectActions
    {
        void Alts();
        void Answers();
        void AppealTasks();
        void Appeals();
        void HumanTests();
        void SubTests();
        void PrnfCertificatePrintMain();
        void Marks();
        void SheetsC();
        void SheetsD();
        void MarksC();
        void MarksD();
        void FinalMarksC();
        void FinalMarksD();
        void Complects();
        void SubComplects();
        void DatsBorders();
        void DatsGroups();
    }
}
