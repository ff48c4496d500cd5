using System;
using System.Collections.Generic;
using System.ComponentModel;
using RBD.Client.Services.TechnicalPortal;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.AutomaticUpdate.MVP
{
    /// <summary>
    /// Общее состояние автообновления: этап, ошибка портала, журнал сообщений и ход загрузки.
    /// Его меняет AutoUpdateManager, а строка состояния и окно обновления показывают.
    /// События могут приходить из потока загрузки.
    /// </summary>
    public class AutoUpdateState
    {
        private readonly List<string> _messages = new List<string>();

        public event EventHandler OnStateChanged;
        public event ProgressChangedEventHandler OnProgressChanged;
        public event EventHandler<CustomEventArgs<string>> OnMessageAdded;
        public event EventHandler OnMessagesClear;

        public AutoUpdateState()
        {
            State = SborUpdateStates.Stopped;
        }

        /// <summary>
        /// Текущий этап
        /// </summary>
        public SborUpdateStates State { get; private set; }

        /// <summary>
        /// Последняя ошибка технологического портала (для этапа Error)
        /// </summary>
        public TechPortalResult Error { get; private set; }

        /// <summary>
        /// Журнал сообщений текущей проверки
        /// </summary>
        public IEnumerable<string> Messages
        {
            get
            {
                lock (_messages)
                {
                    return _messages.ToArray();
                }
            }
        }

        public AutoUpdateState SetState(SborUpdateStates state)
        {
            State = state;
            var handler = OnStateChanged;
            if (handler != null) handler(this, EventArgs.Empty);
            return this;
        }

        /// <summary>
        /// Сообщение пишется в журнал до смены этапа
        /// </summary>
        public AutoUpdateState SetState(SborUpdateStates state, string message)
        {
            return AddMessage(message).SetState(state);
        }

        /// <summary>
        /// Ошибка портала: этап Error, текст ошибки в журнал
        /// </summary>
        public AutoUpdateState SetState(TechPortalResult error)
        {
            Error = error;
            return SetState(SborUpdateStates.Error, error.GetDescription());
        }

        public AutoUpdateState AddMessage(string message)
        {
            lock (_messages)
            {
                _messages.Add(message);
            }
            var handler = OnMessageAdded;
            if (handler != null) handler(this, new CustomEventArgs<string>(message));
            return this;
        }

        public AutoUpdateState ClearMessages()
        {
            lock (_messages)
            {
                _messages.Clear();
            }
            var handler = OnMessagesClear;
            if (handler != null) handler(this, EventArgs.Empty);
            return this;
        }

        public void ProgressChanged(ProgressChangedEventArgs e)
        {
            var handler = OnProgressChanged;
            if (handler != null) handler(this, e);
        }
    }
}
