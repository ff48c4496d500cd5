using RBD.Client.MVP;

namespace RBD.Client.Forms.MVP
{
    /// <summary>
    /// Дочерняя форма главного окна (StandardChildForm): заголовок и содержимое задает презентер
    /// (StandartChildFormPresenter), FormId отмечает активную форму в глобальных событиях.
    /// </summary>
    public interface IStandardChildForm : IView, IChildOfMainForm
    {
    }
}
