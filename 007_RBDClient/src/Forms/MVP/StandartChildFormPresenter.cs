using RBD.Client.MVP;
using System.Windows.Forms;

namespace RBD.Client.Forms.MVP
{
    /// <summary>
    /// Класс описывает общие особенности дочерней формы
    /// Т.е. форма будет являться дочерней к форме-родителю
    /// Внешний вид будет задаваться дочерним классом
    /// </summary>
    internal class StandartChildFormPresenter : Presenter<IStandardChildForm, Form>
    {
        /// <summary>
        /// Конструктор
        /// Создает связь Презентер-Представление
        /// Родительскую форму
        /// </summary>
        public StandartChildFormPresenter(Form parent)
            : base(typeof(StandardChildForm))
        {
            // Must be set before Show so the form opens inside the parent MDI window.
            CurrentView.MdiParent = parent;
        }

        /// <summary>
        /// Устанавливает отображаемый заголовок формы
        /// </summary>
        protected string Caption { set { CurrentView.Text = value; } }

        /// <summary>
        /// Добавляет отображаемый контрол на форму
        /// </summary>
        protected Control ViewControl { set { value.Dock = DockStyle.Fill; CurrentView.Controls.Add(value); } }

        /// <summary>
        /// Отображает форму
        /// </summary>
        public void Show()
        {
            // Caption and the view control must already be set by the derived constructor, since
            // Show is called afterwards.
            CurrentView.Show();
        }
    }
}
