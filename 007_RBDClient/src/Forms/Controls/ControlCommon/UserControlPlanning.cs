/*
 * Base for planning controls: gives the hosting planning form's exam filter and a shared prompt
 * telling the user that the selection changed and data needs refreshing.
 */
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.MVP;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public class UserControlPlanning : UserControlBase
    {
        public IExamMainControl ExamFilter
        {
            get
            {
                // Yields null whenever the control has no parent form or that form does not
                // implement IPlanningForm.
                var planningForm = ParentForm as IPlanningForm;
                return planningForm != null ? planningForm.ExamFilter : null;
            }
        }

        protected string FilterStateChange = "Вы изменили параметры выбора." +
                                             "\nНажмите на кнопку \"Показать\" для обновления данных.";
    }
}
