/*
 * Extends IExamMainControl with an ExamDateMainPresenter and a ScheduleClear call.
 */
namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IExamMainControlExt : IExamMainControl
    {
        ExamDateMainPresenter SubjectsPresenter
        {
            get;
        }
        void ScheduleClear();
    }
}
