using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.FormCommon
{
    /// <summary>
    /// Base of the client's dialogs and windows: the form sees keys before its controls
    /// (KeyPreview) and hands every released key to FormKeyUp, which dialogs override
    /// (e.g. Enter runs the dialog's main button); messages are shown over the form as
    /// UserControlBase shows them over a control.
    /// </summary>
    public class RbdForm : Form, IShowMessage
    {
        private readonly RbdMessageService _messageService;

        public RbdForm()
        {
            KeyPreview = true;
            KeyUp += FormKeyUp;
            _messageService = new RbdMessageService(this);
        }

        /// <summary>
        /// A dialog shown again starts without a result, as .NET's ShowDialog starts it: Mono's keeps the last one, so
        /// the close box (×) of a dialog kept for reuse gave its last OK.
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            if (Visible && Modal)
                DialogResult = DialogResult.None;
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// A key was released anywhere on the form.
        /// </summary>
        protected virtual void FormKeyUp(object sender, KeyEventArgs e)
        {
        }

        public bool ShowConfirmMessage(string message)
        {
            return _messageService.ShowConfirmMessage(message, "Подтверждение");
        }

        public bool ShowConfirmMessage(string message, string caption)
        {
            return _messageService.ShowConfirmMessage(message, caption);
        }

        public bool ShowConfirmYesNoMessage(string message, string caption)
        {
            return _messageService.ShowConfirmYesNoMessage(message, caption);
        }

        public void ShowWarningMessage(string message)
        {
            _messageService.ShowWarningMessage(message, "Внимание");
        }

        public void ShowWarningMessage(string message, string caption)
        {
            _messageService.ShowWarningMessage(message, caption);
        }

        public void ShowInfoMessage(string message)
        {
            _messageService.ShowInfoMessage(message, string.Empty);
        }

        public void ShowInfoMessage(string message, string caption)
        {
            _messageService.ShowInfoMessage(message, caption);
        }

        public void ShowErrorMessage(string message)
        {
            _messageService.ShowErrorMessage(message, "Ошибка");
        }

        public void ShowErrorMessage(string message, string caption)
        {
            _messageService.ShowErrorMessage(message, caption);
        }

        public RbdDialogResult ShowYesNoCancelDialog(string message, string caption)
        {
            return _messageService.ShowYesNoCancelDialog(message, caption);
        }

        public void ShowScrollMessage(string header, IEnumerable<string> list, string caption)
        {
            _messageService.ShowScrollMessage(header, list, caption);
        }

        public RbdDialogResult ShowScrollDialog(string header, IEnumerable<string> list, string caption)
        {
            return _messageService.ShowScrollDialog(header, list, caption);
        }
    }
}
