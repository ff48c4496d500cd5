using System.Windows.Forms;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.MVP.ParticipantExecutor;

namespace RBD.Client.Forms.MVP
{
    /// <summary>
    /// Дочерняя форма главного окна со списком участников, найденных по шаблону поиска
    /// (исполнитель с запросом шаблона); пустой результат сообщается в списке.
    /// </summary>
    class SearchTemplateFormPresenter : StandartChildFormPresenter
    {
        public SearchTemplateFormPresenter(Form parent, string caption, ParticipantsFactory executor)
            : base(parent)
        {
            Caption = caption;

            var p = new ParticipantsPresenter(typeof(Controls.ParticipantsControl), executor);
            executor.EmptyResult += (s, e) => p.View.ShowInfoMessage(e.Argument);
            p.CurrentView.Dock = DockStyle.Fill;

            ViewControl = p.CurrentView;
        }
    }
}
