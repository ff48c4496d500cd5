/*
 * Opens a child form with the request-list caption whose content is the view of a newly built
 * ExamRequestCardPresenter for ExamRequestCardControl.
 */
using System.Windows.Forms;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.MVP
{
    class ExamRequestFormPresenter : StandartChildFormPresenter
    {
        public ExamRequestFormPresenter(Form parent)
            : base(parent)
        {
            Caption = "Заявки РЦОИ";

            var p = new ExamRequestCardPresenter(typeof(Controls.ExamRequestCardControl));
            
            ViewControl = p.CurrentView;
        }
    }
}
