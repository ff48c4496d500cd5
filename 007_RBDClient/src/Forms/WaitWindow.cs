using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RBD.Client.Forms
{
    /// <summary>
    /// Окно ожидания: после показа по очереди выполняет добавленные обработчики — Synh в потоке
    /// окна, Asynh в фоновом потоке (окно при этом отвечает), затем закрывается с OK.
    /// Исключение обработчика закрывает окно (Abort) и передается вызвавшему ShowDialog/Execute.
    /// </summary>
    public class WaitWindow : Form, IWaitWindow
    {
        /// <summary>
        /// Как вызывать обработчик
        /// </summary>
        public enum CallDelegateMethod
        {
            /// <summary>в потоке окна</summary>
            Synh,
            /// <summary>в фоновом потоке</summary>
            Asynh
        }

        private readonly List<KeyValuePair<CallDelegateMethod, EventHandler>> _handlers = new List<KeyValuePair<CallDelegateMethod, EventHandler>>();
        private readonly IWin32Window _owner;
        private readonly Label _label;
        private bool _started;

        public WaitWindow()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 70);
            Text = "Подождите";
            _label = new Label { Text = "Выполняется операция...", Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleCenter };
            var progress = new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 20 };
            Controls.Add(progress);
            Controls.Add(_label);
        }

        /// <summary>
        /// Окно, которое покажется поверх owner при Execute.
        /// </summary>
        public WaitWindow(IWin32Window owner)
            : this()
        {
            _owner = owner;
        }

        /// <summary>
        /// Исключение, прервавшее выполнение (null, если всё выполнено)
        /// </summary>
        public Exception Error { get; private set; }

        public WaitWindow Add(CallDelegateMethod method, EventHandler handler)
        {
            _handlers.Add(new KeyValuePair<CallDelegateMethod, EventHandler>(method, handler));
            return this;
        }

        public IWaitWindow AddSynh(EventHandler eventHandler)
        {
            Add(CallDelegateMethod.Synh, eventHandler);
            return this;
        }

        public IWaitWindow AddAsynh(EventHandler eventHandler)
        {
            Add(CallDelegateMethod.Asynh, eventHandler);
            return this;
        }

        public IWaitWindow SetText(string text)
        {
            _label.Text = text;
            return this;
        }

        /// <summary>
        /// Shows the window and runs the handlers; an exception of a handler is thrown here, after
        /// the window has closed.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            var result = base.ShowDialog();
            ThrowError();
            return result;
        }

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            var result = base.ShowDialog(owner);
            ThrowError();
            return result;
        }

        /// <summary>
        /// Throws the exception that stopped the handlers, if any.
        /// </summary>
        public void ThrowError()
        {
            if (Error != null)
            {
                ExceptionDispatchInfo.Capture(Error).Throw();
            }
        }

        /// <summary>
        /// Показывает окно (поверх владельца, если он задан) и выполняет обработчики.
        /// </summary>
        public void Execute()
        {
            var ownerControl = _owner as Control;
            var owner = ownerControl != null ? (IWin32Window)ownerControl.FindForm() : _owner;
            var ownerForm = owner as Form;
            if (owner == null || (ownerForm != null && !ownerForm.Visible))
            {
                ShowDialog();
            }
            else
            {
                ShowDialog(owner);
            }
        }

        public static void ExecuteSync(EventHandler handler)
        {
            ExecuteSync(null, handler);
        }

        public static void ExecuteSync(IWin32Window owner, EventHandler handler)
        {
            using (var window = new WaitWindow(owner))
            {
                window.AddSynh(handler);
                window.Execute();
            }
        }

        public static void ExecuteAsync(EventHandler handler)
        {
            ExecuteAsync(null, handler);
        }

        public static void ExecuteAsync(IWin32Window owner, EventHandler handler)
        {
            using (var window = new WaitWindow(owner))
            {
                window.AddAsynh(handler);
                window.Execute();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_started) return;
            _started = true;
            Run();
        }

        private async void Run()
        {
            // Let the window paint before the first handler takes the thread.
            await Task.Yield();
            try
            {
                foreach (var item in _handlers)
                {
                    var handler = item.Value;
                    if (handler == null) continue;
                    if (item.Key == CallDelegateMethod.Asynh)
                    {
                        await Task.Run(() => handler(this, EventArgs.Empty));
                    }
                    else
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Closes the window; ShowDialog hands the exception on to its caller.
                Error = ex;
                DialogResult = DialogResult.Abort;
            }
        }
    }
}
