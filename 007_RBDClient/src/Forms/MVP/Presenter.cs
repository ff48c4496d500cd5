using System;
using System.Windows.Forms;

namespace RBD.Client.MVP
{
    /// <summary>
    /// Презентер, связанный с одним представлением: View — интерфейс представления,
    /// CurrentView — тот же объект как элемент управления (форма или пользовательский контрол).
    /// Службы клиента (Key, ConfigService, MessagesService…) презентер наследует от ServicesPresenter.
    /// </summary>
    /// <typeparam name="T1">Интерфейс представления</typeparam>
    /// <typeparam name="T2">Тип элемента управления представления</typeparam>
    public abstract class Presenter<T1, T2> : ServicesPresenter, IPresenter<T2>
        where T1 : class
        where T2 : Control
    {
        private readonly T1 _view;
        private readonly T2 _currentView;

        /// <summary>
        /// Создает представление заданного типа (открытый конструктор без параметров)
        /// и связывает его с презентером.
        /// </summary>
        /// <param name="form">Тип представления; он реализует T1 и является T2</param>
        protected Presenter(Type form)
            : this((T1)Activator.CreateInstance(form))
        {
        }

        /// <summary>
        /// Связывает презентер с уже созданным представлением.
        /// </summary>
        protected Presenter(T1 view)
        {
            if (view == null) throw new ArgumentNullException("view");
            _view = view;
            _currentView = (T2)(object)view;
        }

        /// <summary>
        /// Представление как интерфейс
        /// </summary>
        public T1 View
        {
            get { return _view; }
        }

        /// <summary>
        /// Представление как элемент управления
        /// </summary>
        public T2 CurrentView
        {
            get { return _currentView; }
        }

        /// <summary>
        /// Форма, на которой лежит представление (само представление, если оно форма).
        /// </summary>
        protected Form OwnerForm
        {
            get { return _currentView as Form ?? _currentView.FindForm(); }
        }

        /// <summary>
        /// Показывает представление-форму модально.
        /// </summary>
        public DialogResult ShowDialog()
        {
            return ViewAsForm().ShowDialog();
        }

        /// <summary>
        /// Показывает представление-форму модально поверх owner.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            return owner == null ? ViewAsForm().ShowDialog() : ViewAsForm().ShowDialog(owner);
        }

        /// <summary>
        /// Показывает представление-форму немодально.
        /// </summary>
        public void Show()
        {
            ViewAsForm().Show();
        }

        /// <summary>
        /// Показывает вспомогательное окно (например, WaitWindow) модально поверх формы представления;
        /// пока представление не лежит на форме, окно показывается без владельца.
        /// </summary>
        protected DialogResult ShowDialog(Form dialog)
        {
            var owner = OwnerForm;
            var result = owner == null || !owner.Visible ? dialog.ShowDialog() : dialog.ShowDialog(owner);
            // A wait window's failed handler is the caller's failure.
            var wait = dialog as RBD.Client.Forms.WaitWindow;
            if (wait != null)
            {
                wait.ThrowError();
            }
            return result;
        }

        private Form ViewAsForm()
        {
            var form = _currentView as Form;
            if (form == null)
            {
                throw new InvalidOperationException(string.Format("Представление {0} не является формой", _currentView.GetType().Name));
            }
            return form;
        }
    }
}
