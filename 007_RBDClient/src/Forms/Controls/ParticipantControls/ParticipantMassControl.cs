using System;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Массовый ввод участников ОО в отдельном окне: список и карточка участников, в которых
    /// участники добавляются и правятся один за другим, не возвращаясь в основной список. Каждый
    /// сохранённый участник сообщается окну списка (OnParticipantAddUpdate), чтобы тот сразу
    /// обновил свою строку; «Закрыть» просит окно закрыться (OnClose).
    /// </summary>
    public class ParticipantMassControl : ParticipantsControl, IParticipants
    {
        public event EventHandler OnClose;

        public event EventHandler<CustomEventArgsSecondArgument<RbdParticipants, int?>> OnParticipantAddUpdate;

        public ParticipantMassControl()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new Button { Text = "Закрыть", AutoSize = true };
            close.Click += (s, e) => { if (OnClose != null) OnClose(this, EventArgs.Empty); };
            buttons.Controls.Add(close);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The view keeps the mode it chose: rows are entered one after another.
        /// </summary>
        public override bool MassControl
        {
            get { return true; }
        }

        /// <summary>
        /// The saved participant's row here, and in the list that opened the mass input (with the
        /// region it was entered in).
        /// </summary>
        public new void UpdateRowGrid(RbdParticipants row)
        {
            base.UpdateRowGrid(row);
            if (OnParticipantAddUpdate != null)
                OnParticipantAddUpdate(this, new CustomEventArgsSecondArgument<RbdParticipants, int?>(row, RegionNumber));
        }
    }
}
