/*
 * Builds a strip of auto-sized buttons, one per participant search section, laid out left to right
 * with wrapping, and turns each click into one of the public events with this control as sender.
 * The constructor creates all eight buttons up front. Bind, called later, shows the four stored
 * RCOI buttons only when the resolved IKeyCode reports IsValnoren, and shows the Spravki button
 * only when Modules.IsRennefenGia9 is set. Until Bind runs, every button is visible.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Services;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    /// <summary>
    /// Кнопки добавления разделов поиска участников. Бланки, апелляции, результаты и повторная
    /// сдача доступны РЦОИ, справки — при модуле справок ГИА-9.
    /// </summary>
    public class ParticipantSearchPanelSwitcher : XtraUserControl
    {
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.LeftToRight, WrapContents = true };
        /// <summary>
        /// Only these five buttons are kept, because Bind changes their visibility; the
        /// Registration, Planning and Opus buttons stay visible.
        /// </summary>
        private readonly Button _blanks;
        private readonly Button _appeals;
        private readonly Button _answers;
        private readonly Button _reExam;
        private readonly Button _spravki;

        public event EventHandler OnRegistrationClick;
        public event EventHandler OnPlanningClick;
        public event EventHandler OnBlankClick;
        public event EventHandler OnAppealsClick;
        public event EventHandler OnAnswersClick;
        public event EventHandler OnReExamClick;
        public event EventHandler OnOpusClick;
        public event EventHandler OnSpravkiClick;

        public ParticipantSearchPanelSwitcher()
        {
            Height = 44;
            Add("Регистрация", () => OnRegistrationClick);
            Add("Планирование", () => OnPlanningClick);
            Add("Сочинение", () => OnOpusClick);
            _blanks = Add("Бланки", () => OnBlankClick);
            _appeals = Add("Апелляции", () => OnAppealsClick);
            _answers = Add("Результаты", () => OnAnswersClick);
            _reExam = Add("Повторная сдача", () => OnReExamClick);
            _spravki = Add("Справки", () => OnSpravkiClick);
            Controls.Add(_buttons);
        }

        /// <summary>
        /// The handler comes as a lambda that returns the event's delegate, so a click reads the
        /// subscribers at click time. Passing the event itself here would capture null, because
        /// nothing can subscribe while the constructor is still running.
        /// </summary>
        private Button Add(string text, Func<EventHandler> handler)
        {
            var button = new Button { Text = "+ " + text, AutoSize = true };
            button.Click += (s, e) =>
            {
                var h = handler();
                // A click with no subscribers does nothing.
                if (h != null) h(this, EventArgs.Empty);
            };
            _buttons.Controls.Add(button);
            return button;
        }

        public void Bind()
        {
            var rcoi = WinsdorContainer.GetContainer.Resolve<IKeyCode>().IsValnoren;
            _blanks.Visible = _appeals.Visible = _answers.Visible = _reExam.Visible = rcoi;
            _spravki.Visible = Modules.IsRennefenGia9;
        }
    }
}
