/*
 * Write-only view contract that shows one expert's exams.
 */
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IExpertExamsView : IView
    {
        string ExpertName{set;}
        RbdExpertsExams[] ExpertExams { set; }
    }
}
